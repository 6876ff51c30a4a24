/*
 * Turns the current settings of this partial Config into a packed binary image, in two layouts:
 * GetBin1 fills a ConfigBlob tagged version 1, and GetBin3 fills a ConfigBlob3 tagged version 3
 * that adds a carbon-canister zero flag, an event threshold and a log mode. Each enum property
 * passes through a switch to a small numeric code, and most unrecognised values fall back to 0.
 * Some bytes pack several flags as separate bits. Both methods set the MaxItemsPerSoftMenu
 * property to 12 as a side effect. With ClockSync On they also read the host clock, so two calls
 * can return different bytes.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Tiger {
    public partial class Config {
        /// <summary>
        /// Builds the version 1 image by copying every setting into a ConfigBlob and handing it to
        /// StructureToByteArray, which produces the returned bytes.
        /// </summary>
        private byte[] GetBin1() {
            ConfigBlob configBlob = new ConfigBlob();
            // The marshalled size of the struct is computed only so it can be written to the
            // console; nothing else here reads dataSize.
            int dataSize = Marshal.SizeOf(configBlob);
            Console.WriteLine(dataSize.ToString());
 
            configBlob.Version = 1;
            
            // Backlight codes run from 0 to 3 in the order Off, On, Ambient, Timed; any other
            // value is encoded the same as Off.
            switch (Backlight) {
                case BacklightSetting.Off: configBlob.Backlight = 0; break;
                case BacklightSetting.On: configBlob.Backlight = 1; break;
                case BacklightSetting.Ambient: configBlob.Backlight = 2; break;
                case BacklightSetting.Timed: configBlob.Backlight = 3; break;
                default: configBlob.Backlight = 0; break;
            }

            // In an unchecked context the byte cast keeps only the low 8 bits, so a timer value of
            // 300 would be stored as 44.
            configBlob.BacklightTimer = (byte)_backlightTimerValue;

            switch (SoundOnKey) {
                case SoundOnKeySetting.Off: configBlob.SoundOnKeyClick = 0; break;
                case SoundOnKeySetting.On: configBlob.SoundOnKeyClick = 1; break;
                default: configBlob.SoundOnKeyClick = 0; break;
            }
            switch (SoundOnAlarm) {
                case SoundOnAlarmSetting.Off: configBlob.SoundOnAlarm = 0; break;
                case SoundOnAlarmSetting.On: configBlob.SoundOnAlarm = 1; break;
                default: configBlob.SoundOnAlarm = 0; break;
            }
            switch (SoundOnThreshold) {
                case SoundOnThresholdSetting.Off: configBlob.SoundOnThreshold = 0; break;
                case SoundOnThresholdSetting.On: configBlob.SoundOnThreshold = 1; break;
                default: configBlob.SoundOnThreshold = 0; break;
            }
            configBlob.SoundVolume = (byte)SoundVolume;

            switch (Units) {
                case UnitsSetting.PPM: configBlob.Units = 0; break;
                case UnitsSetting.PPB: configBlob.Units = 1; break;
                case UnitsSetting.MGPM3: configBlob.Units = 2; break;
                case UnitsSetting.UGPM3: configBlob.Units = 3; break;
                default: configBlob.Units = 0; break;
            }

            // The Lock byte starts at 0 and carries two independent flags. Bit 0 is set when Lock
            // is On. Bit 1 is set when SleepOnComms is Off, which is an inverted sense. For
            // example, Lock On with SleepOnComms Off gives 3. Neither switch has a default, so any
            // other value leaves its bit clear.
            configBlob.Lock = 0;
            switch (Lock) {
                case LockSetting.Off: break;
                case LockSetting.On: configBlob.Lock |= 1; break;
            }
            // SleepOnComms is compared against LockSetting values, so it uses the same Off/On enum
            // as Lock.
            switch (SleepOnComms) {
                case LockSetting.Off: configBlob.Lock |= 2; break;
                case LockSetting.On: break;
            }

            // Only H24 is encoded as 1; H12 and anything else give 0.
            switch (TimeFormat) {
                case TimeFormatSetting.H24: configBlob.TimeFormat = 1; break;
                case TimeFormatSetting.H12: configBlob.TimeFormat = 0; break;
                default: configBlob.TimeFormat = 0; break;
            }

            // Only ClockSync On stamps the host's current local time. Off, User and any other
            // value send DateTimeValue instead. The year is stored as an offset from 2000, so a
            // year 2000 + n becomes n. Day-of-week and day-of-year are always sent as 0.
            if (ClockSync == ClockSyncSetting.On) {
                DateTime now = DateTime.Now;
                configBlob.DateYear = (byte)(now.Year - 2000);
                configBlob.DateMonth = (byte)now.Month;
                configBlob.DateDay = (byte)now.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)now.Hour;
                configBlob.TimeMinute = (byte)now.Minute;
                configBlob.TimeSecond = (byte)now.Second;
            } else {
                configBlob.DateYear = (byte)(DateTimeValue.Year - 2000);
                configBlob.DateMonth = (byte)DateTimeValue.Month;
                configBlob.DateDay = (byte)DateTimeValue.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)DateTimeValue.Hour;
                configBlob.TimeMinute = (byte)DateTimeValue.Minute;
                configBlob.TimeSecond = (byte)DateTimeValue.Second;
            }

            // User and On both encode as 1, so this byte cannot tell them apart. The difference
            // shows only in which time source filled the date and time fields above.
            switch (ClockSync) {
                case ClockSyncSetting.Off: configBlob.ClockSync = 0; break;
                case ClockSyncSetting.On: configBlob.ClockSync = 1; break;
                case ClockSyncSetting.User: configBlob.ClockSync = 1; break;
                default: configBlob.ClockSync = 0; break;
            }

            // The interval is narrowed to a 16-bit signed value.
            configBlob.ReadingInterval = (short)ReadingIntervalValue;

            // This byte holds three flags: bit 0 for sleep between readings, bit 1 for auto log
            // start and bit 2 for Fahrenheit. The first switch assigns the whole byte, so it must
            // run before the bit operations that follow. For example, sleep On, auto start On and
            // F give 1 | 2 | 4 = 7.
            switch (SleepBetweenReadings) {
                case SleepBetweenReadingsSetting.Off: configBlob.SleepBetweenReadings = 0; break;
                case SleepBetweenReadingsSetting.On: configBlob.SleepBetweenReadings = 1; break;
                default: configBlob.SleepBetweenReadings = 0; break;
            }
            // 253 is every bit except bit 1, so Off clears only the auto-start flag and keeps the
            // sleep bit.
            switch (AutoLogStart) {
                case AutoLogStartSetting.Off: configBlob.SleepBetweenReadings &= 253; break;
                case AutoLogStartSetting.On: configBlob.SleepBetweenReadings |= 2; break;
                default: configBlob.SleepBetweenReadings &= 253; break;
            }
            // 251 clears only bit 2. There is no default, but bit 2 is already clear here because
            // the first switch assigned 0 or 1.
            switch (TemperatureUnits) {
                case TemperatureUnitsSetting.C: configBlob.SleepBetweenReadings &= 251; break;
                case TemperatureUnitsSetting.F: configBlob.SleepBetweenReadings |= 4; break;
            }

            configBlob.CalibrationGasId = CalibrationGasId;
            configBlob.CalibrationSPAN1 = (short)CalibrationSPAN1;
            // The SPAN2 enable flag is a plain 0/1 byte in this layout.
            switch (CalibrationSPAN2Enabled) {
                case CalibrationSPAN2EnabledSetting.Off: configBlob.CalibrationSPAN2Enabled = 0; break;
                case CalibrationSPAN2EnabledSetting.On: configBlob.CalibrationSPAN2Enabled = 1; break;
                default: configBlob.CalibrationSPAN2Enabled = 0; break;
            }
            configBlob.CalibrationSPAN2 = (short)CalibrationSPAN2;
            configBlob.CalibrationRH = (byte)CalibrationRH;
            configBlob.CalibrationTEMP = (byte)CalibrationTEMP;
            configBlob.CalibrationPRES = (short)CalibrationPRES;
            configBlob.CalibrationFLOW = (short)CalibrationFLOW;

            switch (ZeroOnPower) {
                case ZeroOnPowerSetting.Off: configBlob.ZeroOnPower = 0; break;
                case ZeroOnPowerSetting.On: configBlob.ZeroOnPower = 1; break;
                default: configBlob.ZeroOnPower = 0; break;
            }
            switch (Zero) {
                case ZeroSetting.Off: configBlob.ZeroMode = 0; break;
                case ZeroSetting.Tracking: configBlob.ZeroMode = 1; break;
                default: configBlob.ZeroMode = 0; break;
            }

            configBlob.SelectConfiguration = (byte)SelectConfiguration;

            // Lamp codes run from 0 to 3; any value not listed is encoded the same as L8p4or10p0.
            switch (Lamp) {
                case LampSetting.L8p4or10p0: configBlob.Lamp = 0; break;
                case LampSetting.L9p8: configBlob.Lamp = 1; break;
                case LampSetting.L10p6: configBlob.Lamp = 2; break;
                case LampSetting.L11p7: configBlob.Lamp = 3; break;
                default: configBlob.Lamp = 0; break;
            }

            // Alarm is encoded as 0 and Overwrite as 1; unknown values behave like Alarm.
            switch (Logfull) {
                case LogfullSetting.Alarm: configBlob.Logfull = 0; break;
                case LogfullSetting.Overwrite: configBlob.Logfull = 1; break;
                default: configBlob.Logfull = 0; break;
            }

            switch (Vibrate) {
                case VibrateSetting.Off: configBlob.Vibrate = 0; break;
                case VibrateSetting.On: configBlob.Vibrate = 1; break;
                default: configBlob.Vibrate = 0; break;
            }

            configBlob.StartupText = StartupText;

            // This overwrites the property on the Config instance, so the loops below always walk
            // 12 entries, and the new value persists after the call.
            MaxItemsPerSoftMenu = 12;

            // The array has 15 slots but only the first 12 are filled, so slots 12 to 14 stay 0.
            // SoftMenuA must hold at least 12 entries or the indexing throws.
            configBlob.SoftMenuA = new byte[15];
            for (int i = 0; i < MaxItemsPerSoftMenu; i++) {
                // TigerSelect, StealthMode and TacMode are not written as themselves; each one is
                // replaced by the firmware index of None.
                if ((SoftMenuA[i] == SoftMenuItemSetting.TigerSelect)
                 || (SoftMenuA[i] == SoftMenuItemSetting.StealthMode)
                 || (SoftMenuA[i] == SoftMenuItemSetting.TacMode)) {
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                } else {
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
                }
            }
            // Soft menu B follows the same rules as menu A: 15 slots, 12 filled, and the same
            // three items mapped to None.
            configBlob.SoftMenuB = new byte[15];
            for (int i = 0; i < MaxItemsPerSoftMenu; i++) {
                if ((SoftMenuB[i] == SoftMenuItemSetting.TigerSelect)
                 || (SoftMenuB[i] == SoftMenuItemSetting.StealthMode)
                 || (SoftMenuB[i] == SoftMenuItemSetting.TacMode)) {
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                } else {
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
                }
            }
 
            // Each zone gets a fixed 9-byte slot at offset i * 9. The number of bytes copied is
            // the smaller of the name length and MaxZoneNameLength, and any unused bytes in the
            // slot stay 0. For example, a 5-character name in zone 2 fills bytes 18 to 22 and
            // leaves 23 to 26 zero. String length works as a byte count because ASCIIEncoding
            // emits one byte per character, with non-ASCII characters replaced by '?'. Every
            // ZoneName entry up to MaxZones must be non-null.
            ASCIIEncoding ascii = new ASCIIEncoding();
            configBlob.ZoneNames = new byte[MaxZones * 9];
            for (int i = 0; i < MaxZones; i++) {
                Buffer.BlockCopy(ascii.GetBytes(ZoneName[i]), 0, configBlob.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }

            // TWASTEL codes start at 1 for EH40 and run through 5 for AGW; any other setting,
            // including none, gives 0.
            switch (TwaStel) {
                case TWASTELSetting.EH40: configBlob.TWASTEL = 1; break;
                case TWASTELSetting.OSHA: configBlob.TWASTEL = 2; break;
                case TWASTELSetting.NIOSH: configBlob.TWASTEL = 3; break;
                case TWASTELSetting.VME: configBlob.TWASTEL = 4; break;
                case TWASTELSetting.AGW: configBlob.TWASTEL = 5; break;
                default: configBlob.TWASTEL = 0; break;
            }

            // The filled struct is marshalled to its byte form, which becomes the method's result.
            return StructureToByteArray(configBlob);
        }

        /// <summary>
        /// Builds the version 3 image. The steps are the same as GetBin1 but target ConfigBlob3. It
        /// also packs ZeroOnCarbonCanister into the SPAN2 byte and appends EventThreshold and
        /// LogMode after the TWA/STEL code.
        /// </summary>
        private byte[] GetBin3() {
            ConfigBlob3 configBlob = new ConfigBlob3();
            int dataSize = Marshal.SizeOf(configBlob);
            Console.WriteLine(dataSize.ToString());

            // The version byte is set to 3 to match the ConfigBlob3 layout.
            configBlob.Version = 3;

            switch (Backlight) {
                case BacklightSetting.Off: configBlob.Backlight = 0; break;
                case BacklightSetting.On: configBlob.Backlight = 1; break;
                case BacklightSetting.Ambient: configBlob.Backlight = 2; break;
                case BacklightSetting.Timed: configBlob.Backlight = 3; break;
                default: configBlob.Backlight = 0; break;
            }
            configBlob.BacklightTimer = (byte)_backlightTimerValue;

            switch (SoundOnKey) {
                case SoundOnKeySetting.Off: configBlob.SoundOnKeyClick = 0; break;
                case SoundOnKeySetting.On: configBlob.SoundOnKeyClick = 1; break;
                default: configBlob.SoundOnKeyClick = 0; break;
            }
            switch (SoundOnAlarm) {
                case SoundOnAlarmSetting.Off: configBlob.SoundOnAlarm = 0; break;
                case SoundOnAlarmSetting.On: configBlob.SoundOnAlarm = 1; break;
                default: configBlob.SoundOnAlarm = 0; break;
            }
            switch (SoundOnThreshold) {
                case SoundOnThresholdSetting.Off: configBlob.SoundOnThreshold = 0; break;
                case SoundOnThresholdSetting.On: configBlob.SoundOnThreshold = 1; break;
                default: configBlob.SoundOnThreshold = 0; break;
            }
            configBlob.SoundVolume = (byte)SoundVolume;

            switch (Units) {
                case UnitsSetting.PPM: configBlob.Units = 0; break;
                case UnitsSetting.PPB: configBlob.Units = 1; break;
                case UnitsSetting.MGPM3: configBlob.Units = 2; break;
                case UnitsSetting.UGPM3: configBlob.Units = 3; break;
                default: configBlob.Units = 0; break;
            }

            // The same two-bit Lock encoding as version 1 is used: bit 0 for Lock On and bit 1 for
            // SleepOnComms Off.
            configBlob.Lock = 0;
            switch (Lock) {
                case LockSetting.Off: break;
                case LockSetting.On: configBlob.Lock |= 1; break;
            }
            switch (SleepOnComms) {
                case LockSetting.Off: configBlob.Lock |= 2; break;
                case LockSetting.On: break;
            }

            switch (TimeFormat) {
                case TimeFormatSetting.H24: configBlob.TimeFormat = 1; break;
                case TimeFormatSetting.H12: configBlob.TimeFormat = 0; break;
                default: configBlob.TimeFormat = 0; break;
            }

            // The time source rule matches version 1: the host clock is used only when ClockSync
            // is On, and DateTimeValue is used otherwise.
            if (ClockSync == ClockSyncSetting.On) {
                DateTime now = DateTime.Now;
                configBlob.DateYear = (byte)(now.Year - 2000);
                configBlob.DateMonth = (byte)now.Month;
                configBlob.DateDay = (byte)now.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)now.Hour;
                configBlob.TimeMinute = (byte)now.Minute;
                configBlob.TimeSecond = (byte)now.Second;
            } else {
                configBlob.DateYear = (byte)(DateTimeValue.Year - 2000);
                configBlob.DateMonth = (byte)DateTimeValue.Month;
                configBlob.DateDay = (byte)DateTimeValue.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)DateTimeValue.Hour;
                configBlob.TimeMinute = (byte)DateTimeValue.Minute;
                configBlob.TimeSecond = (byte)DateTimeValue.Second;
            }

            switch (ClockSync) {
                case ClockSyncSetting.Off: configBlob.ClockSync = 0; break;
                case ClockSyncSetting.On: configBlob.ClockSync = 1; break;
                case ClockSyncSetting.User: configBlob.ClockSync = 1; break;
                default: configBlob.ClockSync = 0; break;
            }

            configBlob.ReadingInterval = (short)ReadingIntervalValue;

            // The same three-flag byte as version 1 is built here, and the whole-byte assignment
            // again precedes the bit masks.
            switch (SleepBetweenReadings) {
                case SleepBetweenReadingsSetting.Off: configBlob.SleepBetweenReadings = 0; break;
                case SleepBetweenReadingsSetting.On: configBlob.SleepBetweenReadings = 1; break;
                default: configBlob.SleepBetweenReadings = 0; break;
            }
            switch (AutoLogStart) {
                case AutoLogStartSetting.Off: configBlob.SleepBetweenReadings &= 253; break;
                case AutoLogStartSetting.On: configBlob.SleepBetweenReadings |= 2; break;
                default: configBlob.SleepBetweenReadings &= 253; break;
            }
            switch (TemperatureUnits) {
                case TemperatureUnitsSetting.C: configBlob.SleepBetweenReadings &= 251; break;
                case TemperatureUnitsSetting.F: configBlob.SleepBetweenReadings |= 4; break;
            }

            configBlob.CalibrationGasId = CalibrationGasId;
            configBlob.CalibrationSPAN1 = (short)CalibrationSPAN1;
            // In this layout the SPAN2 byte also carries a second flag, so this switch must assign
            // the whole byte before the canister switch below sets or clears bit 1.
            switch (CalibrationSPAN2Enabled) {
                case CalibrationSPAN2EnabledSetting.Off: configBlob.CalibrationSPAN2Enabled = 0; break;
                case CalibrationSPAN2EnabledSetting.On: configBlob.CalibrationSPAN2Enabled = 1; break;
                default: configBlob.CalibrationSPAN2Enabled = 0; break;
            }
            // Bit 1 marks zero-on-carbon-canister, and Unknown is treated like Off. For example,
            // SPAN2 On with canister On gives 1 | 2 = 3. There is no default, so an unlisted value
            // leaves bit 1 clear from the assignment above.
            switch (ZeroOnCarbonCanister) {
                case ZeroOnCarbonCanisterSetting.Off: configBlob.CalibrationSPAN2Enabled &= 253; break;
                case ZeroOnCarbonCanisterSetting.On: configBlob.CalibrationSPAN2Enabled |= 2; break;
                case ZeroOnCarbonCanisterSetting.Unknown: configBlob.CalibrationSPAN2Enabled &= 253; break;
            }

            configBlob.CalibrationSPAN2 = (short)CalibrationSPAN2;
            configBlob.CalibrationRH = (byte)CalibrationRH;
            configBlob.CalibrationTEMP = (byte)CalibrationTEMP;
            configBlob.CalibrationPRES = (short)CalibrationPRES;
            configBlob.CalibrationFLOW = (short)CalibrationFLOW;

            switch (ZeroOnPower) {
                case ZeroOnPowerSetting.Off: configBlob.ZeroOnPower = 0; break;
                case ZeroOnPowerSetting.On: configBlob.ZeroOnPower = 1; break;
                default: configBlob.ZeroOnPower = 0; break;
            }
            switch (Zero) {
                case ZeroSetting.Off: configBlob.ZeroMode = 0; break;
                case ZeroSetting.Tracking: configBlob.ZeroMode = 1; break;
                default: configBlob.ZeroMode = 0; break;
            }

            configBlob.SelectConfiguration = (byte)SelectConfiguration;

            switch (Lamp) {
                case LampSetting.L8p4or10p0: configBlob.Lamp = 0; break;
                case LampSetting.L9p8: configBlob.Lamp = 1; break;
                case LampSetting.L10p6: configBlob.Lamp = 2; break;
                case LampSetting.L11p7: configBlob.Lamp = 3; break;
                default: configBlob.Lamp = 0; break;
            }

            switch (Logfull) {
                case LogfullSetting.Alarm: configBlob.Logfull = 0; break;
                case LogfullSetting.Overwrite: configBlob.Logfull = 1; break;
                default: configBlob.Logfull = 0; break;
            }

            switch (Vibrate) {
                case VibrateSetting.Off: configBlob.Vibrate = 0; break;
                case VibrateSetting.On: configBlob.Vibrate = 1; break;
                default: configBlob.Vibrate = 0; break;
            }

            configBlob.StartupText = StartupText;

            // The property is reset to 12 here as well, with the same lasting effect on the
            // instance.
            MaxItemsPerSoftMenu = 12;

            // The menu arrays have the same 15-slot, 12-filled layout as version 1, and the three
            // excluded items are again written as None.
            configBlob.SoftMenuA = new byte[15];
            for (int i = 0; i < MaxItemsPerSoftMenu; i++) {
                if ((SoftMenuA[i] == SoftMenuItemSetting.TigerSelect)
                 || (SoftMenuA[i] == SoftMenuItemSetting.StealthMode)
                 || (SoftMenuA[i] == SoftMenuItemSetting.TacMode)) {
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                } else {
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
                }
            }
            configBlob.SoftMenuB = new byte[15];
            for (int i = 0; i < MaxItemsPerSoftMenu; i++) {
                if ((SoftMenuB[i] == SoftMenuItemSetting.TigerSelect)
                 || (SoftMenuB[i] == SoftMenuItemSetting.StealthMode)
                 || (SoftMenuB[i] == SoftMenuItemSetting.TacMode)) {
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                } else {
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
                }
            }

            // Zone names use the same 9-byte-per-zone packing as version 1, truncated to
            // MaxZoneNameLength and zero-padded.
            ASCIIEncoding ascii = new ASCIIEncoding();
            configBlob.ZoneNames = new byte[MaxZones * 9];
            for (int i = 0; i < MaxZones; i++) {
                Buffer.BlockCopy(ascii.GetBytes(ZoneName[i]), 0, configBlob.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }

            switch (TwaStel) {
                case TWASTELSetting.EH40: configBlob.TWASTEL = 1; break;
                case TWASTELSetting.OSHA: configBlob.TWASTEL = 2; break;
                case TWASTELSetting.NIOSH: configBlob.TWASTEL = 3; break;
                case TWASTELSetting.VME: configBlob.TWASTEL = 4; break;
                case TWASTELSetting.AGW: configBlob.TWASTEL = 5; break;
                default: configBlob.TWASTEL = 0; break;
            }

            // EventThreshold is copied without a cast, so its type must already match the struct
            // field.
            configBlob.EventThreshold = EventThreshold;
            // Normal is encoded as 0 and Event as 1; any other value falls back to Normal's code.
            switch (LogMode) {
                case LogModeSetting.Normal: configBlob.LogMode = 0; break;
                case LogModeSetting.Event: configBlob.LogMode = 1; break;
                default: configBlob.LogMode = 0; break;
            }

            // The version 3 struct is marshalled the same way as version 1, through
            // StructureToByteArray.
            return StructureToByteArray(configBlob);
        }
    }
}
