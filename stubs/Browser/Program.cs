// Stand-in for the web page that embeds the Silverlight plug-in, and the program's start: it
// starts NoodlePendulum.App as the plug-in would and renders frames until a run ends. Each
// angle on the command line is then set on the slider and ReStart clicked, as a user would.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Silverlight;

namespace Browser
{
    static class Program
    {
        static void Main(string[] args)
        {
            NoodlePendulum.App app = new NoodlePendulum.App();
            Plugin.Start(app);
            FrameworkElement page = (FrameworkElement)app.RootVisual;
            Button restart = (Button)page.FindName("ReStart");
            Slider slider = (Slider)page.FindName("slider1");
            TextBlock text = (TextBlock)page.FindName("DebugText");
            Ellipse ball = ((Canvas)page.FindName("LayoutRoot")).Children.OfType<Ellipse>().Single();

            for (int run = 0; run <= args.Length; run++)
            {
                if (run > 0)
                {
                    slider.Value = double.Parse(args[run - 1], CultureInfo.InvariantCulture);
                    Plugin.Click(restart);
                }
                Console.WriteLine("Angle " + slider.Value);
                for (int frame = 1; ; frame++)
                {
                    Plugin.Render();
                    if (frame % 50 == 0 || restart.IsEnabled)
                    {
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "frame {0}: ball at {1:F2}, {2:F2}  {3}",
                            frame, ball.GetValue(Canvas.LeftProperty), ball.GetValue(Canvas.TopProperty), text.Text));
                    }
                    if (restart.IsEnabled)
                    {
                        break;
                    }
                }
            }
            Plugin.Close();
        }
    }
}
