/*
 * Prepares the camera settings page from the host's init parameters and the localized string
 * resources. FocusTabVisibility reads presetIndex and VideoType. From them it sets _PresetEdit and
 * PRESETINDEX, the shutter item labels, the camera title slider ranges and which tabs and focus
 * controls are visible. SetText fills labels, tab headers and combo items from Strings, passing
 * most of them through ChangeStringToProfer and swapping in alternative strings when the culture
 * init param is "zh-CN". SetText's PTZ coordinate labels depend on _PresetEdit, which
 * FocusTabVisibility sets, so that method needs to run first. GetProferValue lifts negative values
 * by 256.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Diagnostics;
using System.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using CameraDirectSetting_3371.Resources;

namespace CameraDirectSetting_3371
{
    public partial class MainPage :UserControl
    {
        /// <summary>
        /// Only ever sets _PresetEdit to true. When presetIndex is absent it collapses the PTZ
        /// coordinate tab but leaves the flag as it was, so the later _PresetEdit check still
        /// decides whether that tab comes back.
        /// </summary>
        private void FocusTabVisibility()// check if preset edit page들어왔는지
        {
            
            // Only the key's presence is tested here; an empty or non-numeric value still switches
            // the page into preset edit mode.
            if (Application.Current.Host.InitParams.ContainsKey("presetIndex"))
            {
                // The flag is set before PRESETINDEX is parsed. If Convert.ToInt32 throws on text
                // such as "a3", _PresetEdit is already true while PRESETINDEX keeps its previous
                // value.
                _PresetEdit = true;
                ////Application.Current.Host.InitParams["presetIndex"]는 string이므로 파싱해줘야한다.
                PRESETINDEX = Convert.ToInt32(Application.Current.Host.InitParams["presetIndex"]);
                Debug.WriteLine("Preset INDEX DETECTED");

            }

            else
            {
                //if not preset edit page, 
                tab_PTZCoor.Visibility = Visibility.Collapsed;
            }

            // Without a VideoType param, the shutter labels and slider ranges keep the values the
            // XAML gives them.
            if (Application.Current.Host.InitParams.ContainsKey("VideoType"))
            {
                // Exact, case-sensitive string comparison: only "0" takes this branch, and any
                // other value, including "00" or "", falls through to the else branch.
                if (Application.Current.Host.InitParams["VideoType"].Equals("0"))
                {
                    Shutter_NT_1_60.Content = "1/60";
                    Shutter_NT_1_120.Content = "1/100";
                    // For "0" the camera title X slider spans 3..28 and the Y slider 2..11.
                    specialcamtitleXSlider.Minimum = 3;
                    specialcamtitleXSlider.Maximum = 28;
                    specialcamtitleYSlider.Minimum = 2;
                    specialcamtitleYSlider.Maximum = 11;

                }

                else
                {
                    // Any VideoType other than "0" shows 1/50 and 1/120, shifts the X range to
                    // 1..26 and gives the Y slider one more step, 2..12.
                    Shutter_NT_1_120.Content = "1/120";
                    Shutter_NT_1_60.Content = "1/50";
                    specialcamtitleXSlider.Minimum = 1;
                    specialcamtitleXSlider.Maximum = 26;
                    specialcamtitleYSlider.Minimum = 2;
                    specialcamtitleYSlider.Maximum = 12;

                }
            }

            // Runs after the presetIndex check, so the PTZ coordinate tab is re-shown here
            // whenever the flag is true. The OSD tabs and every digital zoom, zoom track, zoom
            // speed, lens init and zoom position init control are hidden together with their
            // labels and areas.
            if (_PresetEdit)//if preset edit page
            {
                tab_PTZCoor.Visibility = Visibility.Visible;
                tab_OSD.Visibility = Visibility.Collapsed;
                tab_OSDinChina.Visibility = Visibility.Collapsed;
                Focus_Digital_Zoom.Visibility = Visibility.Collapsed;
                Focus_Digital_Zoom_Combo.Visibility = Visibility.Collapsed;
                Digital_Zoom_Limit_Area.Visibility = Visibility.Collapsed;
                Focus_Zoom_Track.Visibility = Visibility.Collapsed;
                Focus_Zoom_Track_Combo.Visibility = Visibility.Collapsed;
                Focus_Zoom_Speed.Visibility = Visibility.Collapsed;
                Focus_Zoom_Speed_Combo.Visibility = Visibility.Collapsed;
                Focus_Init_Lens.Visibility = Visibility.Collapsed;
                Focus_Init_Lens_Combo.Visibility = Visibility.Collapsed;
                Zoom_POS_INIT_Area.Visibility = Visibility.Collapsed;
                Focus_Zoom_POS_Init.Visibility = Visibility.Collapsed;
                Focus_Zoom_POS_Init_Combo.Visibility = Visibility.Collapsed;


            }

            // Set unconditionally on every call, whatever the init params contain.
            _PTZModelOnOff = true;
        }
        /// <summary>
        /// Assigns display text to every setup tab. Most strings go through ChangeStringToProfer,
        /// so a resource such as "WB MODE" shows as "Wb mode". Strings assigned directly keep their
        /// resource casing.
        /// </summary>
        private void SetText()
        {
            ssdrTbl_ssdr_mode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_MODE);
            ssdr_off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            ssdr_on.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);

            // Requires a culture init param: the dictionary indexer throws if the key is missing,
            // and each later culture check reads it again. The comparison is exact, so "zh-cn"
            // does not match.
            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                // Under zh-CN the level label gets an "SSDR " prefix on a China-specific string;
                // other cultures use the generic AGC_LEVEL text with no prefix.
                ssdrTbl_ssdr_Level.Text = "SSDR " + ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.CHINA_GLOBAL_LEVEL);
            }
            else
            {
                ssdrTbl_ssdr_Level.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_LEVEL);
            }

            //WB TOTAL
            tab_wb.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_WB);
            wbTbl_wbmode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_MODE);
            wbConbi_wbmode_Manual.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_MANUAL);
            wbConbi_wbmode_ATWIndoor.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_ATWINDOOR);
            wbConbi_wbmode_ATWOutdoor.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_ATWOUTDOOR);
            wbTbl_redgain.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_REDGAIN);
            wbTbl_bluegain.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_BLUEGAIN);
            //지우지 마시오
            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))//for china
            {
                // Only zh-CN overwrites AWC_SET and the ATW/AWC items; for other cultures they
                // keep whatever content the XAML set.
                AWC_SET.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_AWCSET);
                wbConbi_wbmode_ATW.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_ATW);
                wbConbi_wbmode_AWC.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_AWC);
            }

            //BL TOTAL
            tab_bl.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_BL);
            blTbl_blmode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_MODE);
            BLCombo_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            // BL_BLC and BL_HLC skip ChangeStringToProfer, so an all-caps acronym in the resource
            // stays all caps instead of becoming e.g. "Blc".
            BLCombo_BLC.Content = CameraDirectSetting_3371.Resources.Strings.BL_BLC;
            BLCombo_HLC.Content = CameraDirectSetting_3371.Resources.Strings.BL_HLC;

            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                blTbl_BLClevel.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BLC_LEVEL);
                
            }
            else
            {
                // Outside zh-CN the label is composed: "BLC " plus the fully lowercased AGC_LEVEL
                // text, e.g. "Level" becomes "BLC level".
                blTbl_BLClevel.Text = "BLC " + CameraDirectSetting_3371.Resources.Strings.AGC_LEVEL.ToLower();
            }

            BLCCombo_Low.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_LOW);
            BLCCombo_Midium.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MIDDLE);
            BLCCombo_High.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_HIGH);
            blTbl_BLCtop.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_BLCTOP);
            blTbl_BLCbottom.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_BLCBOTTOM);
            blTbl_BLCleft.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_BLCLEFT);
            blTbl_BLCright.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_BLCRIGHT);
            blTbl_masktone.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_MASKTONE);

            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                // This zh-CN branch also sets exposureTbl_agcval; other cultures leave that label
                // untouched in this method.
                blTbl_HLCLevel.Text = CameraDirectSetting_3371.Resources.Strings.HLC_LEVEL;
                
                exposureTbl_agcval.Text = CameraDirectSetting_3371.Resources.Strings.CHINA_AGCVAL;
               

            }
            else
            {
                // Same composition as the BLC label: "HLC " plus lowercased AGC_LEVEL.
                blTbl_HLCLevel.Text = "HLC " + CameraDirectSetting_3371.Resources.Strings.AGC_LEVEL.ToLower();
            }
            HLCCombo_Low.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_LOW);
            HLCCombo_Middle.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MIDDLE);
            HLCCombo_High.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_HIGH);


            // The exposure tab reuses generic strings: AGC_MANUAL and DN_AUTO label the iris
            // items, and BL_OFF labels the AGC off item.
            tab_exposure.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_EXPOSURE);
            exposureTbl_brightness.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_BRIGHTNESS);
            exposureTbl_iris.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_IRIS);
            exposureCombo_iris_Manual.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MANUAL);
            exposureCombo_iris_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_AUTO);
            exposureTbl_shuttermode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SHUTTERMODE);
            exposureTbl_shutterspeed.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SHUTTERSPEED);
            exposureTbl_sensup_mode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SENSUPMODE);
            exposureTbl_sensuplimit.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SENSUPLIMIT);

            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                exposure_agcmode.Text = CameraDirectSetting_3371.Resources.Strings.EXPOSURE_AGCMODE;
            }
            else
            {
                // Outside zh-CN the AGC mode label is "AGC " plus lowercased AGC_MODE rather than
                // a dedicated resource.
                exposure_agcmode.Text = "AGC " + CameraDirectSetting_3371.Resources.Strings.AGC_MODE.ToLower();
            }

            exposureCombo_AGC_OFF.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            exposureCombo_AGC_LOW.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_LOW);
            exposureCombo_AGC_MEDIUM.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MIDDLE);
            exposureCombo_AGC_HIGH.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_HIGH);
            exposureCombo_AGC_MANUAL.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.WB_MANUAL);

            exposureTbl_sensup_mode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SENSUPMODE);
            exposureTbl_sensuplimit.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_SENSUPLIMIT);
           
            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))//for china
            {
                // The ESC, manual and AFLK shutter items are only relabeled for zh-CN.
                exposureComboItem_ESC.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_ESC);
                exposureComboItem_MANUAL.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_MANUAL);
                exposureComboItem_AFLK.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.EXPOSURE_AFLK);
            }

            ////split into two combobox.

            ExCombo_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            // The Off/Auto pair uses BL_OFF and FOCUS_AUTO.
            ExCombo_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_AUTO);

            tab_special.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_SPECIAL);
            specialtxt_title.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_CAMTITLE);
            specialCombo_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            specialCombo_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);
            specialinput_CamTitlePosX.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_CAMTITLE_POS_X);
            specialinput_CamTitlePosY.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_CAMTITLE_POS_Y);
            specialtext_dn.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_DN);
            specialCombo_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_AUTO);
            // specialCombo_BW is only relabeled under zh-CN, just below; the Auto and Color items
            // are set for every culture.
            specialCombo_Color.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_COLOR);

            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                specialCombo_BW.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.CHINA_BW);
            }
            specialtext_dwell.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_DWELL);
            specialtext_duration.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_DURATION);
            specialCombo_slow.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_SLOW);
            specialCombo_fast.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_FAST);
            SpecialTxt_SharpnessMode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_SHARPNESSMODE);

            if (Application.Current.Host.InitParams["culture"].Equals("zh-CN"))
            {
                // The zh-CN dwell items take their resources as-is, without recasing, so their
                // Content is exactly the resource text.
                specialComboItem_dwell_5sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_5SEC;
                specialComboItem_dwell_7sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_7SEC;
                specialComboItem_dwell_10sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_10SEC;
                specialComboItem_dwell_15sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_15SEC;
                specialComboItem_dwell_20sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_20SEC;
                specialComboItem_dwell_30sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_30SEC;
                specialComboItem_dwell_40sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_40SEC;
                specialComboItem_dwell_60sec.Content = CameraDirectSetting_3371.Resources.Strings.CHINA_60SEC;
            }
            SpecialCombo_SharpnessMode_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            SpecialCombo_SharpnessMode_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);
            specialTxt_Sharpness_Level.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_SHARPNESSLEVEL);
            specialTxt_Gamma_Value.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_GAMMA_LEVEL);
            specialTxt_Color_Level.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_COLORLEVEL);

            Debug.WriteLine("[SNP5190] FIREEEEEEEEEEEEE");
            SpecialCombo_SharpnessMode_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            SpecialCombo_SharpnessMode_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);
            // ZOOM_DIS is assigned without recasing.
            specialTxt_DIS.Text = CameraDirectSetting_3371.Resources.Strings.ZOOM_DIS;

            tab_Add5190.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.TAB_FOCUS);

            // The focus mode label reuses AGC_MODE. Across the tabs, BL_OFF and DN_ON supply the
            // Off/On text of every switch, so editing one of those resources changes many
            // controls.
            Focus_Mode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MODE);
            Focus_Mode_ComboItem_Manual.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_MANUAL);
            Focus_Mode_ComboItem_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_AUTO);
            Focus_Mode_ComboItem_OnePush.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_ONESHOT);

            Focus_Zoom_Track.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_ZOOMTRACK);
            Focus_Zoom_Track_ComboItem_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            Focus_Zoom_Track_ComboItem_Track.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.ZOOM_TRACK);

            Focus_Digital_Zoom.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_DIGITAL_ZOOM);
            // The same resource feeds both the focus tab label and the PTZ coordinate tab label,
            // so the two always read alike.
            PTZCoorTxt_DMode.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_DIGITAL_ZOOM);

            Focus_Zoom_Speed.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.ZOOM_SPEED); 
            Focus_Zoom_Speed_ComboItem_Fast.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_FAST);
            Focus_Zoom_Speed_ComboItem_Medium.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.AGC_MIDDLE);
            Focus_Zoom_Speed_ComboItem_Slow.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_SLOW);

            Focus_Init_Lens.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_INIT_LENS); 
            Focus_Init_Lens_ComboItem_Manual.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_MANUAL);
            Focus_Init_Lens_ComboItem_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_AUTO);

            // Focus_Lens_Init reuses the SPECIAL_DURATION string.
            Focus_Lens_Init.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.SPECIAL_DURATION);

            Focus_Digital_Zoom_ComboItem_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            Focus_Digital_Zoom_ComboItem_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);

            Focus_Digital_Zoom_Limit.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_DIGITAL_ZOOM_LIMIT);
            // As with digital zoom, the focus tab and PTZ coordinate tab share the digital zoom
            // limit text, and the PTZ tab's Off/On items use the same BL_OFF/DN_ON pair.
            PTZCoorTxt_DLimit.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_DIGITAL_ZOOM_LIMIT);
            PTZCoorTxt_DLimit_Combo_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            PTZCoorTxt_DLimit_Combo_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);

            Focus_Zoom_POS_Init.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_ZOOM_POS_INIT);
            Focus_Digital_Zoom_POS_Init_ComboItem_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            Focus_Digital_Zoom_POS_Init_ComboItem_Auto.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_AUTO);
            Focus_Digital_Zoom_POS_Init_ComboItem_Manual.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.FOCUS_MANUAL);

            SpecialCombo_SharpnessMode_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            SpecialCombo_SharpnessMode_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);
            
            
            // The recased OSD_CAMERA text gets literal English suffixes " ID" and " ID No.", which
            // are the same for every culture.
            OSDtxt_CameraID.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.OSD_CAMERA) + " ID";
            OSDtxt_CameraID_Value.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.OSD_CAMERA) + " ID No.";
            OSDCombo_CameraID_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            OSDCombo_CameraID_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);

            OSDComboItem_PTZPosDisplay_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            OSDComboItem_PTZPosDisplay_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);

            // _zoomModelOnOff picks the prefix: recased GLOBAL_ZOOM plus a space, or the literal
            // "PTZ ". In both cases POS_DISPLAY is fully lowercased rather than recased.
            if (_zoomModelOnOff)
            {
                OSDtxt_PTZPosDisplay.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.GLOBAL_ZOOM) + " " + CameraDirectSetting_3371.Resources.Strings.POS_DISPLAY.ToLower();
            }
            else
            {
                OSDtxt_PTZPosDisplay.Text = "PTZ " + CameraDirectSetting_3371.Resources.Strings.POS_DISPLAY.ToLower();
            }

            // The time OSD tab header is recased GLOBAL_TIME followed by a literal " OSD".
            tab_OSDinChina.Header = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.GLOBAL_TIME) + " OSD";
            OSDtxt_TimeDisplay.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.GLOBAL_TIME) + " " + CameraDirectSetting_3371.Resources.Strings.GLOBAL_DISPLAY.ToLower();
            OSDCombo_TimeDisplay_Off.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.BL_OFF);
            OSDCombo_TimeDisplay_On.Content = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.DN_ON);
            OSDtxt_DateNotation.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.OSD_NOTATION);
            // These two labels use a literal English "Time " prefix instead of GLOBAL_TIME, then
            // lowercased POS_DISPLAY and the axis letter.
            OSDtxt_TimePosX.Text = "Time " + CameraDirectSetting_3371.Resources.Strings.POS_DISPLAY.ToLower() + " X";
            OSDtxt_TimePosY.Text = "Time " + CameraDirectSetting_3371.Resources.Strings.POS_DISPLAY.ToLower() + " Y";


            // Filled only when _PresetEdit is already true, so FocusTabVisibility has to run
            // before SetText for these labels to get text.
            if (_PresetEdit)//If preset page
            {
                PTZCoorTXT_PANPOS.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.PTZ_PANPOS);
                PTZCoorTXT_TILTPOS.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.PTZ_TILTPOS);
                PTZCoorTXT_ZOOMPOS.Text = ChangeStringToProfer(CameraDirectSetting_3371.Resources.Strings.PTZ_ZOOMPOS);
                
            }
        }

        /// <summary>
        /// Returns the first character uppercased and the rest lowercased, e.g. "BLC LEVEL" gives
        /// "Blc level". An empty string is returned unchanged. A null word passes the empty check
        /// and throws at Substring, so callers pass non-null resource strings.
        /// </summary>
        private string ChangeStringToProfer(string word)
        {
            if (word == "")
                return "";
            //맨앞만 대문자로 바꿔주고 나머지 소문자로 바꾸어준다.
            string fChar = word.Substring(0, 1);
            // For a one-character word the length argument is 0, so rChars is "" and "a" becomes
            // "A".
            string rChars = word.Substring(1, word.Length - 1);

            // Logs every call, which happens once per recased label each time SetText runs.
            Debug.WriteLine("[LETTER] First : " + fChar + "   Last : " + rChars);

            // ToUpper and ToLower use the current culture, so the casing of letters such as 'i'
            // follows the culture the page runs under.
            return fChar.ToUpper() + rChars.ToLower();

        }

        /// <summary>
        /// Lifts negative inputs by 256, so a signed byte reads as unsigned: -1 gives 255 and -128
        /// gives 128. Non-negative values pass through unchanged, including ones above 255. Inputs
        /// below -256 stay negative, e.g. -300 gives -44.
        /// </summary>
        private int GetProferValue(int _Value)
        {
            
            if (_Value < 0)
            {
                
                _Value = _Value + 256;
            }
            return _Value;
                
        }
    }
}
