/*
 * GetDirectOSDConfiguration reads the camera's image-setting XML reply held in _xmldata and copies
 * each value into the matching combo box, slider or numeric control of this settings page. It
 * walks the sections in a fixed order: SSDR, white balance, backlight/HLC/WDR, exposure, special,
 * focus and OSD. A few values are also kept in the _BLCTOP, _BLCBOTTOM, _BLCLEFT, _BLCRIGHT and
 * _latestCamTitle fields. After all controls are filled, it calls TestApply unless _PresetEdit is
 * set, then sets _isTestCmdSendOK to true. The ScriptableMember attribute makes the method
 * callable from browser script through the Silverlight HTML bridge.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {

        /// <summary>
        /// _xmldata must already hold the reply when this is called. A null or malformed string
        /// makes XDocument.Parse throw before any control changes, and then neither TestApply nor
        /// the flag update at the end is reached.
        /// </summary>
        [ScriptableMember]
        public void GetDirectOSDConfiguration()
        {


            // The reader only moves forward, so each ReadToFollowing finds the next matching
            // element anywhere later in the document and never goes back. The code therefore
            // depends on the reply listing its elements in exactly this order. If an element is
            // missing, the search goes on past its own section and can take a same-named element
            // from a later one. The reply is read indented, so that whitespace follows each element
            // read and ReadToFollowing never skips an element the reader already rests on.
            using (XmlReader reader = XmlReader.Create(new StringReader(XDocument.Parse(_xmldata, LoadOptions.PreserveWhitespace).ToString())))
            {
            // Debug.WriteLine is conditional on the DEBUG symbol, so this dump of the raw reply is
            // absent from release builds.
            System.Diagnostics.Debug.WriteLine("Get Direct OSD : " + _xmldata);

            // If the response root is not found, every block below is skipped and no control
            // changes. The code after the using block still runs, so TestApply and the flag update
            // happen anyway.
            if (reader.ReadToFollowing("GetImageSettingResponse"))
            {

                if (reader.ReadToFollowing("ImageSSDR"))
                {

                    if (reader.ReadToFollowing("Enabled"))
                    {
                        // The number from the reply is used directly as the item position, so 0
                        // selects the first entry. The combo's items must therefore be in the same
                        // order as the camera's codes. ReadElementContentAsInt throws on text that
                        // is not an integer, and it leaves the reader after the end tag.
                        ssdrCombo_OnOff.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("Level"))
                    {
                        ssdrCombo_level.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    // DynamicRange is located but its value is not read. The reader stays on its
                    // start tag, and the next search moves on past it.
                    if (reader.ReadToFollowing("DynamicRange"))
                    {
                    }

                }

                if (reader.ReadToFollowing("ImageWhiteBalance"))
                {

                    // Several sections contain an element named Mode. This search returns the
                    // first Mode after ImageWhiteBalance, which is why the section element has to
                    // be found first.
                    if (reader.ReadToFollowing("Mode"))
                    {

                        wbCombo_wbmode.SelectedIndex = reader.ReadElementContentAsInt();

                    }

                    // Red and Blue gains go straight into slider values as read, with no scaling
                    // and no explicit range check.
                    if (reader.ReadToFollowing("Red"))
                        RedGainSilder.Value = reader.ReadElementContentAsInt();

                    if (reader.ReadToFollowing("Blue"))
                        BlueGainSilder.Value = reader.ReadElementContentAsInt();


                }

                if (reader.ReadToFollowing("ImageBackLight"))
                {

                    if (reader.ReadToFollowing("Mode"))
                    {
                        blCombo_blmode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if(reader.ReadToFollowing("BLCLevel"))
                    {
                        blTbl_BLClevel_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("BLCTop"))
                    {
                        // The value is stored in the field first and then shown, so after this
                        // call _BLCTOP and blTxt_BLCtop both hold the reply's value. The same
                        // pattern is used for the other three BLC edges.
                        _BLCTOP = reader.ReadElementContentAsInt();
                        blTxt_BLCtop.Value = _BLCTOP ;
                    }

                    if (reader.ReadToFollowing("BLCBottom"))
                    {
                        _BLCBOTTOM = reader.ReadElementContentAsInt();
                        blTxt_BLCbottom.Value = _BLCBOTTOM ;
                    }

                    if (reader.ReadToFollowing("BLCLeft"))
                    {
                        _BLCLEFT = reader.ReadElementContentAsInt();
                        blTxt_BLCleft.Value = _BLCLEFT ;
                    }

                    if (reader.ReadToFollowing("BLCRight"))
                    {
                        _BLCRIGHT = reader.ReadElementContentAsInt();
                        blTxt_BLCright.Value = _BLCRIGHT ;
                    }

                    // The HLC and WDR elements are searched within the backlight block, so they
                    // must follow the BLC elements in the reply.
                    if (reader.ReadToFollowing("HLCLevel"))
                    {
                        HLCComboLevel.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCMasktone"))
                    {
                        HLCCombo_MaskTone.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCMode"))
                    {
                        HLCCombo_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCMaskColor"))
                    {
                        HLCCombo_Color.SelectedIndex = reader.ReadElementContentAsInt();
                    }


                    // HLCAreaFixed is located only to keep the search position; its value is not
                    // used.
                    if(reader.ReadToFollowing("HLCAreaFixed"))
                    {
                       
                    }

                    if (reader.ReadToFollowing("HLCTop"))
                    {
                        blSlider_HLCtop.Value = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCBottom"))
                    {
                        blSlider_HLCBottom.Value = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCLeft"))
                    {
                        blSlider_HLCLeft.Value = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("HLCRight"))
                    {
                        // Only HLCRight passes through GetProferValue before reaching its slider.
                        // The other three HLC edges are assigned as read.
                        blSlider_HLCRight.Value = GetProferValue(reader.ReadElementContentAsInt());
                    }

                    // HLCDisplay is located but not read.
                    if (reader.ReadToFollowing("HLCDisplay"))
                    {

                    }
                  

                    if (reader.ReadToFollowing("WDRMode"))
                    {
                        WDRCombo_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("WDRLimit"))
                    {
                        WDRCombo_Limit.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("WDRLevel"))
                    {
                        blSlider_WDR_Level.Value = reader.ReadElementContentAsInt();
                    }
                }

                // The exposure block starts searching from wherever the backlight block stopped,
                // so its elements must come after WDRLevel.
                if (reader.ReadToFollowing("ImageExposure"))
                {

                    if (reader.ReadToFollowing("Brightness"))
                    {
                        exposureTxt_brightness.Value = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("IrisMode"))
                    {
                        exposureCombo_iris.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("IrisLevel"))
                    {
                        // Both IrisLevel and IrisFNo write exposureTxt_IrisLevel.SelectedIndex.
                        // When both are present, the IrisFNo value read later is the one that
                        // remains.
                        exposureTxt_IrisLevel.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("ShutterMode"))
                    {
                        exposureComboshutter_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("ShutterSpeed"))
                    {
                        exposureCombo_shutter.SelectedIndex = reader.ReadElementContentAsInt();
                    }


                    if (reader.ReadToFollowing("AGCMode"))
                    {
                        exposureComboAGC_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("AGCLevel"))
                    {
                          exposureCombo_agcval.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("SSNRMode"))
                    {
                        exposureComboSSNR3_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    // SSNRLevel is located but not read.
                    if (reader.ReadToFollowing("SSNRLevel"))
                    {

                    }
                    

                    if (reader.ReadToFollowing("SensUpMode"))
                    {
                        exposureCombo_sensuponoff.SelectedIndex = reader.ReadElementContentAsInt();

                    }

                    if (reader.ReadToFollowing("SensUpCondition"))
                    {
                        exposureCombo_sensuplimit.SelectedIndex = reader.ReadElementContentAsInt();

                    }

                    if (reader.ReadToFollowing("IrisFNo"))
                    {
                        exposureTxt_IrisLevel.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                }

                if (reader.ReadToFollowing("ImageSpecial"))
                {
                    if (reader.ReadToFollowing("CamTitleMode"))
                    {
                        specialCombo_CamTitle.SelectedIndex = reader.ReadElementContentAsInt();

                    }
                    if (reader.ReadToFollowing("CamTitle"))
                    {
                        // An empty CamTitle element yields an empty string. The same text is
                        // copied into _latestCamTitle.
                        specialinput_title.Text = reader.ReadElementContentAsString();
                        _latestCamTitle = specialinput_title.Text;
                    }

                    if (reader.ReadToFollowing("CamTitlePosX"))
                    {
                        // The position is read into a local so it can be clamped before it reaches
                        // the slider.
                        int posX = reader.ReadElementContentAsInt();


                        // The InitParams indexer throws if the page was started without a
                        // VideoType parameter. Contains("0") matches any value that has a 0
                        // character anywhere in it.
                        if (Application.Current.Host.InitParams["VideoType"].Contains("0"))
                        {
                            // Example: posX 1 with a VideoType containing "0" becomes 3, and the
                            // slider Minimum is raised to 3. The Minimum changes only when
                            // clamping happens; otherwise it keeps its earlier value.
                            if (posX < 3)
                            {
                                posX = 3;
                                specialcamtitleXSlider.Minimum = 3;
                            }
                        }
                        else
                        {
                            // When VideoType has no "0", the floor is 2 instead, applied in the
                            // same way.
                            if (posX < 2)
                            {
                                posX = 2;
                                specialcamtitleXSlider.Minimum = 2;
                            }
                        }

                        specialcamtitleXSlider.Value = posX;

                         
                        // The X Maximum depends on the title that was just read, so CamTitle must
                        // be parsed before CamTitlePosX. The bounds are updated only when
                        // CamTitlePosX is present.
                        if (specialinput_title.Text == "")
                        {
                            if (Application.Current.Host.InitParams["VideoType"].Contains("0"))
                            {
                                // With an empty title, the full width is allowed: 28 when
                                // VideoType contains "0", otherwise 26.
                                specialcamtitleXSlider.Maximum = 28;
                            }
                            else
                            {
                                specialcamtitleXSlider.Maximum = 26;
                            }
                        }
                        else
                        {
                            if (Application.Current.Host.InitParams["VideoType"].Contains("0"))
                            {
                                // The longer the title, the lower the Maximum. Example: a
                                // 4-character title gives 28 - 4 + 1 = 25.
                                specialcamtitleXSlider.Maximum = 28 - specialinput_title.Text.Length + 1;
                            }
                            else
                            {
                                // Same rule for the other video type. Example: a 4-character title
                                // gives 26 - 4 + 1 = 23.
                                specialcamtitleXSlider.Maximum = 26 - specialinput_title.Text.Length + 1;
                            }

                        }






                    }

                    if (reader.ReadToFollowing("CamTitlePosY"))
                    {
                        // The Y position is assigned as read, with no clamping or bound change.
                        specialcamtitleYSlider.Value = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DayNightMode"))
                    {
                        specialCombo_dn.SelectedIndex = reader.ReadElementContentAsInt();


                    }
                    if (reader.ReadToFollowing("DayNightDwellTime"))
                    {
                        specialCombo_dwell.SelectedIndex = reader.ReadElementContentAsInt();

                    }
                    if (reader.ReadToFollowing("DayNightDuration"))
                    {
                        specialCombo_duration.SelectedIndex = reader.ReadElementContentAsInt();


                    }

                    if (reader.ReadToFollowing("SharpnessMode"))
                    {
                        SpecialCombo_SharpnessMode.SelectedIndex = reader.ReadElementContentAsInt();


                    }
                    if (reader.ReadToFollowing("SharpnessLevel"))
                    {

                        specialCombo_Sharpness_Level.SelectedIndex = reader.ReadElementContentAsInt();


                    }
                    if (reader.ReadToFollowing("Gamma"))
                    {
                        specialCombo_Sharpness_Gamma.SelectedIndex = reader.ReadElementContentAsInt();

                    }
                    if (reader.ReadToFollowing("ColorLevel"))
                    {

                        special_Color_Level.Value = reader.ReadElementContentAsInt();


                    }
                    if (reader.ReadToFollowing("ZoomMag"))
                    {
                        // The ZoomMag value drives OSDCombo_PTZPosDisplay, not a zoom control.
                        OSDCombo_PTZPosDisplay.SelectedIndex = reader.ReadElementContentAsInt();


                    }
                    // DispLang, Sync, DayNightColor, H-Rev, V-Rev, PIP and Freeze are located in
                    // turn but not read. They only advance the reader.
                    if (reader.ReadToFollowing("DispLang"))
                    {

                    }

                    if (reader.ReadToFollowing("DIS"))
                    {
                        SpecialCombo_DIS.SelectedIndex = reader.ReadElementContentAsInt();

                    }

                    if (reader.ReadToFollowing("VPS"))
                    {
                        SpecialCombo_VPS.SelectedIndex = reader.ReadElementContentAsInt();
                    }

                    if (reader.ReadToFollowing("Sync"))
                    {

                    }

                    if (reader.ReadToFollowing("DayNightColor"))
                    {

                    }

                    if (reader.ReadToFollowing("H-Rev"))
                    {

                    }

                    if (reader.ReadToFollowing("V-Rev"))
                    {

                    }

                    if (reader.ReadToFollowing("PIP"))
                    {

                    }

                    if (reader.ReadToFollowing("Freeze"))
                    {

                    }
                }
            
                // The focus section again uses an element named Mode, found here only because the
                // search starts after ImageFocus.
                if (reader.ReadToFollowing("ImageFocus"))
                {
                    if (reader.ReadToFollowing("Mode"))
                    {
                        Focus_Mode_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("ZoomTrack"))
                    {
                        Focus_Zoom_Track_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("ZoomSpeed"))
                    {
                        Focus_Zoom_Speed_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DZoom"))
                    {
                        Focus_Digital_Zoom_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DZoomLimit"))
                    {
                        Focus_Digital_Zoom_Limit_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("InitZoomPos"))
                    {
                        Focus_Zoom_POS_Init_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    // ManZoomPos is located but not read.
                    if (reader.ReadToFollowing("ManZoomPos"))
                    {

                    }
                    if (reader.ReadToFollowing("InitLens"))
                    {
                        Focus_Init_Lens_Combo.SelectedIndex = reader.ReadElementContentAsInt();

                    }
                    if (reader.ReadToFollowing("InitLensDur"))
                    {
                        // InitLensDur feeds Focus_Lens_Init_Combo, while InitLens above feeds
                        // Focus_Init_Lens_Combo.
                        Focus_Lens_Init_Combo.SelectedIndex = reader.ReadElementContentAsInt();

                    }

  
               
                }

                if (reader.ReadToFollowing("ImageOSD"))
                {

                    // The OSD block is searched last, so its elements must come after all earlier
                    // sections in the reply.
                    if (reader.ReadToFollowing("DispDate"))
                    {
                        OSDCombo_TimeDisplay.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DateFormat"))
                    {
                        OSDCombo_DateNotation.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DatePosX"))
                    {
                        // DatePosX and DatePosY set the position sliders as read, with no clamping
                        // like the camera title gets.
                        OSDTimePosXSlider.Value = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("DatePosY"))
                    {
                        OSDTimePosYSlider.Value = reader.ReadElementContentAsInt();
                    }
                    // The time display, time format, time position and OSD colour elements are
                    // located but not read.
                    if (reader.ReadToFollowing("DispTime"))
                    {
                    }
                    if (reader.ReadToFollowing("TimeFormat"))
                    {
                    }
                    if (reader.ReadToFollowing("TimePosX"))
                    {
                    }
                    if (reader.ReadToFollowing("TimePosY"))
                    {
                    }
                    if (reader.ReadToFollowing("OSDColor"))
                    {
                    }
                    if (reader.ReadToFollowing("CamIDMode"))
                    {
                        // The camera ID mode and value come one after another, so CamIDValue must
                        // follow CamIDMode.
                        OSDCombo_CameraID.SelectedIndex = reader.ReadElementContentAsInt();
                    }
                    if (reader.ReadToFollowing("CamIDValue"))
                    {
                        OSDcamIDSlider.Value = reader.ReadElementContentAsInt();
                    }

                    // PTZPosX and PTZPosY are located but not read. They are the last elements
                    // searched.
                    if (reader.ReadToFollowing("PTZPosX"))
                    {
                    }

                    if (reader.ReadToFollowing("PTZPosY"))
                    {
                    }
                }
            }
            }


            // This runs after the reader is disposed and every found value has been assigned. It
            // is skipped while _PresetEdit is true.
            if (!_PresetEdit)
                TestApply();

            // The flag is set whether or not any element was found. It is not reached if parsing
            // or a conversion above throws.
            _isTestCmdSendOK = true;

            // Like the first log line, this is compiled only into debug builds.
            System.Diagnostics.Debug.WriteLine("_isTestCmdSendOK : " + _isTestCmdSendOK);

          
        }

    }
}
