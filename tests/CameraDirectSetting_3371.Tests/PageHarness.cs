/*
 * Builds SettingsPage instances for the tests and reads the sample XML replies. Its extension
 * methods look up controls, filter posted commands and rewrite a single tag, so a test can vary
 * one value of a sample reply.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using HostPage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CameraDirectSetting_3371.Tests
{
    /// <summary>Starts the panel on the host page as stubs/HostPage does, with the sample replies beside it.</summary>
    internal static class PageHarness
    {
        public const string Live = "culture=en-US,VideoType=0";
        /// <summary>
        /// The presetIndex entry switches the page to its preset layout, with the coordinate tab
        /// shown and the OSD tabs hidden.
        /// </summary>
        public const string Preset = "culture=en-US,VideoType=0,presetIndex=3";

        public static string LiveReply => File.ReadAllText("GetImageSettingResponse.xml");
        public static string PresetReply => File.ReadAllText("GetPTZPresetAttrResponse.xml");

        public static SettingsPage Start(string initParams, string reply = null)
        {
            var page = new SettingsPage(TextWriter.Null);
            page.Start(initParams);
            if (reply != null) page.Load(reply);
            return page;
        }

        /// <summary>
        /// A missing name gives null for a reference type; a control of another type throws
        /// InvalidCastException.
        /// </summary>
        public static T Find<T>(this SettingsPage page, string name) => (T)page.Control.FindName(name);

        public static List<string> Commands(this SettingsPage page, string function) =>
            page.Posted.Where(p => p.Key == function).Select(p => p.Value).ToList();

        public static string LastTest(this SettingsPage page) => page.Commands("TestDirectOSDCommand").Last();

        public static string Tag(string xml, string tag) => Regex.Match(xml, "<" + tag + ">(.*?)</" + tag + ">").Groups[1].Value;

        /// <summary>The reply with the first element of that name holding value instead.</summary>
        public static string With(this string reply, string tag, string value) =>
            new Regex("<" + tag + ">.*?</" + tag + ">").Replace(reply, "<" + tag + ">" + value + "</" + tag + ">", 1);
    }
}
