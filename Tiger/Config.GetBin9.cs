using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

// only compile this for configuring TIGER Lights
#if BUILD_TIGERLIGHT

namespace Tiger
{
    public partial class Config
    {
        #region PackBin9

        private byte[] GetBin9()
        {
            log.Debug("GetBin9");
            ConfigBlob9 configstruct = new ConfigBlob9();       // need to create an instance of it
            int blobsize = Marshal.SizeOf(configstruct);
            log.Debug("GetBin9 blob size: " + blobsize.ToString());

            configstruct.Version = 9;

            configstruct.CalReminderTime = CalReminderTime;
            configstruct.CalReminderConfig = _CalReminderConfig;

            switch (Backlight)
            {
                case BacklightSetting.Off:
                    configstruct.Backlight = 0;
                    break;
                case BacklightSetting.On:
                    configstruct.Backlight = 1;
                    break;
                case BacklightSetting.Ambient:
                    configstruct.Backlight = 2;
                    break;
                case BacklightSetting.Timed:
                    configstruct.Backlight = 3;
                    break;
                default:
                    configstruct.Backlight = 0;
                    break;
            }
            configstruct.BacklightTimer = (byte)_backlightTimerValue;

            switch (SoundOnKey)
            {
                case SoundOnKeySetting.Off:
                    configstruct.SoundOnKeyClick = 0;
                    break;
                case SoundOnKeySetting.On:
                    configstruct.SoundOnKeyClick = 1;
                    break;
                default:
                    configstruct.SoundOnKeyClick = 0;
                    break;
            }

            switch (SoundOnAlarm)
            {
                case SoundOnAlarmSetting.Off:
                    configstruct.SoundOnAlarm = 0;
                    break;
                case SoundOnAlarmSetting.On:
                    configstruct.SoundOnAlarm = 1;
                    break;
                default:
                    configstruct.SoundOnAlarm = 0;
                    break;
            }

            switch (SoundOnThreshold)
            {
                case SoundOnThresholdSetting.Off:
                    configstruct.SoundOnThreshold = 0;
                    break;
                case SoundOnThresholdSetting.On:
                    configstruct.SoundOnThreshold = 1;
                    break;
                default:
                    configstruct.SoundOnThreshold = 0;
                    break;
            }

            configstruct.SoundVolume = (byte)SoundVolume;

            switch (Units)
            {
                case UnitsSetting.PPM:
                    configstruct.Units = 0;
                    break;
                case UnitsSetting.PPB:
                    configstruct.Units = 1;
                    break;
                case UnitsSetting.MGPM3:
                    configstruct.Units = 2;
                    break;
                case UnitsSetting.UGPM3:
                    configstruct.Units = 3;
                    break;
                default:
                    configstruct.Units = 0;
                    break;
            }

            configstruct.Lock = 0;
            if (Lock == LockSetting.Off)
            {
            }
            else if (Lock == LockSetting.On)
            {
                configstruct.Lock |= 0x01;
            }
            if (SleepOnComms == LockSetting.Off)
            {
                configstruct.Lock |= 0x02;
            }
            else if (SleepOnComms == LockSetting.On)
            {
            }

            switch (TimeFormat)
            {
                case TimeFormatSetting.H24:
                    configstruct.TimeFormat = 1;
                    break;
                case TimeFormatSetting.H12:
                    configstruct.TimeFormat = 0;
                    break;
                default:
                    configstruct.TimeFormat = 0;
                    break;
            }

            if (ClockSync == ClockSyncSetting.On)
            {
                DateTime now = DateTime.Now;
                configstruct.DateYear = (byte)(now.Year - 2000);
                configstruct.DateMonth = (byte)now.Month;
                configstruct.DateDay = (byte)now.Day;
                configstruct.DateDOW = 0;
                configstruct.DateDOY = 0;
                configstruct.TimeHour = (byte)now.Hour;
                configstruct.TimeMinute = (byte)now.Minute;
                configstruct.TimeSecond = (byte)now.Second;
            }
            else
            {
                configstruct.DateYear = (byte)(DateTimeValue.Year - 2000);
                configstruct.DateMonth = (byte)DateTimeValue.Month;
                configstruct.DateDay = (byte)DateTimeValue.Day;
                configstruct.DateDOW = 0;
                configstruct.DateDOY = 0;
                configstruct.TimeHour = (byte)DateTimeValue.Hour;
                configstruct.TimeMinute = (byte)DateTimeValue.Minute;
                configstruct.TimeSecond = (byte)DateTimeValue.Second;
            }
            switch (ClockSync)
            {
                case ClockSyncSetting.Off:
                    configstruct.ClockSync = 0;
                    break;
                case ClockSyncSetting.On:
                    configstruct.ClockSync = 1;
                    break;
                case ClockSyncSetting.User:
                    configstruct.ClockSync = 1;
                    break;
                default:
                    configstruct.ClockSync = 0;
                    break;
            }

            configstruct.ReadingInterval = (Int16)ReadingIntervalValue;

            switch (SleepBetweenReadings)
            {
                case SleepBetweenReadingsSetting.Off:
                    configstruct.SleepBetweenReadings = 0;
                    break;
                case SleepBetweenReadingsSetting.On:
                    configstruct.SleepBetweenReadings = 1;
                    break;
                default:
                    configstruct.SleepBetweenReadings = 0;
                    break;
            }

            switch (AutoLogStart)
            {
                case AutoLogStartSetting.Off:
                    configstruct.SleepBetweenReadings &= 0xFD;
                    break;
                case AutoLogStartSetting.On:
                    configstruct.SleepBetweenReadings |= 0x02;
                    break;
                default:
                    configstruct.SleepBetweenReadings &= 0xFD; // off
                    break;
            }


            switch (TemperatureUnits)
            {
                case TemperatureUnitsSetting.Unknown:
                case TemperatureUnitsSetting.C:
                    configstruct.SleepBetweenReadings &= 0xFB;
                    break;
                case TemperatureUnitsSetting.F:
                    configstruct.SleepBetweenReadings |= 0x04;
                    break;
            }

            switch (RecordMode)
            {
                case RecordModeSetting.Unknown:
                case RecordModeSetting.Single:
                    configstruct.SleepBetweenReadings &= 0xcf;
                    break;
                case RecordModeSetting.Average:
                    configstruct.SleepBetweenReadings &= 0xcf;
                    configstruct.SleepBetweenReadings |= 0x10;
                    break;
                case RecordModeSetting.Maximum:
                    configstruct.SleepBetweenReadings &= 0xcf;
                    configstruct.SleepBetweenReadings |= 0x20;
                    break;
                default:
                    break;
            }

            log.Debug("GetBin9: writing cal gas");
            configstruct.CalibrationGasId = CalibrationGasId;
            log.Debug("GetBin9: written cal gas");

            configstruct.CalibrationSPAN1 = (UInt16)CalibrationSPAN1;

            switch (CalibrationSPAN2Enabled)
            {
                case CalibrationSPAN2EnabledSetting.Off:
                    configstruct.CalibrationSPAN2Enabled = 0;
                    break;
                case CalibrationSPAN2EnabledSetting.On:
                    configstruct.CalibrationSPAN2Enabled = 1;
                    break;
                default:
                    configstruct.CalibrationSPAN2Enabled = 0;
                    break;
            }

            switch (ZeroOnCarbonCanister)
            {
                case ZeroOnCarbonCanisterSetting.Off:
                    configstruct.CalibrationSPAN2Enabled &= 0xfd;
                    break;
                case ZeroOnCarbonCanisterSetting.On:
                    configstruct.CalibrationSPAN2Enabled |= 0x02;
                    break;
                case ZeroOnCarbonCanisterSetting.Unknown:
                    configstruct.CalibrationSPAN2Enabled &= 0xfd;
                    break;
                default:
                    break;
            }

            configstruct.CalibrationSPAN2 = (UInt16)CalibrationSPAN2;
            configstruct.CalibrationRH = (byte)CalibrationRH;
            configstruct.CalibrationTEMP = (byte)CalibrationTEMP;
            configstruct.CalibrationPRES = (Int16)CalibrationPRES;
            configstruct.CalibrationFLOW = (Int16)CalibrationFLOW;

            switch (ZeroOnPower)
            {
                case ZeroOnPowerSetting.Off:
                    configstruct.ZeroOnPower = 0;
                    break;
                case ZeroOnPowerSetting.On:
                    configstruct.ZeroOnPower = 1;
                    break;
                default:
                    configstruct.ZeroOnPower = 0;
                    break;
            }

            switch (Zero)
            {
                case ZeroSetting.Off:
                    configstruct.ZeroMode = 0;
                    break;
                case ZeroSetting.Tracking:
                    configstruct.ZeroMode = 1;
                    break;
                default:
                    configstruct.ZeroMode = 0;
                    break;
            }

            configstruct.SelectConfiguration = (byte)SelectConfiguration;

            switch (Lamp)
            {
                case LampSetting.L8p4or10p0:
                    configstruct.Lamp = 0;
                    break;
                case LampSetting.L9p8:
                    configstruct.Lamp = 1;
                    break;
                case LampSetting.L10p6:
                    configstruct.Lamp = 2;
                    break;
                case LampSetting.L11p7:
                    configstruct.Lamp = 3;
                    break;
                default:
                    configstruct.Lamp = 0;
                    break;
            }

            switch (Logfull)
            {
                case LogfullSetting.Alarm:
                    configstruct.Logfull = 0;
                    break;
                case LogfullSetting.Overwrite:
                    configstruct.Logfull = 1;
                    break;
                default:
                    configstruct.Logfull = 0;
                    break;
            }

            switch (Vibrate)
            {
                case VibrateSetting.Off:
                    configstruct.Vibrate = 0;
                    break;
                case VibrateSetting.On:
                    configstruct.Vibrate = 1;
                    break;
                default:
                    configstruct.Vibrate = 0;
                    break;
            }

            log.Debug("GetBin9: writing Startuptext");
            configstruct.StartupText = StartupText;
            log.Debug("GetBin9: written Startuptext");
            // default most common setting, next setting supercedes
            MaxItemsPerSoftMenu = 12;
            if (FirmwareVersion >= new Version(0,8,3))
            {
                MaxItemsPerSoftMenu = 14;
            }
            log.Debug("GetBin9: MaxItemsPerSoftMenu:" + MaxItemsPerSoftMenu.ToString());

            configstruct.SoftMenuA = new byte[15];
            for (int loop1 = 0; loop1 < MaxItemsPerSoftMenu; loop1++)
            {
                if (loop1 >= SoftMenuA.Length)
                {
                    configstruct.SoftMenuA[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                    continue;
                }

                if (SoftMenuA[loop1] == SoftMenuItemSetting.StealthMode && FirmwareVersion < (new Version(0, 3, 86)))
                {
                    configstruct.SoftMenuA[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else if (SoftMenuA[loop1] == SoftMenuItemSetting.TacMode && FirmwareVersion < (new Version(0, 3, 95)))
                {
                    configstruct.SoftMenuA[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else if (SoftMenuA[loop1] == SoftMenuItemSetting.Cal && FirmwareVersion < (new Version(0, 8, 3)))
                {
                    configstruct.SoftMenuA[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else
                {
                    configstruct.SoftMenuA[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[loop1]);
                }
            }
            log.Debug("GetBin9: SoftMenuA done");
            configstruct.SoftMenuB = new byte[15];
            for (int loop1 = 0; loop1 < MaxItemsPerSoftMenu; loop1++)
            {
                if (loop1 >= SoftMenuB.Length)
                {
                    configstruct.SoftMenuB[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                    continue;
                }
                if (SoftMenuB[loop1] == SoftMenuItemSetting.StealthMode && FirmwareVersion < (new Version(0, 3, 86)))
                {
                    configstruct.SoftMenuB[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else if (SoftMenuB[loop1] == SoftMenuItemSetting.TacMode && FirmwareVersion < (new Version(0, 3, 95)))
                {
                    configstruct.SoftMenuB[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else if (SoftMenuB[loop1] == SoftMenuItemSetting.Cal && FirmwareVersion < (new Version(0, 8, 3)))
                {
                    configstruct.SoftMenuB[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(Config.SoftMenuItemSetting.None);
                }
                else
                {
                    configstruct.SoftMenuB[loop1] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[loop1]);
                }
            }
            log.Debug("GetBin9: SoftMenuB done");

            configstruct.ZoneNames = new byte[Tiger.Config.MaxZones * 9];
            log.Debug("GetBin9: Zonenames length:" + configstruct.ZoneNames.Length.ToString());

            ASCIIEncoding ascii = new ASCIIEncoding();
            for (int loop1 = 0; loop1 < Tiger.Config.MaxZones; loop1++)
            {
                Buffer.BlockCopy(ascii.GetBytes(ZoneName[loop1]), 0, configstruct.ZoneNames, loop1 * 9, Math.Min(ZoneName[loop1].Length, MaxZoneNameLength));
            }
            log.Debug("GetBin9: Zones copied");


            switch (TwaStel)
            {
                case TWASTELSetting.EH40:
                    configstruct.TWASTEL = 1;
                    break;
                case TWASTELSetting.OSHA:
                    configstruct.TWASTEL = 2;
                    break;
                case TWASTELSetting.NIOSH:
                    configstruct.TWASTEL = 3;
                    break;
                case TWASTELSetting.VME:
                    configstruct.TWASTEL = 4;
                    break;
                case TWASTELSetting.AGW:
                    configstruct.TWASTEL = 5;
                    break;
                default:
                    configstruct.TWASTEL = 0;
                    break;
            }

            if (TigerSelectSTELSetting == TigerSelectSTEL.On)
            {
                configstruct.TWASTEL |= 0x10;
            }

            configstruct.EventThreshold = EventThreshold;
            switch (LogMode)
            {
                case LogModeSetting.Normal:
                    configstruct.LogMode = 0;
                    break;
                case LogModeSetting.Event:
                    configstruct.LogMode = 1;
                    break;
                case LogModeSetting.DataLogPlus:
                    configstruct.LogMode = 2;
                    break;
                default:
                    configstruct.LogMode = 0;
                    break;
            }

            if (AlarmLatchEnable)
            {
                configstruct.AlarmLatchEnable = 1;
            }
            else
            {
                configstruct.AlarmLatchEnable = 0;
            }

            log.Debug("GetBin9: TigerSelectGasId");
            configstruct.TigerSelectGasId = TigerSelectGasId;
            log.Debug("GetBin9: TigerSelectGasId done");

            configstruct.TigerSelectSPAN1 = (Int16)TigerSelectSPAN1;
            configstruct.STELTime = STELTime * 60;
            configstruct.TWATime = TWATime * 3600;
            configstruct.DLPAverage = DLPAverage;
            configstruct.DLPReadings = DLPReadings;

            log.Debug("GetBin9: finishing");
            return StructureToByteArray(configstruct);

        }
        #endregion
    }
}
#endif
