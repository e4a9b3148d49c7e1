// Stand-in for the Silverlight browser plug-in itself: it starts an Application, renders frames,
// passes on a user's click and closes. It draws nothing.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Silverlight
{
    public static class Plugin
    {
        public static void Start(Application app) => Raise(app.OnStartup);

        public static void Render() => Raise(CompositionTarget.OnRendering);

        // A disabled button takes no click.
        public static void Click(Button button)
        {
            if (button.IsEnabled)
            {
                Raise(button.OnClick);
            }
        }

        public static void Close() => Raise(Application.Current.OnExit);

        // An exception that escapes the application's code goes to UnhandledException; unless it
        // is handled there, the application stops and the exception goes on to the page host.
        // The work queued on the dispatcher runs after each event.
        static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception);
                Application.Current.OnUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.RunQueued();
        }
    }
}
