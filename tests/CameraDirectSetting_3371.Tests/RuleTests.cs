/*
 * Drives the page's interlocks through PluginHost as a user would, by sliding, clicking and
 * selecting, then checks the clamped values, labels and enabled states that follow. Most tests
 * load the sample live reply, some after rewriting one tag with With, and the last two use the
 * preset reply for the coordinate tab. Where posts are counted, RunScheduled runs first, and a
 * single press then adds exactly one post.
 */
using System.Windows.Controls;
using System.Windows.Hosting;
using Xunit;
using static CameraDirectSetting_3371.Tests.PageHarness;

namespace CameraDirectSetting_3371.Tests
{
    public class RuleTests
    {
        [Fact]
        public void BacklightAreaKeepsTopAndBottomApartAfterTheFirstChange()
        {
            // The loaded top of 90 is kept as it arrives, even though a later user change caps it
            // at 68.
            var page = Start(Live, LiveReply.With("BLCTop", "90"));
            var top = page.Find<Slider>("blTxt_BLCtop");
            var bottom = page.Find<Slider>("blTxt_BLCbottom");
            Assert.Equal((90.0, 100.0), (top.Value, bottom.Value));

            // Sliding to 80 lands on 68, the highest top the current bottom allows, and the label
            // follows the clamped value.
            PluginHost.Slide(top, 80);
            Assert.Equal(68, top.Value);
            Assert.Equal("68", page.Find<Label>("blLabel_TOP").Content);
            // The bottom cannot drop to 90 and stays at 100.
            PluginHost.Slide(bottom, 90);
            Assert.Equal(100, bottom.Value);

            int sent = page.Posted.Count;
            // Increase at the cap leaves the top at 68 but still posts one command, while decrease
            // steps down to 67.
            PluginHost.Click(page.Find<Button>("TOPIncrease"));
            page.RunScheduled();
            Assert.Equal(68, top.Value);
            Assert.Equal(sent + 1, page.Posted.Count);
            PluginHost.Click(page.Find<Button>("TOPDecrease"));
            Assert.Equal(67, top.Value);
        }

        [Theory]
        [InlineData("0", 120, 80)]
        [InlineData("1", 126, 74)]
        public void BacklightAreaWidthGapFollowsVideoType(string videoType, double left, double right)
        {
            // VideoType changes both the left maximum and the left-to-right gap: type 0 caps left
            // at 120 and, with left at 50, lifts right to 80; type 1 gives 126 and 74.
            var page = Start("culture=en-US,VideoType=" + videoType, LiveReply);

            PluginHost.Slide(page.Find<Slider>("blTxt_BLCleft"), 140);
            Assert.Equal(left, page.Find<Slider>("blTxt_BLCleft").Value);
            PluginHost.Slide(page.Find<Slider>("blTxt_BLCleft"), 50);
            PluginHost.Slide(page.Find<Slider>("blTxt_BLCright"), 60);
            Assert.Equal(right, page.Find<Slider>("blTxt_BLCright").Value);
        }

        [Fact]
        public void HighlightAreaKeepsEdgesFiftyApart()
        {
            var page = Start(Live, LiveReply);

            // Top asked for 180 stops at 150, so the bottom decrease cannot take bottom below 200,
            // and right slid to 60 rises to 80.
            PluginHost.Slide(page.Find<Slider>("blSlider_HLCtop"), 180);
            Assert.Equal(150, page.Find<Slider>("blSlider_HLCtop").Value);
            PluginHost.Click(page.Find<Button>("HLC_BottomDecrease"));
            Assert.Equal(200, page.Find<Slider>("blSlider_HLCBottom").Value);
            PluginHost.Slide(page.Find<Slider>("blSlider_HLCRight"), 60);
            Assert.Equal(80, page.Find<Slider>("blSlider_HLCRight").Value);
            Assert.Equal("80", page.Find<Label>("HLClabel_RIGHT").Content);
        }

        [Fact]
        public void BacklightBoundsComeFromTheOppositeEdge()
        {
            var page = Start(Live, LiveReply);

            // Side and bound names match in any letter case, and an unknown side such as "Middle"
            // returns 0.
            Assert.Equal(80, page.Control.CalMinMaxBLC("Top", "Max"));
            Assert.Equal(40, page.Control.CalMinMaxBLC("top", "min"));
            Assert.Equal(100, page.Control.CalMinMaxBLC("BOTTOM", "MAX"));
            Assert.Equal(60, page.Control.CalMinMaxBLC("Bottom", "Min"));
            Assert.Equal(130, page.Control.CalMinMaxBLC("Left", "Max"));
            Assert.Equal(110, page.Control.CalMinMaxBLC("Right", "Max"));
            Assert.Equal(70, page.Control.CalMinMaxBLC("Right", "Min"));
            Assert.Equal(0, page.Control.CalMinMaxBLC("Middle", "Max"));

            // Lowering the bottom to 50 brings the top minimum down from 40 to 0.
            var low = Start(Live, LiveReply.With("BLCBottom", "50"));
            Assert.Equal(0, low.Control.CalMinMaxBLC("Top", "Min"));
        }

