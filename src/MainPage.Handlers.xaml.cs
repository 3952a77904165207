/*
 * Handles the page's camera-setting controls. Slider ValueChanged handlers round the value to an
 * integer, keep paired sliders a minimum distance apart or away from zero, and copy the result
 * into a label. Step buttons, most slider mouse releases and most combo selections call
 * script.InvokeSelf() so the change is passed on. The four BLC sliders share per-slider counters
 * (cntBLCtop, cntBLCbottom, cntBLCleft, cntBLCright) that go up on each ValueChanged, and the
 * spacing rule is skipped on a slider's first event. Several combo handlers enable or disable
 * dependent controls before invoking the script, and one does it by setting another combo's
 * selection, which runs that combo's handler too.
 */
using System.Windows.Controls;
using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Browser;
using System.Windows.Input;
using System.IO.IsolatedStorage;

namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {

        /// <summary>
        /// Keeps the top edge at least 32 below the bottom edge and mirrors the rounded top value
        /// into blLabel_TOP. When the top is pushed too close, the top is moved back, not the
        /// bottom.
        /// </summary>
        private void blTxt_BLCtop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The counter is read only to skip the spacing rule on this slider's first event, so
            // the first value assigned is kept even if it breaks the 32 gap.
            cntBLCtop++;
            Debug.WriteLine("blTxt_BLCtop_ValueChanged() cntBLCtop : " + cntBLCtop +
                                            " blTxt_BLCtop : " + blTxt_BLCtop.Value +
                                                " blTxt_BLCbottom : " + blTxt_BLCbottom.Value);

            // Both values are rounded with Convert.ToInt32 before subtracting, and halves round to
            // the even integer (12.5 becomes 12). Example: bottom 100 with top dragged to 80 gives
            // 20, which is under 32.
            if (cntBLCtop > 1 && (Convert.ToInt32(blTxt_BLCbottom.Value) - Convert.ToInt32(blTxt_BLCtop.Value) < 32))
            {
                // In the example the top becomes 68. Assigning Value raises ValueChanged again;
                // that nested call sees a gap of exactly 32, passes the check and only refreshes
                // the label, then this call sets the same label text.
                blTxt_BLCtop.Value = (Convert.ToInt32(blTxt_BLCbottom.Value) - 32);
            }

            blLabel_TOP.Content = Convert.ToInt32(blTxt_BLCtop.Value).ToString();
        }

        /// <summary>
        /// The script runs when the mouse is released on the slider, while dragging only updates
        /// the label through ValueChanged, so one drag sends one update.
        /// </summary>
        private void blTxt_BLCbottom_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Mirror of the top handler: keeps bottom at least 32 above top, and it is the bottom that
        /// jumps back, to top + 32. Example: top 68 with bottom dragged to 90 gives 22, so bottom
        /// becomes 100.
        /// </summary>
        private void blTxt_BLCbottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            cntBLCbottom++;
            Debug.WriteLine("blTxt_BLCbottom_ValueChanged() cntBLCbottom : " + cntBLCbottom +
                                            " blTxt_BLCtop : " + blTxt_BLCtop.Value +
                                                " blTxt_BLCbottom : " + blTxt_BLCbottom.Value);

            if (cntBLCbottom > 1 && (Convert.ToInt32(blTxt_BLCbottom.Value) - Convert.ToInt32(blTxt_BLCtop.Value) < 32))
            {
                blTxt_BLCbottom.Value = (Convert.ToInt32(blTxt_BLCtop.Value) + 32);
            }

            blLabel_BOTTOM.Content = Convert.ToInt32(blTxt_BLCbottom.Value).ToString();
        }

        private void blTxt_BLCleft_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Same spacing rule on the horizontal pair, with a gap taken from the VideoType start-up
        /// parameter; the left edge is the one moved back.
        /// </summary>
        private void blTxt_BLCleft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int gap = 0;

            cntBLCleft++;
            Debug.WriteLine("blTxt_BLCleft_ValueChanged() cntBLCleft : " + cntBLCleft +
                                            " blTxt_BLCleft : " + blTxt_BLCleft.Value +
                                                " blTxt_BLCright : " + blTxt_BLCright.Value);

            // Any VideoType value with the character 0 anywhere in it selects a gap of 30, and
            // every other value selects 24. The VideoType key must be present in InitParams, since
            // the dictionary indexer throws for a missing key before any clamping happens.
            if (Application.Current.Host.InitParams["VideoType"].Contains("0"))
            {
                gap = 30;
            }
            else
            {
                gap = 24;
            }

            // Example with gap 30: right 200 and left dragged to 180 gives 20, so left is set to
            // 170. With gap 24 it would be set to 176.
            if (cntBLCleft > 1 && (Convert.ToInt32(blTxt_BLCright.Value) - Convert.ToInt32(blTxt_BLCleft.Value) < gap))
            {
                blTxt_BLCleft.Value = (Convert.ToInt32(blTxt_BLCright.Value) - gap);
            }

            blLabel_LEFT.Content = Convert.ToInt32(blTxt_BLCleft.Value).ToString();
        }

        private void blTxt_BLCright_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Mirror of the left handler: keeps right at least the gap to the right of left, moving
        /// the right edge back when it is too close.
        /// </summary>
        private void blTxt_BLCright_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int gap = 0;

            cntBLCright++;
            Debug.WriteLine("blTxt_BLCright_ValueChanged() cntBLCright : " + cntBLCright +
                                            " blTxt_BLCleft : " + blTxt_BLCleft.Value +
                                                " blTxt_BLCright : " + blTxt_BLCright.Value);

            if (Application.Current.Host.InitParams["VideoType"].Contains("0"))
            {
                gap = 30;
            }
            else
            {
                gap = 24; 
            }

            // Example with gap 24: left 100 and right dragged to 110 gives 10, so right becomes
            // 124.
            if (cntBLCright > 1 && (Convert.ToInt32(blTxt_BLCright.Value) - Convert.ToInt32(blTxt_BLCleft.Value) < gap))
            {
                blTxt_BLCright.Value = (Convert.ToInt32(blTxt_BLCleft.Value) + gap);
            }

            blLabel_RIGHT.Content = Convert.ToInt32(blTxt_BLCright.Value).ToString();
        }

        /// <summary>
        /// A rounded value of 0 or 1 is forced to 1, so the label never shows 0. If the value was
        /// 0, setting 1 raises ValueChanged again; that nested call finds 1 and assigns 1 again,
        /// which changes nothing.
        /// </summary>
        private void exposureTxt_brightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((Convert.ToInt32(exposureTxt_brightness.Value) == 1) || (Convert.ToInt32(exposureTxt_brightness.Value) == 0))
            {
                exposureTxt_brightness.Value = 1;
            }

            ExposureLabel_Brightness.Content = Convert.ToInt32(exposureTxt_brightness.Value).ToString();
        }

        /// <summary>
        /// Same floor of 1 as the brightness slider: a rounded 0 or 1 is forced to 1 before the
        /// label is updated.
        /// </summary>
        private void special_Color_Level_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if ((Convert.ToInt32(special_Color_Level.Value) == 1) || (Convert.ToInt32(special_Color_Level.Value) == 0))
            {
                special_Color_Level.Value = 1;
            }

            ColorLevelLabel.Content = Convert.ToInt32(special_Color_Level.Value).ToString();
        }

        private void special_Color_Level_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Only mirrors the rounded X position into its label; the script is run by the step
        /// buttons.
        /// </summary>
        private void specialcamtitleXSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            specialcamtitleXContent.Content = Convert.ToInt32(specialcamtitleXSlider.Value).ToString();
        }

        private void specialcamtitleYSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            specialcamtitleYContent.Content = Convert.ToInt32(specialcamtitleYSlider.Value).ToString();
        }

        private void exposureTxt_IrisLevel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void BlueGainSilder_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Steps the top edge down by 1. This moves it away from the bottom, so the spacing rule in
        /// the top handler never undoes it.
        /// </summary>
        private void TOPDecrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCtop.Value = blTxt_BLCtop.Value - 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// The change first passes through the bottom handler's 32 gap rule. With top 68 and bottom
        /// 100, decreasing gives 99 and a gap of 31, so the handler resets bottom to 100. The
        /// script is still invoked.
        /// </summary>
        private void BottomDecrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCbottom.Value = blTxt_BLCbottom.Value - 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// Moving left away from right widens the gap, so this step is never undone by the left
        /// handler.
        /// </summary>
        private void LeftDecrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCleft.Value = blTxt_BLCleft.Value - 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// With gap 24, left 100 and right 124, decreasing gives 123, which the right handler puts
        /// back to 124 before the script runs.
        /// </summary>
        private void RightDecrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCright.Value = blTxt_BLCright.Value - 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// With top 68 and bottom 100, increasing gives 69 and a gap of 31, so the top handler puts
        /// it back to 68. The script still runs with the unchanged value.
        /// </summary>
        private void TOPIncrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCtop.Value = blTxt_BLCtop.Value + 1;
            script.InvokeSelf();
        }

        private void BottomIncrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCbottom.Value = blTxt_BLCbottom.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// The step toward the right edge can be undone by the left handler when the gap would drop
        /// below 30 or 24.
        /// </summary>
        private void LeftIncrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCleft.Value = blTxt_BLCleft.Value + 1;
            script.InvokeSelf();
        }

        private void RightIncrease_Click(object sender, RoutedEventArgs e)
        {
            blTxt_BLCright.Value = blTxt_BLCright.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// Decrease never goes below 1. A rounded 0 or 1 becomes 1, and anything else loses 1: 1.4
        /// rounds to 1 and stays 1, while 3 becomes 2. The script runs even when nothing changed.
        /// </summary>
        private void BrightnessDecrease_Click(object sender, RoutedEventArgs e)
        {
            if ((Convert.ToInt32(exposureTxt_brightness.Value) == 1) || (Convert.ToInt32(exposureTxt_brightness.Value) == 0))
            {
                exposureTxt_brightness.Value = 1;
            }
            else
            {
                exposureTxt_brightness.Value = exposureTxt_brightness.Value - 1;
            }
            script.InvokeSelf();
        }

        private void BrightnessIncrease_Click(object sender, RoutedEventArgs e)
        {
            exposureTxt_brightness.Value = exposureTxt_brightness.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// Same floor of 1 as BrightnessDecrease_Click, applied to the color level slider before
        /// the script runs.
        /// </summary>
        private void ColorLevelDecrease_Click(object sender, RoutedEventArgs e)
        {
            if ((Convert.ToInt32(special_Color_Level.Value) == 1) || (Convert.ToInt32(special_Color_Level.Value) == 0))
            {
                special_Color_Level.Value = 1;
            }
            else
            {
                special_Color_Level.Value = special_Color_Level.Value - 1;
            }
            script.InvokeSelf();
        }

        private void ColorLevelIncrease_Click(object sender, RoutedEventArgs e)
        {
            special_Color_Level.Value = special_Color_Level.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// Title position steps change the slider by 1; its ValueChanged handler updates the label,
        /// then the script runs.
        /// </summary>
        private void specialcamtitleXDecrease_Click(object sender, RoutedEventArgs e)
        {
            specialcamtitleXSlider.Value = specialcamtitleXSlider.Value - 1;
            script.InvokeSelf();
        }

        private void specialcamtitleXIncrease_Click(object sender, RoutedEventArgs e)
        {
            specialcamtitleXSlider.Value = specialcamtitleXSlider.Value + 1;
            script.InvokeSelf();
        }

        private void specialcamtitleYDecrease_Click(object sender, RoutedEventArgs e)
        {
            specialcamtitleYSlider.Value = specialcamtitleYSlider.Value - 1;
            script.InvokeSelf();
        }

        private void specialcamtitleYIncrease_Click(object sender, RoutedEventArgs e)
        {
            specialcamtitleYSlider.Value = specialcamtitleYSlider.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// These combo handlers only forward any selection change to the script, with no rules of
        /// their own.
        /// </summary>
        private void ssdrCombo_OnOff_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void ssdrCombo_level_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void ssdrCombo_Drange_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void blTbl_BLClevel_Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void HLCCombo_MaskTone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void HLCComboLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void exposureCombo_shutter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void exposureCombo_shutter_indoor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void exposureCombo_agcval_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void exposureCombo_indoor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void exposureSSNR3_Level_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }


        /// <summary>
        /// Recomputes whether both sens-up combos may be used from the shutter, AGC and on/off
        /// selections, then runs the script.
        /// </summary>
        private void exposureCombo_sensuponoff_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Sens-up is locked when the shutter mode is at index 1 or 2, or the AGC mode is at
            // index 0 or 4. In that case both sens-up combos are disabled, whatever they have
            // selected.
            if ((exposureComboshutter_Mode.SelectedIndex == 1) || (exposureComboshutter_Mode.SelectedIndex == 2) ||
                (exposureComboAGC_Mode.SelectedIndex == 0) || (exposureComboAGC_Mode.SelectedIndex == 4))
            {
                exposureCombo_sensuponoff.IsEnabled = false;
                exposureCombo_sensuplimit.IsEnabled = false;
            }
            else
            {
                exposureCombo_sensuponoff.IsEnabled = true;
                // Otherwise on/off is usable, and the limit combo is enabled only when on/off is
                // at index 1. Example: shutter 0, AGC 2 and on/off 1 enable both combos; on/off 0
                // leaves the limit disabled.
                if (exposureCombo_sensuponoff.SelectedIndex == 1)
                    exposureCombo_sensuplimit.IsEnabled = true;
                else
                    exposureCombo_sensuplimit.IsEnabled = false;
            }
            script.InvokeSelf();
        }

        private void exposureCombo_sensuplimit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }


        private void specialCombo_dwell_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }


        private void specialCombo_duration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Index 0 disables the sharpness level combo, and any other index enables it.
        /// </summary>
        private void SpecialCombo_SharpnessMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SpecialCombo_SharpnessMode.SelectedIndex == 0)
            {
                specialCombo_Sharpness_Level.IsEnabled = false;
            }
            else
            {
                specialCombo_Sharpness_Level.IsEnabled = true;
            }
            script.InvokeSelf();
        }

        private void specialCombo_Sharpness_Level_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The rule here reads SpecialCombo_DIS, not the sharpness level: at index 1 digital
            // zoom is reset to index 0 and disabled, and at any other index it is enabled again.
            if (SpecialCombo_DIS.SelectedIndex == 1)
            {
                // Setting the index before disabling raises
                // Focus_Digital_Zoom_Combo_SelectionChanged if the index actually changes. That
                // handler disables the limit combo and runs the script, so one change here can
                // invoke the script twice.
                Focus_Digital_Zoom_Combo.SelectedIndex = 0;
                Focus_Digital_Zoom_Combo.IsEnabled = false;
            }
            else
            {
                Focus_Digital_Zoom_Combo.IsEnabled = true;
            }
            script.InvokeSelf();
        }

        private void specialCombo_Sharpness_Gamma_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void Focus_Digital_Zoom_Limit_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }


        private void Focus_Digital_Zoom_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 disables the digital zoom limit combo, and any other index enables it.
            if (Focus_Digital_Zoom_Combo.SelectedIndex == 0)
            {
                Focus_Digital_Zoom_Limit_Combo.IsEnabled = false;
            }
            else
            {
                Focus_Digital_Zoom_Limit_Combo.IsEnabled = true;
            }
            script.InvokeSelf();
        }

        private void Focus_Digital_Zoom_POS_Init_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void Focus_Zoom_POS_Init_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void RedGainSilder_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void RedGainSilder_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void Focus_Digital_POS_Init_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Enables the lens-init combo only when Focus_Init_Lens_Combo is at index 1, whatever
            // this combo's own selection is.
            if (Focus_Init_Lens_Combo.SelectedIndex == 1)
            {
                Focus_Lens_Init_Combo.IsEnabled = true;
            }
            else
            {
                Focus_Lens_Init_Combo.IsEnabled = false;
            }
            script.InvokeSelf();
        }

        /// <summary>
        /// Returns true only when both the height (bottom minus top) and the width (right minus
        /// left), taken from rounded slider values, lie between 20 and 60 inclusive. Example: top
        /// 10, bottom 50, left 0 and right 70 give 40 and 70, so the width fails and the result is
        /// false.
        /// </summary>
        private bool BLCAreaRangeCheck()
        {
            if (
                   ((Convert.ToInt32(blTxt_BLCbottom.Value) - Convert.ToInt32(blTxt_BLCtop.Value) >= 20) &&
                    (Convert.ToInt32(blTxt_BLCbottom.Value) - Convert.ToInt32(blTxt_BLCtop.Value) <= 60)) &&
                   ((Convert.ToInt32(blTxt_BLCright.Value) - Convert.ToInt32(blTxt_BLCleft.Value) >= 20) &&
                    (Convert.ToInt32(blTxt_BLCright.Value) - Convert.ToInt32(blTxt_BLCleft.Value) <= 60))
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        private void OSDinput_title_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void OSDcamtitleXSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void OSDCombo_PTZMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The camera ID steps change the slider by 1; OSDcamIDSlider_ValueChanged updates the
        /// label, then the script runs.
        /// </summary>
        private void OSDcamIDSliderDecrease_Click(object sender, RoutedEventArgs e)
        {
            OSDcamIDSlider.Value = OSDcamIDSlider.Value - 1;
            script.InvokeSelf();
        }

        private void OSDcamIDSliderIncrease_Click(object sender, RoutedEventArgs e)
        {
            OSDcamIDSlider.Value = OSDcamIDSlider.Value + 1;
            script.InvokeSelf();
        }

        private void OSDcamIDSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OSDcamIDSliderContent.Content = Convert.ToInt32(OSDcamIDSlider.Value).ToString();
        }

        /// <summary>
        /// Only runs the script; the PTZ X slider's value is not changed here.
        /// </summary>
        private void PTZPossliderXDecrease_Click(object sender, RoutedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZPossliderXIncrease_Click(object sender, RoutedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZPossliderYDecrease_Click(object sender, RoutedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZPossliderYIncrease_Click(object sender, RoutedEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// The PTZ position sliders do nothing on ValueChanged; the script runs on mouse release or
        /// a step-button click.
        /// </summary>
        private void PTZPossliderX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void PTZPossliderY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void PTZPossliderX_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZPossliderY_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void OSDCombo_CamTitle_Color_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void OSDCombo_TimeDisplay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 turns the time display off, so the date-format combo and both time-position
            // sliders with their step buttons are disabled. Any other index enables them all
            // again.
            if (OSDCombo_TimeDisplay.SelectedIndex == 0)
            {
                OSDCombo_DateNotation.IsEnabled = false;
                OSDTimePosXSliderDecrease.IsEnabled = false;
                OSDTimePosXSlider.IsEnabled = false;
                OSDTimePosXSliderIncrease.IsEnabled = false;
                OSDTimePosYSliderDecrease.IsEnabled = false;
                OSDTimePosYSlider.IsEnabled = false;
                OSDTimePosYSliderIncrease.IsEnabled = false;
            }
            else
            {
                OSDCombo_DateNotation.IsEnabled = true;
                OSDTimePosXSliderDecrease.IsEnabled = true;
                OSDTimePosXSlider.IsEnabled = true;
                OSDTimePosXSliderIncrease.IsEnabled = true;
                OSDTimePosYSliderDecrease.IsEnabled = true;
                OSDTimePosYSlider.IsEnabled = true;
                OSDTimePosYSliderIncrease.IsEnabled = true;
            }
            script.InvokeSelf();
        }

        private void OSDCombo_DateNotation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {     
            script.InvokeSelf();
        }

        private void OSDCombo_PTZPosDisplay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both branches are empty, so this selection change only runs the script.
            if (OSDCombo_PTZPosDisplay.SelectedIndex == 0)
            {
            }
            else
            {
            }
            script.InvokeSelf();
        }

        /// <summary>
        /// The time position steps change the slider by 1; the matching ValueChanged handler
        /// updates the label, then the script runs.
        /// </summary>
        private void OSDTimePosXSliderDecrease_Click(object sender, RoutedEventArgs e)
        {
            OSDTimePosXSlider.Value = OSDTimePosXSlider.Value - 1;
            script.InvokeSelf();
        }

        private void OSDTimePosXSliderIncrease_Click(object sender, RoutedEventArgs e)
        {
            OSDTimePosXSlider.Value = OSDTimePosXSlider.Value + 1;
            script.InvokeSelf();
        }

        private void OSDTimePosYSliderDecrease_Click(object sender, RoutedEventArgs e)
        {
            OSDTimePosYSlider.Value = OSDTimePosYSlider.Value - 1;
            script.InvokeSelf();
        }

        private void OSDTimePosYSliderIncrease_Click(object sender, RoutedEventArgs e)
        {
            OSDTimePosYSlider.Value = OSDTimePosYSlider.Value + 1;
            script.InvokeSelf();
        }

        /// <summary>
        /// Only mirrors the rounded time X position into TimePosXLabel; the script runs on mouse
        /// release or a step-button click.
        /// </summary>
        private void OSDTimePosXSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            TimePosXLabel.Content = Convert.ToInt32(OSDTimePosXSlider.Value).ToString();
        }


        private void OSDTimePosYSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            TimePosYLabel.Content = Convert.ToInt32(OSDTimePosYSlider.Value).ToString();
        }

        /// <summary>
        /// The script runs when the mouse is released on the time position slider, not on each drag
        /// step.
        /// </summary>
        private void OSDTimePosXSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void OSDTimePosYSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void Focus_Mode_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void Focus_Zoom_Track_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void Focus_Zoom_Speed_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        /// <summary>
        /// Forwards zoom limit selection changes to the script. The similarly named handler above
        /// has an empty body.
        /// </summary>
        private void Focus_Digital_Zoom_Limit_Combo_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }
    }
}
