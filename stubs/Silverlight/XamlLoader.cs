// Stand-in for Silverlight's XAML parser behind Application.LoadComponent. Not Microsoft's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Reads the XAML embedded in the component's assembly under the path after ";component/",
        /// builds its elements under the component, registers each x:Name and, once every value is
        /// set, wires each event attribute to the component's method of that name.
        /// </summary>
        public static void Load(object component, Uri resourceLocator)
        {
            string location = resourceLocator.OriginalString;
            string path = location.Substring(location.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            Stream stream = component.GetType().Assembly.GetManifestResourceStream(path);
            if (stream == null)
                throw new ArgumentException("No XAML resource " + path + " in " + component.GetType().Assembly.GetName().Name);

            XElement root;
            using (stream)
                root = XElement.Load(stream);

            var scope = component as FrameworkElement;
            if (scope != null)
                scope.NameScope = new Dictionary<string, object>();
            var events = new List<KeyValuePair<object, XAttribute>>();
            Build(component, root, scope, events);

            foreach (KeyValuePair<object, XAttribute> wiring in events)
            {
                EventInfo info = wiring.Key.GetType().GetEvent(wiring.Value.Name.LocalName);
                MethodInfo handler = component.GetType().GetMethod(wiring.Value.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (handler == null)
                    throw new InvalidOperationException(component.GetType().Name + " has no handler " + wiring.Value.Value);
                info.AddEventHandler(wiring.Key, Delegate.CreateDelegate(info.EventHandlerType, component, handler));
            }
        }

        /// <summary>
        /// Only child elements are read, so text between tags is dropped, whereas Silverlight's
        /// parser sets such text as the element's content.
        /// </summary>
        private static void Build(object target, XElement element, FrameworkElement scope, List<KeyValuePair<object, XAttribute>> events)
        {
            // Children first, so that a SelectedIndex attribute finds the items it selects.
            foreach (XElement childElement in element.Elements())
            {
                // Element names resolve only to types in System.Windows.Controls, whatever their
                // XML namespace, so a property element such as Button.Content fails here, though
                // Silverlight's parser accepts it.
                Type type = typeof(Control).Assembly.GetType("System.Windows.Controls." + childElement.Name.LocalName);
                if (type == null)
                    throw new InvalidOperationException("Unknown element " + childElement.Name.LocalName);
                var child = (FrameworkElement)Activator.CreateInstance(type);
                child.Parent = target as DependencyObject;
                Build(child, childElement, scope, events);

                if (target is Panel panel) panel.Children.Add(child);
                else if (target is ItemsControl items) items.Items.Add(child);
                else if (target is ContentControl content) content.Content = child;
                else if (target is UserControl user) user.Content = child;
                else throw new InvalidOperationException(target.GetType().Name + " takes no child elements");
            }

            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration)
                    continue;
                if (attribute.Name.Namespace == Xaml)
                {
                    if (attribute.Name.LocalName == "Name")
                        scope.NameScope[attribute.Value] = target;
                    continue;
                }
                if (target.GetType().GetEvent(attribute.Name.LocalName) != null)
                {
                    events.Add(new KeyValuePair<object, XAttribute>(target, attribute));
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                if (property == null)
                    throw new InvalidOperationException(target.GetType().Name + " has no property " + attribute.Name.LocalName);
                property.SetValue(target, Convert(attribute.Value, property.PropertyType));
            }
        }

        /// <summary>
        /// No type converters are applied, so a Thickness, Brush or other converter-backed
        /// attribute fails here, while Silverlight's parser converts it.
        /// </summary>
        private static object Convert(string text, Type type)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(object))
                return text;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
