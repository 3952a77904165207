/*
 * Exercises the panel as its settings page would. Each test starts it through PageHarness with
 * initParams and usually a camera reply, acts on its elements through PluginHost, and checks
 * control values and the XML posted as TestDirectOSDCommand or SetDirectOSDCommand. Tag reads one
 * element's text out of a posted command. Live cases cover filling the controls, the title's
 * preview and escaping, saving and AWC. Preset cases cover positions, the Norm and zoom values and
 * a comma-decimal culture.
 */
using System;
using System.Windows.Controls;
using System.Windows.Hosting;
using Xunit;
using static CameraDirectSetting_3371.Tests.PageHarness;

namespace CameraDirectSetting_3371.Tests
{
    public class CommandTests
    {
        [Fact]
        public void LiveLoadFillsTheControlsAndSendsOneTestCommand()
        {
            // The panel is started with no reply; the reply is set afterwards and the load method
            // called directly, after which exactly one command, a test with TestCmd 1, must have
            // been posted.
            var page = Start(Live);
            page.Control.XMLData = LiveReply;
            page.Control.GetDirectOSDConfiguration();

            var sent = Assert.Single(page.Posted);
            Assert.Equal("TestDirectOSDCommand", sent.Key);
            Assert.Equal(2, page.Find<ComboBox>("ssdrCombo_level").SelectedIndex);
            Assert.Equal(120, page.Find<Slider>("RedGainSilder").Value);
            Assert.Equal(3, page.Find<ComboBox>("exposureTxt_IrisLevel").SelectedIndex);
            Assert.Equal(255, page.Find<Slider>("blSlider_HLCRight").Value);
            Assert.Equal("CAMERA1", page.Find<TextBox>("specialinput_title").Text);
            Assert.Equal(7, page.Find<Slider>("OSDcamIDSlider").Value);
            Assert.Equal("7", page.Find<Label>("OSDcamIDSliderContent").Content);
            Assert.Equal("255", Tag(sent.Value, "HLCRight"));
            Assert.Equal("135", Tag(sent.Value, "Blue"));
            Assert.Equal("2", Tag(sent.Value, "DateFormat"));
            Assert.Equal("1", Tag(sent.Value, "TestCmd"));
        }

        /// <summary>
        /// In these rows a seven-letter title lowers the maximum by six in both video types (28 to
        /// 22, 26 to 20), and VideoType 1 sits two below VideoType 0.
        /// </summary>
        [Theory]
        [InlineData("0", "CAMERA1", 5, 22)]
        [InlineData("0", "", 5, 28)]
        [InlineData("1", "CAMERA1", 5, 20)]
        [InlineData("1", "", 5, 26)]
        [InlineData("0", "", 1, 28)]
        [InlineData("1", "", 1, 26)]
        public void TitleLengthAndVideoTypeBoundTheTitlePosition(string videoType, string title, int posX, double maximum)
        {
            var page = Start("culture=en-US,VideoType=" + videoType, LiveReply.With("CamTitle", title).With("CamTitlePosX", posX.ToString()));

            var slider = page.Find<Slider>("specialcamtitleXSlider");
            Assert.Equal(maximum, slider.Maximum);
            // A position below 3 is raised to 3 for VideoType 0 and to 2 for VideoType 1, while a
            // position of 5 stays 5.
            Assert.Equal(posX < 3 ? (videoType == "0" ? 3 : 2) : posX, slider.Value);
        }

        [Theory]
        [InlineData(Live, "GetImageSettingResponse.xml")]
        [InlineData(Preset, "GetPTZPresetAttrResponse.xml")]
        public void ReplyWithoutWhitespaceBetweenElementsLoadsLikeAnIndentedOne(string initParams, string file)
        {
            string reply = System.IO.File.ReadAllText(file);
            // The regex strips the whitespace between tags, and the compact reply must post the
            // same commands in the same order as the indented one.
            string compact = System.Text.RegularExpressions.Regex.Replace(reply, @">\s+<", "><");

            Assert.Equal(Start(initParams, reply).Posted, Start(initParams, compact).Posted);
        }

        [Fact]
        public void ReplyWithANonIntegerThrowsAndKeepsWhatWasSetBefore()
        {
            var page = Start(Live);
            // The non-integer Blue throws XmlException; the asserts expect white balance mode
            // index 1 and red gain 120 already applied, blue gain left at 0 and no command posted.
            page.Control.XMLData = LiveReply.With("Mode", "1").With("Blue", "blue");

            Assert.Throws<System.Xml.XmlException>(() => page.Control.GetDirectOSDConfiguration());
            Assert.Equal(1, page.Find<ComboBox>("wbCombo_wbmode").SelectedIndex);
            Assert.Equal(120, page.Find<Slider>("RedGainSilder").Value);
            Assert.Equal(0, page.Find<Slider>("BlueGainSilder").Value);
            Assert.Empty(page.Posted);
        }

