// Stand-in for the browser plug-in that hosts a Silverlight application: starts it with its
// initParams, gives it the page's script functions, and delivers a user's input to its elements.
using System;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace System.Windows.Hosting
{
    public static class PluginHost
    {
        internal static IDictionary<string, string> InitParams = new Dictionary<string, string>();

        /// <summary>
        /// Starts the application as the plug-in does: initParams in the "key=value,key=value"
        /// form, the page's script functions, then the application created and its Startup raised.
        /// </summary>
        public static Application Start(string initParams, IDictionary<string, Action> pageFunctions, Func<Application> createApplication)
        {
            InitParams = new Dictionary<string, string>();
            foreach (string pair in initParams.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                InitParams[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
            }
            HtmlPage.Window = new HtmlWindow(pageFunctions);
            HtmlPage.ScriptableObjects.Clear();

            Application application = createApplication();
            application.RaiseStartup();
            return application;
        }

        /// <summary>The object the application registered for page script under that name, or null.</summary>
        public static object GetScriptableObject(string scriptKey)
        {
            return HtmlPage.ScriptableObjects.TryGetValue(scriptKey, out object instance) ? instance : null;
        }

        /// <summary>A button's click; on another element, the left button pressed and released.</summary>
        public static void Click(UIElement element)
        {
            if (!TakesInput(element)) return;
            if (element is ButtonBase button)
            {
                button.RaiseClick();
                return;
            }
            element.RaiseMouseLeftButtonDown();
            element.RaiseMouseLeftButtonUp();
        }

        public static void MouseEnter(UIElement element)
        {
            if (TakesInput(element)) element.RaiseMouseEnter();
        }

        public static void MouseLeave(UIElement element)
        {
            if (TakesInput(element)) element.RaiseMouseLeave();
        }

        public static void Select(Selector selector, int index)
        {
            if (TakesInput(selector)) selector.SelectedIndex = index;
        }

        /// <summary>Drags the slider's thumb to value, then releases the mouse button.</summary>
        public static void Slide(RangeBase slider, double value)
        {
            if (!TakesInput(slider)) return;
            slider.Value = value;
            slider.RaiseMouseLeftButtonUp();
        }

        /// <summary>Types text into the box in place of what it held; the last key press raises KeyDown.</summary>
        public static void Type(TextBox box, string text)
        {
            if (!TakesInput(box)) return;
            box.Text = text;
            box.RaiseKeyDown();
        }

        /// <summary>An element takes input when it and every element around it are visible, hit-test visible and enabled.</summary>
        private static bool TakesInput(UIElement element)
        {
            for (DependencyObject current = element; current != null; current = (current as FrameworkElement)?.Parent)
            {
                var uiElement = current as UIElement;
                if (uiElement == null) break;
                if (uiElement.Visibility != Visibility.Visible || !uiElement.IsHitTestVisible) return false;
                if (uiElement is Control control && !control.IsEnabled) return false;
            }
            return true;
        }
    }
}
