/*
 * Turns the Config settings into the fixed binary configuration blobs sent to the instrument, in
 * two layouts: GetBin6 fills a ConfigBlob6 and GetBin8 fills a ConfigBlob8. Both follow the same
 * path: each enum setting maps to a small integer code, several flags share one byte as single
 * bits, soft-menu items the target FirmwareVersion cannot handle become None, and zone names are
 * copied as ASCII into 9-byte slots. The filled blob goes to StructureToByteArray and its result
 * is returned. Both methods also write the shared MaxItemsPerSoftMenu member and read the PC clock
 * when ClockSync is On. GetBin8 adds record-mode bits, a DataLogPlus log mode, 14-item menus on
 * newer firmware and the DLP fields.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Runtime.InteropServices;
using OfficeOpenXml;
using log4net;

namespace Tiger
{
    public partial class Config
    {
        /// <summary>
        /// Builds the version-6 blob. Blob fields that no branch below assigns keep their default
        /// zero, such as LogMode for an unlisted value or the unused tail of the soft-menu arrays.
        /// </summary>
        private byte[] GetBin6()
        {
            ConfigBlob6 cb = new ConfigBlob6();
            int size = Marshal.SizeOf(cb);
            Console.WriteLine(size.ToString());

            // The version byte comes from FileVersion here, while GetBin8 always writes 8.
            cb.Version = FileVersion;

            // Backlight codes are Off 0, On 1, Ambient 2 and Timed 3; any other value falls back
            // to 0, the same as Off.
            switch (Backlight)
            {
                case BacklightSetting.Off:
                    cb.Backlight = 0;
                    break;
                case BacklightSetting.On:
                    cb.Backlight = 1;
                    break;
                case BacklightSetting.Ambient:
                    cb.Backlight = 2;
                    break;
                case BacklightSetting.Timed:
                    cb.Backlight = 3;
                    break;
                default:
                    cb.Backlight = 0;
                    break;
            }

            // The byte cast keeps only the low eight bits, so the timer value reaches the device
            // unchanged only when it lies in 0 to 255.
            cb.BacklightTimer = (byte) _backlightTimerValue;

            // This and the next two sound flags become 1 only for On; Off and any unlisted value
            // send 0.
            switch (SoundOnKey)
            {
                case SoundOnKeySetting.Off:
                    cb.SoundOnKeyClick = 0;
                    break;
                case SoundOnKeySetting.On:
                    cb.SoundOnKeyClick = 1;
                    break;
                default:
                    cb.SoundOnKeyClick = 0;
                    break;
            }

            switch (SoundOnAlarm)
            {
                case SoundOnAlarmSetting.Off:
                    cb.SoundOnAlarm = 0;
                    break;
                case SoundOnAlarmSetting.On:
                    cb.SoundOnAlarm = 1;
                    break;
                default:
                    cb.SoundOnAlarm = 0;
                    break;
            }

            switch (SoundOnThreshold)
            {
                case SoundOnThresholdSetting.Off:
                    cb.SoundOnThreshold = 0;
                    break;
                case SoundOnThresholdSetting.On:
                    cb.SoundOnThreshold = 1;
                    break;
                default:
                    cb.SoundOnThreshold = 0;
                    break;
            }
            // Like the backlight timer, the volume arrives unchanged only within 0 to 255.
            cb.SoundVolume = (byte) SoundVolume;

            // Unit codes are PPM 0, PPB 1, MGPM3 2 and UGPM3 3, with unknown values sent as PPM.
            switch (Units)
            {
                case UnitsSetting.PPM:
                    cb.Units = 0;
                    break;
                case UnitsSetting.PPB:
                    cb.Units = 1;
                    break;
                case UnitsSetting.MGPM3:
                    cb.Units = 2;
                    break;
                case UnitsSetting.UGPM3:
                    cb.Units = 3;
                    break;
                default:
                    cb.Units = 0;
                    break;
            }
            // The Lock byte is cleared first because the next two switches only OR bits into it.
            // Bit 0 is set when Lock is On.
            cb.Lock = 0;
            switch (Lock)
            {
                case LockSetting.Off:
                    break;
                case LockSetting.On:
                    cb.Lock = (byte) (cb.Lock | 0x01);
                    break;
            }
            // Bit 1 is set when SleepOnComms is Off, the inverse of the Lock bit. Lock On with
            // SleepOnComms Off gives 0x03; Lock Off with SleepOnComms On gives 0x00.
            switch (SleepOnComms)
            {
                case LockSetting.Off:
                    cb.Lock = (byte) (cb.Lock | 0x02);
                    break;
                case LockSetting.On:
                    break;
            }
            // H24 is sent as 1; H12 and any other value as 0.
            switch (TimeFormat)
            {
                case TimeFormatSetting.H24:
                    cb.TimeFormat = 1;
                    break;
                case TimeFormatSetting.H12:
                    cb.TimeFormat = 0;
                    break;
                default:
                    cb.TimeFormat = 0;
                    break;
            }
            // Only On takes the date and time from the PC clock at the moment the blob is built.
            // Off and User send the stored DateTimeValue. Day of week and day of year are always
            // sent as 0.
            if (ClockSync == ClockSyncSetting.On)
            {
                // The year is stored as an offset from 2000 in one byte, so 2024 is sent as 24.
                DateTime now = DateTime.Now;
                cb.DateYear = (byte) (now.Year - 2000);
                cb.DateMonth = (byte)(now.Month);
                cb.DateDay = (byte)(now.Day);
                cb.DateDOW = 0;
                cb.DateDOY = 0;
                cb.TimeHour = (byte) (now.Hour);
                cb.TimeMinute = (byte) (now.Minute);
                cb.TimeSecond = (byte) (now.Second);
            }
            else
            {
                // A DateTimeValue of 2023-05-06 14:30:00 is sent as year 23, month 5, day 6, hour
                // 14, minute 30, second 0.
                cb.DateYear = (byte) (DateTimeValue.Year - 2000);
                cb.DateMonth = (byte)(DateTimeValue.Month);
                cb.DateDay = (byte)(DateTimeValue.Day);
                cb.DateDOW = 0;
                cb.DateDOY = 0;
                cb.TimeHour = (byte)(DateTimeValue.Hour);
                cb.TimeMinute = (byte)(DateTimeValue.Minute);
                cb.TimeSecond = (byte)(DateTimeValue.Second);
            }
            // User and On both send 1, so the device sees clock sync enabled in both cases, but
            // only On took its time from the PC clock above.
            switch (ClockSync)
            {
                case ClockSyncSetting.Off:
                    cb.ClockSync = 0;
                    break;
                case ClockSyncSetting.On:
                    cb.ClockSync = 1;
                    break;
                case ClockSyncSetting.User:
                    cb.ClockSync = 1;
                    break;
                default:
                    cb.ClockSync = 0;
                    break;
            }
            // ReadingIntervalValue is narrowed to a signed 16-bit field.
            cb.ReadingInterval = (Int16) ReadingIntervalValue;
            // This byte carries several flags. The plain assignment sets bit 0 and clears the
            // rest, so it must run before the AutoLogStart and TemperatureUnits switches, which
            // only set or clear single bits; reversing the order would wipe those bits.
            switch (SleepBetweenReadings)
            {
                case SleepBetweenReadingsSetting.Off:
                    cb.SleepBetweenReadings = 0;
                    break;
                case SleepBetweenReadingsSetting.On:
                    cb.SleepBetweenReadings = 1;
                    break;
                default:
                    cb.SleepBetweenReadings = 0;
                    break;
            }
            // Bit 1 holds AutoLogStart. Clearing it ANDs with the complement of 0x02; the
            // unchecked cast is needed because ~0x02 is a negative int constant that a byte cannot
            // hold otherwise.
            switch (AutoLogStart)
            {
                case AutoLogStartSetting.Off:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x02));
                    break;
                case AutoLogStartSetting.On:
                    cb.SleepBetweenReadings |= 0x02;
                    break;
                default:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x02));
                    break;
            }
            // Bit 2 is set for Fahrenheit. With no default branch, any other value leaves bit 2
            // clear as the plain assignment left it. Sleep On, AutoLogStart On and F give 0x07.
            switch (TemperatureUnits)
            {
                case TemperatureUnitsSetting.C:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x04));
                    break;
                case TemperatureUnitsSetting.F:
                    cb.SleepBetweenReadings |= 0x04;
                    break;
            }
            cb.CalibrationGasId = CalibrationGasId;
            // The SPAN1 value is sent as an unsigned 16-bit number.
            cb.CalibrationSPAN1 = (ushort) CalibrationSPAN1;
            // This byte holds two flags. Bit 0, SPAN2 enabled, is assigned as a whole byte first
            // so the ZeroOnCarbonCanister bit below can be ORed in after it.
            switch (CalibrationSPAN2Enabled)
            {
                case Tiger.Config.CalibrationSPAN2EnabledSetting.Off:
                    cb.CalibrationSPAN2Enabled = 0;
                    break;
                case Tiger.Config.CalibrationSPAN2EnabledSetting.On:
                    cb.CalibrationSPAN2Enabled = (1);
                    break;
                default:
                    cb.CalibrationSPAN2Enabled = (0);
                    break;
            }
            // Bit 1 is ZeroOnCarbonCanister, with Unknown treated like Off. SPAN2 On with canister
            // On gives 0x03; SPAN2 Off with canister On gives 0x02.
            switch (ZeroOnCarbonCanister)
            {
                case ZeroOnCarbonCanisterSetting.Off:
                    cb.CalibrationSPAN2Enabled &= unchecked((Byte)(~0x02));
                    break;
                case ZeroOnCarbonCanisterSetting.On:
                    cb.CalibrationSPAN2Enabled |= 0x02;
                    break;
                case ZeroOnCarbonCanisterSetting.Unknown:
                    cb.CalibrationSPAN2Enabled &= unchecked((Byte)(~0x02));
                    break;
            }
            // SPAN2 is unsigned 16-bit, RH and TEMP are single bytes, and PRES and FLOW are signed
            // 16-bit, so each value must fit its field's range to arrive unchanged.
            cb.CalibrationSPAN2 = (ushort) CalibrationSPAN2;
            cb.CalibrationRH = (byte) CalibrationRH;
            cb.CalibrationTEMP = (byte) CalibrationTEMP;
            cb.CalibrationPRES = (Int16) CalibrationPRES;
            cb.CalibrationFLOW = (Int16) CalibrationFLOW;
            // ZeroOnPower is 1 only for On.
            switch (ZeroOnPower)
            {
                case ZeroOnPowerSetting.Off:
                    cb.ZeroOnPower = 0;
                    break;
                case ZeroOnPowerSetting.On:
                    cb.ZeroOnPower = (1);
                    break;
                default:
                    cb.ZeroOnPower = (0);
                    break;
            }
            // Tracking is sent as 1; Off and anything else as 0.
            switch (Zero)
            {
                case ZeroSetting.Off:
                    cb.ZeroMode = 0;
                    break;
                case ZeroSetting.Tracking:
                    cb.ZeroMode = (1);
                    break;
                default:
                    cb.ZeroMode = (0);
                    break;
            }
            // The unchecked cast keeps only the low eight bits of SelectConfiguration, with no
            // overflow exception.
            cb.SelectConfiguration = unchecked ((byte) SelectConfiguration);
            // Lamp codes run 0 to 3 in the order listed; an unlisted value is sent as 0, the same
            // as L8p4or10p0.
            switch (Lamp)
            {
                case LampSetting.L8p4or10p0:
                    cb.Lamp = 0;
                    break;
                case LampSetting.L9p8:
                    cb.Lamp = 1;
                    break;
                case LampSetting.L10p6:
                    cb.Lamp = 2;
                    break;
                case LampSetting.L11p7:
                    cb.Lamp = 3;
                    break;
                default:
                    cb.Lamp = 0;
                    break;
            }
            // Alarm is sent as 0 and Overwrite as 1, with unknown values treated as Alarm.
            switch (Logfull)
            {
                case LogfullSetting.Alarm:
                    cb.Logfull = 0;
                    break;
                case LogfullSetting.Overwrite:
                    cb.Logfull = 1;
                    break;
                default:
                    cb.Logfull = 0;
                    break;
            }
            // Vibrate is 1 only for On.
            switch (Vibrate)
            {
                case VibrateSetting.Off:
                    cb.Vibrate = 0;
                    break;
                case VibrateSetting.On:
                    cb.Vibrate = 1;
                    break;
                default:
                    cb.Vibrate = 0;
                    break;
            }
            cb.StartupText = StartupText;

            // MaxItemsPerSoftMenu is a shared member. Resetting it to 12 on every call keeps a
            // value of 14 left by GetBin8 out of a version-6 blob.
            MaxItemsPerSoftMenu = 12;
            // The array has 15 bytes, but only the first 12 are filled; the last three stay zero.
            cb.SoftMenuA = new Byte[15];
            // Each menu A item is turned into a firmware index by
            // SoftMenuItemSettingToFirmwareIndex. An item the target firmware cannot handle is
            // replaced by None.
            for (var i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // StealthMode needs firmware 0.3.86 or later. Version compares major, minor and
                // build in turn, so 0.3.85 gets None and 0.3.86 keeps the item.
                if (SoftMenuA[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
                {
                    cb.SoftMenuA[i] = (byte) SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuA[i] == SoftMenuItemSetting.TacMode  && FirmwareVersion < new Version(0, 3, 95))
                {
                    // TacMode needs 0.3.95 or later. On firmware 0.3.90, StealthMode is kept but
                    // TacMode becomes None.
                    cb.SoftMenuA[i] = (byte) SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else
                    cb.SoftMenuA[i] = (byte) SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
            }
            // Menu B follows the same version rules in its own 15-byte array.
            cb.SoftMenuB = new Byte[15];
            for (var i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                if (SoftMenuB[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuB[i] == SoftMenuItemSetting.TacMode && FirmwareVersion < new Version(0, 3, 95))
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
            }
            // Each zone gets a 9-byte slot. A new byte array starts zeroed, so shorter names are
            // padded with zero bytes.
            cb.ZoneNames = new Byte[9*MaxZones];
            // ASCII encoding yields one byte per character, so the character count from Length
            // also serves as the byte count in the copy below.
            var ae = new System.Text.ASCIIEncoding();
            for (var i = 0; i < MaxZones; i++)
            {
                // At most MaxZoneNameLength bytes are copied into the slot starting at i*9. Zone 2
                // starts at offset 18, and a name "LAB" fills 3 bytes of that slot, leaving the
                // rest zero.
                System.Buffer.BlockCopy(ae.GetBytes(ZoneName[i]), 0, cb.ZoneNames, i*9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }
            // Standards map to codes 1 to 5 in the order listed; any other value is sent as 0.
            switch (TwaStel)
            {
                case TWASTELSetting.EH40:
                    cb.TWASTEL = 1;
                    break;
                case TWASTELSetting.OSHA:
                    cb.TWASTEL = 2;
                    break;
                case TWASTELSetting.NIOSH:
                    cb.TWASTEL = 3;
                    break;
                case TWASTELSetting.VME:
                    cb.TWASTEL = 4;
                    break;
                case TWASTELSetting.AGW:
                    cb.TWASTEL = 5;
                    break;
                default:
                    cb.TWASTEL = 0;
                    break;
            }
            // With TigerSelect STEL On, 0x10 is added so the standard code stays in the low four
            // bits. OSHA with STEL On is sent as 0x12.
            switch (TigerSelectSTELSetting)
            {
                case TigerSelectSTEL.Off:
                    break;
                case TigerSelectSTEL.On:
                    cb.TWASTEL = (byte) (cb.TWASTEL + 0x10);
                    break;
            }
            cb.EventThreshold = EventThreshold;
            // Normal is 0 and Event is 1. There is no default branch, so any other value, such as
            // DataLogPlus (which GetBin8 sends as 2), leaves the field at its default zero.
            switch (LogMode)
            {
                case LogModeSetting.Normal:
                    cb.LogMode = 0;
                    break;
                case LogModeSetting.Event:
                    cb.LogMode = 1;
                    break;
            }
            // The boolean becomes 1 or 0.
            if (AlarmLatchEnable)
            {
                cb.AlarmLatchEnable = 1;
            }
            else
                cb.AlarmLatchEnable = 0;
            cb.TigerSelectGasId = TigerSelectGasId;
            // The TigerSelect span is narrowed to a signed 16-bit field.
            cb.TigerSelectSPAN1 = (Int16) TigerSelectSPAN1;
            // STELTime is multiplied by 60, so 15 is sent as 900.
            cb.STELTime = STELTime*60;
            // TWATime is multiplied by 3600, so 8 is sent as 28800.
            cb.TWATime = TWATime*3600;
            // The filled blob is handed to StructureToByteArray, and its bytes are the method's
            // result.
            return StructureToByteArray(cb);
        }
        /// <summary>
        /// Builds the version-8 blob with the same mappings as GetBin6, plus record-mode bits, a
        /// DataLogPlus log mode, firmware-dependent menu length and the DLP fields. Debug log lines
        /// trace each stage.
        /// </summary>
        private byte[] GetBin8()
        {
            log.Debug("GetBin8");
            ConfigBlob8 cb = new ConfigBlob8();
            int size = Marshal.SizeOf(cb);
            log.Debug("GetBin8 blob size: " + size.ToString());

            // The version is fixed at 8 instead of coming from FileVersion.
            cb.Version = 8;

            // The codes here match those in GetBin6; changing one table without the other makes
            // the two formats disagree.
            switch (Backlight)
            {
                case BacklightSetting.Off:
                    cb.Backlight = 0;
                    break;
                case BacklightSetting.On:
                    cb.Backlight = 1;
                    break;
                case BacklightSetting.Ambient:
                    cb.Backlight = 2;
                    break;
                case BacklightSetting.Timed:
                    cb.Backlight = 3;
                    break;
                default:
                    cb.Backlight = 0;
                    break;
            }

            cb.BacklightTimer = (byte)_backlightTimerValue;

            switch (SoundOnKey)
            {
                case SoundOnKeySetting.Off:
                    cb.SoundOnKeyClick = 0;
                    break;
                case SoundOnKeySetting.On:
                    cb.SoundOnKeyClick = 1;
                    break;
                default:
                    cb.SoundOnKeyClick = 0;
                    break;
            }

            switch (SoundOnAlarm)
            {
                case SoundOnAlarmSetting.Off:
                    cb.SoundOnAlarm = 0;
                    break;
                case SoundOnAlarmSetting.On:
                    cb.SoundOnAlarm = 1;
                    break;
                default:
                    cb.SoundOnAlarm = 0;
                    break;
            }

            switch (SoundOnThreshold)
            {
                case SoundOnThresholdSetting.Off:
                    cb.SoundOnThreshold = 0;
                    break;
                case SoundOnThresholdSetting.On:
                    cb.SoundOnThreshold = 1;
                    break;
                default:
                    cb.SoundOnThreshold = 0;
                    break;
            }
            cb.SoundVolume = (byte)SoundVolume;

            switch (Units)
            {
                case UnitsSetting.PPM:
                    cb.Units = 0;
                    break;
                case UnitsSetting.PPB:
                    cb.Units = 1;
                    break;
                case UnitsSetting.MGPM3:
                    cb.Units = 2;
                    break;
                case UnitsSetting.UGPM3:
                    cb.Units = 3;
                    break;
                default:
                    cb.Units = 0;
                    break;
            }
            // The Lock byte uses the same layout as version 6: bit 0 is Lock On and bit 1 is
            // SleepOnComms Off.
            cb.Lock = 0;
            switch (Lock)
            {
                case LockSetting.Off:
                    break;
                case LockSetting.On:
                    cb.Lock = (byte)(cb.Lock | 0x01);
                    break;
            }
            switch (SleepOnComms)
            {
                case LockSetting.Off:
                    cb.Lock = (byte)(cb.Lock | 0x02);
                    break;
                case LockSetting.On:
                    break;
            }
            switch (TimeFormat)
            {
                case TimeFormatSetting.H24:
                    cb.TimeFormat = 1;
                    break;
                case TimeFormatSetting.H12:
                    cb.TimeFormat = 0;
                    break;
                default:
                    cb.TimeFormat = 0;
                    break;
            }
            // Only On reads the PC clock; Off and User send DateTimeValue with the year offset
            // from 2000.
            if (ClockSync == ClockSyncSetting.On)
            {
                DateTime now = DateTime.Now;
                cb.DateYear = (byte)(now.Year - 2000);
                cb.DateMonth = (byte)(now.Month);
                cb.DateDay = (byte)(now.Day);
                cb.DateDOW = 0;
                cb.DateDOY = 0;
                cb.TimeHour = (byte)(now.Hour);
                cb.TimeMinute = (byte)(now.Minute);
                cb.TimeSecond = (byte)(now.Second);
            }
            else
            {
                cb.DateYear = (byte)(DateTimeValue.Year - 2000);
                cb.DateMonth = (byte)(DateTimeValue.Month);
                cb.DateDay = (byte)(DateTimeValue.Day);
                cb.DateDOW = 0;
                cb.DateDOY = 0;
                cb.TimeHour = (byte)(DateTimeValue.Hour);
                cb.TimeMinute = (byte)(DateTimeValue.Minute);
                cb.TimeSecond = (byte)(DateTimeValue.Second);
            }
            // On and User both send 1.
            switch (ClockSync)
            {
                case ClockSyncSetting.Off:
                    cb.ClockSync = 0;
                    break;
                case ClockSyncSetting.On:
                    cb.ClockSync = 1;
                    break;
                case ClockSyncSetting.User:
                    cb.ClockSync = 1;
                    break;
                default:
                    cb.ClockSync = 0;
                    break;
            }
            cb.ReadingInterval = (Int16)ReadingIntervalValue;
            // The whole-byte assignment must come first; the AutoLogStart, TemperatureUnits and
            // RecordMode switches below only set or clear bits in this byte.
            switch (SleepBetweenReadings)
            {
                case SleepBetweenReadingsSetting.Off:
                    cb.SleepBetweenReadings = 0;
                    break;
                case SleepBetweenReadingsSetting.On:
                    cb.SleepBetweenReadings = 1;
                    break;
                default:
                    cb.SleepBetweenReadings = 0;
                    break;
            }
            switch (AutoLogStart)
            {
                case AutoLogStartSetting.Off:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x02));
                    break;
                case AutoLogStartSetting.On:
                    cb.SleepBetweenReadings |= 0x02;
                    break;
                default:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x02));
                    break;
            }
            switch (TemperatureUnits)
            {
                case TemperatureUnitsSetting.C:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~0x04));
                    break;
                case TemperatureUnitsSetting.F:
                    cb.SleepBetweenReadings |= 0x04;
                    break;
            }

            // Bits 4 and 5 (mask 16+32, or 0x30) hold the record mode. They are cleared first,
            // then Average sets 0x10 and Maximum sets 0x20; Unknown and Single leave both clear.
            // Sleep On, Fahrenheit and Maximum give 0x01|0x04|0x20 = 0x25.
            switch (RecordMode)
            {
                case RecordModeSetting.Unknown:
                case RecordModeSetting.Single:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~(16 + 32)));
                    break;
                case RecordModeSetting.Average:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~(16 + 32)));
                    cb.SleepBetweenReadings |= (0x10);
                    break;
                case RecordModeSetting.Maximum:
                    cb.SleepBetweenReadings &= unchecked((Byte)(~(16 + 32)));
                    cb.SleepBetweenReadings |= (0x20); 
                    break;
            } 
            log.Debug("GetBin8: writing cal gas");
            cb.CalibrationGasId = CalibrationGasId;
            log.Debug("GetBin8: written cal gas");
            cb.CalibrationSPAN1 = (ushort)CalibrationSPAN1;
            // Bit 0 is SPAN2 enabled and bit 1 is ZeroOnCarbonCanister, as in version 6; the
            // whole-byte assignment again precedes the bit update.
            switch (CalibrationSPAN2Enabled)
            {
                case Tiger.Config.CalibrationSPAN2EnabledSetting.Off:
                    cb.CalibrationSPAN2Enabled = 0;
                    break;
                case Tiger.Config.CalibrationSPAN2EnabledSetting.On:
                    cb.CalibrationSPAN2Enabled = (1);
                    break;
                default:
                    cb.CalibrationSPAN2Enabled = (0);
                    break;
            }
            switch (ZeroOnCarbonCanister)
            {
                case ZeroOnCarbonCanisterSetting.Off:
                    cb.CalibrationSPAN2Enabled &= unchecked((Byte)(~0x02));
                    break;
                case ZeroOnCarbonCanisterSetting.On:
                    cb.CalibrationSPAN2Enabled |= 0x02;
                    break;
                case ZeroOnCarbonCanisterSetting.Unknown:
                    cb.CalibrationSPAN2Enabled &= unchecked((Byte)(~0x02));
                    break;
            }
            cb.CalibrationSPAN2 = (ushort)CalibrationSPAN2;
            cb.CalibrationRH = (byte)CalibrationRH;
            cb.CalibrationTEMP = (byte)CalibrationTEMP;
            cb.CalibrationPRES = (Int16)CalibrationPRES;
            cb.CalibrationFLOW = (Int16)CalibrationFLOW;
            switch (ZeroOnPower)
            {
                case ZeroOnPowerSetting.Off:
                    cb.ZeroOnPower = 0;
                    break;
                case ZeroOnPowerSetting.On:
                    cb.ZeroOnPower = (1);
                    break;
                default:
                    cb.ZeroOnPower = (0);
                    break;
            }
            switch (Zero)
            {
                case ZeroSetting.Off:
                    cb.ZeroMode = 0;
                    break;
                case ZeroSetting.Tracking:
                    cb.ZeroMode = (1);
                    break;
                default:
                    cb.ZeroMode = (0);
                    break;
            }
            cb.SelectConfiguration = unchecked((byte)SelectConfiguration);
            switch (Lamp)
            {
                case LampSetting.L8p4or10p0:
                    cb.Lamp = 0;
                    break;
                case LampSetting.L9p8:
                    cb.Lamp = 1;
                    break;
                case LampSetting.L10p6:
                    cb.Lamp = 2;
                    break;
                case LampSetting.L11p7:
                    cb.Lamp = 3;
                    break;
                default:
                    cb.Lamp = 0;
                    break;
            }
            switch (Logfull)
            {
                case LogfullSetting.Alarm:
                    cb.Logfull = 0;
                    break;
                case LogfullSetting.Overwrite:
                    cb.Logfull = 1;
                    break;
                default:
                    cb.Logfull = 0;
                    break;
            }
            switch (Vibrate)
            {
                case VibrateSetting.Off:
                    cb.Vibrate = 0;
                    break;
                case VibrateSetting.On:
                    cb.Vibrate = 1;
                    break;
                default:
                    cb.Vibrate = 0;
                    break;
            }
            log.Debug("GetBin8: writing Startuptext");
            cb.StartupText = StartupText;
            log.Debug("GetBin8: written Startuptext");
            
            // Menus hold 12 items, or 14 from firmware 0.8.3 on. The chosen value stays in the
            // shared member after the method returns.
            MaxItemsPerSoftMenu = 12;
            if (FirmwareVersion >= new Version(0, 8, 3))
            {
                MaxItemsPerSoftMenu = 14;
            }
            log.Debug("GetBin8: MaxItemsPerSoftMenu:" + MaxItemsPerSoftMenu.ToString());

            // The array has 15 bytes, so one trailing byte stays zero with 14 items and three with
            // 12.
            cb.SoftMenuA = new Byte[15];
            // Unlike GetBin6, positions past the end of the settings array are filled with None,
            // so a 12-entry SoftMenuA still fills all 14 slots.
            for (var i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // With 12 settings and a limit of 14, indexes 12 and 13 receive None.
                if (i >= SoftMenuA.Length)
                {
                    cb.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                    continue;
                }

                // StealthMode before 0.3.86 and TacMode before 0.3.95 are replaced by None, as in
                // GetBin6.
                if (SoftMenuA[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
                {
                    cb.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuA[i] == SoftMenuItemSetting.TacMode && FirmwareVersion < new Version(0, 3, 95))
                {
                    cb.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuA[i] == SoftMenuItemSetting.Cal && FirmwareVersion < new Version(0, 8, 3))
                {
                    // Cal needs 0.8.3, the same version that raises the menus to 14 items, so Cal
                    // is only sent when the menus have 14 slots.
                    cb.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else
                    cb.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
            }
            log.Debug("GetBin8: SoftMenuA done");
            cb.SoftMenuB = new Byte[15];
            // Menu B applies the same length guard and version rules in its own 15-byte array.
            for (var i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                if (i >= SoftMenuB.Length)
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                    continue;
                }

                if (SoftMenuB[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuB[i] == SoftMenuItemSetting.TacMode && FirmwareVersion < new Version(0, 3, 95))
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else if (SoftMenuB[i] == SoftMenuItemSetting.Cal && FirmwareVersion < new Version(0, 8, 3))
                {
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
                }
                else
                    cb.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
            }
            log.Debug("GetBin8: SoftMenuB done");
            // Zone names use the same zero-padded 9-byte slots as version 6.
            cb.ZoneNames = new Byte[9 * MaxZones];
            log.Debug("GetBin8: Zonenames length:" + cb.ZoneNames.Length.ToString());
            var ae = new System.Text.ASCIIEncoding();
            for (var i = 0; i < MaxZones; i++)
            {
                System.Buffer.BlockCopy(ae.GetBytes(ZoneName[i]), 0, cb.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
            }
            log.Debug("GetBin8: Zones copied");
            // Standard codes 1 to 5 match GetBin6, and unknown values are sent as 0.
            switch (TwaStel)
            {
                case TWASTELSetting.EH40:
                    cb.TWASTEL = 1;
                    break;
                case TWASTELSetting.OSHA:
                    cb.TWASTEL = 2;
                    break;
                case TWASTELSetting.NIOSH:
                    cb.TWASTEL = 3;
                    break;
                case TWASTELSetting.VME:
                    cb.TWASTEL = 4;
                    break;
                case TWASTELSetting.AGW:
                    cb.TWASTEL = 5;
                    break;
                default:
                    cb.TWASTEL = 0;
                    break;
            }
            // STEL On adds 0x10 above the standard code, as in version 6.
            switch (TigerSelectSTELSetting)
            {
                case TigerSelectSTEL.Off:
                    break;
                case TigerSelectSTEL.On:
                    cb.TWASTEL = (byte)(cb.TWASTEL + 0x10);
                    break;
            }
            cb.EventThreshold = EventThreshold;
            // Version 8 adds DataLogPlus as 2. Other values still leave the field at its default
            // zero.
            switch (LogMode)
            {
                case LogModeSetting.Normal:
                    cb.LogMode = 0;
                    break;
                case LogModeSetting.Event:
                    cb.LogMode = 1;
                    break;
                case LogModeSetting.DataLogPlus:
                    cb.LogMode = 2;
                    break;
            }
            // The boolean becomes 1 or 0.
            if (AlarmLatchEnable)
            {
                cb.AlarmLatchEnable = 1;
            }
            else
                cb.AlarmLatchEnable = 0;
            log.Debug("GetBin8: TigerSelectGasId");
            cb.TigerSelectGasId = TigerSelectGasId;
            log.Debug("GetBin8: TigerSelectGasId done");
            cb.TigerSelectSPAN1 = (Int16)TigerSelectSPAN1;
            // The same scaling as version 6: STELTime times 60 and TWATime times 3600.
            cb.STELTime = STELTime * 60;
            cb.TWATime = TWATime * 3600;
            // Only the version-8 blob carries these two DataLogPlus values; they are copied
            // without conversion.
            cb.DLPAverage = DLPAverage;
            cb.DLPReadings = DLPReadings;
            log.Debug("GetBin8: finishing");
            // The filled blob is passed to StructureToByteArray, whose bytes are returned.
            return StructureToByteArray(cb);
        }
    }
}