        [Fact]
        public void UserChangeSendsALivePreviewWithTheTitleReadAtLoadUntilTheTitleTest()
        {
            // The ko-KR culture is sent as DispLang 1, and CamTitle carries the reply's text
            // A&amp;B unchanged rather than escaped a second time.
            var page = Start("culture=ko-KR,VideoType=0", LiveReply.With("CamTitle", "A&amp;B"));
            Assert.Equal("A&amp;B", Tag(page.LastTest(), "CamTitle"));
            int sent = page.Posted.Count;

            PluginHost.Select(page.Find<ComboBox>("HLCComboLevel"), 0);
            page.RunScheduled();
            // One user change posts exactly one more preview, a SetImageSetting with TestCmd 1.
            Assert.Equal(sent + 1, page.Posted.Count);
            Assert.StartsWith("<SetImageSetting>", page.LastTest());
            Assert.Equal("0", Tag(page.LastTest(), "HLCLevel"));
            Assert.Equal("1", Tag(page.LastTest(), "DispLang"));
            Assert.Equal("1", Tag(page.LastTest(), "TestCmd"));

            PluginHost.Type(page.Find<TextBox>("specialinput_title"), "<NEW>");
            page.RunScheduled();
            // Typing a title leaves the previews on the title read at load; only the title test
            // button sends the typed text, escaped as &lt;NEW&gt;.
            Assert.Equal("A&amp;B", Tag(page.LastTest(), "CamTitle"));

            PluginHost.Click(page.Find<Image>("btn_TestCamtitle_over"));
            page.RunScheduled();
            Assert.Equal("&lt;NEW&gt;", Tag(page.LastTest(), "CamTitle"));

            // With the title combo at index 0, the title test button posts nothing, and the last
            // preview keeps the earlier title.
            PluginHost.Select(page.Find<ComboBox>("specialCombo_CamTitle"), 0);
            page.RunScheduled();
            PluginHost.Type(page.Find<TextBox>("specialinput_title"), "OFF");
            page.RunScheduled();
            sent = page.Posted.Count;
            PluginHost.Click(page.Find<Image>("btn_TestCamtitle_over"));
            page.RunScheduled();
            Assert.Equal(sent, page.Posted.Count);
            Assert.Equal("&lt;NEW&gt;", Tag(page.LastTest(), "CamTitle"));
        }

        [Fact]
        public void PresetLoadSetsThePositionAndTheImageSettings()
        {
            var page = Start(Preset, PresetReply.With("DZoom", "1").With("DZoomLimit", "1"));

            Assert.Equal(123, page.Find<Slider>("PTZCoorSlider_PANPOS").Value);
            Assert.Equal(45, page.Find<Slider>("PTZCoorSlider_TILTPOS").Value);
            // The zoom slider holds the fractional 2.5, and the reply's DZoom and DZoomLimit of 1
            // are expected to select index 1 in their combos.
            Assert.Equal(2.5, page.Find<Slider>("PTZCoorSlider_ZOOMPOS").Value);
            Assert.Equal(1, page.Find<ComboBox>("ssdrCombo_level").SelectedIndex);
            Assert.Equal(1, page.Find<ComboBox>("PTZCoorSelect_DZoom").SelectedIndex);
            Assert.Equal(1, page.Find<ComboBox>("PTZCoorSelect_DZoomLimit").SelectedIndex);
            Assert.Equal(0, page.Find<ComboBox>("Focus_Digital_Zoom_Combo").SelectedIndex);
            Assert.Equal("123", page.Find<Label>("PTZCoorLabel_PANPOS").Content.ToString());
            // The pan label is compared through ToString, but the zoom label's Content must itself
            // be the string "2.5".
            Assert.Equal("2.5", page.Find<Label>("PTZCoorLabel_ZOOMPOS").Content);
        }

        [Fact]
        public void PresetReplyLackingAnElementLeavesTheLaterControlsAsTheyWere()
        {
            var page = Start(Preset);
            // With ZoomReal removed, pan and tilt are still set, but the zoom slider stays at 1
            // and the image controls after it keep 0 and index 0.
            page.Control.XMLData = PresetReply.Replace("<ZoomReal>250</ZoomReal>", "");
            page.Control.GetPresetEditConfiguration();

            Assert.Equal(123, page.Find<Slider>("PTZCoorSlider_PANPOS").Value);
            Assert.Equal(45, page.Find<Slider>("PTZCoorSlider_TILTPOS").Value);
            Assert.Equal(1, page.Find<Slider>("PTZCoorSlider_ZOOMPOS").Value);
            Assert.Equal(0, page.Find<Slider>("RedGainSilder").Value);
            Assert.Equal(0, page.Find<ComboBox>("ssdrCombo_OnOff").SelectedIndex);
        }

