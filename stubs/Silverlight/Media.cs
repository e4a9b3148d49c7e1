// Stand-in for Silverlight's System.Windows.Media and System.Windows.Shapes: only the members
// that NoodlePendulum and its XAML use. Nothing is drawn.
using System;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
    }

    public static class Colors
    {
        public static Color Black => Color.FromArgb(255, 0, 0, 0);
        public static Color White => Color.FromArgb(255, 255, 255, 255);
    }

    public abstract class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public static class CompositionTarget
    {
        public static event EventHandler Rendering;

        internal static void OnRendering() => Rendering?.Invoke(null, EventArgs.Empty);
    }
}

namespace System.Windows.Media.Animation
{
    // The project only names this namespace in using directives; a namespace from another
    // assembly exists only through a type in it, hence this placeholder.
    public class Placeholder { }
}

namespace System.Windows.Ink
{
    // The project only names this namespace in using directives; a namespace from another
    // assembly exists only through a type in it, hence this placeholder.
    public class Placeholder { }
}

namespace System.Windows.Shapes
{
    public class Line : FrameworkElement
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public Media.Brush Stroke { get; set; }
    }

    public class Ellipse : FrameworkElement
    {
        public Media.Brush Fill { get; set; }
    }
}
