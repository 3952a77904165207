/*
 * Checks two number helpers on a started page: ParseFirstValue, and the pan and tilt pulse strings
 * a preset reply fills before ConvertTiltReal rebuilds the tilt value.
 */
using Xunit;
using static CameraDirectSetting_3371.Tests.PageHarness;

namespace CameraDirectSetting_3371.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Expected values match integer division by 100 truncated toward zero: 12345 gives 123,
        /// -123 gives -1 and -5 gives 0.
        /// </summary>
        [Theory]
        [InlineData(12345, 123)]
        [InlineData(1234, 12)]
        [InlineData(123, 1)]
        [InlineData(99, 0)]
        [InlineData(-123, -1)]
        [InlineData(-5, 0)]
        public void ParseFirstValueKeepsTheDigitsAboveTheLastTwo(int value, int expected)
        {
            Assert.Equal(expected, Start(Live).Control.ParseFirstValue(value));
        }

        /// <summary>
        /// Each pulse string holds the last two digits, with "0" padded to "00"; ConvertTiltReal
        /// turns that case into "000" but returns "4512" and "-500" unchanged.
        /// </summary>
        [Theory]
        [InlineData("12345", "4512", "45", "12", "4512")]
        [InlineData("7", "-123", "7", "23", "-123")]
        [InlineData("0", "0", "0", "00", "000")]
        [InlineData("45", "-500", "45", "00", "-500")]
        public void PresetApplySplitsThePulseDigitsForTheTiltValue(string panReal, string tiltReal, string panPulse, string tiltPulse, string tilt)
        {
            var page = Start(Preset, PresetReply.With("PanReal", panReal).With("TiltReal", tiltReal));

            Assert.Equal(panPulse, page.Control._PanPulseString);
            Assert.Equal(tiltPulse, page.Control._TiltPulseString);
            Assert.Equal(tilt, page.Control.ConvertTiltReal());
        }
    }
}
