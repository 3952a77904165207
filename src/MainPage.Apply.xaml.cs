/*
 * Collects the current state of the page's image-setting controls into one XML command and hands
 * it to the hosting web page's script. Apply builds the text, stores it in _xmldata and only then
 * invokes the script function SetDirectOSDCommand, so the field already holds the new command when
 * that function runs. The _PresetEdit flag chooses the envelope: a preset-attribute command with a
 * position block and a nested ImageSetting element, or a plain image-setting command that also
 * carries an OSD block. EscapeXml and ConvertLanguage each supply a single element of that text.
 * ConvertTiltReal turns the tilt slider into a string, and the scriptable members let page script
 * start a test apply or write debug traces.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using System.Windows.Browser;
namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {
        #region Apply Value
        /// <summary>
        /// Builds the command element by element in a fixed order. Combo boxes are written as their
        /// SelectedIndex, mostly wrapped in Math.Abs, so an unselected combo (index -1) is sent as
        /// 1. Sliders go through Convert.ToInt32, which rounds half to even: 2.5 becomes 2 and 3.5
        /// becomes 4. Opening and closing tags are chosen by separate _PresetEdit checks, so the
        /// same flag value must hold for the whole call for the envelope to match.
        /// </summary>
        private void Apply()
        {
            StringBuilder builder = new StringBuilder();

            // Preset mode writes the stored position before the image settings, and the Index
            // element takes its value from PRESETINDEX.
            if (_PresetEdit == true)
            {
                builder.Append("<SetPTZPresetAttr>\r\n");
                builder.Append("<Index>" + PRESETINDEX + "</Index>\r\n");
                builder.Append("<Position>\r\n");
                // Real values are the rounded slider value times 100 and Norm values are the same
                // value times 50. For example, a pan slider at 12.6 rounds to 13 and gives PanReal
                // 1300 and PanNorm 650.
                builder.Append("<PanReal>" + Convert.ToInt32(PTZCoorSlider_PANPOS.Value) * 100 + "</PanReal>\r\n");
                builder.Append("<PanNorm>" + Convert.ToInt32(PTZCoorSlider_PANPOS.Value)*50 + "</PanNorm>\r\n");
                builder.Append("<TiltReal>" + Convert.ToInt32(PTZCoorSlider_TILTPOS.Value)*100 + "</TiltReal>\r\n");
                builder.Append("<TiltNorm>" + Convert.ToInt32(PTZCoorSlider_TILTPOS.Value)*50 + "</TiltNorm>\r\n");
                // Zoom keeps one decimal before scaling, unlike pan and tilt. A value of 2.34 rounds
                // to 2.3 and is written as 230. The same rounded value, as a string, is passed to
                // ZoomPulseCal for ZoomNorm.
                builder.Append("<ZoomReal>" + Convert.ToInt32(Math.Round(PTZCoorSlider_ZOOMPOS.Value, 1)*100) + "</ZoomReal>\r\n");
                // InvariantCulture keeps a period as the decimal separator, so 2.3 stays "2.3"
                // even when the current culture would write "2,3".
                builder.Append("<ZoomNorm>" + ZoomPulseCal(Math.Round(PTZCoorSlider_ZOOMPOS.Value, 1).ToString(System.Globalization.CultureInfo.InvariantCulture)) + "</ZoomNorm>\r\n");
                // Focus is not taken from any control in preset mode; it is always sent as 100
                // real and 0 norm.
                builder.Append("<FocusReal>" + 100 + "</FocusReal>\r\n");
                builder.Append("<FocusNorm>" + 0 + "</FocusNorm>\r\n");
                builder.Append("</Position>\r\n");
                // This ImageSetting element stays open through the image sections and is closed by
                // the matching preset-only branch near the end.
                builder.Append("<ImageSetting>\r\n");
            }
            else
            {
                // The non-preset envelope has no position block and always names video source 0.
                builder.Append("<SetImageSetting>\r\n");
                builder.Append("<VideoSourceIndex>" + 0 + "</VideoSourceIndex>\r\n");
            }
            //SSDR
            builder.Append("<ImageSSDR>\r\n");
            // Math.Abs turns a -1 (nothing selected) into 1, so an empty combo here reads as
            // enabled.
            builder.Append("<Enabled>" + Math.Abs(ssdrCombo_OnOff.SelectedIndex) + "</Enabled>\r\n");
            builder.Append("<Level>" + Math.Abs(ssdrCombo_level.SelectedIndex) + "</Level>\r\n");
            builder.Append("<DynamicRange>" + 0 + "</DynamicRange>\r\n");
            builder.Append("</ImageSSDR>\r\n");
            //WHITEBALANCE
            builder.Append("<ImageWhiteBalance>\r\n");
            builder.Append("<Mode>" + Math.Abs(wbCombo_wbmode.SelectedIndex) + "</Mode>\r\n");
            // White-balance gains are sent as rounded slider values with no Math.Abs, so a
            // negative slider value would be written as negative.
            builder.Append("<Red>" + Convert.ToInt32(RedGainSilder.Value) + "</Red>\r\n");
            builder.Append("<Blue>" + Convert.ToInt32(BlueGainSilder.Value) + "</Blue>\r\n");
            builder.Append("</ImageWhiteBalance>\r\n");
            //BACKLIGHT
            builder.Append("<ImageBackLight>\r\n");
            builder.Append("<Mode>" + Math.Abs(blCombo_blmode.SelectedIndex) + "</Mode>\r\n");
            // BLCLevel takes its value from the selected index of blTbl_BLClevel_Mode, while the
            // four BLC edges take theirs from rounded slider values.
            builder.Append("<BLCLevel>" + Math.Abs(blTbl_BLClevel_Mode.SelectedIndex) + "</BLCLevel>\r\n");
            builder.Append("<BLCTop>" + Convert.ToInt32(blTxt_BLCtop.Value) + "</BLCTop>\r\n");
            builder.Append("<BLCBottom>" + Convert.ToInt32(blTxt_BLCbottom.Value) + "</BLCBottom>\r\n");
            builder.Append("<BLCLeft>" + Convert.ToInt32(blTxt_BLCleft.Value) + "</BLCLeft>\r\n");
            builder.Append("<BLCRight>" + Convert.ToInt32(blTxt_BLCright.Value) + "</BLCRight>\r\n");
            builder.Append("<HLCLevel>" + Math.Abs(HLCComboLevel.SelectedIndex) + "</HLCLevel>\r\n");
            builder.Append("<HLCMasktone>" + Math.Abs(HLCCombo_MaskTone.SelectedIndex) + "</HLCMasktone>\r\n");
            builder.Append("<HLCMode>" + Math.Abs(HLCCombo_Mode.SelectedIndex) + "</HLCMode>\r\n");
            builder.Append("<HLCMaskColor>" + Math.Abs(HLCCombo_Color.SelectedIndex) + "</HLCMaskColor>\r\n");
            // HLCAreaFixed and HLCDisplay are constants, not read from any control.
            builder.Append("<HLCAreaFixed>" + 0 + "</HLCAreaFixed>\r\n");
            // HLC edges take the absolute value after rounding, so a slider at -3.6 is sent as 4.
            builder.Append("<HLCTop>" + Math.Abs(Convert.ToInt32(blSlider_HLCtop.Value)) + "</HLCTop>\r\n");
            builder.Append("<HLCBottom>" + Math.Abs(Convert.ToInt32(blSlider_HLCBottom.Value)) + "</HLCBottom>\r\n");
            builder.Append("<HLCLeft>" + Math.Abs(Convert.ToInt32(blSlider_HLCLeft.Value)) + "</HLCLeft>\r\n");
            builder.Append("<HLCRight>" + Math.Abs(Convert.ToInt32(blSlider_HLCRight.Value)) + "</HLCRight>\r\n");
            builder.Append("<HLCDisplay>" + 0 + "</HLCDisplay>\r\n");
            builder.Append("<WDRMode>" + Math.Abs(WDRCombo_Mode.SelectedIndex) + "</WDRMode>\r\n");
            builder.Append("<WDRLimit>" + Math.Abs(WDRCombo_Limit.SelectedIndex) + "</WDRLimit>\r\n");
            builder.Append("<WDRLevel>" + Math.Abs(Convert.ToInt32(blSlider_WDR_Level.Value)) + "</WDRLevel>\r\n");
            builder.Append("</ImageBackLight>\r\n");
            //EXPOSURE
            builder.Append("<ImageExposure>\r\n");
            builder.Append("<Brightness>" + Convert.ToInt32(exposureTxt_brightness.Value) + "</Brightness>\r\n");
            builder.Append("<IrisMode>" + Math.Abs(exposureCombo_iris.SelectedIndex) + "</IrisMode>\r\n");
            // Unlike the other combos, IrisLevel is written without Math.Abs, so -1 passes through
            // as -1. The same control also feeds IrisFNo below, where Math.Abs is applied.
            builder.Append("<IrisLevel>" + exposureTxt_IrisLevel.SelectedIndex + "</IrisLevel>\r\n");
            builder.Append("<ShutterMode>" + Math.Abs(exposureComboshutter_Mode.SelectedIndex) + "</ShutterMode>\r\n");
            builder.Append("<ShutterSpeed>" + Math.Abs(exposureCombo_shutter.SelectedIndex) + "</ShutterSpeed>\r\n");
            builder.Append("<AGCMode>" + Math.Abs(exposureComboAGC_Mode.SelectedIndex) + "</AGCMode>\r\n");
            builder.Append("<AGCLevel>" + Math.Abs(exposureCombo_agcval.SelectedIndex) + "</AGCLevel>\r\n");
            builder.Append("<SSNRMode>" + Math.Abs(exposureComboSSNR3_Mode.SelectedIndex) + "</SSNRMode>\r\n");
            builder.Append("<SensUpMode>" + Math.Abs(exposureCombo_sensuponoff.SelectedIndex) + "</SensUpMode>\r\n");
            builder.Append("<SensUpCondition>" + Math.Abs(exposureCombo_sensuplimit.SelectedIndex) + "</SensUpCondition>\r\n");
            builder.Append("<IrisFNo>" + Math.Abs(exposureTxt_IrisLevel.SelectedIndex) + "</IrisFNo>\r\n");
            builder.Append("</ImageExposure>\r\n");
            //SPECIAL
            builder.Append("<ImageSpecial>\r\n");
           
            builder.Append("<CamTitleMode>" + Math.Abs(specialCombo_CamTitle.SelectedIndex) + "</CamTitleMode>\r\n");
            // The title is the only free text in the command, so it is escaped before being placed
            // inside the element.
            builder.Append("<CamTitle>" + EscapeXml(specialinput_title.Text) + "</CamTitle>\r\n"); 


            builder.Append("<CamTitlePosX>" + Convert.ToInt32(specialcamtitleXSlider.Value) + "</CamTitlePosX>\r\n");
            builder.Append("<CamTitlePosY>" + Convert.ToInt32(specialcamtitleYSlider.Value) + "</CamTitlePosY>\r\n");
            builder.Append("<DayNightMode>" + Math.Abs(specialCombo_dn.SelectedIndex) + "</DayNightMode>\r\n");
            builder.Append("<DayNightDwellTime>" + Math.Abs(specialCombo_dwell.SelectedIndex) + "</DayNightDwellTime>\r\n");
            builder.Append("<DayNightDuration>" + Math.Abs(specialCombo_duration.SelectedIndex) + "</DayNightDuration>\r\n");
            builder.Append("<SharpnessMode>" + Math.Abs(SpecialCombo_SharpnessMode.SelectedIndex) + "</SharpnessMode>\r\n");
            builder.Append("<SharpnessLevel>" + Math.Abs(specialCombo_Sharpness_Level.SelectedIndex) + "</SharpnessLevel>\r\n");
            builder.Append("<Gamma>" + Math.Abs(specialCombo_Sharpness_Gamma.SelectedIndex) + "</Gamma>\r\n");
            builder.Append("<ColorLevel>" + Convert.ToInt32(special_Color_Level.Value) + "</ColorLevel>\r\n");
            // ZoomMag takes its value from the OSD position-display combo, not from a focus or
            // zoom control.
            builder.Append("<ZoomMag>" + Math.Abs(OSDCombo_PTZPosDisplay.SelectedIndex) + "</ZoomMag>\r\n");
            // DispLang is a number derived from the plugin's "culture" init parameter through
            // ConvertLanguage.
            builder.Append("<DispLang>" + ConvertLanguage(System.Windows.Application.Current.Host.InitParams["culture"]) + "</DispLang>\r\n");
            builder.Append("<DIS>" + Math.Abs(SpecialCombo_DIS.SelectedIndex) + "</DIS>\r\n");
            builder.Append("<VPS>" + Math.Abs(SpecialCombo_VPS.SelectedIndex) + "</VPS>\r\n");
            builder.Append("<DayNightColor>" + Math.Abs(Convert.ToInt32(special_Slider_Burst_Level.Value)) + "</DayNightColor>\r\n");
            // Horizontal and vertical reverse and PIP are always sent as 0.
            builder.Append("<H-Rev>" + 0 + "</H-Rev>\r\n");
            builder.Append("<V-Rev>" + 0 + "</V-Rev>\r\n");
            builder.Append("<PIP>" + 0 + "</PIP>\r\n");
            builder.Append("</ImageSpecial>\r\n");

          
            //OSD & FOCUS
            builder.Append("<ImageFocus>\r\n");
            builder.Append("<Mode>" + Math.Abs(Focus_Mode_Combo.SelectedIndex) + "</Mode>\r\n");
            builder.Append("<ZoomTrack>" + Math.Abs(Focus_Zoom_Track_Combo.SelectedIndex) + "</ZoomTrack>\r\n");
            builder.Append("<ZoomSpeed>" + Math.Abs(Focus_Zoom_Speed_Combo.SelectedIndex) + "</ZoomSpeed>\r\n");


          // Digital zoom and its limit come from the preset coordinate controls in preset mode and
          // from the focus-tab combos otherwise, so each mode sends only its own tab's choice.
          if (_PresetEdit == true)
            {
                builder.Append("<DZoom>" + Math.Abs(PTZCoorSelect_DZoom.SelectedIndex) + "</DZoom>\r\n");
            }
            else
            {
                builder.Append("<DZoom>" + Math.Abs(Focus_Digital_Zoom_Combo.SelectedIndex) + "</DZoom>\r\n");
            }
            
            if (_PresetEdit == true)
            {
                builder.Append("<DZoomLimit>" + Math.Abs(PTZCoorSelect_DZoomLimit.SelectedIndex) + "</DZoomLimit>\r\n");
            }
            else
            {
                builder.Append("<DZoomLimit>" + Math.Abs(Focus_Digital_Zoom_Limit_Combo.SelectedIndex) + "</DZoomLimit>\r\n");
            }

            builder.Append("<InitZoomPos>" + Math.Abs(Focus_Zoom_POS_Init_Combo.SelectedIndex) + "</InitZoomPos>\r\n");
            builder.Append("<InitLens>" + Math.Abs(Focus_Init_Lens_Combo.SelectedIndex) + "</InitLens>\r\n");
            builder.Append("<InitLensDur>" + Math.Abs(Focus_Lens_Init_Combo.SelectedIndex) + "</InitLensDur>\r\n");
            builder.Append("</ImageFocus>\r\n");

            // The OSD block is sent only for plain image settings. The time fields in it are
            // constants: DispTime 0, TimeFormat 1 and position 0,0.
            if (_PresetEdit == false)
            {
                builder.Append("<ImageOSD>\r\n");
                builder.Append("<DispDate>" + Math.Abs(OSDCombo_TimeDisplay.SelectedIndex) + "</DispDate>\r\n");
                builder.Append("<DateFormat>" + Math.Abs(OSDCombo_DateNotation.SelectedIndex) + "</DateFormat>\r\n");
                builder.Append("<DatePosX>" + Convert.ToInt32(OSDTimePosXSlider.Value) + "</DatePosX>\r\n");
                builder.Append("<DatePosY>" + Convert.ToInt32(OSDTimePosYSlider.Value) + "</DatePosY>\r\n");
                builder.Append("<DispTime>" + 0 + "</DispTime>\r\n");
                builder.Append("<TimeFormat>" + 1 + "</TimeFormat>\r\n");
                builder.Append("<TimePosX>" + 0 + "</TimePosX>\r\n");
                builder.Append("<TimePosY>" + 0 + "</TimePosY>\r\n");
                builder.Append("<CamIDMode>" + Math.Abs(OSDCombo_CameraID.SelectedIndex) + "</CamIDMode>\r\n");
                builder.Append("<CamIDValue>" + Convert.ToInt32(OSDcamIDSlider.Value) + "</CamIDValue>\r\n");
                builder.Append("</ImageOSD>\r\n");
            }


           // Closes the ImageSetting opened in the preset branch before TestCmd, so TestCmd sits
           // directly inside the outer preset element.
           if (_PresetEdit == true)
            {
                builder.Append("</ImageSetting>\r\n");
            }
            // TestCmd is always 0 in this command.
            builder.Append("<TestCmd>0</TestCmd>\r\n");
            if (_PresetEdit == true)
            {
                builder.Append("</SetPTZPresetAttr>\r\n");
            }
            else
            {
                builder.Append("</SetImageSetting>\r\n");
            }
          
              // The field must be set before the script call below, since the command is passed
              // through _xmldata rather than as an argument to Invoke.
              _xmldata = builder.ToString();            
              System.Diagnostics.Debug.WriteLine("Set : " + _xmldata);

              // Calls the page-level script function by name with no arguments.
              HtmlPage.Window.Invoke("SetDirectOSDCommand");
          
            // Forces a garbage collection after every apply.
            GC.Collect();
        }

        /// <summary>
        /// Replaces the five XML-reserved characters with entities. The ampersand is replaced first
        /// so that entities made by later steps are not escaped again: "A&lt;B" becomes
        /// "A&amp;lt;B", whereas replacing &amp; last would give "A&amp;amp;lt;B". Null or empty
        /// input comes back unchanged, and a null title then adds nothing to the concatenated line.
        /// </summary>
        private static string EscapeXml(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        #endregion

        #region ConvertLanguage
        /// <summary>
        /// Maps a culture name to a language number from 0 to 20 by exact, case-sensitive match.
        /// For example, "ko-KR" gives 1 and "el-GR" gives 20. Any other name, including a null one
        /// or a different case such as "en-us", falls to default and gives 0, the same as "en-US".
        /// </summary>
        private int ConvertLanguage(string lang)
        {

            int showlanguage = 0;

            switch (lang)
            {
                case @"en-US": // English
                    showlanguage = 0;
                    break;
                case @"ko-KR":  // 67   Korean     Korea
                    showlanguage = 1;
                    break;
                case @"zh-CN":  // 69   Chinese    China
                    showlanguage = 2;
                    break;
                case @"fr-FR":  // 74   French     France
                    showlanguage = 3;
                    break;
                case @"it-IT":  // 75   Italian    Italy
                    showlanguage = 4;
                    break;
                case @"es-ES":  // 76   Spanish    Spain
                    showlanguage = 5;
                    break;
                case @"de-DE":  // 78   German     Germany     Standard
                    showlanguage = 6;
                    break;
                case @"ja-JP":  // 81   Japanese   Japan
                    showlanguage = 7;
                    break;
                case @"ru-RU":  // 104  Russian    Russia
                    showlanguage = 8;
                    break;

                case @"sv-SE":  // 107  Swedish    Sweden
                    showlanguage = 9;
                    break;
                case @"da-DK":  // 108  Danish     Denmark
                    showlanguage = 10;
                    break;
                case @"pt-PT":  // 112  Portuguese Portugal
                    showlanguage = 11;
                    break;
                case @"cs-CZ":  // 116  Czech      Czech Republic
                    showlanguage = 12;
                    break;
                case @"pl-PL":  // 117  Polish     Poland
                    showlanguage = 13;
                    break;
                case @"tr-TR":  // 136  Turkish    Turkey
                    showlanguage = 14;
                    break;
                case @"ro-RO":  // 137  Romanian   Romania
                    showlanguage = 15;
                    break;
                case @"sr-Cyrl-CS":  // 139  Serbian    Serbia       Cyrillic
                    showlanguage = 16;
                    break;
                case @"nl-NL":  // 153  Dutch      Netherlands
                    showlanguage = 17;
                    break;
                case @"hr-HR":  // 156  Croatian   Croatia
                    showlanguage = 18;
                    break;
                case @"hu-HU":  // 158  Hungarian  Hungary 
                    showlanguage = 19;
                    break;
                case @"el-GR":  // 159  Greek      Greece
                    showlanguage = 20;
                    break;
                default:
                    showlanguage = 0;
                    break;
            }
            return showlanguage;
        }

        #endregion

        /// <summary>
        /// Lets page script start TestApply and then writes a fixed marker line to the debug
        /// output.
        /// </summary>
        [ScriptableMember]
        public void TestApplyinWeb()
        {
            TestApply();

            System.Diagnostics.Debug.WriteLine("FIREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE : ");
        }

        /// <summary>
        /// Callable from page script only for debug tracing. State 2 also increments cntState2,
        /// which counts how many times state 2 has arrived. Codes other than 1, 2, 11, 12, 21 and
        /// 22 all log the 3 line.
        /// </summary>
        [ScriptableMember]
        public void STATE(int state)
        {
           
            if (state == 1)
            {
                System.Diagnostics.Debug.WriteLine("[STATE] : 111111111111111111111111111111111111111111111111111111111111111111111111111");
            }
            else if (state == 2)
            {
                cntState2++;
                System.Diagnostics.Debug.WriteLine("[STATE] : 2222222222222222222222222222222222222222222222222222222222222222222222222222  : " + cntState2);
            }
            else if (state == 11)
            {
                System.Diagnostics.Debug.WriteLine("[STATE1] : 111111111111111111111111111111111111111111111111111111111111111111111111111");
            }
            else if (state == 12)
            {
                System.Diagnostics.Debug.WriteLine("[STATE1] : 2222222222222222222222222222222222222222222222222222222222222222222222222222");
            }
            else if (state == 21)
            {
                System.Diagnostics.Debug.WriteLine("[STATE2] : 111111111111111111111111111111111111111111111111111111111111111111111111111");
            }
            else if (state == 22)
            {
                System.Diagnostics.Debug.WriteLine("[STATE2] : 2222222222222222222222222222222222222222222222222222222222222222222222222222");
            }
            else
            {
                System.Diagnostics.Debug.WriteLine("[STATE] : 3333333333333333333333333333333333333333333333333333333333333333333333333333333");
            }
        }

        /// <summary>
        /// Lets page script write any string to the debug output under a STATEWRITE prefix.
        /// </summary>
        [ScriptableMember]
        public void STATEWRITE(string state)
        {
            System.Diagnostics.Debug.WriteLine("[STATEWRITE] : " + state);
        }
        #region Convert Pulse Tilt 

           /// <summary>
           /// Returns the tilt as text. When the slider rounds to -5 it returns "-500". Otherwise
           /// it returns the rounded value followed by _TiltPulseString, so a slider at 3.4 gives
           /// "3" plus that suffix.
           /// </summary>
           public string ConvertTiltReal()
        {
            if (Convert.ToInt32(PTZCoorSlider_TILTPOS.Value) == -5)
            {

                return "-500";
            }
            else
            {
                return Convert.ToInt32(PTZCoorSlider_TILTPOS.Value).ToString() + _TiltPulseString;
            }

        }

        #endregion
    }
}
