// Stand-in for Silverlight's System.Windows namespace: the application, the element base classes and
// the routed event arguments that the panel uses. Not Microsoft's code; written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class DependencyPropertyChangedEventArgs : EventArgs { }

    public class StartupEventArgs : EventArgs { }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public abstract class DependencyObject { }

    public abstract class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1;
        public bool IsHitTestVisible { get; set; } = true;

        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        /// <summary>
        /// No member of this stub raises MouseRightButtonDown, so its handlers never run;
        /// Silverlight raises it on a right-button press.
        /// </summary>
        public event MouseButtonEventHandler MouseRightButtonDown;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// Each Raise method runs only this element's own handlers, whereas Silverlight bubbles
        /// MouseLeftButtonDown, MouseLeftButtonUp and KeyDown on to the element's ancestors.
        /// </summary>
        internal void RaiseMouseLeftButtonDown() => MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
        internal void RaiseMouseLeftButtonUp() => MouseLeftButtonUp?.Invoke(this, new MouseButtonEventArgs());
        internal void RaiseMouseEnter() => MouseEnter?.Invoke(this, new MouseEventArgs());
        internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, new MouseEventArgs());
        internal void RaiseKeyDown() => KeyDown?.Invoke(this, new KeyEventArgs());
    }

    public abstract class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> NameScope;

        public DependencyObject Parent { get; internal set; }

        /// <summary>Finds an element named with x:Name in the XAML this element, or an ancestor, loaded.</summary>
        public object FindName(string name)
        {
            for (FrameworkElement element = this; element != null; element = element.Parent as FrameworkElement)
            {
                if (element.NameScope != null && element.NameScope.TryGetValue(name, out object found))
                    return found;
            }
            return null;
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new SilverlightHost(Hosting.PluginHost.InitParams);
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; private set; }

        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;

        internal void RaiseStartup() => Startup?.Invoke(this, new StartupEventArgs());

        /// <summary>Builds the tree of the XAML file embedded at resourceLocator under component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        internal SilverlightHost(IDictionary<string, string> initParams) { InitParams = initParams; }

        public IDictionary<string, string> InitParams { get; private set; }
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Silverlight's MouseEventArgs has GetPosition; this stub's has none.
    /// </summary>
    public class MouseEventArgs : RoutedEventArgs { }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        public bool Handled { get; set; }
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
