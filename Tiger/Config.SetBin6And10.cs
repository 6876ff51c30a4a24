/*
 * Turns a raw configuration byte array read from an instrument into the typed settings of Config,
 * with one decoder for the version 6 layout and one for the version 10 layout. Each decoder first
 * unpacks the bytes into a fixed struct through Global.RawDeserialize. It then maps each numeric
 * code to an enum value, splits packed bit fields into separate settings, rebuilds the clock, soft
 * menus and zone names, and converts the exposure times. SetBin10 adds calibration, deadband,
 * record-mode and DLP fields, and also reads the AlarmData and FirmwareVersion members, so those
 * must hold their values before it is called.
 */
using log4net;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Tiger
{
    public partial class Config
    {
        #region private
        /// <summary>
        /// Decodes a version 6 blob into the instance settings. No property is written until
        /// deserialization succeeds, so a bad array leaves the previous settings untouched and
        /// surfaces only as the generic "Invalid configuration settings" exception. Most fields
        /// follow the same pattern: known codes map to a named enum value and any other code
        /// becomes Unknown rather than throwing.
        /// </summary>
        private void SetBin6(byte[] settings)
        {
            ConfigBlob6 readConfig = new ConfigBlob6();

            int sizeNeeded = Marshal.SizeOf(readConfig);
            Console.WriteLine(sizeNeeded.ToString());

            try
            {
                // The struct is read from offset 0 of the array. Any failure inside the call is
                // caught by the bare catch below, logged without its detail and rethrown as a
                // plain Exception.
                readConfig = (ConfigBlob6)Global.RawDeserialize(settings, 0, typeof(ConfigBlob6));
            }
            catch
            {
                log.Error("Failed to deserialize v6 config");
                throw new Exception("Invalid configuration settings");
            }

            // assign outinstrument properties
            FileVersion = readConfig.Version;

            // Codes 0 to 3 select Off, On, Ambient and Timed. A value such as 7 falls to Unknown,
            // so a corrupt byte is kept visible instead of being coerced to a real mode.
            switch (readConfig.Backlight)
            {
                case 0:
                    Backlight = BacklightSetting.Off;
                    break;
                case 1:
                    Backlight = BacklightSetting.On;
                    break;
                case 2:
                    Backlight = BacklightSetting.Ambient;
                    break;
                case 3:
                    Backlight = BacklightSetting.Timed;
                    break;
                default:
                    Backlight = BacklightSetting.Unknown;
                    break;
            }

            // The timer value is stored in its backing field exactly as read, with no range check
            // or conversion here.
            _backlightTimerValue = readConfig.BacklightTimer;

            switch (readConfig.SoundOnKeyClick)
            {
                case 0:
                    SoundOnKey = SoundOnKeySetting.Off;
                    break;
                case 1:
                    SoundOnKey = SoundOnKeySetting.On;
                    break;
                default:
                    SoundOnKey = SoundOnKeySetting.Unknown;
                    break;
            }

            switch (readConfig.SoundOnAlarm)
            {
                case 0:
                    SoundOnAlarm = SoundOnAlarmSetting.Off;
                    break;
                case 1:
                    SoundOnAlarm = SoundOnAlarmSetting.On;
                    break;
                default:
                    SoundOnAlarm = SoundOnAlarmSetting.Unknown;
                    break;
            }

            switch (readConfig.SoundOnThreshold)
            {
                case 0:
                    SoundOnThreshold = SoundOnThresholdSetting.Off;
                    break;
                case 1:
                    SoundOnThreshold = SoundOnThresholdSetting.On;
                    break;
                default:
                    SoundOnThreshold = SoundOnThresholdSetting.Unknown;
                    break;
            }

            SoundVolume = readConfig.SoundVolume;

            switch (readConfig.Units)
            {
                case 0:
                    Units = UnitsSetting.PPM;
                    break;
                case 1:
                    Units = UnitsSetting.PPB;
                    break;
                case 2:
                    Units = UnitsSetting.MGPM3;
                    break;
                case 3:
                    Units = UnitsSetting.UGPM3;
                    break;
                default:
                    Units = UnitsSetting.Unknown;
                    break;
            }

            // The Lock byte packs two flags. Bit 0 is the keypad lock, and bit 1 controls sleep on
            // comms with inverted sense: a set bit turns SleepOnComms Off. For example, Lock = 3
            // gives Lock On and SleepOnComms Off, while Lock = 0 gives Lock Off and SleepOnComms
            // On.
            if ((readConfig.Lock & 0x0001) == 1)
            {
                Lock = LockSetting.On;
            }
            else
            {
                Lock = LockSetting.Off;
            }

            if ((readConfig.Lock & 0x0002) == 2)
            {
                SleepOnComms = LockSetting.Off;
            }
            else
            {
                SleepOnComms = LockSetting.On;
            }

            switch (readConfig.TimeFormat)
            {
                case 0:
                    TimeFormat = TimeFormatSetting.H12;
                    break;
                case 1:
                    TimeFormat = TimeFormatSetting.H24;
                    break;
                default:
                    TimeFormat = TimeFormatSetting.Unknown;
                    break;
            }

            try
            {
                // The stored year is an offset that is added to 2000. The other fields pass
                // straight to the DateTime constructor. A month of 0, an hour of 24 or day 31 in a
                // 30-day month throws ArgumentOutOfRangeException, which falls back to midnight on
                // 1/1/2000. Other exception types are not caught here.
                _dateTimeValue = new DateTime(readConfig.DateYear + 2000,
                                              readConfig.DateMonth,
                                              readConfig.DateDay,
                                              readConfig.TimeHour,
                                              readConfig.TimeMinute,
                                              readConfig.TimeSecond);
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Error("Invalid date time - using 1/1/2000");
                _dateTimeValue = new DateTime(2000,1,1,0,0,0);
            }

            // Codes 1 and 2 both mean On, so the difference between them is not kept in ClockSync.
            switch (readConfig.ClockSync)
            {
                case 0:
                    ClockSync = ClockSyncSetting.Off;
                    break;
                case 1:
                case 2:
                    ClockSync = ClockSyncSetting.On;
                    break;
                default:
                    ClockSync = ClockSyncSetting.Unknown;
                    break;
            }

            ReadingIntervalValue = readConfig.ReadingInterval;

            // SleepBetweenReadings is a bit field. Bit 0 is sleep between readings, bit 1 is auto
            // log start and bit 2 is the temperature unit. For example, 0x05 decodes to sleep On,
            // auto log Off and Fahrenheit. Each mask leaves just two possible values.
            switch (readConfig.SleepBetweenReadings & 0x01)
            {
                case 0:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.Off;
                    break;
                case 1:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.On;
                    break;
                default:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.Unknown;
                    break;
            }

            switch (readConfig.SleepBetweenReadings & 0x02)
            {
                case 0:
                    AutoLogStart = AutoLogStartSetting.Off;
                    break;
                case 2:
                    AutoLogStart = AutoLogStartSetting.On;
                    break;
                default:
                    AutoLogStart = AutoLogStartSetting.Unknown;
                    break;
            }

            // The 0x04 mask yields only 0 or 4, so the two cases cover every input and
            // TemperatureUnits is always assigned.
            switch (readConfig.SleepBetweenReadings & 0x04)
            {
                case 0:
                    TemperatureUnits = TemperatureUnitsSetting.C;
                    break;
                case 4:
                    TemperatureUnits = TemperatureUnitsSetting.F;
                    break;
            }

            // The calibration values are copied across unchanged, with no scaling or validation.
            CalibrationGasId = readConfig.CalibrationGasId;
            CalibrationSPAN1 = readConfig.CalibrationSPAN1;
            CalibrationSPAN2 = readConfig.CalibrationSPAN2;
            CalibrationRH = readConfig.CalibrationRH;
            CalibrationTEMP = readConfig.CalibrationTEMP;
            CalibrationPRES = readConfig.CalibrationPRES;
            CalibrationFLOW = readConfig.CalibrationFLOW;

            // The CalibrationSPAN2Enabled byte also carries the carbon canister zero flag in bit
            // 1. For example, a value of 2 gives SPAN2 Off and ZeroOnCarbonCanister On.
            if ((readConfig.CalibrationSPAN2Enabled & 0x01) == 1)
            {
                CalibrationSPAN2Enabled = CalibrationSPAN2EnabledSetting.On;
            }
            else
            {
                CalibrationSPAN2Enabled = CalibrationSPAN2EnabledSetting.Off;
            }

            if ((readConfig.CalibrationSPAN2Enabled & 0x02) == 2)
            {
                ZeroOnCarbonCanister = ZeroOnCarbonCanisterSetting.On;
            }
            else
            {
                ZeroOnCarbonCanister = ZeroOnCarbonCanisterSetting.Off;
            }

            switch (readConfig.ZeroOnPower)
            {
                case 0:
                    ZeroOnPower = ZeroOnPowerSetting.Off;
                    break;
                case 1:
                    ZeroOnPower = ZeroOnPowerSetting.On;
                    break;
                default:
                    ZeroOnPower = ZeroOnPowerSetting.Unknown;
                    break;
            }

            switch (readConfig.ZeroMode)
            {
                case 0:
                    Zero = ZeroSetting.Off;
                    break;
                case 1:
                    Zero = ZeroSetting.Tracking;
                    break;
                default:
                    Zero = ZeroSetting.Unknown;
                    break;
            }

            // The configuration selector is copied raw, not mapped to an enum.
            SelectConfiguration = readConfig.SelectConfiguration;

            switch (readConfig.Lamp)
            {
                case 0:
                    Lamp = LampSetting.L8p4or10p0;
                    break;
                case 1:
                    Lamp = LampSetting.L9p8;
                    break;
                case 2:
                    Lamp = LampSetting.L10p6;
                    break;
                case 3:
                    Lamp = LampSetting.L11p7;
                    break;
                default:
                    Lamp = LampSetting.Unknown;
                    break;
            }

            switch (readConfig.Logfull)
            {
                case 0:
                    Logfull = LogfullSetting.Alarm;
                    break;
                case 1:
                    Logfull = LogfullSetting.Overwrite;
                    break;
                default:
                    Logfull = LogfullSetting.Unknown;
                    break;
            }

            switch (readConfig.Vibrate)
            {
                case 0:
                    Vibrate = VibrateSetting.Off;
                    break;
                case 1:
                    Vibrate = VibrateSetting.On;
                    break;
                default:
                    Vibrate = VibrateSetting.Unknown;
                    break;
            }

            StartupText = readConfig.StartupText;

            // The version 6 layout always yields 12 entries per soft menu. Both arrays are
            // reallocated on every call, so any menus from an earlier load are replaced rather
            // than merged.
            MaxItemsPerSoftMenu = 12;
            SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for(int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // Each raw firmware menu index is converted to a SoftMenuItemSetting by
                // SoftMenuItemSettingFromFirmwareIndex.
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuB[i]);
            }

            // BuildParkedMenu is called only after both SoftMenuA and SoftMenuB are filled, so any
            // use it makes of them sees the menus from this blob.
            BuildParkedMenu();

            for(int i = 0; i < MaxZones; i++)
            {
                // ZoneNames is one packed ASCII buffer with a 9-byte slot per zone. Zone i is read
                // from offset i * 9 for MaxZoneNameLength bytes, so zone 2 starts at byte 18. Trim
                // removes the NUL padding from both ends.
                ZoneName[i] = Encoding.ASCII.GetString(readConfig.ZoneNames,
                                                       i * 9,
                                                       MaxZoneNameLength).Trim('\0');
            }

            // The low nibble selects the exposure standard, with codes 1 to 5 mapped and 0 or 6 to
            // 15 becoming Unknown. Bit 0x10 is an independent flag read just below. For example,
            // 0x12 decodes to OSHA with TigerSelectSTEL On.
            switch(readConfig.TWASTEL & 0x0F)
            {
                case 1:
                    TwaStel = TWASTELSetting.EH40;
                    break;
                case 2:
                    TwaStel = TWASTELSetting.OSHA;
                    break;
                case 3:
                    TwaStel = TWASTELSetting.NIOSH;
                    break;
                case 4:
                    TwaStel = TWASTELSetting.VME;
                    break;
                case 5:
                    TwaStel = TWASTELSetting.AGW;
                    break;
                default:
                    TwaStel = TWASTELSetting.Unknown;
                    break;

            }

            if((readConfig.TWASTEL & 0x10) == 0x10)
            {
                TigerSelectSTELSetting = TigerSelectSTEL.On;
            }
            else
            {
                TigerSelectSTELSetting = TigerSelectSTEL.Off;
            }

            // The version 6 decoder knows only Normal and Event, so code 2 becomes Unknown here,
            // whereas SetBin10 maps it to DataLogPlus.
            switch (readConfig.LogMode)
            {
                case 0:
                    LogMode = LogModeSetting.Normal;
                    break;
                case 1:
                    LogMode = LogModeSetting.Event;
                    break;
                default:
                    LogMode = LogModeSetting.Unknown;
                    break;
            }

            EventThreshold = readConfig.EventThreshold;

            // Only 0 disables latching. Any other value, for example 5, falls through to the
            // default and turns latching on.
            switch (readConfig.AlarmLatchEnable)
            {
                case 0:
                    AlarmLatchEnable = false;
                    break;
                case 1:
                default:
                    AlarmLatchEnable = true;
                    break;
            }

            TigerSelectGasId = readConfig.TigerSelectGasId;

            TigerSelectSPAN1 = readConfig.TigerSelectSPAN1;

            // The raw values are divided by 60 and by 3600. A raw STEL value of 900 gives 15 and a
            // raw TWA value of 28800 gives 8.
            STELTime = readConfig.STELTime / 60;
            TWATime = readConfig.TWATime / (60 * 60);

            // Results outside 1 to 60 are replaced by 15, and TWA results outside 1 to 24 are
            // replaced by 8. For example, a raw STEL of 0 gives 0 and is reset to 15.
            if (STELTime < 1 || STELTime > 60)
            {
                STELTime = 15;
            }

            if (TWATime < 1 || TWATime > 24)
            {
                TWATime = 8;
            }
            
        }

        /// <summary>
        /// Decodes a version 10 blob, following the same steps as SetBin6 with extra fields. It
        /// reads AlarmData to override the alarm limits and FirmwareVersion to size the soft menus,
        /// so both must be set before this call. As in SetBin6, nothing is assigned until
        /// deserialization succeeds.
        /// </summary>
        private void SetBin10(byte[] settings)
        {
            ConfigBlob10 readConfig = new ConfigBlob10();

            // The source length and the marshalled struct size go to the debug log next to each
            // other, so a mismatch between the two can be seen when decoding fails.
            log.Debug("SetBin10 source array size " + settings.Length.ToString());

            int sizeNeeded = Marshal.SizeOf(readConfig);
            Console.WriteLine(sizeNeeded.ToString());

            log.Debug("SetBin10 blob size " + sizeNeeded.ToString());

            // Unlike SetBin6, this catch passes the original exception to the logger so its detail
            // is kept in the log. The caller still receives only the generic exception.
            try
            {
                readConfig = (ConfigBlob10)Global.RawDeserialize(settings,
                                                                 0,
                                                                 typeof(ConfigBlob10));
            }
            catch(Exception ex)
            {
                log.Error("Failed to deserialize v10 config", ex);
                throw new Exception("Invalid configuration settings");
            }

            // assign outinstrument properties
            FileVersion = readConfig.Version;

            // The calibration interval and reminder configuration are stored raw in backing
            // fields, while the reminder time goes through its property.
            _CalInterval = readConfig.CalInterval;

            _CalReminderConfig = readConfig.CalReminderConfig;
            CalReminderTime = readConfig.CalReminderTime;

            // Only bit 0 of EnableDeadband counts, so 3 gives true and 2 gives false. The deadband
            // value itself is copied unchanged.
            _EnableDeadband = ((readConfig.EnableDeadband & 0x01) == 1);
            _Deadband = readConfig.Deadband;

            switch (readConfig.Backlight)
            {
                case 0:
                    Backlight = BacklightSetting.Off;
                    break;
                case 1:
                    Backlight = BacklightSetting.On;
                    break;
                case 2:
                    Backlight = BacklightSetting.Ambient;
                    break;
                case 3:
                    Backlight = BacklightSetting.Timed;
                    break;
                default:
                    Backlight = BacklightSetting.Unknown;
                    break;
            }

            _backlightTimerValue = readConfig.BacklightTimer;

            switch (readConfig.SoundOnKeyClick)
            {
                case 0:
                    SoundOnKey = SoundOnKeySetting.Off;
                    break;
                case 1:
                    SoundOnKey = SoundOnKeySetting.On;
                    break;
                default:
                    SoundOnKey = SoundOnKeySetting.Unknown;
                    break;
            }

            switch (readConfig.SoundOnAlarm)
            {
                case 0:
                    SoundOnAlarm = SoundOnAlarmSetting.Off;
                    break;
                case 1:
                    SoundOnAlarm = SoundOnAlarmSetting.On;
                    break;
                default:
                    SoundOnAlarm = SoundOnAlarmSetting.Unknown;
                    break;
            }

            switch (readConfig.SoundOnThreshold)
            {
                case 0:
                    SoundOnThreshold = SoundOnThresholdSetting.Off;
                    break;
                case 1:
                    SoundOnThreshold = SoundOnThresholdSetting.On;
                    break;
                default:
                    SoundOnThreshold = SoundOnThresholdSetting.Unknown;
                    break;
            }

            SoundVolume = readConfig.SoundVolume;

            switch (readConfig.Units)
            {
                case 0:
                    Units = UnitsSetting.PPM;
                    break;
                case 1:
                    Units = UnitsSetting.PPB;
                    break;
                case 2:
                    Units = UnitsSetting.MGPM3;
                    break;
                case 3:
                    Units = UnitsSetting.UGPM3;
                    break;
                default:
                    Units = UnitsSetting.Unknown;
                    break;
            }

            // When AlarmData is set, it replaces the alarm limits. The low limit is read as a
            // 32-bit integer from bytes 0 to 3 and the high limit from bytes 4 to 7, in the
            // platform byte order of BitConverter. The scaling depends on Units, so this block
            // must stay after the Units switch above.
            if (AlarmData != null)
            {
                OverrideAlarm = true;

                int low = BitConverter.ToInt32(AlarmData, 0);
                int high = BitConverter.ToInt32(AlarmData, 4);

                // PPM, MGPM3 and any other unit, Unknown included, are stored in tenths, so high =
                // 250 gives UpperAlarm 25.0. PPB and UGPM3 use the integers as they are.
                switch (this.Units)
                {
                    case UnitsSetting.PPM:
                    default:
                        UpperAlarm = (double)high / 10;
                        LowerAlarm = (double)low / 10;
                        break;
                    case UnitsSetting.PPB:
                        UpperAlarm = high;
                        LowerAlarm = low;
                        break;
                    case UnitsSetting.MGPM3:
                        UpperAlarm = (double)high / 10;
                        LowerAlarm = (double)low / 10;
                        break;
                    case UnitsSetting.UGPM3:
                        UpperAlarm = high;
                        LowerAlarm = low;
                        break;
                }
            }

            // Same two-flag decoding as in SetBin6: bit 0 is Lock and a set bit 1 turns
            // SleepOnComms Off.
            if ((readConfig.Lock & 0x0001) == 1)
            {
                Lock = LockSetting.On;
            }
            else
            {
                Lock = LockSetting.Off;
            }

            if ((readConfig.Lock & 0x0002) == 2)
            {
                SleepOnComms = LockSetting.Off;
            }
            else
            {
                SleepOnComms = LockSetting.On;
            }

            switch (readConfig.TimeFormat)
            {
                case 0:
                    TimeFormat = TimeFormatSetting.H12;
                    break;
                case 1:
                    TimeFormat = TimeFormatSetting.H24;
                    break;
                default:
                    TimeFormat = TimeFormatSetting.Unknown;
                    break;
            }

            try
            {
                // The year offset and the fallback to 1/1/2000 work as in SetBin6. Only an
                // out-of-range field triggers the fallback.
                _dateTimeValue = new DateTime(readConfig.DateYear + 2000,
                                              readConfig.DateMonth,
                                              readConfig.DateDay,
                                              readConfig.TimeHour,
                                              readConfig.TimeMinute,
                                              readConfig.TimeSecond);
            }
            catch (ArgumentOutOfRangeException)
            {
                log.Error("Invalid date time - using 1/1/2000");
                _dateTimeValue = new DateTime(2000, 1, 1, 0, 0, 0);
            }

            switch (readConfig.ClockSync)
            {
                case 0:
                    ClockSync = ClockSyncSetting.Off;
                    break;
                case 1:
                case 2:
                    ClockSync = ClockSyncSetting.On;
                    break;
                default:
                    ClockSync = ClockSyncSetting.Unknown;
                    break;
            }

            ReadingIntervalValue = readConfig.ReadingInterval;

            switch (readConfig.SleepBetweenReadings & 0x01)
            {
                case 0:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.Off;
                    break;
                case 1:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.On;
                    break;
                default:
                    SleepBetweenReadings = SleepBetweenReadingsSetting.Unknown;
                    break;
            }

            switch (readConfig.SleepBetweenReadings & 0x02)
            {
                case 0:
                    AutoLogStart = AutoLogStartSetting.Off;
                    break;
                case 2:
                    AutoLogStart = AutoLogStartSetting.On;
                    break;
                default:
                    AutoLogStart = AutoLogStartSetting.Unknown;
                    break;
            }

            switch (readConfig.SleepBetweenReadings & 0x04)
            {
                case 0:
                    TemperatureUnits = TemperatureUnitsSetting.C;
                    break;
                case 4:
                    TemperatureUnits = TemperatureUnitsSetting.F;
                    break;
            }

            // Bits 4 and 5 of the same byte select the record mode. 0x10 is Average and 0x20 is
            // Maximum, while 0x00 and 0x30 both give Single. For example, 0x13 decodes to sleep
            // On, auto log On and Average.
            switch (readConfig.SleepBetweenReadings & 0x30)
            {
                case 0x00:
                default:
                    RecordMode = RecordModeSetting.Single;
                    break;
                case 0x10:
                    RecordMode = RecordModeSetting.Average;
                    break;
                case 0x20:
                    RecordMode = RecordModeSetting.Maximum;
                    break;
            }

            CalibrationGasId = readConfig.CalibrationGasId;
            CalibrationSPAN1 = readConfig.CalibrationSPAN1;
            CalibrationSPAN2 = readConfig.CalibrationSPAN2;
            CalibrationRH = readConfig.CalibrationRH;
            CalibrationTEMP = readConfig.CalibrationTEMP;
            CalibrationPRES = readConfig.CalibrationPRES;
            CalibrationFLOW = readConfig.CalibrationFLOW;

            // Bit 0 is SPAN2 enable and bit 1 is the carbon canister zero flag, as in SetBin6.
            if ((readConfig.CalibrationSPAN2Enabled & 0x01) == 1)
            {
                CalibrationSPAN2Enabled = CalibrationSPAN2EnabledSetting.On;
            }
            else
            {
                CalibrationSPAN2Enabled = CalibrationSPAN2EnabledSetting.Off;
            }

            if ((readConfig.CalibrationSPAN2Enabled & 0x02) == 2)
            {
                ZeroOnCarbonCanister = ZeroOnCarbonCanisterSetting.On;
            }
            else
            {
                ZeroOnCarbonCanister = ZeroOnCarbonCanisterSetting.Off;
            }

            switch (readConfig.ZeroOnPower)
            {
                case 0:
                    ZeroOnPower = ZeroOnPowerSetting.Off;
                    break;
                case 1:
                    ZeroOnPower = ZeroOnPowerSetting.On;
                    break;
                default:
                    ZeroOnPower = ZeroOnPowerSetting.Unknown;
                    break;
            }

            switch (readConfig.ZeroMode)
            {
                case 0:
                    Zero = ZeroSetting.Off;
                    break;
                case 1:
                    Zero = ZeroSetting.Tracking;
                    break;
                default:
                    Zero = ZeroSetting.Unknown;
                    break;
            }

            SelectConfiguration = readConfig.SelectConfiguration;

            switch (readConfig.Lamp)
            {
                case 0:
                    Lamp = LampSetting.L8p4or10p0;
                    break;
                case 1:
                    Lamp = LampSetting.L9p8;
                    break;
                case 2:
                    Lamp = LampSetting.L10p6;
                    break;
                case 3:
                    Lamp = LampSetting.L11p7;
                    break;
                default:
                    Lamp = LampSetting.Unknown;
                    break;
            }

            switch (readConfig.Logfull)
            {
                case 0:
                    Logfull = LogfullSetting.Alarm;
                    break;
                case 1:
                    Logfull = LogfullSetting.Overwrite;
                    break;
                default:
                    Logfull = LogfullSetting.Unknown;
                    break;
            }

            switch (readConfig.Vibrate)
            {
                case 0:
                    Vibrate = VibrateSetting.Off;
                    break;
                case 1:
                    Vibrate = VibrateSetting.On;
                    break;
                default:
                    Vibrate = VibrateSetting.Unknown;
                    break;
            }

            StartupText = readConfig.StartupText;

            MaxItemsPerSoftMenu = 12;
            // The menu length depends on FirmwareVersion: 0.8.3 or newer gives 14 entries,
            // otherwise 12. In System.Version comparison a version without a build part, such as
            // 0.8, counts as lower than 0.8.3.
            if(FirmwareVersion >= new Version(0,8,3))
            {
                MaxItemsPerSoftMenu = 14;
            }

            SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuB[i]);
            }

            // BuildParkedMenu is called after both menus are filled, matching the order in
            // SetBin6.
            BuildParkedMenu();

            for (int i = 0; i < MaxZones; i++)
            {
                // The zone names use the same 9-byte slots and NUL trimming as in SetBin6.
                ZoneName[i] = Encoding.ASCII.GetString(readConfig.ZoneNames,
                                                       i * 9,
                                                       MaxZoneNameLength).Trim('\0');
            }

            // The low nibble selects the standard and bit 0x10 sets TigerSelectSTEL, as in
            // SetBin6.
            switch (readConfig.TWASTEL & 0x0F)
            {
                case 1:
                    TwaStel = TWASTELSetting.EH40;
                    break;
                case 2:
                    TwaStel = TWASTELSetting.OSHA;
                    break;
                case 3:
                    TwaStel = TWASTELSetting.NIOSH;
                    break;
                case 4:
                    TwaStel = TWASTELSetting.VME;
                    break;
                case 5:
                    TwaStel = TWASTELSetting.AGW;
                    break;
                default:
                    TwaStel = TWASTELSetting.Unknown;
                    break;

            }

            if ((readConfig.TWASTEL & 0x10) == 0x10)
            {
                TigerSelectSTELSetting = TigerSelectSTEL.On;
            }
            else
            {
                TigerSelectSTELSetting = TigerSelectSTEL.Off;
            }

            switch (readConfig.LogMode)
            {
                case 0:
                    LogMode = LogModeSetting.Normal;
                    break;
                case 1:
                    LogMode = LogModeSetting.Event;
                    break;
                // Code 2 is accepted here as DataLogPlus, which the version 6 decoder reports as
                // Unknown.
                case 2:
                    LogMode = LogModeSetting.DataLogPlus;
                    break;
                default:
                    LogMode = LogModeSetting.Unknown;
                    break;
            }

            EventThreshold = readConfig.EventThreshold;

            // Any non-zero value enables latching, as in SetBin6.
            switch (readConfig.AlarmLatchEnable)
            {
                case 0:
                    AlarmLatchEnable = false;
                    break;
                case 1:
                default:
                    AlarmLatchEnable = true;
                    break;
            }

            TigerSelectGasId = readConfig.TigerSelectGasId;

            TigerSelectSPAN1 = readConfig.TigerSelectSPAN1;

            // The same conversion and fallbacks as SetBin6 apply: divide by 60 and 3600, then
            // reset values outside 1 to 60 to 15 and outside 1 to 24 to 8.
            STELTime = readConfig.STELTime / 60;
            TWATime = readConfig.TWATime / (60 * 60);

            if (STELTime < 1 || STELTime > 60)
            {
                STELTime = 15;
            }

            if (TWATime < 1 || TWATime > 24)
            {
                TWATime = 8;
            }

            // The DLP reading count and average setting are copied unchanged from the blob.
            DLPReadings = readConfig.DLPReadings;
            DLPAverage = readConfig.DLPAverage;
        }



        #endregion
    }
}
