/*
 * A Silverlight user control that page script can reach, holding the camera-setup state in public
 * fields shared across the partial class. The constructor builds the visual tree, switches into
 * preset-edit mode when the host passes a presetIndex init parameter, then calls
 * FocusTabVisibility and SetText. Only after that does it register itself with the browser bridge.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Browser;
using System.Diagnostics;

namespace CameraDirectSetting_3371
{
    [ScriptableType]
    public partial class MainPage : UserControl
    {

        /// <summary>
        /// A plain pass-through to _xmldata with no validation, so null or any string is stored as
        /// given.
        /// </summary>
        public string XMLData
        {
            get { return _xmldata; }
            set { _xmldata = value; }
        }
        private string _xmldata;

        /// <summary>
        /// These flags and values are public fields rather than properties, so any code holding the
        /// control can read or change them directly.
        /// </summary>
        public bool _zoomModelOnOff = false;
        public bool _PTZModelOnOff = false;
        public bool _PresetEdit = false;
        public bool _IRMode = false;
        public bool _isCAMTITLECHANGE = false;

        public bool _isTestCmdSendOK = false;


        public bool _2MegaMode = false;
        public bool _3MegaMode = false;

        public bool _MotorizedPTZModel = false;
        public int _motoPTZval = 0;
        public int _PanReal = 0;
        public int _TiltReal = 0;
        public int _PanPulse = 0;
        public int _TiltPulse = 0;
        public int _PanPulseInit = 0;
        public int _TiltPulseInit = 0;
        public int _ZoomPulseInit = 0;

        public string _PanPulseString;
        public string _TiltPulseString;

	    public int PresetEditTempcmdInitSend = 0;

        public int _BLCTOP = 1;
        public int _BLCBOTTOM = 1;
        public int _BLCLEFT = 1;
        public int _BLCRIGHT = 1;

        public int BEFORE_DN = 0;
        public int PRESETINDEX = 0;
        public int INITPRESETEDIT = 0;

        public int _PosX = 0;
        public int _PosY = 0;

        /// <summary>
        /// This field initializer runs before the constructor body. If the window property is not a
        /// ScriptObject, the cast throws and construction fails.
        /// </summary>
        ScriptObject script = (ScriptObject)HtmlPage.Window.GetProperty("settimeout");

        private string _latestCamTitle = "";

        /// <summary>
        /// 20 rows of 10 give 200 entries, read by row and column; for example, zoom_tbl[2,0] is
        /// 937. Values rise from 0 to 1731, and the last row holds 1730 in every column.
        /// </summary>
        int[,] zoom_tbl = new int[20, 10] { { 0,107,199,279,349,414,471,523,571,614 },
                                            { 655,692,726,759,789,817,844,869,893,916 },
                                            { 937,958,977,996,1014,1031,1048,1063,1079,1093 },
                                            { 1107,1121,1134,1147,1159,1171,1183,1194,1205,1216 },
                                            { 1226,1236,1246,1256,1265,1274,1283,1292,1300,1308 },
                                            { 1317,1325,1332,1340,1348,1355,1362,1370,1376,1383 },
                                            { 1390,1396,1403,1409,1415,1422,1428,1434,1440,1445 },
                                            { 1451,1457,1462,1468,1473,1478,1483,1488,1493,1498 },
                                            { 1503,1508,1513,1517,1522,1527,1531,1535,1540,1544 },
                                            { 1548,1552,1556,1560,1564,1568,1572,1576,1580,1583 },
                                            { 1587,1590,1594,1597,1600,1604,1607,1610,1613,1616 },
                                            { 1620,1622,1625,1628,1631,1634,1636,1639,1641,1644 },
                                            { 1647,1649,1651,1654,1656,1658,1660,1663,1665,1667 },
                                            { 1669,1671,1673,1675,1677,1679,1681,1683,1684,1686 },  
                                            { 1688,1689,1691,1692,1694,1696,1697,1698,1700,1701 },
                                            { 1703,1704,1705,1706,1708,1709,1710,1711,1712,1713 },
                                            { 1714,1715,1716,1718,1719,1720,1721,1722,1723,1723 },
                
                                            { 1724,1725,1725,1726,1726,1726,1727,1727,1728,1728 },
                                            { 1729,1729,1729,1730,1730,1730,1731,1731,1731,1731 },
                                            { 1730,1730,1730,1730,1730,1730,1730,1730,1730,1730 } };

        /// <summary>
        /// Private counters, all starting at zero; none is read or changed in the code here.
        /// </summary>
        private int cntState2 = 0;
        private int cntTestApply = 0;
        private int _TestApplyInitinPresetEdit = 0;

        private int cntBLCtop = 0;
        private int cntBLCbottom = 0;
        private int cntBLCleft = 0;
        private int cntBLCright = 0;

        private int cntHLCtop = 0;
        private int cntHLCBottom = 0;
        private int cntHLCLeft = 0;
        private int cntHLCRight = 0;

        public MainPage()
        {
           

            InitializeComponent();

            // Handling the right-button press stops it routing further, so the default Silverlight
            // right-click menu does not open over the control.
            this.MouseRightButtonDown += (sender, e) => e.Handled = true;

            // With this key present, the control starts in preset-edit mode. Convert.ToInt32 turns
            // "3" into PRESETINDEX 3, but it throws on a non-numeric or out-of-range value, which
            // aborts construction.
            if (Application.Current.Host.InitParams.ContainsKey("presetIndex"))
            {
                _PresetEdit = true;
                PRESETINDEX = System.Convert.ToInt32(Application.Current.Host.InitParams["presetIndex"]);

                Debug.WriteLine("Preset Edit TRue YYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYYY  " + _PresetEdit.ToString());
            }

            // These calls come after InitializeComponent, so the named elements from the XAML
            // already exist when they run.
            FocusTabVisibility();
            SetText();

            // Registering last means page script can only call into the control once its state and
            // text are set. Script reaches it under the name DirectOSDSetupControl.
            HtmlPage.RegisterScriptableObject("DirectOSDSetupControl", this);
        }



        /// <summary>
        /// Marks every key event as handled, so it stops routing to parent elements.
        /// </summary>
        void Restrict_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

    }
}
