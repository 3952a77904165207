// Stand-in for the browser and the camera's settings web page that host the panel: it starts the
// plug-in with initParams, hands the camera's reply (a file) to DirectOSDSetupControl, plays the
// page's script functions, and prints the commands the page would post to the camera. The camera
// itself is not simulated. Then it takes one user action a line from standard input.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Hosting;
using CameraDirectSetting_3371;

namespace HostPage
{
    /// <summary>The camera's settings page: its script functions and what it posts to the camera.</summary>
    public class SettingsPage
    {
        private readonly TextWriter output;
        private bool testApplyScheduled;
        private bool presetPage;

        public SettingsPage(TextWriter output) { this.output = output; }

        /// <summary>Each command the page posted: the function called and the control's XMLData.</summary>
        public List<KeyValuePair<string, string>> Posted { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>The object the panel registered for page script as DirectOSDSetupControl.</summary>
        public MainPage Control { get; private set; }

        public void Start(string initParams)
        {
            var functions = new Dictionary<string, Action>
            {
                // As window.setTimeout would: one TestApplyinWeb once the current call has returned.
                ["settimeout"] = () => testApplyScheduled = true,
                ["TestDirectOSDCommand"] = () => Post("TestDirectOSDCommand"),
                ["SetDirectOSDCommand"] = () => Post("SetDirectOSDCommand"),
            };
            PluginHost.Start(initParams, functions, () => new App());
            Control = (MainPage)PluginHost.GetScriptableObject("DirectOSDSetupControl");
            presetPage = Application.Current.Host.InitParams.ContainsKey("presetIndex");
        }

        /// <summary>Hands the camera's reply to the panel and has it fill its controls.</summary>
        public void Load(string reply)
        {
            try
            {
                Control.XMLData = reply;
                if (presetPage)
                    Control.GetPresetEditConfiguration();
                else
                    Control.GetDirectOSDConfiguration();
            }
            finally
            {
                RunScheduled();
            }
        }

        /// <summary>Runs the TestApplyinWeb that settimeout scheduled, if any.</summary>
        public void RunScheduled()
        {
            if (!testApplyScheduled) return;
            testApplyScheduled = false;
            Control.TestApplyinWeb();
        }

        /// <summary>One user action or page call, as the README lists them.</summary>
        public void Do(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string rest = words.Length > 2 ? words[2] : null;
            try
            {
                switch (words[0])
                {
                    case "select": PluginHost.Select((Selector)Find(words[1]), int.Parse(rest)); break;
                    case "slide": PluginHost.Slide((RangeBase)Find(words[1]), double.Parse(rest, CultureInfo.InvariantCulture)); break;
                    case "click": PluginHost.Click((UIElement)Find(words[1])); break;
                    case "enter": PluginHost.MouseEnter((UIElement)Find(words[1])); break;
                    case "leave": PluginHost.MouseLeave((UIElement)Find(words[1])); break;
                    case "type": PluginHost.Type((TextBox)Find(words[1]), rest ?? ""); break;
                    case "show": output.WriteLine(words[1] + ": " + Describe(Find(words[1]))); break;
                    case "call": Call(words[1], rest); break;
                    default: throw new ArgumentException("unknown action " + words[0]);
                }
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException) e = e.InnerException;
                output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
            finally
            {
                RunScheduled();
            }
        }

        private void Post(string function)
        {
            Posted.Add(new KeyValuePair<string, string>(function, Control.XMLData));
            output.WriteLine(function + ":");
            output.WriteLine(Control.XMLData);
        }

        private object Find(string name)
        {
            return Control.FindName(name) ?? throw new ArgumentException("no element " + name);
        }

        /// <summary>Page script calling a member of DirectOSDSetupControl; prints what it returns.</summary>
        private void Call(string member, string rest)
        {
            string[] args = rest == null ? new string[0] : rest.Split(' ');
            object result;
            PropertyInfo property = Control.GetType().GetProperty(member);
            if (property != null)
            {
                if (rest != null) property.SetValue(Control, rest);
                result = property.GetValue(Control);
            }
            else
            {
                MethodInfo method = Control.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length)
                    ?? throw new ArgumentException("DirectOSDSetupControl has no member " + member + " taking " + args.Length + " arguments");
                ParameterInfo[] parameters = method.GetParameters();
                result = method.Invoke(Control, args.Select((a, i) => Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
                if (method.ReturnType == typeof(void)) return;
            }
            output.WriteLine(member + " returned " + result);
        }

        private static string Describe(object element)
        {
            var state = new List<string>();
            if (element is RangeBase slider) state.Add("Value=" + slider.Value + " Minimum=" + slider.Minimum + " Maximum=" + slider.Maximum);
            if (element is Selector selector)
                state.Add("SelectedIndex=" + selector.SelectedIndex + (selector.SelectedIndex < 0 ? "" : " (" + ((ContentControl)selector.Items[selector.SelectedIndex]).Content + ")"));
            if (element is TextBlock block) state.Add("Text=" + block.Text);
            if (element is TextBox box) state.Add("Text=" + box.Text);
            if (element is TabItem tab) state.Add("Header=" + tab.Header);
            else if (element is ContentControl content) state.Add("Content=" + content.Content);
            if (element is Control control) state.Add("IsEnabled=" + control.IsEnabled);
            if (element is UIElement uiElement)
                state.Add("Visibility=" + uiElement.Visibility + " Opacity=" + uiElement.Opacity + " IsHitTestVisible=" + uiElement.IsHitTestVisible);
            return string.Join(" ", state);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: HostPage \"culture=en-US,VideoType=0[,presetIndex=N]\" REPLY.xml");
                return 2;
            }
            // The application's debug output goes to standard error.
            Trace.Listeners.Add(new ConsoleTraceListener(true));

            var page = new SettingsPage(Console.Out);
            try
            {
                page.Start(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The panel did not start: " + e.GetType().Name + ": " + e.Message);
                return 1;
            }
            try
            {
                page.Load(File.ReadAllText(args[1]));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                    page.Do(line);
            }
            return 0;
        }
    }
}
