/*
 * Converts the settings held on a Config object into a fixed-layout binary configuration record,
 * in a version 4 form and a version 5 form. Each method fills a fresh blob structure field by
 * field. It turns enumerated settings into small numeric codes, packs several on/off options into
 * bit flags that share a byte, stamps a date and time, and writes soft menu entries and zone names
 * into fixed-size byte arrays. The filled structure is passed to StructureToByteArray, and that
 * result is returned. The version 5 path repeats the version 4 mapping, drops some soft menu items
 * based on FirmwareVersion, and adds TigerSelect fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Tiger
{
public partial class Config
    {
        /// <summary>
        /// Builds the version 4 record. It reads many instance settings but changes only
        /// MaxItemsPerSoftMenu. When ClockSync is On, the date and time it writes depend on the
        /// moment of the call.
        /// </summary>
        private byte[] GetBin4()
        {
            int i;
            ConfigBlob4 configBlob = new ConfigBlob4();

            int Size;
            // Marshal.SizeOf gives the unmanaged size of the blob layout. Here it is only written
            // to the console and is not used to size anything.
            Size = Marshal.SizeOf(configBlob);
            Console.WriteLine(Size.ToString());

            // The version byte tells the receiver which blob layout follows; GetBin5 writes 5
            // here.
            configBlob.Version = 4;

            // Each enum-to-byte switch maps a setting onto the code the blob expects. Where a
            // default branch exists, any unlisted value is sent as 0, the same code as Off.
            switch (Backlight)
            {
                case BacklightSetting.Off: configBlob.Backlight = 0; break;
                case BacklightSetting.On: configBlob.Backlight = 1; break;
                case BacklightSetting.Ambient: configBlob.Backlight = 2; break;
                case BacklightSetting.Timed: configBlob.Backlight = 3; break;
                default: configBlob.Backlight = 0; break;
            }
            // _backlightTimerValue must lie in 0–255 for the byte cast to keep its value.
            configBlob.BacklightTimer = (byte)_backlightTimerValue;
            switch (SoundOnKey)
            {
                case SoundOnKeySetting.Off: configBlob.SoundOnKeyClick = 0; break;
                case SoundOnKeySetting.On: configBlob.SoundOnKeyClick = 1; break;
                default: configBlob.SoundOnKeyClick = 0; break;
            }
            switch (SoundOnAlarm)
            {
                case SoundOnAlarmSetting.Off: configBlob.SoundOnAlarm = 0; break;
                case SoundOnAlarmSetting.On: configBlob.SoundOnAlarm = 1; break;
                default: configBlob.SoundOnAlarm = 0; break;
            }
            switch (SoundOnThreshold)
            {
                case SoundOnThresholdSetting.Off: configBlob.SoundOnThreshold = 0; break;
                case SoundOnThresholdSetting.On: configBlob.SoundOnThreshold = 1; break;
                default: configBlob.SoundOnThreshold = 0; break;
            }
            configBlob.SoundVolume = (byte)SoundVolume;
            switch (Units)
            {
                // Units codes are PPM 0, PPB 1, MGPM3 2 and UGPM3 3, with unknown units falling
                // back to the PPM code.
                case UnitsSetting.PPM: configBlob.Units = 0; break;
                case UnitsSetting.PPB: configBlob.Units = 1; break;
                case UnitsSetting.MGPM3: configBlob.Units = 2; break;
                case UnitsSetting.UGPM3: configBlob.Units = 3; break;
                default: configBlob.Units = 0; break;
            }
            // Lock is a bit field, so it is cleared first; the two switches below only OR bits in.
            // Bit 0 is set when Lock is On. Bit 1 is set when SleepOnComms is Off, so its sense is
            // inverted. Example: Lock On with SleepOnComms Off gives 0x03, and Lock Off with
            // SleepOnComms On gives 0x00.
            configBlob.Lock = 0;
            switch (Lock)
            {
                case LockSetting.Off: break;
                case LockSetting.On: configBlob.Lock |= 0x01; break;
            }
            switch (SleepOnComms)
            {
                case LockSetting.Off: configBlob.Lock |= 0x02; break;
                case LockSetting.On: break;
            }
            switch (TimeFormat)
            {
                // H24 encodes as 1 and H12 as 0, so an unlisted format falls to the 12-hour code.
                case TimeFormatSetting.H24: configBlob.TimeFormat = 1; break;
                case TimeFormatSetting.H12: configBlob.TimeFormat = 0; break;
                default: configBlob.TimeFormat = 0; break;
            }
            // With ClockSync On, the blob carries the host's local clock at the moment of the
            // call. With any other value, including User, it carries the stored DateTimeValue. The
            // year is sent as an offset from 2000, so 2024 becomes 24. Day of week and day of year
            // are sent as 0 on both paths.
            if (ClockSync == ClockSyncSetting.On)
            {
                DateTime now = DateTime.Now;
                configBlob.DateYear = (byte)(now.Year - 2000);
                configBlob.DateMonth = (byte)now.Month;
                configBlob.DateDay = (byte)now.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)now.Hour;
                configBlob.TimeMinute = (byte)now.Minute;
                configBlob.TimeSecond = (byte)now.Second;
            }
            else
            {
                configBlob.DateYear = (byte)(DateTimeValue.Year - 2000);
                configBlob.DateMonth = (byte)(DateTimeValue.Month);
                configBlob.DateDay = (byte)(DateTimeValue.Day);
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)(DateTimeValue.Hour);
                configBlob.TimeMinute = (byte)(DateTimeValue.Minute);
                configBlob.TimeSecond = (byte)(DateTimeValue.Second);
            }
            // On and User both encode as 1, so this byte cannot tell them apart; they differ only
            // in which date and time were written above.
            switch (ClockSync)
            {
                case ClockSyncSetting.Off: configBlob.ClockSync = 0; break;
                case ClockSyncSetting.On: configBlob.ClockSync = 1; break;
                case ClockSyncSetting.User: configBlob.ClockSync = 1; break;
                default: configBlob.ClockSync = 0; break;
            }
            // ReadingIntervalValue is narrowed to a signed 16-bit field, so it must fit in −32768
            // to 32767.
            configBlob.ReadingInterval = (Int16)ReadingIntervalValue;
            // SleepBetweenReadings is a packed byte: bit 0 is sleep between readings, bit 1 is
            // auto log start and bit 2 is Fahrenheit. This switch assigns the whole byte and
            // clears bits 1 and 2, so it must run before the two switches that set or clear those
            // bits. Example: sleep On, auto log On and Fahrenheit give 1 | 2 | 4 = 7.
            switch (SleepBetweenReadings)
            {
                case SleepBetweenReadingsSetting.Off: configBlob.SleepBetweenReadings = 0; break;
                case SleepBetweenReadingsSetting.On: configBlob.SleepBetweenReadings = 1; break;
                default: configBlob.SleepBetweenReadings = 0; break;
            }
            switch (AutoLogStart)
            {
                case AutoLogStartSetting.Off: configBlob.SleepBetweenReadings &= 0xfd; break;
                case AutoLogStartSetting.On: configBlob.SleepBetweenReadings |= 2; break;
                default: configBlob.SleepBetweenReadings &= 0xfd; break;
            }
            // There is no default branch, so a unit other than C or F leaves bit 2 as the first
            // switch left it, which is clear.
            switch (TemperatureUnits)
            {
                case TemperatureUnitsSetting.C: configBlob.SleepBetweenReadings &= 0xfb; break;
                case TemperatureUnitsSetting.F: configBlob.SleepBetweenReadings |= 4; break;
            }
            configBlob.CalibrationGasId = CalibrationGasId;
            configBlob.CalibrationSPAN1 = (Int16)CalibrationSPAN1;
            // CalibrationSPAN2Enabled is also packed: bit 0 means SPAN2 is enabled and bit 1 means
            // zero on carbon canister. The assignment resets the byte before bit 1 is adjusted.
            // Example: SPAN2 On with canister On gives 3, and SPAN2 Off with canister On gives 2.
            // A canister value outside the three listed leaves bit 1 clear.
            switch (CalibrationSPAN2Enabled)
            {
                case CalibrationSPAN2EnabledSetting.Off: configBlob.CalibrationSPAN2Enabled = 0; break;
                case CalibrationSPAN2EnabledSetting.On: configBlob.CalibrationSPAN2Enabled = 1; break;
                default: configBlob.CalibrationSPAN2Enabled = 0; break;
            }
            switch (ZeroOnCarbonCanister)
            {
                case ZeroOnCarbonCanisterSetting.Off: configBlob.CalibrationSPAN2Enabled &= 0xfd; break;
                case ZeroOnCarbonCanisterSetting.On: configBlob.CalibrationSPAN2Enabled |= 2; break;
                case ZeroOnCarbonCanisterSetting.Unknown: configBlob.CalibrationSPAN2Enabled &= 0xfd; break;
            }
            configBlob.CalibrationSPAN2 = (Int16)CalibrationSPAN2;
            configBlob.CalibrationRH = (byte)CalibrationRH;
            configBlob.CalibrationTEMP = (byte)CalibrationTEMP;
            // The pressure and flow calibration values are narrowed to signed 16-bit fields; RH
            // and TEMP above are narrowed to single bytes.
            configBlob.CalibrationPRES = (Int16)CalibrationPRES;
            configBlob.CalibrationFLOW = (Int16)CalibrationFLOW;
            switch (ZeroOnPower)
            {
                case ZeroOnPowerSetting.Off: configBlob.ZeroOnPower = 0; break;
                case ZeroOnPowerSetting.On: configBlob.ZeroOnPower = 1; break;
                default: configBlob.ZeroOnPower = 0; break;
            }
            switch (Zero)
            {
                case ZeroSetting.Off: configBlob.ZeroMode = 0; break;
                case ZeroSetting.Tracking: configBlob.ZeroMode = 1; break;
                default: configBlob.ZeroMode = 0; break;
            }
            configBlob.SelectConfiguration = (byte)SelectConfiguration;
            // Lamp codes run 0 to 3. An unlisted lamp falls back to 0, the same code as
            // L8p4or10p0.
            switch (Lamp)
            {
                case LampSetting.L8p4or10p0: configBlob.Lamp = 0; break;
                case LampSetting.L9p8: configBlob.Lamp = 1; break;
                case LampSetting.L10p6: configBlob.Lamp = 2; break;
                case LampSetting.L11p7: configBlob.Lamp = 3; break;
                default: configBlob.Lamp = 0; break;
            }
            switch (Logfull)
            {
                case LogfullSetting.Alarm: configBlob.Logfull = 0; break;
                case LogfullSetting.Overwrite: configBlob.Logfull = 1; break;
                default: configBlob.Logfull = 0; break;
            }
            switch (Vibrate)
            {
                case VibrateSetting.Off: configBlob.Vibrate = 0; break;
                case VibrateSetting.On: configBlob.Vibrate = 1; break;
                default: configBlob.Vibrate = 0; break;
            }
            // StartupText is assigned as is, with no length handling in this method.
            configBlob.StartupText = StartupText;

            // Sets the MaxItemsPerSoftMenu member, so the loops below and any later reader see 12.
            // Each soft menu array is 15 bytes, but only the first 12 are filled and the last
            // three stay 0. SoftMenuA and SoftMenuB must hold at least 12 entries.
            MaxItemsPerSoftMenu = 12;
            configBlob.SoftMenuA = new byte[15];
            for (i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // TigerSelect, StealthMode and TacMode are never sent in a version 4 blob. Each is
                // replaced by the firmware index of None, so the slot is kept but empty. Every
                // other item is passed to SoftMenuItemSettingToFirmwareIndex unchanged.
                if ((SoftMenuA[i] == SoftMenuItemSetting.TigerSelect) || (SoftMenuA[i] == SoftMenuItemSetting.StealthMode) || (SoftMenuA[i] == SoftMenuItemSetting.TacMode))
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
            }
            configBlob.SoftMenuB = new byte[15];
            for (i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                if ((SoftMenuB[i] == SoftMenuItemSetting.TigerSelect) || (SoftMenuB[i] == SoftMenuItemSetting.StealthMode) || (SoftMenuB[i] == SoftMenuItemSetting.TacMode))
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
            }
            // Zone names are laid out as MaxZones slots of 9 bytes each, with zone i starting at
            // offset i * 9. The new array starts zeroed, so a shorter name is zero-padded: a
            // 4-character name fills bytes 0–3 of its slot and leaves bytes 4–8 at 0.
            configBlob.ZoneNames = new byte[MaxZones * 9];

            ASCIIEncoding ASCII = new ASCIIEncoding();
            for (i = 0; i < MaxZones; i++)
            {
                // Only the first Math.Min(length, MaxZoneNameLength) bytes are copied, so longer
                // names are cut. ASCIIEncoding replaces characters outside ASCII with '?'. An
                // empty name copies nothing and leaves its slot all zeros.
                Buffer.BlockCopy(ASCII.GetBytes(ZoneName[i]), 0, configBlob.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }
            // TwaStel codes run 1 to 5, and any other setting is sent as 0.
            switch (TwaStel)
            {
                case TWASTELSetting.EH40: configBlob.TWASTEL = 1; break;
                case TWASTELSetting.OSHA: configBlob.TWASTEL = 2; break;
                case TWASTELSetting.NIOSH: configBlob.TWASTEL = 3; break;
                case TWASTELSetting.VME: configBlob.TWASTEL = 4; break;
                case TWASTELSetting.AGW: configBlob.TWASTEL = 5; break;
                default: configBlob.TWASTEL = 0; break;
            }
            configBlob.EventThreshold = EventThreshold;
            // There is no default branch, so a mode other than Normal or Event leaves LogMode as
            // the blob was constructed.
            switch (LogMode)
            {
                case LogModeSetting.Normal: configBlob.LogMode = 0; break;
                case LogModeSetting.Event: configBlob.LogMode = 1; break;
            }
            // The boolean is stored as 1 for true and 0 for false.
            configBlob.AlarmLatchEnable = (byte)(AlarmLatchEnable ? 1 : 0);

            return(StructureToByteArray(configBlob));
        }

        /// <summary>
        /// Builds the version 5 record. Field mapping, bit packing and date handling match GetBin4.
        /// The differences are the version byte, soft menu filtering by FirmwareVersion, a
        /// TigerSelect STEL flag in the TWASTEL byte and two extra TigerSelect fields.
        /// </summary>
        private byte[] GetBin5()
        {
            int i;
            ConfigBlob5 configBlob = new ConfigBlob5();

            int Size;
            Size = Marshal.SizeOf(configBlob);
            Console.WriteLine(Size.ToString());

            configBlob.Version = 5;

            switch (Backlight)
            {
                case BacklightSetting.Off: configBlob.Backlight = 0; break;
                case BacklightSetting.On: configBlob.Backlight = 1; break;
                case BacklightSetting.Ambient: configBlob.Backlight = 2; break;
                case BacklightSetting.Timed: configBlob.Backlight = 3; break;
                default: configBlob.Backlight = 0; break;
            }
            configBlob.BacklightTimer = (byte)_backlightTimerValue;
            switch (SoundOnKey)
            {
                case SoundOnKeySetting.Off: configBlob.SoundOnKeyClick = 0; break;
                case SoundOnKeySetting.On: configBlob.SoundOnKeyClick = 1; break;
                default: configBlob.SoundOnKeyClick = 0; break;
            }
            switch (SoundOnAlarm)
            {
                case SoundOnAlarmSetting.Off: configBlob.SoundOnAlarm = 0; break;
                case SoundOnAlarmSetting.On: configBlob.SoundOnAlarm = 1; break;
                default: configBlob.SoundOnAlarm = 0; break;
            }
            switch (SoundOnThreshold)
            {
                case SoundOnThresholdSetting.Off: configBlob.SoundOnThreshold = 0; break;
                case SoundOnThresholdSetting.On: configBlob.SoundOnThreshold = 1; break;
                default: configBlob.SoundOnThreshold = 0; break;
            }
            configBlob.SoundVolume = (byte)SoundVolume;
            switch (Units)
            {
                case UnitsSetting.PPM: configBlob.Units = 0; break;
                case UnitsSetting.PPB: configBlob.Units = 1; break;
                case UnitsSetting.MGPM3: configBlob.Units = 2; break;
                case UnitsSetting.UGPM3: configBlob.Units = 3; break;
                default: configBlob.Units = 0; break;
            }
            // This is the same Lock bit field as version 4: it is cleared, then bit 0 is set for
            // Lock On and bit 1 for SleepOnComms Off.
            configBlob.Lock = 0;
            switch (Lock)
            {
                case LockSetting.Off: break;
                case LockSetting.On: configBlob.Lock |= 0x01; break;
            }
            switch (SleepOnComms)
            {
                case LockSetting.Off: configBlob.Lock |= 0x02; break;
                case LockSetting.On: break;
            }
            switch (TimeFormat)
            {
                case TimeFormatSetting.H24: configBlob.TimeFormat = 1; break;
                case TimeFormatSetting.H12: configBlob.TimeFormat = 0; break;
                default: configBlob.TimeFormat = 0; break;
            }
            // The clock rule matches GetBin4: host time is used only when ClockSync is On, and
            // otherwise DateTimeValue is used.
            if (ClockSync == ClockSyncSetting.On)
            {
                DateTime now = DateTime.Now;
                configBlob.DateYear = (byte)(now.Year - 2000);
                configBlob.DateMonth = (byte)now.Month;
                configBlob.DateDay = (byte)now.Day;
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)now.Hour;
                configBlob.TimeMinute = (byte)now.Minute;
                configBlob.TimeSecond = (byte)now.Second;
            }
            else
            {
                configBlob.DateYear = (byte)(DateTimeValue.Year - 2000);
                configBlob.DateMonth = (byte)(DateTimeValue.Month);
                configBlob.DateDay = (byte)(DateTimeValue.Day);
                configBlob.DateDOW = 0;
                configBlob.DateDOY = 0;
                configBlob.TimeHour = (byte)(DateTimeValue.Hour);
                configBlob.TimeMinute = (byte)(DateTimeValue.Minute);
                configBlob.TimeSecond = (byte)(DateTimeValue.Second);
            }
            switch (ClockSync)
            {
                case ClockSyncSetting.Off: configBlob.ClockSync = 0; break;
                case ClockSyncSetting.On: configBlob.ClockSync = 1; break;
                case ClockSyncSetting.User: configBlob.ClockSync = 1; break;
                default: configBlob.ClockSync = 0; break;
            }
            configBlob.ReadingInterval = (Int16)ReadingIntervalValue;
            // This is the same packed byte as version 4. The assigning switch must come before the
            // auto log and temperature switches that adjust bits 1 and 2.
            switch (SleepBetweenReadings)
            {
                case SleepBetweenReadingsSetting.Off: configBlob.SleepBetweenReadings = 0; break;
                case SleepBetweenReadingsSetting.On: configBlob.SleepBetweenReadings = 1; break;
                default: configBlob.SleepBetweenReadings = 0; break;
            }
            switch (AutoLogStart)
            {
                case AutoLogStartSetting.Off: configBlob.SleepBetweenReadings &= 0xfd; break;
                case AutoLogStartSetting.On: configBlob.SleepBetweenReadings |= 2; break;
                default: configBlob.SleepBetweenReadings &= 0xfd; break;
            }
            switch (TemperatureUnits)
            {
                case TemperatureUnitsSetting.C: configBlob.SleepBetweenReadings &= 0xfb; break;
                case TemperatureUnitsSetting.F: configBlob.SleepBetweenReadings |= 4; break;
            }
            configBlob.CalibrationGasId = CalibrationGasId;
            configBlob.CalibrationSPAN1 = (Int16)CalibrationSPAN1;
            switch (CalibrationSPAN2Enabled)
            {
                case CalibrationSPAN2EnabledSetting.Off: configBlob.CalibrationSPAN2Enabled = 0; break;
                case CalibrationSPAN2EnabledSetting.On: configBlob.CalibrationSPAN2Enabled = 1; break;
                default: configBlob.CalibrationSPAN2Enabled = 0; break;
            }
            // This is the same packing as version 4: bit 1 of CalibrationSPAN2Enabled carries the
            // canister setting on top of the enabled bit.
            switch (ZeroOnCarbonCanister)
            {
                case ZeroOnCarbonCanisterSetting.Off: configBlob.CalibrationSPAN2Enabled &= 0xfd; break;
                case ZeroOnCarbonCanisterSetting.On: configBlob.CalibrationSPAN2Enabled |= 2; break;
                case ZeroOnCarbonCanisterSetting.Unknown: configBlob.CalibrationSPAN2Enabled &= 0xfd; break;
            }
            configBlob.CalibrationSPAN2 = (Int16)CalibrationSPAN2;
            configBlob.CalibrationRH = (byte)CalibrationRH;
            configBlob.CalibrationTEMP = (byte)CalibrationTEMP;
            configBlob.CalibrationPRES = (Int16)CalibrationPRES;
            configBlob.CalibrationFLOW = (Int16)CalibrationFLOW;
            switch (ZeroOnPower)
            {
                case ZeroOnPowerSetting.Off: configBlob.ZeroOnPower = 0; break;
                case ZeroOnPowerSetting.On: configBlob.ZeroOnPower = 1; break;
                default: configBlob.ZeroOnPower = 0; break;
            }
            switch (Zero)
            {
                case ZeroSetting.Off: configBlob.ZeroMode = 0; break;
                case ZeroSetting.Tracking: configBlob.ZeroMode = 1; break;
                default: configBlob.ZeroMode = 0; break;
            }
            configBlob.SelectConfiguration = (byte)SelectConfiguration;
            switch (Lamp)
            {
                case LampSetting.L8p4or10p0: configBlob.Lamp = 0; break;
                case LampSetting.L9p8: configBlob.Lamp = 1; break;
                case LampSetting.L10p6: configBlob.Lamp = 2; break;
                case LampSetting.L11p7: configBlob.Lamp = 3; break;
                default: configBlob.Lamp = 0; break;
            }
            switch (Logfull)
            {
                case LogfullSetting.Alarm: configBlob.Logfull = 0; break;
                case LogfullSetting.Overwrite: configBlob.Logfull = 1; break;
                default: configBlob.Logfull = 0; break;
            }
            switch (Vibrate)
            {
                case VibrateSetting.Off: configBlob.Vibrate = 0; break;
                case VibrateSetting.On: configBlob.Vibrate = 1; break;
                default: configBlob.Vibrate = 0; break;
            }
            configBlob.StartupText = StartupText;

            // This again sets the MaxItemsPerSoftMenu member to 12 and fills only the first 12 of
            // the 15 bytes in each menu.
            MaxItemsPerSoftMenu = 12;
            configBlob.SoftMenuA = new byte[15];
            for (i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // An item is replaced by None only when FirmwareVersion is below its threshold:
                // StealthMode below 0.3.86, TacMode below 0.3.95 and Cal below 0.8.3. Version
                // compares component by component, so with FirmwareVersion 0.3.90 StealthMode is
                // kept and TacMode becomes None. Unlike version 4, TigerSelect passes through
                // here.
                if ((SoftMenuA[i] == SoftMenuItemSetting.StealthMode) && FirmwareVersion < new Version(0,3,86))
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else if ((SoftMenuA[i] == SoftMenuItemSetting.TacMode) && FirmwareVersion < new Version(0, 3, 95))
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else if ((SoftMenuA[i] == SoftMenuItemSetting.Cal) && FirmwareVersion < new Version(0, 8, 3))
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else
                    configBlob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
            }
            configBlob.SoftMenuB = new byte[15];
            for (i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // Menu B uses the same thresholds as menu A, so a threshold change must be made in
                // both loops to keep the two menus consistent.
                if ((SoftMenuB[i] == SoftMenuItemSetting.StealthMode) && FirmwareVersion < new Version(0, 3, 86))
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else if ((SoftMenuB[i] == SoftMenuItemSetting.TacMode) && FirmwareVersion < new Version(0, 3, 95))
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else if ((SoftMenuB[i] == SoftMenuItemSetting.Cal) && FirmwareVersion < new Version(0, 8, 3))
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                else
                    configBlob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
            }
            // Zone names use the same 9-byte slot layout and zero padding as version 4.
            configBlob.ZoneNames = new byte[MaxZones * 9];

            ASCIIEncoding ASCII = new ASCIIEncoding();
            for (i = 0; i < MaxZones; i++)
            {
                Buffer.BlockCopy(ASCII.GetBytes(ZoneName[i]), 0, configBlob.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }
            switch (TwaStel)
            {
                case TWASTELSetting.EH40: configBlob.TWASTEL = 1; break;
                case TWASTELSetting.OSHA: configBlob.TWASTEL = 2; break;
                case TWASTELSetting.NIOSH: configBlob.TWASTEL = 3; break;
                case TWASTELSetting.VME: configBlob.TWASTEL = 4; break;
                case TWASTELSetting.AGW: configBlob.TWASTEL = 5; break;
                default: configBlob.TWASTEL = 0; break;
            }
            // The TigerSelect STEL flag is ORed into bit 4 of the TWASTEL byte after the standard
            // code is written, leaving the code in the low bits. Example: OSHA (2) with
            // TigerSelect STEL On gives 0x12; with Off it stays 0x02. A value other than Off or On
            // adds nothing.
            switch (TigerSelectSTELSetting)
            {
                case TigerSelectSTEL.Off: break;
                case TigerSelectSTEL.On: configBlob.TWASTEL |= 0x10; break;
            }
            configBlob.EventThreshold = EventThreshold;
            switch (LogMode)
            {
                case LogModeSetting.Normal: configBlob.LogMode = 0; break;
                case LogModeSetting.Event: configBlob.LogMode = 1; break;
            }
            configBlob.AlarmLatchEnable = (byte)(AlarmLatchEnable ? 1 : 0);
            // The TigerSelect gas id is copied as is, and its SPAN1 value is narrowed to a signed
            // 16-bit field.
            configBlob.TigerSelectGasId = TigerSelectGasId;
            configBlob.TigerSelectSPAN1 = (Int16)TigerSelectSPAN1;

            return (StructureToByteArray(configBlob));
        }
    }
}