        [Fact]
        public void PresetPreviewSendsTheStoredNormValuesFirstAndThenTheSliders()
        {
            var page = Start(Preset, PresetReply);

            // The load's single test command carries the stored values: PanReal 12300 for the pan
            // of 123, the stored Norm figures, TestCmd 0 and no ImageOSD block.
            string first = Assert.Single(page.Commands("TestDirectOSDCommand"));
            Assert.StartsWith("<SetPTZPresetAttr>", first);
            Assert.Equal("3", Tag(first, "Index"));
            Assert.Equal(("12300", "6172", "2256", "1014"), (Tag(first, "PanReal"), Tag(first, "PanNorm"), Tag(first, "TiltNorm"), Tag(first, "ZoomNorm")));
            Assert.Equal("0", Tag(first, "TestCmd"));
            Assert.DoesNotContain("<ImageOSD>", first);

            // Later previews carry Norm values taken from the sliders (pan 6172 becomes 6150) and
            // TestCmd 1; ZoomReal is the slider value times 100, so 2.5 gives 250 and the slide to
            // 20 gives 2000.
            page.Control.TestApplyinWeb();
            string next = page.LastTest();
            Assert.Equal(("6150", "2250", "250", "817"), (Tag(next, "PanNorm"), Tag(next, "TiltNorm"), Tag(next, "ZoomReal"), Tag(next, "ZoomNorm")));
            Assert.Equal("1", Tag(next, "TestCmd"));

            PluginHost.Slide(page.Find<Slider>("PTZCoorSlider_ZOOMPOS"), 20);
            page.RunScheduled();
            Assert.Equal(("2000", "1730"), (Tag(page.LastTest(), "ZoomReal"), Tag(page.LastTest(), "ZoomNorm")));
        }

        [Fact]
        public void OkSavesTheLiveSettingsWithTheTitleEscaped()
        {
            var page = Start(Live, LiveReply);
            PluginHost.Type(page.Find<TextBox>("specialinput_title"), "A<'B");
            page.RunScheduled();

            PluginHost.MouseEnter(page.Find<Image>("btn_ok_nor"));
            Assert.Equal(1, page.Find<Image>("btn_ok_over").Opacity);
            PluginHost.Click(page.Find<Image>("btn_ok_over"));

            string saved = Assert.Single(page.Commands("SetDirectOSDCommand"));
            Assert.StartsWith("<SetImageSetting>", saved);
            Assert.Equal("0", Tag(saved, "TestCmd"));
            // The typed "A<'B" is saved escaped as A&lt;&apos;B, and CamIDValue keeps the 7 that
            // was loaded.
            Assert.Equal("A&lt;&apos;B", Tag(saved, "CamTitle"));
            Assert.Equal("7", Tag(saved, "CamIDValue"));
            Assert.Equal((1.0, 0.0), (page.Find<Image>("btn_ok_nor").Opacity, page.Find<Image>("btn_ok_over").Opacity));
        }

        [Fact]
        public void OkSavesThePresetWithoutTheOsdBlock()
        {
            var page = Start(Preset, PresetReply);
            PluginHost.Click(page.Find<Image>("btn_ok_over"));

            string saved = Assert.Single(page.Commands("SetDirectOSDCommand"));
            Assert.StartsWith("<SetPTZPresetAttr>", saved);
            Assert.Equal(("3", "6150", "2250", "817", "0"), (Tag(saved, "Index"), Tag(saved, "PanNorm"), Tag(saved, "TiltNorm"), Tag(saved, "ZoomNorm"), Tag(saved, "TestCmd")));
            Assert.DoesNotContain("<ImageOSD>", saved);
            // The saved text uses CRLF line breaks, with TestCmd following directly after the
            // ImageSetting block.
            Assert.Contains("</ImageSetting>\r\n<TestCmd>0</TestCmd>\r\n</SetPTZPresetAttr>", saved);
        }

        [Fact]
        public void PresetZoomIsSentAsAnIntegerInACommaDecimalCulture()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes 2.3 as "2,3"; the test expects ZoomReal 230 and ZoomNorm 759 in both
            // the preview and the save, so the culture's decimal comma must not reach the sent
            // values.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var page = Start(Preset, PresetReply);
                PluginHost.Slide(page.Find<Slider>("PTZCoorSlider_ZOOMPOS"), 2.3);
                page.RunScheduled();
                PluginHost.Click(page.Find<Image>("btn_ok_over"));

                foreach (string sent in new[] { page.LastTest(), Assert.Single(page.Commands("SetDirectOSDCommand")) })
                    Assert.Equal(("230", "759"), (Tag(sent, "ZoomReal"), Tag(sent, "ZoomNorm")));
            }
            finally
            {
                // Restores the thread's culture, so tests that later run on the same thread keep
                // the culture they had.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AwcSetStartsAwcOnlyInAwcMode()
        {
            var page = Start(Live, LiveReply);
            var awc = page.Find<Button>("AWC_SET");
            PluginHost.Click(awc);
            // In the mode the live reply selects, AWC_SET posts nothing; selecting white balance
            // index 2 makes it post a StartImageSetting with AWC 1.
            Assert.Empty(page.Commands("SetDirectOSDCommand"));

            PluginHost.Select(page.Find<ComboBox>("wbCombo_wbmode"), 2);
            PluginHost.Click(awc);

            string started = Assert.Single(page.Commands("SetDirectOSDCommand"));
            // The expected command must match exactly, CRLF line endings and the trailing line
            // break included.
            Assert.Equal("<StartImageSetting>\r\n<VideoSourceIndex>0</VideoSourceIndex>\r\n<AWC>1</AWC>\r\n</StartImageSetting>\r\n", started);
        }
    }
}
