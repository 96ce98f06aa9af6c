/*
 * Runs Configuration against the simulated machine inherited from SimulatedMachine, through its
 * Config, Set and Get members. The tests cover the version text, clickpad detection, the tray-icon
 * bits, and the smart-detection settings as they are read, saved and reset to their defaults.
 */
using ValleLor.Models;
using Welberex.ElroLio.SystemAccess;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class ConfigurationTests : SimulatedMachine
    {
        [Fact]
        public void GetVersion_FormatsTheDriverVersion()
        {
            // Formats the stub's fixed DriverVersion constant.
            Assert.Equal("v.19.2.0.5", Config.GetVersion());
        }

        [Fact]
        public void TheTouchpadIsAClickpadInOmniModeFromItsCapabilities()
        {
            Assert.True(Config.IsClickpad());
            Assert.True(Config.IsClickpadOmniMode());
        }

        [Fact]
        public void TrayIcon_RoundTripKeepsTheOtherBits()
        {
            // Starting from 0x40 shows that SetTrayIcon replaces only its own bits: off gives 0x40
            // | 32, on gives 0x40 | 17, and 0x40 stays.
            Set(DeviceProperty.DP_FeaturesIcon, 0x40);
            Assert.True(Config.GetTrayIcon());

            Config.SetTrayIcon(false);
            Assert.Equal(0x40 | 32, Get(DeviceProperty.DP_FeaturesIcon));
            Assert.False(Config.GetTrayIcon());

            Config.SetTrayIcon(true);
            Assert.Equal(0x40 | 17, Get(DeviceProperty.DP_FeaturesIcon));
            Assert.True(Config.GetTrayIcon());
            // Expects one PersistState per SetTrayIcon call; the count of 2 holds only if the list
            // is empty when the test starts.
            Assert.Equal(2, SYNCOMLib.SynAPIClass.PersistedStates.Count);
        }

        [Fact]
        public void SmartDetection_ReadSaveAndDefaults()
        {
            TouchpadSmartDetectionSettings settings = Config.GetTouchpadSmartDetectionSettings();
            Assert.True(settings.m_bSmartDetectionOn);

            settings.m_bSmartDetectionOn = false;
            // The stub default holds only PALMDETECT_ENABLE, so clearing that bit leaves 0.
            settings.m_iPalmDetectConfig &= ~(int)PalmDetect.PALMDETECT_ENABLE;
            Config.SaveTouchpadSettings(settings);
            Assert.Equal(0, Get(DeviceProperty.DP_PalmDetectConfig));

            // Reading the defaults leaves the snapshot alone, so saving them writes them back.
            TouchpadSmartDetectionSettings defaults = Config.GetDefaultTouchpadSmartDetectionSettings();
            Assert.True(defaults.m_bSmartDetectionOn);
            Config.SaveTouchpadSettings(defaults);
            Assert.Equal((int)PalmDetect.PALMDETECT_ENABLE, Get(DeviceProperty.DP_PalmDetectConfig));
            Assert.True(Config.GetTouchpadSmartDetectionSettings().m_bSmartDetectionOn);
        }
    }
}
