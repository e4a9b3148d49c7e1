// Stand-in for the page's script engine behind System.Windows.Browser.HtmlPage: Eval does not run
// script; it writes the script to standard error, where a browser logs its script errors.
using System;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
