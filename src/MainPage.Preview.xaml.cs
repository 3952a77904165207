/*
 * Builds an XML settings command from the current state of the page's controls and hands it to the
 * hosting web page. TestApply first runs CalPanTiltPulse and then writes one of two shapes into a
 * StringBuilder. In preset-edit mode (_PresetEdit) the image settings are wrapped in
 * SetPTZPresetAttr together with a pan/tilt/zoom Position block; otherwise they go in
 * SetImageSetting. The text is stored in _xmldata before the page function TestDirectOSDCommand is
 * invoked. The counters cntTestApply, _TestApplyInitinPresetEdit and INITPRESETEDIT, plus the
 * camera-title fields, carry state from one call to the next; the event handlers only adjust
 * white-balance controls and invoke the script object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Xml.XPath;
using System.Windows.Browser;
using System.Diagnostics;
using System.Text;

namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// ScriptableMember exposes this method to the browser's JavaScript, so the hosting page
        /// can call it as well as the handlers below.
        /// </summary>
        [ScriptableMember]
        public void TestApply()
        {
            #region cal pta pulse
            // Runs before any values are read, so whatever it computes is in place before the XML
            // is built.
            CalPanTiltPulse();
            #endregion

            #region param build
            StringBuilder strXmlBuilder = new StringBuilder();

            // cntTestApply stops growing at 3, so it equals 1 only on the very first call. That is
            // the one time the title is always taken straight from the text box.
            if (cntTestApply < 3) // for camera title
                cntTestApply++;

            if (_PresetEdit) // if preset edit is True, this data is for change preset
            {
                // While _TestApplyInitinPresetEdit is 0, the Norm values come from the
                // _PanPulseInit, _TiltPulseInit and _ZoomPulseInit fields. The counter is then
                // raised, so later preset-edit calls derive Norm values from the sliders instead.
                if (_TestApplyInitinPresetEdit == 0)
                {
                    strXmlBuilder.Append("<SetPTZPresetAttr>\r\n");
                    strXmlBuilder.Append("<Index>" + PRESETINDEX + "</Index>\r\n");
                    strXmlBuilder.Append("<Position>\r\n");
                    // Real positions are the slider value rounded to an int, then times 100. For
                    // example, pan 123.4 becomes 123 and then 12300. Convert.ToInt32 rounds halves
                    // to even, so 2.5 gives 2.
                    strXmlBuilder.Append("<PanReal>" + (System.Convert.ToInt32(PTZCoorSlider_PANPOS.Value) * 100) + "</PanReal>\r\n");
                    strXmlBuilder.Append("<PanNorm>" + _PanPulseInit + "</PanNorm>\r\n");                
                    strXmlBuilder.Append("<TiltReal>" + (System.Convert.ToInt32(PTZCoorSlider_TILTPOS.Value) * 100) +"</TiltReal>\r\n");
                    strXmlBuilder.Append("<TiltNorm>" + _TiltPulseInit +"</TiltNorm>\r\n");
                    // Zoom keeps one decimal before scaling: 3.46 rounds to 3.5, and 3.5 times 100
                    // gives 350.
                    strXmlBuilder.Append("<ZoomReal>" + Convert.ToInt32(Math.Round(PTZCoorSlider_ZOOMPOS.Value, 1)*100) +"</ZoomReal>\r\n");
                    strXmlBuilder.Append("<ZoomNorm>" + _ZoomPulseInit +"</ZoomNorm>\r\n");
                    // Focus is not taken from any control; it is always sent as Real 100 and Norm
                    // 0.
                    strXmlBuilder.Append("<FocusReal>" + 100 + "</FocusReal>\r\n");
                    strXmlBuilder.Append("<FocusNorm>" + 0 + "</FocusNorm>\r\n");
                    strXmlBuilder.Append("</Position>\r\n");
                    // ImageSetting is opened only in the preset-edit branches and is closed
                    // further down under the same _PresetEdit test, so the two must stay paired.
                    strXmlBuilder.Append("<ImageSetting>\r\n");                               
                    _TestApplyInitinPresetEdit++;
                }
                else
                {
                    strXmlBuilder.Append("<SetPTZPresetAttr>\r\n");
                    strXmlBuilder.Append("<Index>" + PRESETINDEX + "</Index>\r\n");
                    strXmlBuilder.Append("<Position>\r\n");
                    strXmlBuilder.Append("<PanReal>" + (System.Convert.ToInt32(PTZCoorSlider_PANPOS.Value) * 100) + "</PanReal>\r\n");
                    // After the first preset-edit call, Norm is the rounded slider value times 50,
                    // half of Real. For example, 123 gives PanNorm 6150 against PanReal 12300.
                    strXmlBuilder.Append("<PanNorm>" + (System.Convert.ToInt32(PTZCoorSlider_PANPOS.Value) * 50) + "</PanNorm>\r\n");                
                    strXmlBuilder.Append("<TiltReal>" + (System.Convert.ToInt32(PTZCoorSlider_TILTPOS.Value) * 100) +"</TiltReal>\r\n");
                    strXmlBuilder.Append("<TiltNorm>" + (System.Convert.ToInt32(PTZCoorSlider_TILTPOS.Value) * 50) + "</TiltNorm>\r\n");
                    strXmlBuilder.Append("<ZoomReal>" + Convert.ToInt32(Math.Round(PTZCoorSlider_ZOOMPOS.Value, 1) * 100) +"</ZoomReal>\r\n");
                    // The same one-decimal rounded zoom is passed as text to ZoomPulseCal, written
                    // with a '.' whatever the current culture, as ZoomPulseCal splits on it.
                    strXmlBuilder.Append("<ZoomNorm>" + ZoomPulseCal(Math.Round(PTZCoorSlider_ZOOMPOS.Value, 1).ToString(System.Globalization.CultureInfo.InvariantCulture)) +"</ZoomNorm>\r\n");
                    strXmlBuilder.Append("<FocusReal>" + 100 + "</FocusReal>\r\n");
                    strXmlBuilder.Append("<FocusNorm>" + 0 + "</FocusNorm>\r\n");
                    strXmlBuilder.Append("</Position>\r\n");
                    strXmlBuilder.Append("<ImageSetting>\r\n");                    
                }                
            }
            else
            {
                // In image-setting mode the video source index is always 0, and no Position block
                // is written.
                strXmlBuilder.Append("<SetImageSetting>\r\n");
                strXmlBuilder.Append("<VideoSourceIndex>" + 0 + "</VideoSourceIndex>\r\n");
            }

            strXmlBuilder.Append("<ImageSSDR>\r\n");
            // ComboBox.SelectedIndex is -1 when nothing is selected, and Math.Abs turns that into
            // 1. Every Math.Abs(SelectedIndex) field therefore sends 1 for an empty selection,
            // never a negative number.
            strXmlBuilder.Append("<Enabled>" + Math.Abs(ssdrCombo_OnOff.SelectedIndex) + "</Enabled>\r\n");
            strXmlBuilder.Append("<Level>" + Math.Abs(ssdrCombo_level.SelectedIndex) + "</Level>\r\n");
            strXmlBuilder.Append("<DynamicRange>" + 0 + "</DynamicRange>\r\n");
            strXmlBuilder.Append("</ImageSSDR>\r\n");

            strXmlBuilder.Append("<ImageWhiteBalance>\r\n");
            strXmlBuilder.Append("<Mode>" + Math.Abs(wbCombo_wbmode.SelectedIndex) + "</Mode>\r\n");
            // Red and blue gains are sent as the rounded slider values, whatever the white-balance
            // mode; the mode handler below only enables or disables these controls.
            strXmlBuilder.Append("<Red>" + Convert.ToInt32(RedGainSilder.Value) + "</Red>\r\n");
            strXmlBuilder.Append("<Blue>" + Convert.ToInt32(BlueGainSilder.Value) + "</Blue>\r\n");
            strXmlBuilder.Append("</ImageWhiteBalance>\r\n");

            strXmlBuilder.Append("<ImageBackLight>\r\n");
            strXmlBuilder.Append("<Mode>" + Math.Abs(blCombo_blmode.SelectedIndex) + "</Mode>\r\n");
            strXmlBuilder.Append("<BLCLevel>" + Math.Abs(blTbl_BLClevel_Mode.SelectedIndex) + "</BLCLevel>\r\n");
            strXmlBuilder.Append("<BLCTop>" + Convert.ToInt32(blTxt_BLCtop.Value) + "</BLCTop>\r\n");
            strXmlBuilder.Append("<BLCBottom>" + Convert.ToInt32(blTxt_BLCbottom.Value) + "</BLCBottom>\r\n");
            strXmlBuilder.Append("<BLCLeft>" + Convert.ToInt32(blTxt_BLCleft.Value) + "</BLCLeft>\r\n");
            strXmlBuilder.Append("<BLCRight>" + Convert.ToInt32(blTxt_BLCright.Value) + "</BLCRight>\r\n");
            strXmlBuilder.Append("<HLCLevel>" + Math.Abs(HLCComboLevel.SelectedIndex) + "</HLCLevel>\r\n");
            strXmlBuilder.Append("<HLCMasktone>" + Math.Abs(HLCCombo_MaskTone.SelectedIndex) + "</HLCMasktone>\r\n");
            strXmlBuilder.Append("<HLCMode>" + Math.Abs(HLCCombo_Mode.SelectedIndex) + "</HLCMode>\r\n");
            strXmlBuilder.Append("<HLCMaskColor>" + Math.Abs(HLCCombo_Color.SelectedIndex) + "</HLCMaskColor>\r\n");
            strXmlBuilder.Append("<HLCAreaFixed>" + 0 + "</HLCAreaFixed>\r\n");
            // The HLC and WDR slider values are rounded and then made non-negative, so a slider at
            // -5 would be sent as 5.
            strXmlBuilder.Append("<HLCTop>" + Math.Abs(Convert.ToInt32(blSlider_HLCtop.Value)) + "</HLCTop>\r\n");
            strXmlBuilder.Append("<HLCBottom>" + Math.Abs(Convert.ToInt32(blSlider_HLCBottom.Value)) + "</HLCBottom>\r\n");
            strXmlBuilder.Append("<HLCLeft>" + Math.Abs(Convert.ToInt32(blSlider_HLCLeft.Value)) + "</HLCLeft>\r\n");
            strXmlBuilder.Append("<HLCRight>" + Math.Abs(Convert.ToInt32(blSlider_HLCRight.Value)) + "</HLCRight>\r\n");
            strXmlBuilder.Append("<HLCDisplay>" + 0 + "</HLCDisplay>\r\n");
            strXmlBuilder.Append("<WDRMode>" + Math.Abs(WDRCombo_Mode.SelectedIndex) + "</WDRMode>\r\n");
            strXmlBuilder.Append("<WDRLimit>" + Math.Abs(WDRCombo_Limit.SelectedIndex) + "</WDRLimit>\r\n");
            strXmlBuilder.Append("<WDRLevel>" + Math.Abs(Convert.ToInt32(blSlider_WDR_Level.Value)) + "</WDRLevel>\r\n");
            strXmlBuilder.Append("</ImageBackLight>\r\n");

            strXmlBuilder.Append("<ImageExposure>\r\n");
            strXmlBuilder.Append("<Brightness>" + Convert.ToInt32(exposureTxt_brightness.Value) + "</Brightness>\r\n");
            strXmlBuilder.Append("<IrisMode>" + Math.Abs(exposureCombo_iris.SelectedIndex) + "</IrisMode>\r\n");// 0,1 only
            // IrisLevel is the raw index, so an empty selection sends -1. IrisFNo below reads the
            // same combo through Math.Abs and would send 1.
            strXmlBuilder.Append("<IrisLevel>" + exposureTxt_IrisLevel.SelectedIndex + "</IrisLevel>\r\n");
            strXmlBuilder.Append("<ShutterMode>" + Math.Abs(exposureComboshutter_Mode.SelectedIndex) + "</ShutterMode>\r\n");
            strXmlBuilder.Append("<ShutterSpeed>" + Math.Abs(exposureCombo_shutter.SelectedIndex) + "</ShutterSpeed>\r\n");
            strXmlBuilder.Append("<AGCMode>" + Math.Abs(exposureComboAGC_Mode.SelectedIndex) + "</AGCMode>\r\n");
            strXmlBuilder.Append("<AGCLevel>" + Math.Abs(exposureCombo_agcval.SelectedIndex) + "</AGCLevel>\r\n");
            strXmlBuilder.Append("<SSNRMode>" + Math.Abs(exposureComboSSNR3_Mode.SelectedIndex) + "</SSNRMode>\r\n");
            strXmlBuilder.Append("<SensUpMode>" + Math.Abs(exposureCombo_sensuponoff.SelectedIndex) + "</SensUpMode>\r\n");
            strXmlBuilder.Append("<SensUpCondition>" + Math.Abs(exposureCombo_sensuplimit.SelectedIndex) + "</SensUpCondition>\r\n");
            strXmlBuilder.Append("<IrisFNo>" + Math.Abs(exposureTxt_IrisLevel.SelectedIndex) + "</IrisFNo>\r\n");
            strXmlBuilder.Append("</ImageExposure>\r\n");

            strXmlBuilder.Append("<ImageSpecial>\r\n");
            strXmlBuilder.Append("<CamTitleMode>" + Math.Abs(specialCombo_CamTitle.SelectedIndex) + "</CamTitleMode>\r\n");
            // On the first call the title always comes from the text box. After that it comes from
            // the text box only when _isCAMTITLECHANGE is set; otherwise the remembered
            // _latestCamTitle is sent.
            if (cntTestApply == 1)
            {
                // HtmlEncode escapes characters such as '<' and '&' in the title, so user text
                // cannot add tags to the XML.
                strXmlBuilder.Append("<CamTitle>" + HttpUtility.HtmlEncode(specialinput_title.Text) + "</CamTitle>\r\n");
            }
            else
            {
                if (_isCAMTITLECHANGE)
                {
                    // The title is remembered and the flag cleared, so later calls resend this
                    // text until the flag is set again.
                    _latestCamTitle = specialinput_title.Text;
                    strXmlBuilder.Append("<CamTitle>" + HttpUtility.HtmlEncode(specialinput_title.Text) + "</CamTitle>\r\n");
                    _isCAMTITLECHANGE = false;
                }
                else
                {
                    strXmlBuilder.Append("<CamTitle>" + HttpUtility.HtmlEncode(_latestCamTitle) + "</CamTitle>\r\n");
                }
            }
            strXmlBuilder.Append("<CamTitlePosX>" + Convert.ToInt32(specialcamtitleXSlider.Value) + "</CamTitlePosX>\r\n");
            strXmlBuilder.Append("<CamTitlePosY>" + Convert.ToInt32(specialcamtitleYSlider.Value) + "</CamTitlePosY>\r\n");
            strXmlBuilder.Append("<DayNightMode>" + Math.Abs(specialCombo_dn.SelectedIndex) + "</DayNightMode>\r\n");
            strXmlBuilder.Append("<DayNightDwellTime>" + Math.Abs(specialCombo_dwell.SelectedIndex) + "</DayNightDwellTime>\r\n");
            strXmlBuilder.Append("<DayNightDuration>" + Math.Abs(specialCombo_duration.SelectedIndex) + "</DayNightDuration>\r\n");
            strXmlBuilder.Append("<SharpnessMode>" + Math.Abs(SpecialCombo_SharpnessMode.SelectedIndex) + "</SharpnessMode>\r\n");
            strXmlBuilder.Append("<SharpnessLevel>" + Math.Abs(specialCombo_Sharpness_Level.SelectedIndex) + "</SharpnessLevel>\r\n");
            strXmlBuilder.Append("<Gamma>" + Math.Abs(specialCombo_Sharpness_Gamma.SelectedIndex) + "</Gamma>\r\n");
            strXmlBuilder.Append("<ColorLevel>" + Convert.ToInt32(special_Color_Level.Value) + "</ColorLevel>\r\n");
            strXmlBuilder.Append("<ZoomMag>" + Math.Abs(OSDCombo_PTZPosDisplay.SelectedIndex) + "</ZoomMag>\r\n");

            // The display language is taken from the Silverlight init parameter "culture" on every
            // call. If that key is absent, the dictionary indexer throws KeyNotFoundException.
            strXmlBuilder.Append("<DispLang>" + ConvertLanguage(System.Windows.Application.Current.Host.InitParams["culture"]) + "</DispLang>\r\n");

            strXmlBuilder.Append("<DIS>" + Math.Abs(SpecialCombo_DIS.SelectedIndex) + "</DIS>\r\n");
            strXmlBuilder.Append("<VPS>" + Math.Abs(SpecialCombo_VPS.SelectedIndex) + "</VPS>\r\n");
            strXmlBuilder.Append("<DayNightColor>" + Math.Abs(Convert.ToInt32(special_Slider_Burst_Level.Value)) + "</DayNightColor>\r\n");
            // H-Rev, V-Rev and PIP are always 0, whatever the controls show.
            strXmlBuilder.Append("<H-Rev>" + 0 + "</H-Rev>\r\n");
            strXmlBuilder.Append("<V-Rev>" + 0 + "</V-Rev>\r\n");
            strXmlBuilder.Append("<PIP>" + 0 + "</PIP>\r\n");
            strXmlBuilder.Append("</ImageSpecial>\r\n");

            strXmlBuilder.Append("<ImageFocus>\r\n");
            strXmlBuilder.Append("<Mode>" + Math.Abs(Focus_Mode_Combo.SelectedIndex) + "</Mode>\r\n");
            strXmlBuilder.Append("<ZoomTrack>" + Math.Abs(Focus_Zoom_Track_Combo.SelectedIndex) + "</ZoomTrack>\r\n");
            strXmlBuilder.Append("<ZoomSpeed>" + Math.Abs(Focus_Zoom_Speed_Combo.SelectedIndex) + "</ZoomSpeed>\r\n");
            // Digital zoom and its limit come from the PTZ coordinate controls in preset edit and
            // from the focus tab controls otherwise.
            if (_PresetEdit)
            {
                strXmlBuilder.Append("<DZoom>" + Math.Abs(PTZCoorSelect_DZoom.SelectedIndex) + "</DZoom>\r\n");
            }
            else
            {
                strXmlBuilder.Append("<DZoom>" + Math.Abs(Focus_Digital_Zoom_Combo.SelectedIndex) + "</DZoom>\r\n");
            }
            if (_PresetEdit)
            {
                strXmlBuilder.Append("<DZoomLimit>" + Math.Abs(PTZCoorSelect_DZoomLimit.SelectedIndex) + "</DZoomLimit>\r\n");
            }
            else
            {
                strXmlBuilder.Append("<DZoomLimit>" + Math.Abs(Focus_Digital_Zoom_Limit_Combo.SelectedIndex) + "</DZoomLimit>\r\n");
            }
            strXmlBuilder.Append("<InitZoomPos>" + Math.Abs(Focus_Zoom_POS_Init_Combo.SelectedIndex) + "</InitZoomPos>\r\n");
            strXmlBuilder.Append("<InitLens>" + Math.Abs(Focus_Init_Lens_Combo.SelectedIndex) + "</InitLens>\r\n");
            strXmlBuilder.Append("<InitLensDur>" + Math.Abs(Focus_Lens_Init_Combo.SelectedIndex) + "</InitLensDur>\r\n");
            strXmlBuilder.Append("</ImageFocus>\r\n");            

            // The OSD block is written only outside preset edit, so a preset never carries date,
            // time or camera-ID display settings.
            if (!_PresetEdit)
            {
                strXmlBuilder.Append("<ImageOSD>\r\n");
                strXmlBuilder.Append("<DispDate>" + Math.Abs(OSDCombo_TimeDisplay.SelectedIndex) + "</DispDate>\r\n");
                // Convert.ToByte is used here instead of Math.Abs, so an index of -1 raises an
                // OverflowException instead of becoming 1.
                strXmlBuilder.Append("<DateFormat>" + Convert.ToByte(OSDCombo_DateNotation.SelectedIndex) + "</DateFormat>\r\n");
                strXmlBuilder.Append("<DatePosX>" + Convert.ToInt32(OSDTimePosXSlider.Value) + "</DatePosX>\r\n");
                strXmlBuilder.Append("<DatePosY>" + Convert.ToInt32(OSDTimePosYSlider.Value) + "</DatePosY>\r\n");
                // Time display is always sent off, with format 1 and position 0,0. Only the date
                // fields follow their controls.
                strXmlBuilder.Append("<DispTime>" + 0 + "</DispTime>\r\n");
                strXmlBuilder.Append("<TimeFormat>" + 1 + "</TimeFormat>\r\n");
                strXmlBuilder.Append("<TimePosX>" + 0 + "</TimePosX>\r\n");
                strXmlBuilder.Append("<TimePosY>" + 0 + "</TimePosY>\r\n");
                strXmlBuilder.Append("<CamIDMode>" + Math.Abs(OSDCombo_CameraID.SelectedIndex) + "</CamIDMode>\r\n");
                strXmlBuilder.Append("<CamIDValue>" + Convert.ToInt32(OSDcamIDSlider.Value) + "</CamIDValue>\r\n");
                strXmlBuilder.Append("</ImageOSD>\r\n");
            }

            if (_PresetEdit)
            {
                strXmlBuilder.Append("</ImageSetting>\r\n");
            }

            if (_PresetEdit)
            {
                // The first preset-edit apply sends TestCmd 0 and sets INITPRESETEDIT to 1, so
                // every later preset-edit apply sends 1. Outside preset edit, TestCmd is always 1.
                if (INITPRESETEDIT > 0)
                {
                    strXmlBuilder.Append("<TestCmd>1</TestCmd>\r\n");
                }
                else
                {
                    strXmlBuilder.Append("<TestCmd>0</TestCmd>\r\n");
                    INITPRESETEDIT = 1;
                }
            }
            else
            {
                strXmlBuilder.Append("<TestCmd>1</TestCmd>\r\n");
            }

            // The closing tag must match the opening element chosen by the same _PresetEdit test
            // at the top.
            if (_PresetEdit)
            {
                strXmlBuilder.Append("</SetPTZPresetAttr>\r\n");
            }
            else
            {
                strXmlBuilder.Append("</SetImageSetting>\r\n");
            }
            #endregion

            #region final param
            // The text is stored in the field before the page function is invoked, so _xmldata
            // already holds this call's XML when TestDirectOSDCommand runs.
            _xmldata = strXmlBuilder.ToString();
            System.Diagnostics.Debug.WriteLine("[TESTSET] : [LENGTH] : " + _xmldata.Length + "  " + _xmldata);
            #endregion

            // Calls the global JavaScript function TestDirectOSDCommand on the host page, passing
            // no arguments.
            HtmlPage.Window.Invoke("TestDirectOSDCommand");

            System.Diagnostics.Debug.WriteLine("FIREEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE : ");
            // Forces a full garbage collection after every apply.
            GC.Collect();
        }

        #region event handling
        /// <summary>
        /// Mode index 1 unlocks the manual red/blue gain controls, and index 2 unlocks only
        /// AWC_SET. Any other index, including -1 for no selection, disables both groups.
        /// </summary>
        private void wbCombo_wbmode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (wbCombo_wbmode.SelectedIndex == 1)
            {
                // IsHitTestVisible blocks mouse input on the manual panel. IsEnabled is still set
                // on each button and slider so their disabled look matches.
                wb_manual.IsHitTestVisible = true;
                RedGainDecrease.IsEnabled = true;
                RedGainIncrease.IsEnabled = true;
                RedGainSilder.IsEnabled = true;
                BlueGainDecrease.IsEnabled = true;
                BlueGainIncrease.IsEnabled = true;
                BlueGainSilder.IsEnabled = true;
            }
            else
            {
                wb_manual.IsHitTestVisible = false;
                RedGainDecrease.IsEnabled = false;
                RedGainIncrease.IsEnabled = false;
                RedGainSilder.IsEnabled = false;
                BlueGainDecrease.IsEnabled = false;
                BlueGainIncrease.IsEnabled = false;
                BlueGainSilder.IsEnabled = false;
            }

            if (wbCombo_wbmode.SelectedIndex == 2)
            {
                AWC_SET.IsEnabled = true;
            }
            else
            {
                AWC_SET.IsEnabled = false;
            }
            
            // After the controls are updated, the script object is invoked as a function, just as
            // the shared handlers below do.
            script.InvokeSelf();

        }
        /// <summary>
        /// Shared handler for selection changes on other combos; it only invokes the script object
        /// and reads no selection itself.
        /// </summary>
        private void COMMON_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {            
            script.InvokeSelf();
        }

        /// <summary>
        /// Shared click handler; like the selection handler, it only invokes the script object.
        /// </summary>
        private void COMMON_Click(object sender, RoutedEventArgs e)
        {
            script.InvokeSelf();
            
        }
        #endregion
    }
}
