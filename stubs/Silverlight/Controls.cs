// Stand-in for Silverlight's controls (System.Windows.Controls and its Primitives): only the members
// that the panel and its XAML use. Not Microsoft's code; written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    /// <summary>
    /// Silverlight's SelectionChangedEventArgs carries AddedItems and RemovedItems; this stub's
    /// carries neither.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs { }
    public class TextChangedEventArgs : RoutedEventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public abstract class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public abstract class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class StackPanel : Panel { }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class TabControl : ItemsControl { }

    public class TabItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class ComboBox : Selector { }

    public class ComboBoxItem : ContentControl { }

    public class Slider : RangeBase { }

    public class Button : ButtonBase { }

    public class Label : ContentControl { }

    public class Image : FrameworkElement { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : Control
    {
        /// <summary>
        /// Setting Text here raises no event, and this TextBox has no TextChanged, whereas
        /// Silverlight's TextBox raises TextChanged when its text changes.
        /// </summary>
        public string Text { get; set; } = "";
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class ButtonBase : ContentControl
    {
        /// <summary>
        /// Here Click is raised only through RaiseClick, and mouse button events on a button do not
        /// raise it, whereas a Silverlight button raises Click when the left button is pressed and
        /// released on it.
        /// </summary>
        public event RoutedEventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    /// <summary>Keeps Value within [Minimum, Maximum] and raises ValueChanged on each real change.</summary>
    public abstract class RangeBase : Control
    {
        private double minimum;
        private double maximum = 1;
        private double current;

        public double Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                Value = current;
            }
        }

        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(value, minimum);
                Value = current;
            }
        }

        public double Value
        {
            get { return current; }
            set
            {
                double old = current;
                current = Math.Min(Math.Max(value, minimum), maximum);
                if (current != old)
                    ValueChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<double>(old, current));
            }
        }

        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }

    /// <summary>SelectedIndex -1 is no selection; a new index raises SelectionChanged.</summary>
    public abstract class Selector : ItemsControl
    {
        private int selectedIndex = -1;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count)
                    throw new ArgumentException("SelectedIndex " + value + " is outside the " + Items.Count + " items");
                if (value == selectedIndex) return;
                selectedIndex = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;
    }
}
