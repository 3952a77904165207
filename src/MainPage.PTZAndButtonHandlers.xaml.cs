/*
 * Handlers for the camera settings page's controls. Most react to a change in a combo box, slider,
 * text field or button by calling the shared `script` object's `InvokeSelf`. A few first keep
 * dependent controls consistent: digital zoom against the zoom slider and the DIS combo, WDR
 * controls against the VPS and WDR mode combos, and the HLC slider pairs against a minimum gap of
 * 50. Step buttons move a slider by one, which raises its `ValueChanged` handler to refresh the
 * label before the script call. The OK and camera-title buttons swap the opacity of three stacked
 * images to show the normal, hover and pressed states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Browser;
using System.Text;

using System.Diagnostics;
namespace CameraDirectSetting_3371
{
    public partial class MainPage : UserControl
    {
        private void Focus_Zoom_Man_Zoom_Init_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void Focus_Lens_Init_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void OSDcamIDSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void specialinput_title_KeyDown(object sender, KeyEventArgs e)
        {
            script.InvokeSelf();
        }
        
        private void AWC_SET_Click(object sender, RoutedEventArgs e)
        {

            // Builds a fixed image-setting command with video source 0 and `AWC` set to 1. The
            // command does not depend on any control value.
            StringBuilder sb = new StringBuilder();

            sb.Append("<StartImageSetting>\r\n");
            sb.Append("<VideoSourceIndex>" + 0 + "</VideoSourceIndex>\r\n");
                sb.Append("<AWC>" + 1 + "</AWC>\r\n");

            sb.Append("</StartImageSetting>\r\n");

            // The XML is stored in the shared field before the page's JavaScript function is
            // called, because that call passes no arguments.
            _xmldata = sb.ToString();

            // Calls the hosting page's `SetDirectOSDCommand` function through the Silverlight HTML
            // bridge.
            HtmlPage.Window.Invoke("SetDirectOSDCommand");

            Debug.WriteLine("AWC START : " + _xmldata);
        }

        private void specialcamtitleYSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void specialcamtitleXSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSlider_PANPOS_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSlider_PANPOS_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // `Convert.ToInt32` rounds to the nearest integer, with halves going to the even
            // neighbour, so a value of 12.5 shows as 12.
            this.PTZCoorLabel_PANPOS.Content = Convert.ToInt32( this.PTZCoorSlider_PANPOS.Value );
        }

        private void PTZCoorSlider_TILTPOS_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSlider_TILTPOS_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.PTZCoorLabel_TILTPOS.Content = Convert.ToInt32(this.PTZCoorSlider_TILTPOS.Value);
        }

        private void exposureTxt_brightness_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSlider_ZOOMPOS_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSlider_ZOOMPOS_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Debug.WriteLine("ZOOM POS Round" + Math.Round(this.PTZCoorSlider_ZOOMPOS.Value, 1));
            // Zoom is shown to one decimal place, for example 12.46 is shown as 12.5, while pan
            // and tilt are shown as whole numbers.
            this.PTZCoorLabel_ZOOMPOS.Content = Math.Round(this.PTZCoorSlider_ZOOMPOS.Value, 1).ToString();

            // Digital zoom can be chosen only when the slider sits exactly on its maximum, because
            // this is a direct comparison of double values.
            if (this.PTZCoorSlider_ZOOMPOS.Value == this.PTZCoorSlider_ZOOMPOS.Maximum)
            {
                this.PTZCoorSelect_DZoom.IsEnabled = true;

                if (this.SpecialCombo_DIS.SelectedIndex == 1)
                {
                    // When DIS is on index 1, digital zoom is reset to index 0 even though the
                    // combo becomes selectable, so the two options do not start out active
                    // together.
                    this.PTZCoorSelect_DZoom.SelectedIndex = 0;
                }
            }
            else
            {
                // Resetting the selection raises `PTZCoorSelect_DZoom_SelectionChanged` if the
                // index actually changes. That handler disables the limit combo, unlocks DIS and
                // calls the script.
                this.PTZCoorSelect_DZoom.SelectedIndex = 0;
                this.PTZCoorSelect_DZoom.IsEnabled = false;
            }
        }

        private void PTZCoorSlider_PANPOS_Decrease_Click(object sender, RoutedEventArgs e)
        {
            // The slider keeps the value within its range, so stepping past either end leaves it
            // at the bound. Setting `Value` raises `ValueChanged`, which updates the label before
            // the script runs.
            PTZCoorSlider_PANPOS.Value = PTZCoorSlider_PANPOS.Value - 1;
            script.InvokeSelf();
        }

        private void PTZCoorSlider_PANPOS_Increase_Click(object sender, RoutedEventArgs e)
        {
            PTZCoorSlider_PANPOS.Value = PTZCoorSlider_PANPOS.Value + 1;
            script.InvokeSelf();
        }

        private void PTZCoorSlider_TILTPOS_Decrease_Click(object sender, RoutedEventArgs e)
        {
            PTZCoorSlider_TILTPOS.Value = PTZCoorSlider_TILTPOS.Value - 1;
            script.InvokeSelf();
        }

        private void PTZCoorSlider_TILTPOS_Increase_Click(object sender, RoutedEventArgs e)
        {
            PTZCoorSlider_TILTPOS.Value = PTZCoorSlider_TILTPOS.Value + 1;
            script.InvokeSelf();
        }

        private void PTZCoorSlider_ZOOMPOS_Decrease_Click(object sender, RoutedEventArgs e)
        {
            PTZCoorSlider_ZOOMPOS.Value = PTZCoorSlider_ZOOMPOS.Value - 1;
            script.InvokeSelf();
        }

        private void PTZCoorSlider_ZOOMPOS_Increase_Click(object sender, RoutedEventArgs e)
        {
            PTZCoorSlider_ZOOMPOS.Value = PTZCoorSlider_ZOOMPOS.Value + 1;
            script.InvokeSelf();
        }

        private void exposureTxt_IrisLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void btn_ok_nor_MouseEnter(object sender, MouseEventArgs e)
        {
            // The three images are stacked, and exactly one has opacity 1 at any time. On hover,
            // the over image is the visible one.
            this.btn_ok_cli.Opacity = 0;
            this.btn_ok_nor.Opacity = 0;
            this.btn_ok_over.Opacity = 1;
        }

        private void btn_ok_nor_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btn_ok_cli.Opacity = 0;
            this.btn_ok_nor.Opacity = 1;
            this.btn_ok_over.Opacity = 0;
        }

        private void btn_ok_over_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.btn_ok_cli.Opacity = 1;
            this.btn_ok_nor.Opacity = 0;
            this.btn_ok_over.Opacity = 0;
        }

        private void btn_ok_over_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.btn_ok_cli.Opacity = 0;
            this.btn_ok_nor.Opacity = 1;
            this.btn_ok_over.Opacity = 0;
            // The images return to the normal state before `Apply` runs, so the button looks
            // released during the apply.
            Apply();
        }
        private void btn_TestCamtitle_over_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.btn_TestCamtitle_cli.Opacity = 0;
            this.btn_TestCamtitle.Opacity = 1;
            this.btn_TestCamtitle_over.Opacity = 0;
            // The test takes effect only when the camera title combo is on index 1. Otherwise the
            // press only resets the button images.
            if (this.specialCombo_CamTitle.SelectedIndex == 1)
            {
                Debug.WriteLine("YYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYY");
                // The flag is set before the script call so that it is already in place when the
                // script runs.
                _isCAMTITLECHANGE = true;
                script.InvokeSelf();
            }
                
        }
        private void btn_TestCamtitle_over_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.btn_TestCamtitle_cli.Opacity = 1;
            this.btn_TestCamtitle.Opacity = 0;
            this.btn_TestCamtitle_over.Opacity = 0;
        }
        private void btn_TestCamtitle_over_MouseLeave(object sender, MouseEventArgs e)
        {
            this.btn_TestCamtitle_cli.Opacity = 0;
            this.btn_TestCamtitle.Opacity = 1;
            this.btn_TestCamtitle_over.Opacity = 0;
        }

        private void btn_TestCamtitle_over_MouseEnter(object sender, MouseEventArgs e)
        {

            this.btn_TestCamtitle_cli.Opacity = 0;
            this.btn_TestCamtitle.Opacity = 0;
            this.btn_TestCamtitle_over.Opacity = 1;
        }

        private void specialCombo_CamTitle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void PTZCoorSelect_DZoom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 1 of the digital zoom combo enables the limit combo and forces DIS to index 0.
            // Together with the zoom slider handler, this keeps digital zoom and DIS from being
            // active together.
            if (this.PTZCoorSelect_DZoom.SelectedIndex == 1)
            {
                this.PTZCoorSelect_DZoomLimit.IsEnabled = true;

                //Option Disable Dependency Is Needed
                this.SpecialCombo_DIS.SelectedIndex = 0;
                this.SpecialCombo_DIS.IsEnabled = false;
            }
            else
            {
                this.PTZCoorSelect_DZoomLimit.IsEnabled = false;

                //Unlock DIS Combo
                this.SpecialCombo_DIS.IsEnabled = true;
            }

            script.InvokeSelf();
        }

        private void PTZCoorSelect_DZoomLimit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void COMMON_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            script.InvokeSelf();
        }

        private void blSlider_HLCtop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The counter lets the first value change pass without clamping. That first change can
            // come from initial loading, while the other slider may not yet hold its final value.
            cntHLCtop++;
            // The top edge must stay at least 50 below the bottom edge. For example, with bottom
            // at 300 and top moved to 270, the gap is 30, so top is pushed back to 250.
            if ((cntHLCtop > 1)&&(Convert.ToInt32(this.blSlider_HLCBottom.Value) - Convert.ToInt32(this.blSlider_HLCtop.Value) < 50))
            {
                // Setting `Value` inside its own `ValueChanged` raises the handler again. On that
                // second pass the gap is exactly 50, so no further change is made.
                this.blSlider_HLCtop.Value = Convert.ToInt32(this.blSlider_HLCBottom.Value) - 50;
            }
            // The label is written after any clamping, so it shows the corrected value rather than
            // the value the user dragged to.
            this.HLClabel_TOP.Content = Convert.ToInt32(this.blSlider_HLCtop.Value).ToString();
        }

        private void blSlider_HLCBottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            cntHLCBottom++;
            if ((cntHLCBottom > 1) && (Convert.ToInt32(this.blSlider_HLCBottom.Value) - Convert.ToInt32(this.blSlider_HLCtop.Value) < 50))
            {
                // This mirrors the top handler. The bottom edge is pushed down to 50 below top, so
                // with top at 100 and bottom moved to 130, bottom becomes 150.
                this.blSlider_HLCBottom.Value = Convert.ToInt32(this.blSlider_HLCtop.Value) + 50;
            }
            this.HLClabel_BOTTOM.Content = Convert.ToInt32(this.blSlider_HLCBottom.Value).ToString();
        }

        private void blSlider_HLCLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            cntHLCLeft++;
            // Left and right follow the same 50-unit minimum gap as top and bottom. Here left is
            // the edge that gets pushed back.
            if ((cntHLCLeft > 1) && (Convert.ToInt32(this.blSlider_HLCRight.Value) - Convert.ToInt32(this.blSlider_HLCLeft.Value) < 50))
            {
                this.blSlider_HLCLeft.Value = Convert.ToInt32(this.blSlider_HLCRight.Value) - 50;
            }
            this.HLClabel_LEFT.Content = Convert.ToInt32(this.blSlider_HLCLeft.Value).ToString();
        }

        private void blSlider_HLCRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            cntHLCRight++;
            if ((cntHLCRight > 1) && (Convert.ToInt32(this.blSlider_HLCRight.Value) - Convert.ToInt32(this.blSlider_HLCLeft.Value) < 50))
            {
                // With left at 40 and right moved to 60, the gap is 20, so right is moved to 90.
                this.blSlider_HLCRight.Value = Convert.ToInt32(this.blSlider_HLCLeft.Value) + 50;
            }
            this.HLClabel_RIGHT.Content = Convert.ToInt32(this.blSlider_HLCRight.Value).ToString();
        }

        private void blSlider_WDR_Level_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // This uses the event's new value, which matches the slider's `Value` at this point.
            this.WDRLabel_Level.Content = Convert.ToInt32(e.NewValue);
        }

        private void special_Slider_Burst_Level_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.specialLabel_BurstLevel.Content = Convert.ToInt32(e.NewValue);
        }

        private void OSDCombo_CameraID_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            script.InvokeSelf();
        }

        private void HLC_TOPDecrease_Click(object sender, RoutedEventArgs e)
        {
            // Step buttons go through the HLC `ValueChanged` handlers, so a step that would break
            // the 50 gap is immediately undone by the clamp before the script is called.
            this.blSlider_HLCtop.Value = this.blSlider_HLCtop.Value - 1;
            script.InvokeSelf();
        }

        private void HLC_BottomDecrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCBottom.Value = this.blSlider_HLCBottom.Value - 1;
            script.InvokeSelf();
        }

        private void HLC_LeftDecrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCLeft.Value = this.blSlider_HLCLeft.Value - 1;
            script.InvokeSelf();
        }

        private void HLC_RightDecrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCRight.Value = this.blSlider_HLCRight.Value - 1;
            script.InvokeSelf();
        }

        private void HLC_TOPIncrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCtop.Value = this.blSlider_HLCtop.Value + 1;
            script.InvokeSelf();
        }

        private void HLC_BottomIncrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCBottom.Value = this.blSlider_HLCBottom.Value + 1;
            script.InvokeSelf();
        }

        private void HLC_LeftIncrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCLeft.Value = this.blSlider_HLCLeft.Value + 1;
            script.InvokeSelf();
        }

        private void HLC_RightIncrease_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_HLCRight.Value = this.blSlider_HLCRight.Value + 1;
            script.InvokeSelf();
        }

        private void WDRLevel_Decrease_Click(object sender, RoutedEventArgs e)
        {
            // The slider keeps the value within its range. Its `ValueChanged` handler refreshes
            // the WDR level label.
            this.blSlider_WDR_Level.Value = this.blSlider_WDR_Level.Value - 1;
            script.InvokeSelf();
        }

        private void WDRLevel_Increase_Click(object sender, RoutedEventArgs e)
        {
            this.blSlider_WDR_Level.Value = this.blSlider_WDR_Level.Value + 1;
            script.InvokeSelf();
        }

        private void SpecialCombo_VPS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // VPS on index 1 forces WDR mode to index 0 and locks every WDR control, so WDR cannot
            // be used while VPS is on.
            if (this.SpecialCombo_VPS.SelectedIndex == 1)
            {
                // If the mode was not already 0, this raises `WDRCombo_Mode_SelectionChanged`,
                // which also calls the script. In that case the script runs twice for one VPS
                // change.
                this.WDRCombo_Mode.SelectedIndex = 0;

                //Option Disable Dependency Is Needed
                this.WDRCombo_Mode.IsEnabled = false;
                this.WDRCombo_Limit.IsEnabled = false;
                this.blSlider_WDR_Level.IsEnabled = false;
                this.WDRLevel_Decrease.IsEnabled = false;
                this.WDRLevel_Increase.IsEnabled = false;
            }
            else
            {
                this.WDRCombo_Mode.IsEnabled = true;
                // When VPS is released, the mode combo unlocks. The limit, level slider and step
                // buttons are enabled only if a non-zero mode is selected, matching the rule in
                // the mode handler.
                this.WDRCombo_Limit.IsEnabled = this.WDRCombo_Mode.SelectedIndex != 0;
                this.blSlider_WDR_Level.IsEnabled = this.WDRCombo_Mode.SelectedIndex != 0;
                this.WDRLevel_Decrease.IsEnabled = this.WDRCombo_Mode.SelectedIndex != 0;
                this.WDRLevel_Increase.IsEnabled = this.WDRCombo_Mode.SelectedIndex != 0;
            }

            script.InvokeSelf();
        }

        private void WDRCombo_Mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // WDR mode index 0 disables the limit combo, the level slider and its step buttons.
            // Any other mode enables all four.
            if (this.WDRCombo_Mode.SelectedIndex == 0)
            {
                this.WDRCombo_Limit.IsEnabled = false;
                this.blSlider_WDR_Level.IsEnabled = false;
                this.WDRLevel_Decrease.IsEnabled = false;
                this.WDRLevel_Increase.IsEnabled = false;
            }
            else
            {
                this.WDRCombo_Limit.IsEnabled = true;
                this.blSlider_WDR_Level.IsEnabled = true;
                this.WDRLevel_Decrease.IsEnabled = true;
                this.WDRLevel_Increase.IsEnabled = true;
            }

            // The script is called even when this handler was raised by the VPS handler forcing
            // the mode to 0.
            script.InvokeSelf();
        }

    }
}
