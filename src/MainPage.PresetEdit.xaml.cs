/*
 * Fills the preset-editing controls from a camera reply held as XML in _xmldata, and computes
 * values derived from those controls and fields. Page script calls GetPresetEditConfiguration
 * through the browser bridge. It scans the reply forward, section by section, setting sliders and
 * combo boxes and storing raw pan, tilt and zoom figures in fields such as _PanReal, _TiltReal and
 * the pulse-init fields. CalPanTiltPulse works from _PanReal and _TiltReal, so its strings reflect
 * a reply only after that reply has been loaded. The other helpers turn a tilt figure into a
 * slider value, bound one backlight-compensation edge by the edge opposite it, and look up a zoom
 * table entry from a "row.column" string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;


namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {

        /// <summary>
        /// Exposed to page script through the browser bridge. It fills the panel from the reply
        /// held in _xmldata. Each ReadToFollowing only moves forward, so elements are expected in
        /// the order they are read here. If one is absent, the reader runs to the end of the
        /// document and every later lookup in this method fails, leaving those controls unchanged.
        /// If an element holds text that is not an integer, ReadElementContentAsInt throws, and the
        /// controls set before it keep their new values. The reply is read indented, so that
        /// ReadToFollowing never skips an element the reader already rests on.
        /// </summary>
        [ScriptableMember]
        public void GetPresetEditConfiguration()
        {
            // Scratch integer reused for ZoomReal, the SSDR Level and InitZoomPos; each use
            // assigns it before reading it.
            int value = 0;
            
            // Parsing happens before anything else, so a reply that is not well-formed XML throws
            // here and no control is touched. The reader walks the re-serialised text, not
            // _xmldata itself.
            using (XmlReader reader = XmlReader.Create(new StringReader(XDocument.Parse(_xmldata, LoadOptions.PreserveWhitespace).ToString())))
            {
                // The raw reply is logged only after it has parsed.
                Debug.WriteLine("Get Preset Edit OSD : " + _xmldata);

                // GetPTZPresetAttrResponse Element is document element.
                if (reader.ReadToFollowing("GetPTZPresetAttrResponse"))
                {

                    // Index is matched but not read, and its value reaches no control; the search
                    // for Position then starts from where the reader rests.
                    if (reader.ReadToFollowing("Index"))
                    {
                    }

                    // Position holds paired Real and Norm figures. The Real figures drive sliders,
                    // and the pan and tilt ones are also kept in fields, while each Norm figure
                    // goes only into a pulse-init field.
                    if (reader.ReadToFollowing("Position"))
                    {
                        if (reader.ReadToFollowing("PanReal"))
                        {
                            // _PanReal keeps the unscaled figure; CalPanTiltPulse later takes its
                            // last two digits.
                            _PanReal = reader.ReadElementContentAsInt();
                            PTZCoorSlider_PANPOS.Value = (_PanReal / 100);
                        }
                        if (reader.ReadToFollowing("PanNorm"))
                        {
                            _PanPulseInit = reader.ReadElementContentAsInt();
                        }
                        if (reader.ReadToFollowing("TiltReal"))
                        {
                            // Minimum is set before Value so that a negative result from
                            // ParseFirstValue, such as -1 for -123, can be shown on the slider.
                            PTZCoorSlider_TILTPOS.Minimum = -5;
                            _TiltReal = reader.ReadElementContentAsInt();

                            // ParseFirstValue scales the figure by dropping its last two digits,
                            // so a tilt of 4500 puts the slider at 45.
                            PTZCoorSlider_TILTPOS.Value = ParseFirstValue(_TiltReal);
                        }
                        if (reader.ReadToFollowing("TiltNorm"))
                        {
                            _TiltPulseInit = reader.ReadElementContentAsInt();
                        }
                        if (reader.ReadToFollowing("ZoomReal"))
                        {
                            PTZCoorSlider_ZOOMPOS.Minimum = 1;
                            value = reader.ReadElementContentAsInt();
                            // Minimum is raised to 1 before Value is set. The double conversion
                            // keeps the fraction, so a zoom of 350 gives 3.5 rather than 3.
                            PTZCoorSlider_ZOOMPOS.Value = Convert.ToDouble(value) / 100;
                        }
                        if (reader.ReadToFollowing("ZoomNorm"))
                        {
                            _ZoomPulseInit = reader.ReadElementContentAsInt();
                        }
                        // FocusReal and FocusNorm are matched but not read, so their values reach
                        // no control.
                        if (reader.ReadToFollowing("FocusReal"))
                        {
                        }
                        if (reader.ReadToFollowing("FocusNorm"))
                        {
                        }

                    }

                    // ImageSetting section
                    if (reader.ReadToFollowing("ImageSetting"))
                    {

                        // ImageSSDR section
                        if (reader.ReadToFollowing("ImageSSDR"))
                        {
                            // Enabled is a generic name. ReadToFollowing finds the first Enabled
                            // after the ImageSSDR start tag, so if ImageSSDR had none, a later
                            // section's Enabled would be read instead.
                            if (reader.ReadToFollowing("Enabled"))
                            {
                                ssdrCombo_OnOff.SelectedIndex = reader.ReadElementContentAsInt();
                            }

                            if (reader.ReadToFollowing("Level"))
                            {
                                value = reader.ReadElementContentAsInt();
                                // A Level of 0 selects index 1, and any other value selects the
                                // index equal to it: 0 gives 1, 3 gives 3.
                                if (value == 0) ssdrCombo_level.SelectedIndex = 1;
                                else ssdrCombo_level.SelectedIndex = value;
                            }
                            // DynamicRange is matched and skipped; the reader rests on its start
                            // tag and the next search begins from there.
                            if (reader.ReadToFollowing("DynamicRange"))
                            {
                            }

                        } // End of ImageSSDR section

                        // ImageWhiteBalance section
                        if (reader.ReadToFollowing("ImageWhiteBalance"))
                        {
                            // Mode appears again under ImageBackLight and ImageFocus. Because the
                            // search only moves forward, each section reads the first Mode after
                            // its own start tag, and a section missing its Mode would take the
                            // next section's.
                            if (reader.ReadToFollowing("Mode"))
                            {
                                wbCombo_wbmode.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("Red"))
                            {
                                RedGainSilder.Value = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("Blue"))
                            {
                                BlueGainSilder.Value = reader.ReadElementContentAsInt();
                            }
                        } // End of ImageWhiteBalance section

                        // ImageBackLight section
                        if (reader.ReadToFollowing("ImageBackLight"))
                        {
                            // The white balance Mode is already behind the reader, so this finds
                            // the first Mode after the ImageBackLight start tag.
                            if (reader.ReadToFollowing("Mode"))
                            {
                                blCombo_blmode.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("BLCLevel"))
                            {
                                blTbl_BLClevel_Mode.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("BLCTop"))
                            {
                                // The four BLC edge values set here are the ones CalMinMaxBLC
                                // reads back when it bounds an edge.
                                blTxt_BLCtop.Value = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("BLCBottom"))
                            {
                                blTxt_BLCbottom.Value = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("BLCLeft"))
                            {
                                blTxt_BLCleft.Value = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("BLCRight"))
                            {
                                blTxt_BLCright.Value = reader.ReadElementContentAsInt();
                            }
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
                            // HLCAreaFixed is matched but its value is not used.
                            if (reader.ReadToFollowing("HLCAreaFixed"))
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
                                blSlider_HLCRight.Value = reader.ReadElementContentAsInt();
                            }
                            // HLCDisplay is matched but its value is not used.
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
                        } // End of ImageBackLight section

                        // ImageExposure section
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
                            // SSNRLevel is matched but not read into any control.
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
                                // IrisFNo sets the same combo as IrisLevel, so when both are
                                // present the IrisFNo value is the one left selected.
                                exposureTxt_IrisLevel.SelectedIndex = reader.ReadElementContentAsInt();
                            }

                        } // End of ImageExposure section

                        // ImageSpecial section
                        if (reader.ReadToFollowing("ImageSpecial"))
                        {
                            if (reader.ReadToFollowing("CamTitleMode"))
                            {
                                specialCombo_CamTitle.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            // The title is set before CamTitlePosX is handled, because its length
                            // sets the X slider's Maximum below.
                            if (reader.ReadToFollowing("CamTitle"))
                            {
                                // Read as a string rather than an integer; an empty element gives
                                // an empty title.
                                specialinput_title.Text = reader.ReadElementContentAsString();
                                // _latestCamTitle keeps the title as loaded from the reply.
                                _latestCamTitle = specialinput_title.Text;
                            }
                            if (reader.ReadToFollowing("CamTitlePosX"))
                            {
                                // Positions below a floor are raised to it. The floor is 3 when
                                // the VideoType init parameter contains "0" and 2 otherwise. The
                                // slider's Minimum is set to that floor only when clamping
                                // happens; a value already at or above the floor leaves Minimum as
                                // it was.
                                int titleXvalue = reader.ReadElementContentAsInt();

                                // Contains matches a "0" anywhere in the string, so a value like
                                // "10" also takes this branch. InitParams is indexed directly, so
                                // a page without a VideoType parameter throws KeyNotFoundException
                                // here.
                                if (App.Current.Host.InitParams["VideoType"].Contains("0"))
                                {
                                    if (titleXvalue < 3)
                                    {
                                        titleXvalue = 3;
                                        specialcamtitleXSlider.Minimum = 3;
                                    }
                                }
                                else
                                {
                                    if (titleXvalue < 2)
                                    {
                                        titleXvalue = 2;
                                        specialcamtitleXSlider.Minimum = 2;
                                    }
                                }
                               
                                specialcamtitleXSlider.Value = titleXvalue;

                                // The Maximum leaves room for the title. With "0" in VideoType and
                                // a 5-character title it is 28 - 5 + 1 = 24. An empty title is
                                // handled apart and gives 28 or 26, not 29 or 27.
                                if (specialinput_title.Text == "")
                                {
                                    if (App.Current.Host.InitParams["VideoType"].Contains("0"))
                                    {
                                        specialcamtitleXSlider.Maximum = 28;
                                    }
                                    else
                                    {
                                        specialcamtitleXSlider.Maximum = 26;
                                    }
                                }
                                else
                                {
                                    if (App.Current.Host.InitParams["VideoType"].Contains("0"))
                                    {
                                        specialcamtitleXSlider.Maximum = 28 - specialinput_title.Text.Length + 1;
                                    }
                                    else
                                    {
                                        specialcamtitleXSlider.Maximum = 26 - specialinput_title.Text.Length + 1;
                                    }
                                }
                            }
                            if (reader.ReadToFollowing("CamTitlePosY"))
                            {
                                specialcamtitleYSlider.Value = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("DayNightMode"))
                            {
                                // BEFORE_DN keeps the Day/Night mode as loaded, alongside the
                                // combo selection.
                                BEFORE_DN = reader.ReadElementContentAsInt();
                                specialCombo_dn.SelectedIndex = BEFORE_DN;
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
                                OSDCombo_PTZPosDisplay.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            // DispLang and the Sync, DayNightColor, H-Rev, V-Rev, PIP and Freeze
                            // elements below are matched only; none of their values reach a
                            // control.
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
                        } // End of ImageSpecial section

                        // ImageFocus section
                        if (reader.ReadToFollowing("ImageFocus"))
                        {
                            // This search starts from the ImageFocus start tag, so it finds the
                            // focus Mode and not an earlier section's.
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
                                PTZCoorSelect_DZoom.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("DZoomLimit"))
                            {
                                PTZCoorSelect_DZoomLimit.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("InitZoomPos"))
                            {
                                // The value is logged before it is applied to the combo.
                                value = reader.ReadElementContentAsInt();
                                System.Diagnostics.Debug.WriteLine("[InitZoomPos] : " + value);
                                Focus_Zoom_POS_Init_Combo.SelectedIndex = value;
                            }
                            // ManZoomPos is matched but not read.
                            if (reader.ReadToFollowing("ManZoomPos"))
                            {
                            }
                            if (reader.ReadToFollowing("InitLens"))
                            {
                                Focus_Init_Lens_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                            if (reader.ReadToFollowing("InitLensDur"))
                            {
                                Focus_Lens_Init_Combo.SelectedIndex = reader.ReadElementContentAsInt();
                            }
                        } // End of ImageFocus section
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the leading digits of the decimal string. For non-negative values of up to five
        /// digits this matches dividing by 100: 12345 gives 123, 4500 gives 45, 350 gives 3, and 99
        /// or less gives 0. Six or more digits fall to the default and give 0.
        /// </summary>
        public int ParseFirstValue(int param)
        {
            string temp = param.ToString();
            string retTemp = "";

            // For negatives only the four-character form keeps digits: -123 becomes "-1", giving
            // -1. Other lengths give 0, so both -12 and -1234 give 0.
            if (param < 0)
            {
                switch (temp.Length)
                {
                    case 4:
                        retTemp = temp.Substring(0, 2);
                        break;
                    default:
                        retTemp = "0";
                        break;
                }
                
            }
            else
            {
                switch (temp.Length)
                {
                    case 5:
                        retTemp = temp.Substring(0, 3);
                        break;
                    case 4:
                        retTemp = temp.Substring(0, 2);
                        break;
                    case 3:
                        retTemp = temp.Substring(0, 1);
                        break;
                    default:
                        retTemp = "0";
                        break;
                }
            }
                // retTemp holds only digits, led by '-' at most, so this conversion does not
                // throw.
                return Convert.ToInt32(retTemp);
        }

        /// <summary>
        /// Gives a limit for one BLC edge from the current slider value of the edge opposite it,
        /// keeping the two edges 20 to 60 apart. Both arguments are compared case-insensitively.
        /// Any MaxorMin other than "max" is treated as a minimum, and an unknown Direction gives 0.
        /// </summary>
        public int CalMinMaxBLC(String Direction,String MaxorMin)
        {
            int retValue = 0;
            // Slider values are rounded to int; Convert.ToInt32 rounds halves to even, so 20.5
            // becomes 20.
            int iTop = Convert.ToInt32(blTxt_BLCtop.Value);
            int iBottom = Convert.ToInt32(blTxt_BLCbottom.Value);
            int iLeft = Convert.ToInt32(blTxt_BLCleft.Value);
            int iRight = Convert.ToInt32(blTxt_BLCright.Value);
           
            // Both strings are upper-cased, so a null argument throws NullReferenceException.
            MaxorMin = MaxorMin.ToUpper();

           

            // If any edge is negative, the method returns -1 at once, before the clamp to zero
            // below, so -1 is the only negative result it can give.
            if (iTop < 0 || iBottom < 0 || iLeft < 0 || iRight < 0)
            {
                return -1;
            }
            else
            {
                // Direction (Top,Bottom,Left,Right) , MaxorMin(Max / Min)
                switch (Direction.ToUpper())
                {
                    // Top is bounded by Bottom. With Bottom at 100, Max is 80 and Min is 40; with
                    // Bottom at 50, Min would be -10 and is clamped to 0.
                    case "TOP":
                        if (MaxorMin == "MAX") retValue = iBottom - 20;
                        else
                        {
                            retValue = iBottom - 60;
                            Debug.WriteLine("2222 : " + iBottom);
                        }
                        break;
                    // Bottom is bounded by Top from the other side: with Top at 10, Max is 70 and
                    // Min is 30.
                    case "BOTTOM":
                        if (MaxorMin == "MAX") retValue = iTop + 60;
                        else retValue = iTop + 20;
                        break;
                    // Left and Right mirror Top and Bottom, with Right in Bottom's place: with
                    // Right at 100, Left's Max is 80.
                    case "LEFT":
                        if (MaxorMin == "MAX") retValue = iRight - 20;
                        else retValue = iRight - 60;
                        break;
                    case "RIGHT":
                        if (MaxorMin == "MAX") retValue = 60 + iLeft;
                        else retValue = 20 + iLeft;
                        break;
                    // An unknown direction sets -1, which the clamp below turns into 0.
                    default:
                        retValue = -1;
                        break;
                }

                // parse
                if (retValue < 0) retValue = 0;
                // The value returned here is never below 0.
                return retValue;
            }
        }

        /// <summary>
        /// Turns _PanReal and _TiltReal into short strings holding their last two decimal digits,
        /// stored in _PanPulseString and _TiltPulseString. Both fields must already hold the
        /// figures loaded from the reply. Nothing is returned, and the results are logged.
        /// </summary>
        public void CalPanTiltPulse()
        {
            String PanPulseTemp = _PanReal.ToString();
            if (PanPulseTemp != "0")
            {
                // For one to five characters the result is the last two characters, or the single
                // one: 12345 gives "45", 1205 gives "05" and 7 gives "7". Six or more characters
                // give "0".
                switch (PanPulseTemp.Length)
                {
                    case 5:
                        _PanPulseString = PanPulseTemp.Substring(3, 2);
                        break;
                    case 4:
                        _PanPulseString = PanPulseTemp.Substring(2, 2);
                        break;
                    case 3:
                        _PanPulseString = PanPulseTemp.Substring(1, 2);
                        break;
                    case 2:
                        _PanPulseString = PanPulseTemp.Substring(0, 2);
                        break;
                    case 1:
                        _PanPulseString = PanPulseTemp.Substring(0, 1);
                        break;
                    default:
                        _PanPulseString = "0";
                        break;
                }
            }
            else
            {
                // A zero pan gives "0", while a zero tilt below gives "00".
                _PanPulseString = "0";
            }

            String TiltPulseTemp = _TiltReal.ToString();
            // Negative tilts drop the sign: -350 gives "50", -12 gives "12" and -5 gives "5". Five
            // or more characters give "00".
            if (_TiltReal < 0)
            {
                switch (TiltPulseTemp.Length)
                {
                    case 4:
                        _TiltPulseString = TiltPulseTemp.Substring(2, 2);
                        break;
                    case 3:
                        _TiltPulseString = TiltPulseTemp.Substring(1, 2);
                        break;
                    case 2:
                        _TiltPulseString = TiltPulseTemp.Substring(1, 1);
                        break;
                    default:
                        _TiltPulseString = "00";
                        break;
                }
            }
            else
            {
                // A non-negative tilt follows the pan's last-two-digit rule, but zero and six or
                // more digits give "00".
                if (TiltPulseTemp != "0")
                {
                    switch (TiltPulseTemp.Length)
                    {
                        case 5:
                            _TiltPulseString = TiltPulseTemp.Substring(3, 2);
                            break;
                        case 4:
                            _TiltPulseString = TiltPulseTemp.Substring(2, 2);
                            break;
                        case 3:
                            _TiltPulseString = TiltPulseTemp.Substring(1, 2);
                            break;
                        case 2:
                            _TiltPulseString = TiltPulseTemp.Substring(0, 2);
                            break;
                        case 1:
                            _TiltPulseString = TiltPulseTemp.Substring(0, 1);
                            break;
                        default:
                            _TiltPulseString = "00";
                            break;
                    }
                }
                else
                {
                    _TiltPulseString = "00";
                }
            }

            Debug.WriteLine("CalPanTiltPulse -- PanPulse : " + _PanPulseString + "  TiltPulse : " + _TiltPulseString);
        }

        #region Zoom 관련

        //-----------------------------------------------------------------------------
        //@fn ZoomPulseCal
        //
        //@brief  receive zoom position string, return zoom table value
        //
        //@param  param - zoom position as "row.column"
        //
        //@return Zoom table value
        //-----------------------------------------------------------------------------
		private int ZoomPulseCal(String param)
		{
			// Holds the row and column parts. A string with more than one '.' would overflow these
			// two slots and throw IndexOutOfRangeException.
			String[] strSplit = new String[2];
			char[] delimiter = new char[] { '.' };
			int i= 0;

			// Splitting "3.5" gives "3" and "5". A string without '.' gives one part and leaves
			// strSplit[1] null, which Convert.ToInt32 reads as 0, so "4" looks up row 3, column 0.
			String[] token = param.Split(delimiter);

			foreach (String tmp in token)
			{
				strSplit[i] = tmp;
				i++;
			}

			// The row is one-based in the string and zero-based in zoom_tbl, while the column is
			// used as given, so "3.5" reads zoom_tbl[2, 5]. A non-numeric part throws
			// FormatException.
			return zoom_tbl[Convert.ToInt32(strSplit[0]) - 1, Convert.ToInt32(strSplit[1])];

		}
		#endregion
    }
}
