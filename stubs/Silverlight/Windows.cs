// Stand-in for Silverlight's System.Windows library (the browser plug-in's runtime): only the
// members that NoodlePendulum and its XAML use. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => UnhandledException?.Invoke(this, e);
    }

    public class StartupEventArgs : EventArgs { }

    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class DependencyProperty { }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }

        /// <summary>
        /// A property that was never set gives null in this stub, where Silverlight gives the
        /// property's default value, such as 0.0 for Canvas.Left.
        /// </summary>
        public object GetValue(DependencyProperty dp) => values.GetValueOrDefault(dp);
    }

    public class UIElement : DependencyObject { }

    public class FrameworkElement : UIElement
    {
        // The names that x:Name gives in the XAML loaded into this element.
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        /// <summary>
        /// Width and Height start at 0 in this stub, where Silverlight starts them as NaN, meaning
        /// no set size.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }

        public object FindName(string name) => Names.GetValueOrDefault(name);
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            queue.Enqueue(a);
        }

        internal void RunQueued()
        {
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }
    }
}
