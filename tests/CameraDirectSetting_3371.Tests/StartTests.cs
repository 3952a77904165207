/*
 * Checks what the page builds from its init parameters alone: the XAML tree through the real App,
 * tab visibility in live and preset modes, culture-dependent captions, and VideoType-dependent
 * labels and ranges. It also checks the exceptions thrown when the parameters cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Hosting;
using Xunit;
using static CameraDirectSetting_3371.Tests.PageHarness;

namespace CameraDirectSetting_3371.Tests
{
    public class StartTests
    {
        [Fact]
        public void PluginStartBuildsThePageFromItsXamlAndCode()
        {
            // Goes through PluginHost with the App factory rather than the harness, so the root
            // visual, the scriptable registration and the XAML defaults are checked as the host
            // builds them.
            var application = PluginHost.Start(Live, new Dictionary<string, Action>(), () => new App());

            var page = Assert.IsType<MainPage>(application.RootVisual);
            Assert.Same(page, PluginHost.GetScriptableObject("DirectOSDSetupControl"));
            Assert.Equal(Visibility.Collapsed, ((TabItem)page.FindName("tab_PTZCoor")).Visibility);
            Assert.Equal("White balance", ((TabItem)page.FindName("tab_wb")).Header);
            var titleX = (Slider)page.FindName("specialcamtitleXSlider");
            // With VideoType 0 the title X slider ranges from 3 to 28.
            Assert.Equal((3.0, 28.0), (titleX.Minimum, titleX.Maximum));
        }

        [Fact]
        public void PresetPageShowsTheCoordinateTabAndHidesTheOsdTabs()
        {
            // No reply is loaded because these values are already set once Start returns.
            var preset = Start(Preset);
            var live = Start(Live);

            Assert.Equal(Visibility.Visible, preset.Find<TabItem>("tab_PTZCoor").Visibility);
            Assert.Equal(Visibility.Collapsed, preset.Find<TabItem>("tab_OSD").Visibility);
            Assert.Equal(Visibility.Collapsed, preset.Find<TabItem>("tab_OSDinChina").Visibility);
            Assert.Equal(Visibility.Collapsed, preset.Find<StackPanel>("Digital_Zoom_Limit_Area").Visibility);
            Assert.Equal("Pan position", preset.Find<TextBlock>("PTZCoorTXT_PANPOS").Text);
            Assert.Equal("Zoom position", preset.Find<TextBlock>("PTZCoorTXT_ZOOMPOS").Text);
            // The coordinate captions are filled only in preset mode, and the live page leaves
            // them empty.
            Assert.Equal("", live.Find<TextBlock>("PTZCoorTXT_PANPOS").Text);
            Assert.Equal(Visibility.Visible, live.Find<TabItem>("tab_OSD").Visibility);
        }

        [Fact]
        public void CaptionsFollowTheCulture()
        {
            var english = Start(Live);
            var chinese = Start("culture=zh-CN,VideoType=0");

            // The same control names get different text per culture, for example "Level" in en-US
            // against "SSDR Level" in zh-CN.
            Assert.Equal("Level", english.Find<TextBlock>("ssdrTbl_ssdr_Level").Text);
            Assert.Equal("BLC level", english.Find<TextBlock>("blTbl_BLClevel").Text);
            Assert.Equal("AGC mode", english.Find<TextBlock>("exposure_agcmode").Text);
            Assert.Equal("Backlight mode", english.Find<TextBlock>("blTbl_blmode").Text);
            Assert.Equal("BLC", english.Find<ComboBoxItem>("BLCombo_BLC").Content);
            Assert.Equal("AWC set", english.Find<Button>("AWC_SET").Content);

            Assert.Equal("SSDR Level", chinese.Find<TextBlock>("ssdrTbl_ssdr_Level").Text);
            Assert.Equal("Blc level", chinese.Find<TextBlock>("blTbl_BLClevel").Text);
            Assert.Equal("AGC MODE", chinese.Find<TextBlock>("exposure_agcmode").Text);
            Assert.Equal("AGC VALUE", chinese.Find<TextBlock>("exposureTbl_agcval").Text);
            Assert.Equal("Awc set", chinese.Find<Button>("AWC_SET").Content);
            Assert.Equal("10 SEC", chinese.Find<ComboBoxItem>("specialComboItem_dwell_10sec").Content);
        }

        [Theory]
        [InlineData("0", "1/60", "1/100", 3, 28, 11)]
        [InlineData("1", "1/50", "1/120", 1, 26, 12)]
        public void VideoTypeSetsShutterLabelsAndTitleRanges(string videoType, string label60, string label120, double xMinimum, double xMaximum, double yMaximum)
        {
            var page = Start("culture=en-US,VideoType=" + videoType);

            Assert.Equal(label60, page.Find<ComboBoxItem>("Shutter_NT_1_60").Content);
            Assert.Equal(label120, page.Find<ComboBoxItem>("Shutter_NT_1_120").Content);
            Assert.Equal((xMinimum, xMaximum), (page.Find<Slider>("specialcamtitleXSlider").Minimum, page.Find<Slider>("specialcamtitleXSlider").Maximum));
            Assert.Equal((2.0, yMaximum), (page.Find<Slider>("specialcamtitleYSlider").Minimum, page.Find<Slider>("specialcamtitleYSlider").Maximum));
        }

        [Fact]
        public void StartStopsWithoutCultureOrWithANonNumericPresetIndex()
        {
            // A missing culture key throws KeyNotFoundException and a non-numeric presetIndex
            // throws FormatException, and in both cases no scriptable object is registered.
            Assert.Throws<KeyNotFoundException>(() => Start("VideoType=0"));
            Assert.Null(PluginHost.GetScriptableObject("DirectOSDSetupControl"));

            Assert.Throws<FormatException>(() => Start("culture=en-US,VideoType=0,presetIndex=three"));
            Assert.Null(PluginHost.GetScriptableObject("DirectOSDSetupControl"));
        }
    }
}