        [Fact]
        public void WhiteBalanceModeUnlocksGainsOrAwc()
        {
            var page = Start(Live, LiveReply);
            var mode = page.Find<ComboBox>("wbCombo_wbmode");

            // Mode 1 opens the manual gains and locks AWC set, and mode 2 does the opposite.
            PluginHost.Select(mode, 1);
            Assert.True(page.Find<Slider>("RedGainSilder").IsEnabled);
            Assert.True(page.Find<Button>("BlueGainIncrease").IsEnabled);
            Assert.True(page.Find<StackPanel>("wb_manual").IsHitTestVisible);
            Assert.False(page.Find<Button>("AWC_SET").IsEnabled);

            PluginHost.Select(mode, 2);
            Assert.False(page.Find<Slider>("RedGainSilder").IsEnabled);
            Assert.True(page.Find<Button>("AWC_SET").IsEnabled);
            // A slide on the disabled red gain leaves it at 120.
            PluginHost.Slide(page.Find<Slider>("RedGainSilder"), 10);
            Assert.Equal(120, page.Find<Slider>("RedGainSilder").Value);
        }

        /// <summary>
        /// Sens-up on/off is usable only with shutter mode 0 and AGC mode 2, and the limit only
        /// when sens-up is also on.
        /// </summary>
        [Theory]
        [InlineData(0, 2, 1, true, true)]
        [InlineData(0, 2, 0, true, false)]
        [InlineData(1, 2, 1, false, false)]
        [InlineData(0, 4, 1, false, false)]
        public void SensUpFollowsShutterAndAgcModes(int shutterMode, int agcMode, int sensUp, bool onOffEnabled, bool limitEnabled)
        {
            // SensUpMode is loaded as the opposite of the value selected, so the selection is a
            // real change and its handler runs.
            var page = Start(Live, LiveReply.With("ShutterMode", shutterMode.ToString()).With("AGCMode", agcMode.ToString()).With("SensUpMode", (1 - sensUp).ToString()));

            PluginHost.Select(page.Find<ComboBox>("exposureCombo_sensuponoff"), sensUp);
            Assert.Equal(onOffEnabled, page.Find<ComboBox>("exposureCombo_sensuponoff").IsEnabled);
            Assert.Equal(limitEnabled, page.Find<ComboBox>("exposureCombo_sensuplimit").IsEnabled);
        }

        [Fact]
        public void SpecialAndFocusInterlocks()
        {
            var page = Start(Live, LiveReply);

            // Sharpness mode 0 locks the level and sets it to index 2.
            PluginHost.Select(page.Find<ComboBox>("SpecialCombo_SharpnessMode"), 0);
            Assert.False(page.Find<ComboBox>("specialCombo_Sharpness_Level").IsEnabled);
            Assert.Equal(2, page.Find<ComboBox>("specialCombo_Sharpness_Level").SelectedIndex);

            PluginHost.Select(page.Find<ComboBox>("Focus_Digital_Zoom_Combo"), 1);
            Assert.True(page.Find<ComboBox>("Focus_Digital_Zoom_Limit_Combo").IsEnabled);
            // Turning DIS on resets digital zoom to off and locks both it and its limit; turning
            // DIS off unlocks digital zoom again.
            PluginHost.Select(page.Find<ComboBox>("SpecialCombo_DIS"), 1);
            Assert.Equal(0, page.Find<ComboBox>("Focus_Digital_Zoom_Combo").SelectedIndex);
            Assert.False(page.Find<ComboBox>("Focus_Digital_Zoom_Combo").IsEnabled);
            Assert.False(page.Find<ComboBox>("Focus_Digital_Zoom_Limit_Combo").IsEnabled);
            PluginHost.Select(page.Find<ComboBox>("SpecialCombo_DIS"), 0);
            Assert.True(page.Find<ComboBox>("Focus_Digital_Zoom_Combo").IsEnabled);

            // The lens init selector follows the init-lens choice: 1 enables it and 0 disables it.
            PluginHost.Select(page.Find<ComboBox>("Focus_Init_Lens_Combo"), 1);
            Assert.True(page.Find<ComboBox>("Focus_Lens_Init_Combo").IsEnabled);
            PluginHost.Select(page.Find<ComboBox>("Focus_Init_Lens_Combo"), 0);
            Assert.False(page.Find<ComboBox>("Focus_Lens_Init_Combo").IsEnabled);
        }

