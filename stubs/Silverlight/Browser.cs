// Stand-in for Silverlight's HTML bridge (System.Windows.Browser): the page's window with its script
// functions, scriptable objects and HttpUtility. Not Microsoft's code; written from its callers.
using System;
using System.Collections.Generic;

namespace System.Windows.Browser
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ScriptableTypeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event)]
    public sealed class ScriptableMemberAttribute : Attribute { }

    /// <summary>A script function of the page.</summary>
    public class ScriptObject
    {
        private readonly Action function;

        internal ScriptObject(Action function) { this.function = function; }

        public object InvokeSelf(params object[] args)
        {
            function();
            return null;
        }
    }

    public sealed class HtmlWindow : ScriptObject
    {
        private readonly IDictionary<string, Action> functions;

        internal HtmlWindow(IDictionary<string, Action> functions) : base(() => { }) { this.functions = functions; }

        /// <summary>The page's script function of that name, or null where the page has none.</summary>
        public object GetProperty(string name)
        {
            return functions.TryGetValue(name, out Action function) ? new ScriptObject(function) : null;
        }

        public object Invoke(string name, params object[] args)
        {
            if (!functions.TryGetValue(name, out Action function))
                throw new InvalidOperationException("The page has no script function " + name);
            function();
            return null;
        }
    }

    public static class HtmlPage
    {
        internal static readonly Dictionary<string, object> ScriptableObjects = new Dictionary<string, object>();

        public static HtmlWindow Window { get; internal set; } = new HtmlWindow(new Dictionary<string, Action>());

        public static void RegisterScriptableObject(string scriptKey, object instance)
        {
            ScriptableObjects[scriptKey] = instance;
        }
    }

    public static class HttpUtility
    {
        public static string HtmlEncode(string html) => System.Net.WebUtility.HtmlEncode(html);
    }
}
