/*
 * Decodes a device configuration blob in format version 3, 4 or 5 into the typed settings of this
 * Config instance. Each SetBin method passes the byte array to Global.RawDeserialize to fill its
 * fixed-layout ConfigBlob struct. It then walks the struct field by field: small integer codes
 * become setting enums (Unknown for codes it does not recognise), bit flags sharing one byte are
 * unpacked, and the clock DateTime, soft menus and zone names are rebuilt. All three write the
 * same instance fields, so the last decode run determines the settings. V3 truncates oversized
 * input and forces alarm latching on, V4 reads the latch flag, and V5 also splits the TWA/STEL
 * byte and reads two Select gas values.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Tiger
{
    public partial class Config
    {
        /// <summary>
        /// Fills the settings from a version 3 blob. A deserialization failure is logged and
        /// rethrown as a generic exception. Later out-of-range codes are mapped to Unknown values
        /// or, for the clock, a fallback date, so one bad code does not stop the other fields from
        /// loading.
        /// </summary>
        private void SetBin3(byte[] settings)
        {
            Config.ConfigBlob3 blob = new Config.ConfigBlob3();
            // Marshal.SizeOf returns the unmanaged size of the struct layout, which is the number
            // of bytes this format occupies. The branch below uses it to cap how much input is
            // read.
            int blobSize = Marshal.SizeOf(blob);

            // Only writes the struct size to the console; nothing in the decoding below depends on
            // this output.
            Console.WriteLine(blobSize.ToString());

            // Input longer than the struct is cut to exactly blobSize bytes, so trailing bytes are
            // ignored. For example, with a 512 byte struct a 600 byte array is copied down to its
            // first 512 bytes. Input of equal or shorter length goes through unchanged, and a
            // short array is left to Global.RawDeserialize to handle.
            if (settings.Length > blobSize)
            {
                byte[] desSettings = new byte[blobSize];
                Array.Copy(settings, desSettings, blobSize);
                try
                {
                    // Offset 0 means the struct is read from the start of the truncated copy, not
                    // from the original array.
                    blob = (Config.ConfigBlob3)Global.RawDeserialize(desSettings, 0, typeof(Config.ConfigBlob3));
                }
                catch
                {
                    // Whatever RawDeserialize threw is discarded and no inner exception is
                    // attached. The caller sees only the generic message, so this log line is the
                    // only record that the v3 layout failed.
                    log.Error("Failed to deserialize v3 config");
                    throw new Exception("Invalid configuration settings");
                }
            }
            else
            {
                try
                {
                    blob = (Config.ConfigBlob3)Global.RawDeserialize(settings, 0, typeof(Config.ConfigBlob3));
                }
                catch
                {
                    log.Error("Failed to deserialize v3 config");
                    throw new Exception("Invalid configuration settings");
                }
            }



            // FileVersion comes from the blob's own version field rather than being set to 3, so
            // it reflects what the bytes claim.
            FileVersion = blob.Version;

            // Codes 0 to 3 map in order to Off, On, Ambient and Timed, and any other byte yields
            // Unknown instead of throwing. The enum switches that follow use the same pattern, so
            // a new code needs a new case in all three methods.
            switch (blob.Backlight)
            {
                case 0:
                    Backlight = Config.BacklightSetting.Off;
                    break;
                case 1:
                    Backlight = Config.BacklightSetting.On;
                    break;
                case 2:
                    Backlight = Config.BacklightSetting.Ambient;
                    break;
                case 3:
                    Backlight = Config.BacklightSetting.Timed;
                    break;
                default:
                    Backlight = Config.BacklightSetting.Unknown;
                    break;
            }

            // Copied straight into the backing field with no range check or conversion, so the
            // timer keeps the value the device stored.
            _backlightTimerValue = blob.BacklightTimer;

            switch (blob.SoundOnKeyClick)
            {
                case 0:
                    SoundOnKey = Config.SoundOnKeySetting.Off;
                    break;
                case 1:
                    SoundOnKey = Config.SoundOnKeySetting.On;
                    break;
                default:
                    SoundOnKey = Config.SoundOnKeySetting.Unknown;
                    break;
            }

            switch (blob.SoundOnAlarm)
            {
                case 0:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Off;
                    break;
                case 1:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.On;
                    break;
                default:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Unknown;
                    break;
            }

            switch (blob.SoundOnThreshold)
            {
                case 0:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Off;
                    break;
                case 1:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.On;
                    break;
                default:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Unknown;
                    break;
            }

            // Volume is copied as stored, with no range check in this method.
            SoundVolume = blob.SoundVolume;

            // Codes 0 to 3 select PPM, PPB, mg/m3 and ug/m3 in that order; an unrecognised code
            // gives Unknown rather than a default unit.
            switch (blob.Units)
            {
                case 0:
                    Units = Config.UnitsSetting.PPM;
                    break;
                case 1:
                    Units = Config.UnitsSetting.PPB;
                    break;
                case 2:
                    Units = Config.UnitsSetting.MGPM3;
                    break;
                case 3:
                    Units = Config.UnitsSetting.UGPM3;
                    break;
                default:
                    Units = Config.UnitsSetting.Unknown;
                    break;
            }

            // The Lock byte carries two independent flags: bit 0x1 sets Lock, and bit 0x2 is
            // decoded next. Example: a Lock byte of 0x3 gives Lock On and SleepOnComms Off.
            if ((blob.Lock & 0x1) == 0x1)
            {
                Lock = Config.LockSetting.On;
            }
            else
            {
                Lock = Config.LockSetting.Off;
            }

            // This flag is inverted: a set 0x2 bit means SleepOnComms Off and a clear bit means
            // On, so a Lock byte of 0 turns sleep on comms on. SleepOnComms reuses the LockSetting
            // enum for its On and Off values.
            if ((blob.Lock & 0x2) == 0x2)
            {
                SleepOnComms = Config.LockSetting.Off;
            }
            else
            {
                SleepOnComms = Config.LockSetting.On;
            }

            // Only 0 (12 hour) and 1 (24 hour) are recognised; any other byte leaves TimeFormat
            // Unknown.
            switch (blob.TimeFormat)
            {
                case 0:
                    TimeFormat = Config.TimeFormatSetting.H12;
                    break;
                case 1:
                    TimeFormat = Config.TimeFormatSetting.H24;
                    break;
                default:
                    TimeFormat = Config.TimeFormatSetting.Unknown;
                    break;
            }

            try
            {
                // The year is stored as an offset from 2000, so a DateYear of 24 becomes 2024.
                // Month, day and time are passed straight to DateTime, which rejects impossible
                // values such as month 13 or 30 February by throwing ArgumentOutOfRangeException.
                _dateTimeValue = new DateTime(blob.DateYear + 2000, blob.DateMonth, blob.DateDay, blob.TimeHour, blob.TimeMinute, blob.TimeSecond);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // An invalid stored clock does not abort loading. The value falls back to midnight
                // on 1 January 2000, and decoding continues with the next field.
                log.Error("Invalid date time - using 1/1/2000");
                _dateTimeValue = new DateTime(2000, 1, 1, 0, 0, 0);
            }

            // Codes 1 and 2 both map to On, so the difference between them is not kept after
            // decoding; only 0 gives Off.
            switch (blob.ClockSync)
            {
                case 0:
                    ClockSync = Config.ClockSyncSetting.Off;
                    break;
                case 1:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                case 2:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                default:
                    ClockSync = Config.ClockSyncSetting.Unknown;
                    break;
            }

            // Copied as stored, with no range check or unit conversion in this method.
            ReadingIntervalValue = blob.ReadingInterval;

            // SleepBetweenReadings packs three flags: 0x1 sleep between readings, 0x2 auto log
            // start and 0x4 temperature units. Each switch masks a single bit, so the other bits
            // cannot affect it. Example: 0x5 gives sleep On, auto log start Off and Fahrenheit.
            switch (blob.SleepBetweenReadings & 0x1)
            {
                case 0:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Off;
                    break;
                case 1:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.On;
                    break;
                default:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Unknown;
                    break;
            }

            // After masking, the value is 0 or 0x2, so the On case compares against 0x2 rather
            // than 1.
            switch (blob.SleepBetweenReadings & 0x2)
            {
                case 0:
                    AutoLogStart = Config.AutoLogStartSetting.Off;
                    break;
                case 0x2:
                    AutoLogStart = Config.AutoLogStartSetting.On;
                    break;
                default:
                    AutoLogStart = Config.AutoLogStartSetting.Unknown;
                    break;
            }

            // An unmatched value here falls back to Celsius instead of an Unknown setting, so
            // temperature units resolve to either C or F.
            switch (blob.SleepBetweenReadings & 0x4)
            {
                case 0:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
                case 0x4:
                    TemperatureUnits = Config.TemperatureUnitsSetting.F;
                    break;
                default:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
            }

            // The calibration gas id and all span and sensor calibration values are copied as they
            // are, with no scaling or validation in this method.
            CalibrationGasId = blob.CalibrationGasId;
            CalibrationSPAN1 = blob.CalibrationSPAN1;
            CalibrationSPAN2 = blob.CalibrationSPAN2;
            CalibrationRH = blob.CalibrationRH;
            CalibrationTEMP = blob.CalibrationTEMP;
            CalibrationPRES = blob.CalibrationPRES;
            CalibrationFLOW = blob.CalibrationFLOW;

            // This byte also holds two flags: bit 0x1 enables the second span, and bit 0x2 (tested
            // next) turns zero on carbon canister on. Example: 0x2 gives SPAN2 Off and carbon
            // canister zero On.
            if ((blob.CalibrationSPAN2Enabled & 0x1) == 0x1)
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.On;
            }
            else
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.Off;
            }

            if ((blob.CalibrationSPAN2Enabled & 0x2) == 0x2)
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.On;
            }
            else
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.Off;
            }

            // Zero on power accepts only 0 (Off) and 1 (On); other codes are kept as Unknown
            // rather than forced Off.
            switch (blob.ZeroOnPower)
            {
                case 0:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Off;
                    break;
                case 1:
                    ZeroOnPower = Config.ZeroOnPowerSetting.On;
                    break;
                default:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Unknown;
                    break;
            }

            // Only 0 (Off) and 1 (Tracking) are recognised zero modes.
            switch (blob.ZeroMode)
            {
                case 0:
                    Zero = Config.ZeroSetting.Off;
                    break;
                case 1:
                    Zero = Config.ZeroSetting.Tracking;
                    break;
                default:
                    Zero = Config.ZeroSetting.Unknown;
                    break;
            }

            // Copied as stored; this method does not check it against any list of available
            // configurations.
            SelectConfiguration = blob.SelectConfiguration;

            // Codes 0 to 3 map in order to the four lamp settings, and anything else yields
            // Unknown.
            switch (blob.Lamp)
            {
                case 0:
                    Lamp = Config.LampSetting.L8p4or10p0;
                    break;
                case 1:
                    Lamp = Config.LampSetting.L9p8;
                    break;
                case 2:
                    Lamp = Config.LampSetting.L10p6;
                    break;
                case 3:
                    Lamp = Config.LampSetting.L11p7;
                    break;
                default:
                    Lamp = Config.LampSetting.Unknown;
                    break;
            }

            // 0 means raise an alarm when the log fills and 1 means overwrite; other codes give
            // Unknown.
            switch (blob.Logfull)
            {
                case 0:
                    Logfull = Config.LogfullSetting.Alarm;
                    break;
                case 1:
                    Logfull = Config.LogfullSetting.Overwrite;
                    break;
                default:
                    Logfull = Config.LogfullSetting.Unknown;
                    break;
            }

            switch (blob.Vibrate)
            {
                case 0:
                    Vibrate = Config.VibrateSetting.Off;
                    break;
                case 1:
                    Vibrate = Config.VibrateSetting.On;
                    break;
                default:
                    Vibrate = Config.VibrateSetting.Unknown;
                    break;
            }

            // StartupText is taken from the struct as is, without the nul trimming that zone names
            // get below.
            StartupText = blob.StartupText;

            // no softmenu in V3...set to 12 - should never get used
            MaxItemsPerSoftMenu = 12;

            // Both menus are reallocated on every call. Arrays from an earlier decode are replaced
            // rather than overwritten in place, so code still holding the old arrays keeps the old
            // entries.
            SoftMenuA = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // Each raw byte is a firmware index translated by
                // SoftMenuItemSettingFromFirmwareIndex. Reading 12 entries requires the blob's
                // SoftMenuA and SoftMenuB arrays to hold at least 12 items, or this indexing
                // throws.
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuB[i]);
            }

            // build Parked menu based on other items in config
            BuildParkedMenu();

            // BuildParkedMenu has already run at this point. The fields assigned from here on
            // (zone names, TWA/STEL, log mode, event threshold and alarm latch) still held their
            // previous values while it executed, so moving an assignment across that call can
            // change what it sees.
            for (int i = 0; i < Config.MaxZones; i++)
            {
                // Zone i starts at byte i * 9 of ZoneNames and spans MaxZoneNameLength bytes
                // decoded as ASCII, with nul characters trimmed from both ends. Example: zone 2
                // starts at byte 18. ZoneName must already hold at least MaxZones entries.
                ZoneName[i] = System.Text.Encoding.ASCII.GetString(blob.ZoneNames, i * 9, MaxZoneNameLength).Trim('\0');
            }

            // TWA/STEL codes start at 1, so a stored 0, like any code above 5, yields Unknown.
            switch (blob.TWASTEL)
            {
                case 1:
                    TwaStel = Config.TWASTELSetting.EH40;
                    break;
                case 2:
                    TwaStel = Config.TWASTELSetting.OSHA;
                    break;
                case 3:
                    TwaStel = Config.TWASTELSetting.NIOSH;
                    break;
                case 4:
                    TwaStel = Config.TWASTELSetting.VME;
                    break;
                case 5:
                    TwaStel = Config.TWASTELSetting.AGW;
                    break;
                default:
                    TwaStel = Config.TWASTELSetting.Unknown;
                    break;
            }

            // 0 selects normal logging and 1 event logging; other codes give Unknown.
            switch (blob.LogMode)
            {
                case 0:
                    LogMode = Config.LogModeSetting.Normal;
                    break;
                case 1:
                    LogMode = Config.LogModeSetting.Event;
                    break;
                default:
                    LogMode = Config.LogModeSetting.Unknown;
                    break;
            }

            // The event threshold is copied as stored, whatever LogMode was decoded as.
            EventThreshold = blob.EventThreshold;

            // Version 3 decoding reads no latch field, so alarm latching is set to true for every
            // v3 blob.
            AlarmLatchEnable = true;
        }

        /// <summary>
        /// Decodes a version 4 blob with the same field mapping as SetBin3, with two differences.
        /// The whole settings array goes to the deserializer without the length cap, and alarm
        /// latching is read from the blob instead of being forced on.
        /// </summary>
        private void SetBin4(byte[] settings)
        {
            Config.ConfigBlob4 blob = new Config.ConfigBlob4();
            int blobSize = Marshal.SizeOf(blob);

            Console.WriteLine(blobSize.ToString());

            try
            {
                // Unlike SetBin3, an array longer than the struct is not copied down first. The
                // full array is passed, and RawDeserialize reads from offset 0.
                blob = (Config.ConfigBlob4)Global.RawDeserialize(settings, 0, typeof(Config.ConfigBlob4));
            }
            catch
            {
                // As for v3, the original exception is replaced by a generic one, and only the log
                // names the v4 layout.
                log.Error("Failed to deserialize v4 config");
                throw new Exception("Invalid configuration settings");
            }

            FileVersion = blob.Version;

            // Backlight and the following fields use exactly the same codes and masks as the v3
            // decoder. A change to any code or flag layout has to be repeated in all three methods
            // to keep them consistent.
            switch (blob.Backlight)
            {
                case 0:
                    Backlight = Config.BacklightSetting.Off;
                    break;
                case 1:
                    Backlight = Config.BacklightSetting.On;
                    break;
                case 2:
                    Backlight = Config.BacklightSetting.Ambient;
                    break;
                case 3:
                    Backlight = Config.BacklightSetting.Timed;
                    break;
                default:
                    Backlight = Config.BacklightSetting.Unknown;
                    break;
            }

            _backlightTimerValue = blob.BacklightTimer;

            switch (blob.SoundOnKeyClick)
            {
                case 0:
                    SoundOnKey = Config.SoundOnKeySetting.Off;
                    break;
                case 1:
                    SoundOnKey = Config.SoundOnKeySetting.On;
                    break;
                default:
                    SoundOnKey = Config.SoundOnKeySetting.Unknown;
                    break;
            }

            switch (blob.SoundOnAlarm)
            {
                case 0:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Off;
                    break;
                case 1:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.On;
                    break;
                default:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Unknown;
                    break;
            }

            switch (blob.SoundOnThreshold)
            {
                case 0:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Off;
                    break;
                case 1:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.On;
                    break;
                default:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Unknown;
                    break;
            }

            SoundVolume = blob.SoundVolume;

            switch (blob.Units)
            {
                case 0:
                    Units = Config.UnitsSetting.PPM;
                    break;
                case 1:
                    Units = Config.UnitsSetting.PPB;
                    break;
                case 2:
                    Units = Config.UnitsSetting.MGPM3;
                    break;
                case 3:
                    Units = Config.UnitsSetting.UGPM3;
                    break;
                default:
                    Units = Config.UnitsSetting.Unknown;
                    break;
            }

            if ((blob.Lock & 0x1) == 0x1)
            {
                Lock = Config.LockSetting.On;
            }
            else
            {
                Lock = Config.LockSetting.Off;
            }

            // Same inverted bit as v3: a set 0x2 bit turns SleepOnComms Off.
            if ((blob.Lock & 0x2) == 0x2)
            {
                SleepOnComms = Config.LockSetting.Off;
            }
            else
            {
                SleepOnComms = Config.LockSetting.On;
            }

            switch (blob.TimeFormat)
            {
                case 0:
                    TimeFormat = Config.TimeFormatSetting.H12;
                    break;
                case 1:
                    TimeFormat = Config.TimeFormatSetting.H24;
                    break;
                default:
                    TimeFormat = Config.TimeFormatSetting.Unknown;
                    break;
            }

            try
            {
                // Same year offset as v3: a stored year of 0 means 2000, and an impossible date
                // falls back to 1 January 2000.
                _dateTimeValue = new DateTime(blob.DateYear + 2000, blob.DateMonth, blob.DateDay, blob.TimeHour, blob.TimeMinute, blob.TimeSecond);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                log.Error("Invalid date time - using 1/1/2000");
                _dateTimeValue = new DateTime(2000, 1, 1, 0, 0, 0);
            }

            switch (blob.ClockSync)
            {
                case 0:
                    ClockSync = Config.ClockSyncSetting.Off;
                    break;
                case 1:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                case 2:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                default:
                    ClockSync = Config.ClockSyncSetting.Unknown;
                    break;
            }

            ReadingIntervalValue = blob.ReadingInterval;

            switch (blob.SleepBetweenReadings & 0x1)
            {
                case 0:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Off;
                    break;
                case 1:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.On;
                    break;
                default:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Unknown;
                    break;
            }

            // As in v3, the auto log start bit is compared against its masked value 0x2, and the
            // temperature bit against 0x4.
            switch (blob.SleepBetweenReadings & 0x2)
            {
                case 0:
                    AutoLogStart = Config.AutoLogStartSetting.Off;
                    break;
                case 0x2:
                    AutoLogStart = Config.AutoLogStartSetting.On;
                    break;
                default:
                    AutoLogStart = Config.AutoLogStartSetting.Unknown;
                    break;
            }

            switch (blob.SleepBetweenReadings & 0x4)
            {
                case 0:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
                case 0x4:
                    TemperatureUnits = Config.TemperatureUnitsSetting.F;
                    break;
                default:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
            }

            CalibrationGasId = blob.CalibrationGasId;
            CalibrationSPAN1 = blob.CalibrationSPAN1;
            CalibrationSPAN2 = blob.CalibrationSPAN2;
            CalibrationRH = blob.CalibrationRH;
            CalibrationTEMP = blob.CalibrationTEMP;
            CalibrationPRES = blob.CalibrationPRES;
            CalibrationFLOW = blob.CalibrationFLOW;

            if ((blob.CalibrationSPAN2Enabled & 0x1) == 0x1)
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.On;
            }
            else
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.Off;
            }

            if ((blob.CalibrationSPAN2Enabled & 0x2) == 0x2)
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.On;
            }
            else
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.Off;
            }

            switch (blob.ZeroOnPower)
            {
                case 0:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Off;
                    break;
                case 1:
                    ZeroOnPower = Config.ZeroOnPowerSetting.On;
                    break;
                default:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Unknown;
                    break;
            }

            switch (blob.ZeroMode)
            {
                case 0:
                    Zero = Config.ZeroSetting.Off;
                    break;
                case 1:
                    Zero = Config.ZeroSetting.Tracking;
                    break;
                default:
                    Zero = Config.ZeroSetting.Unknown;
                    break;
            }

            SelectConfiguration = blob.SelectConfiguration;

            switch (blob.Lamp)
            {
                case 0:
                    Lamp = Config.LampSetting.L8p4or10p0;
                    break;
                case 1:
                    Lamp = Config.LampSetting.L9p8;
                    break;
                case 2:
                    Lamp = Config.LampSetting.L10p6;
                    break;
                case 3:
                    Lamp = Config.LampSetting.L11p7;
                    break;
                default:
                    Lamp = Config.LampSetting.Unknown;
                    break;
            }

            switch (blob.Logfull)
            {
                case 0:
                    Logfull = Config.LogfullSetting.Alarm;
                    break;
                case 1:
                    Logfull = Config.LogfullSetting.Overwrite;
                    break;
                default:
                    Logfull = Config.LogfullSetting.Unknown;
                    break;
            }

            switch (blob.Vibrate)
            {
                case 0:
                    Vibrate = Config.VibrateSetting.Off;
                    break;
                case 1:
                    Vibrate = Config.VibrateSetting.On;
                    break;
                default:
                    Vibrate = Config.VibrateSetting.Unknown;
                    break;
            }

            StartupText = blob.StartupText;

            // hardcoded for v2 equivalent feature set
            MaxItemsPerSoftMenu = 12;

            SoftMenuA = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // Needs at least 12 entries in each blob menu array, as in v3; each byte is
                // translated through the same firmware index lookup.
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuB[i]);
            }

            // build Parked menu based on other items in config
            BuildParkedMenu();

            for (int i = 0; i < Config.MaxZones; i++)
            {
                // Zone names use the same 9 byte stride and nul trimming as v3.
                ZoneName[i] = System.Text.Encoding.ASCII.GetString(blob.ZoneNames, i * 9, MaxZoneNameLength).Trim('\0');
            }

            switch (blob.TWASTEL)
            {
                case 1:
                    TwaStel = Config.TWASTELSetting.EH40;
                    break;
                case 2:
                    TwaStel = Config.TWASTELSetting.OSHA;
                    break;
                case 3:
                    TwaStel = Config.TWASTELSetting.NIOSH;
                    break;
                case 4:
                    TwaStel = Config.TWASTELSetting.VME;
                    break;
                case 5:
                    TwaStel = Config.TWASTELSetting.AGW;
                    break;
                default:
                    TwaStel = Config.TWASTELSetting.Unknown;
                    break;
            }

            switch (blob.LogMode)
            {
                case 0:
                    LogMode = Config.LogModeSetting.Normal;
                    break;
                case 1:
                    LogMode = Config.LogModeSetting.Event;
                    break;
                default:
                    LogMode = Config.LogModeSetting.Unknown;
                    break;
            }

            // Copied as stored, like the v3 threshold.
            EventThreshold = blob.EventThreshold;

            // Only 0 turns latching off; 1 and every other value turn it on. Example: a stored
            // 0xFF gives true, so an unexpected byte leans toward latching alarms.
            switch (blob.AlarmLatchEnable)
            {
                case 0:
                    AlarmLatchEnable = false;
                    break;
                case 1:
                    AlarmLatchEnable = true;
                    break;
                default:
                    AlarmLatchEnable = true;
                    break;
            }
        }

        /// <summary>
        /// Decodes a version 5 blob. The mapping matches SetBin4 except for the TWA/STEL byte,
        /// which is split into a standard code and a Select STEL flag, and two Select gas values
        /// copied at the end.
        /// </summary>
        private void SetBin5(byte[] settings)
        {
            Config.ConfigBlob5 blob = new Config.ConfigBlob5();
            int blobSize = Marshal.SizeOf(blob);

            Console.WriteLine(blobSize.ToString());

            try
            {
                // As in v4, the full array is passed without truncation to the struct size.
                blob = (Config.ConfigBlob5)Global.RawDeserialize(settings, 0, typeof(Config.ConfigBlob5));
            }
            catch
            {
                // The v5 failure path matches v3 and v4: the error is logged, and only a generic
                // exception reaches the caller.
                log.Error("Failed to deserialize v5 config");
                throw new Exception("Invalid configuration settings");
            }

            FileVersion = blob.Version;

            switch (blob.Backlight)
            {
                case 0:
                    Backlight = Config.BacklightSetting.Off;
                    break;
                case 1:
                    Backlight = Config.BacklightSetting.On;
                    break;
                case 2:
                    Backlight = Config.BacklightSetting.Ambient;
                    break;
                case 3:
                    Backlight = Config.BacklightSetting.Timed;
                    break;
                default:
                    Backlight = Config.BacklightSetting.Unknown;
                    break;
            }

            _backlightTimerValue = blob.BacklightTimer;

            switch (blob.SoundOnKeyClick)
            {
                case 0:
                    SoundOnKey = Config.SoundOnKeySetting.Off;
                    break;
                case 1:
                    SoundOnKey = Config.SoundOnKeySetting.On;
                    break;
                default:
                    SoundOnKey = Config.SoundOnKeySetting.Unknown;
                    break;
            }

            switch (blob.SoundOnAlarm)
            {
                case 0:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Off;
                    break;
                case 1:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.On;
                    break;
                default:
                    SoundOnAlarm = Config.SoundOnAlarmSetting.Unknown;
                    break;
            }

            switch (blob.SoundOnThreshold)
            {
                case 0:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Off;
                    break;
                case 1:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.On;
                    break;
                default:
                    SoundOnThreshold = Config.SoundOnThresholdSetting.Unknown;
                    break;
            }

            SoundVolume = blob.SoundVolume;

            switch (blob.Units)
            {
                case 0:
                    Units = Config.UnitsSetting.PPM;
                    break;
                case 1:
                    Units = Config.UnitsSetting.PPB;
                    break;
                case 2:
                    Units = Config.UnitsSetting.MGPM3;
                    break;
                case 3:
                    Units = Config.UnitsSetting.UGPM3;
                    break;
                default:
                    Units = Config.UnitsSetting.Unknown;
                    break;
            }

            if ((blob.Lock & 0x1) == 0x1)
            {
                Lock = Config.LockSetting.On;
            }
            else
            {
                Lock = Config.LockSetting.Off;
            }

            // The inverted SleepOnComms flag is decoded the same way as in v3 and v4.
            if ((blob.Lock & 0x2) == 0x2)
            {
                SleepOnComms = Config.LockSetting.Off;
            }
            else
            {
                SleepOnComms = Config.LockSetting.On;
            }

            switch (blob.TimeFormat)
            {
                case 0:
                    TimeFormat = Config.TimeFormatSetting.H12;
                    break;
                case 1:
                    TimeFormat = Config.TimeFormatSetting.H24;
                    break;
                default:
                    TimeFormat = Config.TimeFormatSetting.Unknown;
                    break;
            }

            try
            {
                _dateTimeValue = new DateTime(blob.DateYear + 2000, blob.DateMonth, blob.DateDay, blob.TimeHour, blob.TimeMinute, blob.TimeSecond);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                log.Error("Invalid date time - using 1/1/2000");
                _dateTimeValue = new DateTime(2000, 1, 1, 0, 0, 0);
            }

            switch (blob.ClockSync)
            {
                case 0:
                    ClockSync = Config.ClockSyncSetting.Off;
                    break;
                case 1:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                case 2:
                    ClockSync = Config.ClockSyncSetting.On;
                    break;
                default:
                    ClockSync = Config.ClockSyncSetting.Unknown;
                    break;
            }

            ReadingIntervalValue = blob.ReadingInterval;

            switch (blob.SleepBetweenReadings & 0x1)
            {
                case 0:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Off;
                    break;
                case 1:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.On;
                    break;
                default:
                    SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Unknown;
                    break;
            }

            switch (blob.SleepBetweenReadings & 0x2)
            {
                case 0:
                    AutoLogStart = Config.AutoLogStartSetting.Off;
                    break;
                case 0x2:
                    AutoLogStart = Config.AutoLogStartSetting.On;
                    break;
                default:
                    AutoLogStart = Config.AutoLogStartSetting.Unknown;
                    break;
            }

            switch (blob.SleepBetweenReadings & 0x4)
            {
                case 0:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
                case 0x4:
                    TemperatureUnits = Config.TemperatureUnitsSetting.F;
                    break;
                default:
                    TemperatureUnits = Config.TemperatureUnitsSetting.C;
                    break;
            }

            CalibrationGasId = blob.CalibrationGasId;
            CalibrationSPAN1 = blob.CalibrationSPAN1;
            CalibrationSPAN2 = blob.CalibrationSPAN2;
            CalibrationRH = blob.CalibrationRH;
            CalibrationTEMP = blob.CalibrationTEMP;
            CalibrationPRES = blob.CalibrationPRES;
            CalibrationFLOW = blob.CalibrationFLOW;

            if ((blob.CalibrationSPAN2Enabled & 0x1) == 0x1)
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.On;
            }
            else
            {
                CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.Off;
            }

            if ((blob.CalibrationSPAN2Enabled & 0x2) == 0x2)
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.On;
            }
            else
            {
                ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.Off;
            }

            switch (blob.ZeroOnPower)
            {
                case 0:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Off;
                    break;
                case 1:
                    ZeroOnPower = Config.ZeroOnPowerSetting.On;
                    break;
                default:
                    ZeroOnPower = Config.ZeroOnPowerSetting.Unknown;
                    break;
            }

            switch (blob.ZeroMode)
            {
                case 0:
                    Zero = Config.ZeroSetting.Off;
                    break;
                case 1:
                    Zero = Config.ZeroSetting.Tracking;
                    break;
                default:
                    Zero = Config.ZeroSetting.Unknown;
                    break;
            }

            SelectConfiguration = blob.SelectConfiguration;

            switch (blob.Lamp)
            {
                case 0:
                    Lamp = Config.LampSetting.L8p4or10p0;
                    break;
                case 1:
                    Lamp = Config.LampSetting.L9p8;
                    break;
                case 2:
                    Lamp = Config.LampSetting.L10p6;
                    break;
                case 3:
                    Lamp = Config.LampSetting.L11p7;
                    break;
                default:
                    Lamp = Config.LampSetting.Unknown;
                    break;
            }

            switch (blob.Logfull)
            {
                case 0:
                    Logfull = Config.LogfullSetting.Alarm;
                    break;
                case 1:
                    Logfull = Config.LogfullSetting.Overwrite;
                    break;
                default:
                    Logfull = Config.LogfullSetting.Unknown;
                    break;
            }

            switch (blob.Vibrate)
            {
                case 0:
                    Vibrate = Config.VibrateSetting.Off;
                    break;
                case 1:
                    Vibrate = Config.VibrateSetting.On;
                    break;
                default:
                    Vibrate = Config.VibrateSetting.Unknown;
                    break;
            }

            StartupText = blob.StartupText;

            // fixed at 12 for v2-equiv
            MaxItemsPerSoftMenu = 12;

            SoftMenuA = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new Config.SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuB[i]);
            }

            // build Parked menu based on other items in config
            BuildParkedMenu();

            for (int i = 0; i < Config.MaxZones; i++)
            {
                // Zone name extraction is unchanged from v3 and v4: a 9 byte stride, ASCII
                // decoding and nul trimming at both ends.
                ZoneName[i] = System.Text.Encoding.ASCII.GetString(blob.ZoneNames, i * 9, MaxZoneNameLength).Trim('\0');
            }

            // Only the low four bits carry the exposure standard, so the 0x10 flag decoded next
            // cannot push a valid code into Unknown. Example: 0x13 & 0xF = 3 gives NIOSH, whereas
            // the unmasked v4 switch would give Unknown for 0x13.
            switch (blob.TWASTEL & 0xF)
            {
                case 1:
                    TwaStel = Config.TWASTELSetting.EH40;
                    break;
                case 2:
                    TwaStel = Config.TWASTELSetting.OSHA;
                    break;
                case 3:
                    TwaStel = Config.TWASTELSetting.NIOSH;
                    break;
                case 4:
                    TwaStel = Config.TWASTELSetting.VME;
                    break;
                case 5:
                    TwaStel = Config.TWASTELSetting.AGW;
                    break;
                default:
                    TwaStel = Config.TWASTELSetting.Unknown;
                    break;
            }

            // Bit 0x10 of the same byte sets the Select STEL option; for 0x13 it is set, so the
            // option is On alongside NIOSH. SetBin3 and SetBin4 never assign
            // TigerSelectSTELSetting, so after a v3 or v4 decode it keeps its previous value.
            if ((blob.TWASTEL & 0x10) == 0x10)
            {
                TigerSelectSTELSetting = Config.TigerSelectSTEL.On;
            }
            else
            {
                TigerSelectSTELSetting = Config.TigerSelectSTEL.Off;
            }

            switch (blob.LogMode)
            {
                case 0:
                    LogMode = Config.LogModeSetting.Normal;
                    break;
                case 1:
                    LogMode = Config.LogModeSetting.Event;
                    break;
                default:
                    LogMode = Config.LogModeSetting.Unknown;
                    break;
            }

            EventThreshold = blob.EventThreshold;

            // Same rule as v4: only 0 disables latching, and any nonzero byte enables it.
            switch (blob.AlarmLatchEnable)
            {
                case 0:
                    AlarmLatchEnable = false;
                    break;
                case 1:
                    AlarmLatchEnable = true;
                    break;
                default:
                    AlarmLatchEnable = true;
                    break;
            }

            // The two Select values are copied as stored and are assigned only here. After a v3 or
            // v4 decode, TigerSelectGasId and TigerSelectSPAN1 keep whatever they held before.
            TigerSelectGasId = blob.TigerSelectGasId;
            TigerSelectSPAN1 = blob.TigerSelectSPAN1;
        }
    }
}