        [Fact]
        public void VpsLocksWdrAndWdrModeLocksItsSettings()
        {
            var page = Start(Live, LiveReply);

            PluginHost.Select(page.Find<ComboBox>("WDRCombo_Mode"), 2);
            Assert.True(page.Find<Slider>("blSlider_WDR_Level").IsEnabled);
            Assert.True(page.Find<ComboBox>("WDRCombo_Limit").IsEnabled);

            // VPS on forces WDR mode to 0 and locks it along with the level buttons. After VPS off
            // the mode unlocks, but the level stays locked because the mode is still 0.
            PluginHost.Select(page.Find<ComboBox>("SpecialCombo_VPS"), 1);
            Assert.Equal(0, page.Find<ComboBox>("WDRCombo_Mode").SelectedIndex);
            Assert.False(page.Find<ComboBox>("WDRCombo_Mode").IsEnabled);
            Assert.False(page.Find<Button>("WDRLevel_Increase").IsEnabled);

            PluginHost.Select(page.Find<ComboBox>("SpecialCombo_VPS"), 0);
            Assert.True(page.Find<ComboBox>("WDRCombo_Mode").IsEnabled);
            Assert.False(page.Find<Slider>("blSlider_WDR_Level").IsEnabled);
        }

        [Fact]
        public void TimeDisplayOffLocksTheDateSettings()
        {
            var page = Start(Live, LiveReply);
            Assert.True(page.Find<ComboBox>("OSDCombo_DateNotation").IsEnabled);

            // Time display off locks the date notation and both position controls, and sets the X
            // position to 10.
            PluginHost.Select(page.Find<ComboBox>("OSDCombo_TimeDisplay"), 0);
            Assert.False(page.Find<ComboBox>("OSDCombo_DateNotation").IsEnabled);
            Assert.False(page.Find<Slider>("OSDTimePosYSlider").IsEnabled);
            Assert.False(page.Find<Button>("OSDTimePosXSliderIncrease").IsEnabled);
            Assert.Equal(10, page.Find<Slider>("OSDTimePosXSlider").Value);
        }

        [Theory]
        [InlineData("exposureTxt_brightness", "BrightnessDecrease", "ExposureLabel_Brightness")]
        [InlineData("special_Color_Level", "ColorLevelDecrease", "ColorLevelLabel")]
        public void LevelNeverGoesBelowOne(string sliderName, string decreaseName, string labelName)
        {
            var page = Start(Live, LiveReply);
            var slider = page.Find<Slider>(sliderName);

            // A slide to 0 clamps to 1; the decrease at 1 keeps value and label at 1 yet still
            // posts one command.
            PluginHost.Slide(slider, 0);
            Assert.Equal(1, slider.Value);
            int sent = page.Posted.Count;
            PluginHost.Click(page.Find<Button>(decreaseName));
            page.RunScheduled();
            Assert.Equal(1, slider.Value);
            Assert.Equal("1", page.Find<Label>(labelName).Content);
            Assert.Equal(sent + 1, page.Posted.Count);
        }

        [Fact]
        public void DigitalZoomOnlyAtFullOpticalZoom()
        {
            // With the sample zoom position, digital zoom starts locked on the preset page.
            var page = Start(Preset, PresetReply);
            var zoom = page.Find<Slider>("PTZCoorSlider_ZOOMPOS");
            var digital = page.Find<ComboBox>("PTZCoorSelect_DZoom");
            Assert.False(digital.IsEnabled);

            // Zoom 20 unlocks digital zoom; switching it on opens its limit and forces DIS to 0
            // and locks it.
            PluginHost.Slide(zoom, 20);
            Assert.True(digital.IsEnabled);
            PluginHost.Select(digital, 1);
            Assert.True(page.Find<ComboBox>("PTZCoorSelect_DZoomLimit").IsEnabled);
            Assert.Equal(0, page.Find<ComboBox>("SpecialCombo_DIS").SelectedIndex);
            Assert.False(page.Find<ComboBox>("SpecialCombo_DIS").IsEnabled);

            // One step down to 19 switches digital zoom back off, locks it and frees DIS.
            PluginHost.Click(page.Find<Button>("PTZCoorSlider_ZOOMPOS_Decrease"));
            Assert.Equal(19, zoom.Value);
            Assert.Equal("19", page.Find<Label>("PTZCoorLabel_ZOOMPOS").Content);
            Assert.Equal(0, digital.SelectedIndex);
            Assert.False(digital.IsEnabled);
            Assert.True(page.Find<ComboBox>("SpecialCombo_DIS").IsEnabled);

            PluginHost.Click(page.Find<Button>("PTZCoorSlider_TILTPOS_Increase"));
            Assert.Equal("46", page.Find<Label>("PTZCoorLabel_TILTPOS").Content.ToString());
        }

        [Fact]
        public void DisAtFullZoomResetsDigitalZoom()
        {
            // With DIS on in the reply, reaching zoom 20 unlocks digital zoom but leaves it off.
            var page = Start(Preset, PresetReply.With("DIS", "1"));

            PluginHost.Slide(page.Find<Slider>("PTZCoorSlider_ZOOMPOS"), 20);
            Assert.True(page.Find<ComboBox>("PTZCoorSelect_DZoom").IsEnabled);
            Assert.Equal(0, page.Find<ComboBox>("PTZCoorSelect_DZoom").SelectedIndex);
        }
    }
}
