// Stand-in for Silverlight's XAML loader behind Application.LoadComponent: reads the embedded
// XAML file that the Uri names and builds its elements on the component.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // resourceLocator is "/Assembly;component/File.xaml".
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            using (Stream stream = assembly.GetManifestResourceStream(parts[0] + "." + parts[1].Replace('/', '.')))
            {
                Apply(component, component, XElement.Load(stream));
            }
        }

        static void Apply(object component, object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                string text = attribute.Value;
                if (attribute.Name.Namespace == X)
                {
                    if (name == "Name")
                    {
                        ((FrameworkElement)component).Names[text] = target;
                    }
                }
                else if (name.Contains('.'))
                {
                    // An attached value such as Canvas.Left.
                    string[] owner = name.Split('.');
                    // Every attached value is parsed as a double here, where Silverlight converts
                    // it to the attached property's own type.
                    DependencyProperty dp = (DependencyProperty)Find(owner[0]).GetField(owner[1] + "Property").GetValue(null);
                    ((DependencyObject)target).SetValue(dp, double.Parse(text, CultureInfo.InvariantCulture));
                }
                else if (target.GetType().GetEvent(name) is EventInfo e)
                {
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, text));
                }
                else
                {
                    PropertyInfo p = target.GetType().GetProperty(name);
                    // A brush is read only as the name of a Colors property here, so a value such
                    // as #FF000000, which Silverlight's loader accepts, throws.
                    p.SetValue(target, p.PropertyType == typeof(Brush)
                        ? new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null))
                        : Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture));
                }
            }
            // A property element such as Application.Resources is passed over.
            foreach (XElement child in element.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                UIElement created = (UIElement)Activator.CreateInstance(Find(child.Name.LocalName));
                Apply(component, created, child);
                if (target is Canvas canvas)
                {
                    canvas.Children.Add(created);
                }
                else
                {
                    ((UserControl)target).Content = created;
                }
            }
        }

        static Type Find(string name) => typeof(Xaml).Assembly.GetTypes().First(t => t.IsPublic && t.Name == name);
    }
}
