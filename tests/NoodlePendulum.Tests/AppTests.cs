using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Silverlight;
using Xunit;

namespace NoodlePendulum.Tests
{
    // CompositionTarget.Rendering, Application.Current and Deployment.Current are static, so the
    // tests stay in this one class, which xunit runs one test at a time, and each renders its run
    // to the end.
    public class AppTests
    {
        /// <summary>
        /// Creating the App makes it Application.Current, which Plugin uses to route exceptions.
        /// Plugin.Start raises Startup, and the page must be RootVisual by the time it returns.
        /// </summary>
        static MainPage Start()
        {
            App app = new App();
            Plugin.Start(app);
            return Assert.IsType<MainPage>(app.RootVisual);
        }

        // Renders frames until ReStart is enabled again; returns how many.
        static int RunToEnd(MainPage page)
        {
            Button restart = (Button)page.FindName("ReStart");
            int frames = 0;
            do
            {
                Plugin.Render();
                frames++;
            } while (!restart.IsEnabled);
            return frames;
        }

        [Fact]
        public void StartSwingsFromThirtyDegreesUntilTheStringIsGone()
        {
            MainPage page = Start();
            Button restart = (Button)page.FindName("ReStart");
            Slider slider = (Slider)page.FindName("slider1");
            Assert.False(restart.IsEnabled);
            Assert.False(slider.IsEnabled);

            Assert.Equal(399, RunToEnd(page));
            Assert.Equal("Sum Energy = 159641.49", ((TextBlock)page.FindName("DebugText")).Text);
            Assert.True(slider.IsEnabled);
        }

        [Fact]
        public void ReStartRunsFromTheSliderAngleAndIgnoresClicksDuringTheRun()
        {
            MainPage page = Start();
            Button restart = (Button)page.FindName("ReStart");
            Slider slider = (Slider)page.FindName("slider1");
            RunToEnd(page);

            slider.Value = 0;
            Plugin.Click(restart);
            Assert.False(restart.IsEnabled);
            Assert.False(slider.IsEnabled);
            Plugin.Render();
            Plugin.Click(restart);

            // The 1 adds the frame rendered before the second click, which Plugin.Click dropped
            // because ReStart was still disabled.
            Assert.Equal(405, 1 + RunToEnd(page));
            Assert.Equal("Sum Energy = 158760.00", ((TextBlock)page.FindName("DebugText")).Text);
            Ellipse ball = ((Canvas)page.FindName("LayoutRoot")).Children.OfType<Ellipse>().Single();
            Assert.Equal(188.0, ball.GetValue(Canvas.LeftProperty));
        }

        [Fact]
        public void AnErrorInAFrameIsReportedToThePageAndTheRunGoesOn()
        {
            TextWriter console = Console.Error;
            StringWriter error = new StringWriter();
            Console.SetError(error);
            try
            {
                MainPage page = Start();
                EventHandler fault = null;
                // The handler removes itself before it throws, so exactly one frame faults.
                fault = delegate
                {
                    CompositionTarget.Rendering -= fault;
                    throw new InvalidOperationException("a \"quoted\" fault");
                };
                CompositionTarget.Rendering += fault;

                // Plugin's Raise rethrows any exception that is left unhandled. Reaching the full
                // 399 frames shows the app marked it handled and that the run was unchanged.
                Assert.Equal(399, RunToEnd(page));
            }
            finally
            {
                // Console's error writer is shared by the whole process, so it is restored even
                // when an assertion fails.
                Console.SetError(console);
            }
            // The double quotes in the message arrive as single quotes in the script text.
            Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted' fault", error.ToString());
        }
    }
}
