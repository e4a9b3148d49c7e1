// Stand-in for Silverlight's System.Windows.Controls: only the members that NoodlePendulum and
// its XAML use.
using System;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Canvas : FrameworkElement
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty();
        public static readonly DependencyProperty TopProperty = new DependencyProperty();

        public List<UIElement> Children { get; } = new List<UIElement>();
        public Media.Brush Background { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null in this stub, where Silverlight's TextBlock starts it as an empty
        /// string.
        /// </summary>
        public string Text { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class Label : ContentControl { }

    public class Slider : Control
    {
        double value;

        public double Minimum { get; set; }
        public double Maximum { get; set; }

        // A drag can't take the thumb past either end.
        public double Value
        {
            get => value;
            set => this.value = Math.Clamp(value, Minimum, Maximum);
        }
    }
}
