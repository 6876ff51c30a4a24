using System;
using Tiger;
using Xunit;

namespace Tiger.Tests
{
    public class ConfigTests
    {
        private static Config Sample(int version, Version firmware)
        {
            var config = new Config { FileVersion = version, FirmwareVersion = firmware };
            config.Units = Config.UnitsSetting.PPB;
            config.Backlight = Config.BacklightSetting.Timed;
            config.TwaStel = Config.TWASTELSetting.NIOSH;
            config.StartupText = "Hello";
            config.ZoneName[3] = "Tank 4";
            config.CalibrationGasId = "Isobutylene";
            config.SoftMenuA[0] = Config.SoftMenuItemSetting.Cal;
            config.LogMode = version >= 8 ? Config.LogModeSetting.DataLogPlus : Config.LogModeSetting.Event;
            config.EventThreshold = 42;
            config.AlarmLatchEnable = false;
            config.TigerSelectGasId = "Benzene";
            config.STELTime = 10;
            config.TWATime = 8;
            config.DLPAverage = 7;
            config.CalReminderTime = 33;
            config.Deadband = 12;
            return config;
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(10)]
        public void GetBinThenSetBinKeepsEverySetting(int version)
        {
            var firmware = new Version(0, 9, 0);
            byte[] written = Sample(version, firmware).GetBin();

            var read = new Config { FirmwareVersion = firmware };
            read.SetBin(written);

            Assert.Equal(version, read.FileVersion);
            Assert.Equal(Config.UnitsSetting.PPB, read.Units);
            Assert.Equal("Tank 4", read.ZoneName[3]);
            Assert.Equal(written, read.GetBin());
        }

        [Theory]
        [InlineData(6)]
        [InlineData(8)]
        [InlineData(9)]
        public void OldFirmwareGetsNoStealthOrTacKey(int version)
        {
            var config = new Config { FileVersion = version, FirmwareVersion = new Version(0, 3, 80) };
            config.SoftMenuA[0] = Config.SoftMenuItemSetting.StealthMode;
            config.SoftMenuA[1] = Config.SoftMenuItemSetting.TacMode;

            var read = new Config { FirmwareVersion = config.FirmwareVersion };
            read.SetBin(config.GetBin());

            Assert.Equal(Config.SoftMenuItemSetting.None, read.SoftMenuA[0]);
            Assert.Equal(Config.SoftMenuItemSetting.None, read.SoftMenuA[1]);
        }

        [Fact]
        public void SetBin10ScalesAlarmsWithTheUnitsItReads()
        {
            byte[] settings = Sample(10, new Version(0, 9, 0)).GetBin();
            var read = new Config { FirmwareVersion = new Version(0, 9, 0) };
            read.AlarmData = new byte[8];
            Array.Copy(BitConverter.GetBytes(50), 0, read.AlarmData, 0, 4);
            Array.Copy(BitConverter.GetBytes(100), 0, read.AlarmData, 4, 4);

            read.SetBin(settings);

            Assert.Equal(Config.UnitsSetting.PPB, read.Units);
            Assert.Equal(100.0, read.UpperAlarm);
            Assert.Equal(50.0, read.LowerAlarm);
        }

        [Fact]
        public void ConfigWriteRefusesAConfigurationThatCannotBeBuilt()
        {
            var instrument = new Instrument();
            instrument.Config.ZoneName[0] = null;

            Assert.Equal(-1, instrument.ConfigWrite());
        }
    }
}
