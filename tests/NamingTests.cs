/*
 * Checks that SG4EModelIDNaming puts a segment built from its arguments into the device name, and
 * that two names differ only in that segment.
 */
using SG4EBrand;
using Xunit;

namespace Tests
{
    public class NamingTests
    {
        [Fact]
        public void DeviceNameCarriesClassResolutionAndPaddedHeight()
        {
            string finger = SG4EModelIDNaming.GetDeviceName(14, 150, 64, 8);
            string hand = SG4EModelIDNaming.GetDeviceName(30, 150, 24, 8);

            Assert.Contains("F-A-14-120", finger);
            Assert.Contains("H-A-30-045", hand);
            Assert.Equal(finger.Replace("F-A-14-120", "H-A-30-045"), hand);
        }
    }
}
