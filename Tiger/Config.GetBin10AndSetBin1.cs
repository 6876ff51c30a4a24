/*
 * Converts between this Config object's settings and the fixed-layout binary blobs exchanged with
 * the instrument. GetBin10 fills a ConfigBlob10 struct from the properties and marshals it to
 * bytes. Along the way it maps each enum to a byte code, packs several flags into shared bytes,
 * blanks soft-menu items the target firmware version does not accept, and sets AlarmData and
 * MaxItemsPerSoftMenu as side effects. SetBin reads the leading 32-bit version and hands the bytes
 * to a per-version reader. SetBin1 is the fallback for every unmatched version and unpacks a
 * ConfigBlob back into the same properties, mostly using the byte codes GetBin10 writes.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Dynamic;
using log4net;
using Microsoft.Win32;
using System.Diagnostics;

namespace Tiger
{
  public partial class Config
  {
    private byte[] GetBin10()
    {
      log.Debug("GetBin10");
      int i;
      int UpperInt;
      int LowerInt;
      ConfigBlob10 blob = new ConfigBlob10();
      // The size is used only for the debug log; the marshalled layout of ConfigBlob10 decides the
      // length of the returned array.
      int blobsize = Marshal.SizeOf(blob);
      log.Debug("GetBin10 blob size: " + blobsize);
      // SetBin sends a blob whose leading Int32 equals 10 to SetBin10.
      blob.Version = 10;

      //  if we want to override the alarm
      if (OverrideAlarm)
      {
        // AlarmData holds the lower limit in bytes 0-3 and the upper in bytes 4-7, each in
        // BitConverter's machine byte order.
        AlarmData = new byte[8];
        switch (Units)
        {
          case UnitsSetting.PPM:
          case UnitsSetting.MGPM3:
          default:
            // Unknown units fall through here too. Values are scaled by 10 and the cast truncates
            // toward zero, so an UpperAlarm of 12.37 becomes 123.
            UpperInt = (int)(UpperAlarm * 10);
            LowerInt = (int)(LowerAlarm * 10);
            break;
          case UnitsSetting.PPB:
          case UnitsSetting.UGPM3:
            // PPB and µg/m³ limits are sent unscaled, so a LowerAlarm of 100.9 becomes 100.
            UpperInt = (int)(UpperAlarm);
            LowerInt = (int)(LowerAlarm);
            break;
        }
        Array.Copy(BitConverter.GetBytes(LowerInt), 0, AlarmData, 0, 4);
        Array.Copy(BitConverter.GetBytes(UpperInt), 0, AlarmData, 4, 4);
      } else
      {
        // don't overwrite the alarm, so indicate with a null array
        AlarmData = null;
      }

      blob.CalReminderTime = CalReminderTime;
      blob.CalReminderConfig = _CalReminderConfig;
      blob.EnableDeadband = (byte)(_EnableDeadband ? 1 : 0);
      blob.Deadband = _Deadband;
      blob.CalInterval = _CalInterval;
      // Spare bytes are filled with 0xff and spare ints with 0x7fffffff rather than left at zero.
      blob.Spare1 = 0xff;
      blob.Spare2 = 0xff;
      blob.Spare3 = 0xff;
      blob.Spare4 = 0x7fffffff;
      blob.Spare5 = 0x7fffffff;
      blob.Spare6 = 0x7fffffff;
      
      // Codes 0-3 match the decoding in SetBin1. Unknown is written as 0 (Off).
      switch (Backlight)
      {
        case BacklightSetting.Off:
          blob.Backlight = 0;
          break;
        case BacklightSetting.On:
          blob.Backlight = 1;
          break;
        case BacklightSetting.Ambient:
          blob.Backlight = 2;
          break;
        case BacklightSetting.Timed:
          blob.Backlight = 3;
          break;
        default:  
          blob.Backlight = 0;
          break;
      }

      // The byte cast keeps only the low 8 bits, so a timer value of 300 would be sent as 44.
      blob.BacklightTimer = (byte)_backlightTimerValue;
      switch (SoundOnKey)
      {
        case SoundOnKeySetting.Off:
          blob.SoundOnKeyClick = 0;
          break;
        case SoundOnKeySetting.On:
          blob.SoundOnKeyClick = 1;
          break;
        default:
          blob.SoundOnKeyClick = 0;
          break;
      }

      switch (SoundOnAlarm)
      {
        case SoundOnAlarmSetting.Off:
          blob.SoundOnAlarm = 0;
          break;
        case SoundOnAlarmSetting.On:
          blob.SoundOnAlarm = 1;
          break;
        default:
          blob.SoundOnAlarm = 0;
          break;
      }

      switch (SoundOnThreshold)
      {
        case SoundOnThresholdSetting.Off:
          blob.SoundOnThreshold = 0;
          break;
        case SoundOnThresholdSetting.On:
          blob.SoundOnThreshold = 1;
          break;
        default:
          blob.SoundOnThreshold = 0;
          break;
      }

      blob.SoundVolume = (byte)SoundVolume;

      switch (Units)
      {
        case UnitsSetting.PPM:
          blob.Units = 0;
          break;
        case UnitsSetting.PPB:
          blob.Units = 1;
          break;
        case UnitsSetting.MGPM3:
          blob.Units = 2;
          break;
        case UnitsSetting.UGPM3:
          blob.Units = 3;
          break;
        default:
          blob.Units = 0;
          break;
      }

      // The Lock byte is cleared first because both following switches only OR bits in. Bit 0 set
      // means keypad lock on. Bit 1 is inverted: it is set when SleepOnComms is Off. Any other
      // enum value leaves its bit clear, which SetBin1 reads back as Lock Off and SleepOnComms On.
      blob.Lock = 0;
      switch (Lock)
      {
        case LockSetting.Off:
          break;
        case LockSetting.On:
          blob.Lock |= 0x01;
          break;
      }
      switch (SleepOnComms)
      {
        case LockSetting.Off:
          blob.Lock |= 0x02;
          break;
        case LockSetting.On:
          break;
      }

      switch (TimeFormat)
      {
        // Note the inverted order: 24-hour is 1 and 12-hour is 0, matching SetBin1.
        case TimeFormatSetting.H24:
          blob.TimeFormat = 1;
          break;
        case TimeFormatSetting.H12:
          blob.TimeFormat = 0;
          break;
        default:
          blob.TimeFormat = 0;
          break;
      }

      // With ClockSync On, the local clock at the moment of the call is sent; otherwise
      // DateTimeValue is sent. The year is stored as an offset from 2000, so 2024 becomes 24.
      // Day-of-week and day-of-year are always sent as 0.
      if (ClockSync == ClockSyncSetting.On)
      {
        DateTime now = System.DateTime.Now;
        blob.DateYear = (byte)(now.Year - 2000);
        blob.DateMonth = (byte)now.Month;
        blob.DateDay = (byte)now.Day;
        blob.DateDOW = 0;
        blob.DateDOY = 0;
        blob.TimeHour = (byte)now.Hour;
        blob.TimeMinute = (byte)now.Minute;
        blob.TimeSecond = (byte)now.Second;
      }
      else
      {
        blob.DateYear = (byte)(DateTimeValue.Year - 2000);
        blob.DateMonth = (byte)DateTimeValue.Month;
        blob.DateDay = (byte)DateTimeValue.Day;
        blob.DateDOW = 0;
        blob.DateDOY = 0;
        blob.TimeHour = (byte)DateTimeValue.Hour;
        blob.TimeMinute = (byte)DateTimeValue.Minute;
        blob.TimeSecond = (byte)DateTimeValue.Second;
      }

      // On and User both encode as 1. SetBin1 decodes 1 (and 2) as On, so User does not survive a
      // round trip.
      switch (ClockSync)
      {
        case ClockSyncSetting.Off:
          blob.ClockSync = 0;
          break;
        case ClockSyncSetting.On:
          blob.ClockSync = 1;
          break;
        case ClockSyncSetting.User:
          blob.ClockSync = 1;
          break;
        default:
          blob.ClockSync = 0;
          break;
      }

      // The Int16 cast wraps values above 32767.
      blob.ReadingInterval = (Int16)ReadingIntervalValue;

      // SleepBetweenReadings is a bitfield. Bit 0 is sleep, bit 1 is auto log start, bit 2 is
      // Fahrenheit, and bits 4-5 are record mode (00 single, 01 average, 10 maximum). This plain
      // assignment resets every other bit, so it must run before the masking switches below.
      switch (SleepBetweenReadings)
      {
        case SleepBetweenReadingsSetting.Off:
          blob.SleepBetweenReadings = 0; // off
          break;
        case SleepBetweenReadingsSetting.On:
          blob.SleepBetweenReadings = 1; // on
          break;
        default:
          blob.SleepBetweenReadings = 0;
          break;
      }

      switch (AutoLogStart)
      {
        case AutoLogStartSetting.Off:
          blob.SleepBetweenReadings &= 0b1111_1101;
          break;
        case AutoLogStartSetting.On:
          blob.SleepBetweenReadings |= 0b0000_0010;
          break;
        default:
          blob.SleepBetweenReadings &= 0b1111_1101;
          break;
      }

      // Any enum value not listed leaves bit 2 as the assignment above left it, which is clear.
      switch (TemperatureUnits)
      {
        case TemperatureUnitsSetting.C:
        case TemperatureUnitsSetting.Unknown:
          blob.SleepBetweenReadings &= 0b1111_1011;
          break;
        case TemperatureUnitsSetting.F:
          blob.SleepBetweenReadings |= 0b0000_0100;
          break;
      }

      // Bits 4-5 are cleared before the mode is ORed in. Example: sleep on, auto log on,
      // Fahrenheit and Average give 0b0001_0111 (0x17). SetBin1 does not decode these two bits.
      switch (RecordMode)
      {
        case RecordModeSetting.Single:
        case RecordModeSetting.Unknown:
          blob.SleepBetweenReadings &= 0b1100_1111;
          break;
        case RecordModeSetting.Average:
          blob.SleepBetweenReadings &= 0b1100_1111;
          blob.SleepBetweenReadings |= 0b0001_0000;
          break;
        case RecordModeSetting.Maximum:
          blob.SleepBetweenReadings &= 0b1100_1111;
          blob.SleepBetweenReadings |= 0b0010_0000;
          break;
      }

      log.Debug("GetBin10: writing cal gas");
      blob.CalibrationGasId = CalibrationGasId;
      log.Debug("GetBin10: written cal gas");
      blob.CalibrationSPAN1 = (UInt16)CalibrationSPAN1;

      // This byte is also a bitfield: bit 0 is span 2 enabled and bit 1 is zero on carbon
      // canister. The assignment must come first because the next switch only masks bit 1.
      switch (CalibrationSPAN2Enabled)
      {
        case CalibrationSPAN2EnabledSetting.Off:
          blob.CalibrationSPAN2Enabled = 0;
          break;
        case CalibrationSPAN2EnabledSetting.On:
          blob.CalibrationSPAN2Enabled = 1;
          break;
        default:
          blob.CalibrationSPAN2Enabled = 0;
          break;
      }
      switch (ZeroOnCarbonCanister)
      {
        case ZeroOnCarbonCanisterSetting.Off:
          blob.CalibrationSPAN2Enabled &= 0b1111_1101;
          break;
        case ZeroOnCarbonCanisterSetting.On:
          blob.CalibrationSPAN2Enabled |= 0b0000_0010;
          break;
        case ZeroOnCarbonCanisterSetting.Unknown:
          blob.CalibrationSPAN2Enabled &= 0b1111_1101;
          break;
      }
      // These casts truncate or wrap values outside each field's range; for example, a
      // CalibrationRH of 256 becomes 0.
      blob.CalibrationSPAN2 = (UInt16)CalibrationSPAN2;
      blob.CalibrationRH = (byte)CalibrationRH;
      blob.CalibrationTEMP = (byte)CalibrationTEMP;
      blob.CalibrationPRES = (Int16)CalibrationPRES;
      blob.CalibrationFLOW = (Int16)CalibrationFLOW;

      switch (ZeroOnPower)
      {
        case ZeroOnPowerSetting.Off:
          blob.ZeroOnPower = 0;
          break;
        case ZeroOnPowerSetting.On:
          blob.ZeroOnPower = 1;
          break;
        default:
          blob.ZeroOnPower = 0;
          break;
      }

      switch (Zero)
      {
        case ZeroSetting.Off:
          blob.ZeroMode = 0;
          break;
        case ZeroSetting.Tracking:
          blob.ZeroMode = 1;
          break;
        default:
          blob.ZeroMode = 0;
          break;
      }

      blob.SelectConfiguration = (byte)SelectConfiguration;

      // Lamp codes 0-3 match SetBin1. Unknown is written as 0.
      switch (Lamp)
      {
        case LampSetting.L8p4or10p0:
          blob.Lamp = 0;
          break;
        case LampSetting.L9p8:
          blob.Lamp = 1;
          break;
        case LampSetting.L10p6:
          blob.Lamp = 2;
          break;
        case LampSetting.L11p7:
          blob.Lamp = 3;
          break;
        default:
          blob.Lamp = 0;
          break;
      }

      switch (Logfull)
      {
        case LogfullSetting.Alarm:
          blob.Logfull = 0;
          break;
        case LogfullSetting.Overwrite:
          blob.Logfull = 1;
          break;
        default:
          blob.Logfull = 0;
          break;
      }

      switch (Vibrate)
      {
        case VibrateSetting.Off:
          blob.Vibrate = 0;
          break;
        case VibrateSetting.On:
          blob.Vibrate = 1;
          break;
        default:
          blob.Vibrate = 0;
          break;
      }

      log.Debug("GetBin10: writing Startuptext");
      blob.StartupText = StartupText;
      log.Debug("GetBin10: written Startuptext");
      // The field MaxItemsPerSoftMenu is overwritten here: 12 by default, 14 when the firmware is
      // 0.8.3 or newer. Both menu arrays are 15 bytes, so slots at or beyond the limit are left at
      // 0.
      MaxItemsPerSoftMenu = 12;
      if (FirmwareVersion >= new Version(0, 8, 3))
        MaxItemsPerSoftMenu = 14;
      log.Debug("GetBin10: MaxItemsPerSoftMenu:" + MaxItemsPerSoftMenu);
      blob.SoftMenuA = new byte[15];
      // Slots past the end of SoftMenuA are padded with the None index. Items the firmware cannot
      // show are also replaced with None: StealthMode needs 0.3.86, TacMode needs 0.3.95 and Cal
      // needs 0.8.3. For example, firmware 0.3.90 keeps StealthMode but blanks TacMode and Cal.
      for (i = 0; i < MaxItemsPerSoftMenu; i++)
      {
        if (i >= SoftMenuA.Length)
        {
          blob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
          continue;
        }
        if (SoftMenuA[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
        {
          blob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else if (SoftMenuA[i] == SoftMenuItemSetting.TacMode && FirmwareVersion < new Version(0, 3, 95))
        {
          blob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else if (SoftMenuA[i] == SoftMenuItemSetting.Cal && FirmwareVersion < new Version(0, 8, 3))
        {
          blob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else
        {
          blob.SoftMenuA[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuA[i]);
        }
      }
      log.Debug("GetBin10: SoftMenuA done");
      blob.SoftMenuB = new byte[15];
      // Menu B follows exactly the same padding and firmware-version rules as menu A.
      for (i = 0; i < MaxItemsPerSoftMenu; i++)
      {
        if (i >= SoftMenuB.Length)
        {
          blob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
          continue;
        }
        if (SoftMenuB[i] == SoftMenuItemSetting.StealthMode && FirmwareVersion < new Version(0, 3, 86))
        {
          blob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else if (SoftMenuB[i] == SoftMenuItemSetting.TacMode && FirmwareVersion < new Version(0, 3, 95))
        {
          blob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else if (SoftMenuB[i] == SoftMenuItemSetting.Cal && FirmwareVersion < new Version(0, 8, 3))
        {
          blob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting.None);
        }
        else
        {
          blob.SoftMenuB[i] = (byte)SoftMenuItemSettingToFirmwareIndex(SoftMenuB[i]);
        }
      }
      log.Debug("GetBin10: SoftMenuB done");
      // Each zone gets a 9-byte slot. Unused bytes stay zero, so shorter names are NUL-padded,
      // which SetBin1 trims off.
      blob.ZoneNames = new byte[MaxZones * 9];
      log.Debug("GetBin10: Zonenames length:" + blob.ZoneNames.Length);
      ASCIIEncoding Encoder = new ASCIIEncoding();
      for (i = 0; i < MaxZones; i++)
      {
        // Copies at most MaxZoneNameLength bytes of each name. The copy length comes from the
        // string's character count, which matches the byte count because ASCII encodes one byte
        // per character. Every ZoneName entry must be non-null for the Length access.
        Buffer.BlockCopy(Encoder.GetBytes(ZoneName[i]), 0, blob.ZoneNames, i * 9, Math.Min(ZoneName[i].Length, MaxZoneNameLength));
      }
      log.Debug("GetBin10: Zones copied");

      // The low bits carry the standard code: 1-5 for the listed standards and 0 for anything
      // else.
      switch (TwaStel)
      {
        case TWASTELSetting.EH40:
          blob.TWASTEL = 1;
          break;
        case TWASTELSetting.OSHA:
          blob.TWASTEL = 2;
          break;
        case TWASTELSetting.NIOSH:
          blob.TWASTEL = 3;
          break;
        case TWASTELSetting.VME:
          blob.TWASTEL = 4;
          break;
        case TWASTELSetting.AGW:
          blob.TWASTEL = 5;
          break;
        default:
          blob.TWASTEL = 0;
          break;
      }

      // Bit 4 is the STEL select flag. It is ORed in after the standard code is assigned so the
      // assignment does not wipe it. Off leaves the bit clear.
      switch (TigerSelectSTELSetting)
      {
        case TigerSelectSTEL.Off:
          break;
        case TigerSelectSTEL.On:
          blob.TWASTEL |= 0b0001_0000;
          break;
      }

      blob.EventThreshold = EventThreshold;

      // Codes are 0 for Normal, 1 for Event and 2 for DataLogPlus; anything else is sent as
      // Normal.
      switch (LogMode)
      {
        case LogModeSetting.Normal:
          blob.LogMode = 0x00;
          break;
        case LogModeSetting.Event:
          blob.LogMode = 0x01;
          break;
        case LogModeSetting.DataLogPlus:
          blob.LogMode = 0x02;
          break;
        default:
          blob.LogMode = 0x00;
          break;
      }

      if (AlarmLatchEnable)
        blob.AlarmLatchEnable = 1;
      else
        blob.AlarmLatchEnable = 0;
      log.Debug("GetBin10: TigerSelectGasId");
      blob.TigerSelectGasId = TigerSelectGasId;
      log.Debug("GetBin10: TigerSelectGasId done");
      blob.TigerSelectSPAN1 = (Int16)TigerSelectSPAN1;
      // STELTime is multiplied by 60 and TWATime by 3600. For example, STELTime 15 gives 900 and
      // TWATime 8 gives 28800.
      blob.STELTime = STELTime * 60;
      blob.TWATime = TWATime * 3600;
      blob.DLPAverage = DLPAverage;
      blob.DLPReadings = DLPReadings;

      log.Debug("GetBin10: finishing");
      // The filled struct is marshalled into a byte array whose layout follows ConfigBlob10's
      // declared field order.
      return StructureToByteArray(blob);
    }

    /// <summary>
    /// Reads the version from the first four bytes. BitConverter throws on a null array or one
    /// shorter than 4 bytes, and that is rethrown as a generic "Invalid configuration settings"
    /// exception. Versions 6 and 7 share SetBin6. Any version not matched below, such as 0, 2,
    /// negative values or anything above 10, falls through to SetBin1.
    /// </summary>
    public void SetBin(byte[] settings)
    {
      int version;

      try
      {
        version = BitConverter.ToInt32(settings, 0);
      }
      catch (Exception e)
      {
        log.Error("Failed to get version", e);
        throw new Exception("Invalid configuration settings");
      }

      log.Debug("SetBin version " + version);
      // The flag is cleared before any reader runs, so GetBin10 leaves AlarmData null unless
      // something sets OverrideAlarm again.
      OverrideAlarm = false; // don't let calling code override the alarm
      if (version == 10)
      {
        SetBin10(settings);
        return;
      }

      if (version == 9)
      {
        SetBin9(settings);
        return;
      }

      if (version == 8)
      {
        SetBin8(settings);
        return;
      }

      if (version == 6 || version == 7)
      {
        SetBin6(settings);
        return;
      }

      if (version == 5)
      {
        SetBin5(settings);
        return;
      }

      if (version == 4)
      {
        SetBin4(settings);
        return;
      }

      if (version == 3)
      {
        SetBin3(settings);
        return;
      }
      // This is the catch-all for every version not matched above, decoded with the version-1
      // layout.
      SetBin1(settings);
    }

    /// <summary>
    /// Deserializes the bytes as a ConfigBlob, then maps each byte code to its enum. Codes that are
    /// not recognised become Unknown instead of a default, unlike GetBin10, which writes Unknown as
    /// 0.
    /// </summary>
    private void SetBin1(Byte[] settings)
    {
      int i;
      int blobsize;
      ConfigBlob blob = new ConfigBlob();

      blobsize = Marshal.SizeOf(blob);
      Console.WriteLine(blobsize);
      try
      {
        // Any failure while deserializing is logged and replaced with the same generic exception
        // that SetBin throws.
        blob = (ConfigBlob)Global.RawDeserialize(settings, 0, blob.GetType());
      }
      catch
      {
        log.Error("Failed to deserialize v1 config");
        throw new Exception("Invalid configuration settings");
      }
      // FileVersion records the version stored in the blob itself, not the version SetBin
      // dispatched on.
      FileVersion = blob.Version;

      switch (blob.Backlight)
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

      _backlightTimerValue = blob.BacklightTimer;

      switch (blob.SoundOnKeyClick)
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

      switch (blob.SoundOnAlarm)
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

      switch (blob.SoundOnThreshold)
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

      SoundVolume = blob.SoundVolume;

      switch (blob.Units)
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

      // These tests mirror GetBin10: bit 0 set means Lock On, and bit 1 set means SleepOnComms
      // Off.
      if ((blob.Lock & 0x01) == 0x01)
      {
        Lock = LockSetting.On;
      }
      else
      {
        Lock = LockSetting.Off;
      }
      if ((blob.Lock & 0x02) == 0x02)
      {
        SleepOnComms = LockSetting.Off;
      }
      else
      {
        SleepOnComms = LockSetting.On;
      }

      switch (blob.TimeFormat)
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

      // The stored year is an offset from 2000. The DateTime constructor throws if any part is out
      // of range, such as a month or day of 0 in a zero-filled blob.
      _dateTimeValue = new DateTime(blob.DateYear + 2000, blob.DateMonth, blob.DateDay, blob.TimeHour, blob.TimeMinute,
          blob.TimeSecond);
      switch (blob.ClockSync)
      {
        case 0:
          ClockSync = ClockSyncSetting.Off;
          break;
        // Codes 1 and 2 both decode as On, so User is never restored here.
        case 1:
        case 2:
          ClockSync = ClockSyncSetting.On;
          break;
        default:
          ClockSync = ClockSyncSetting.Unknown;
          break;
      }

      ReadingIntervalValue = blob.ReadingInterval;

      // Each switch masks one bit, so the value can only be 0 or the bit's own value.
      switch (blob.SleepBetweenReadings & 0x01)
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

      switch (blob.SleepBetweenReadings & 0x02)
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

      // There is no default branch, so TemperatureUnits is always set to C or F. Record-mode bits
      // 4-5 are not read in this layout.
      switch (blob.SleepBetweenReadings & 0x04)
      {
        case 0:
          TemperatureUnits = TemperatureUnitsSetting.C;
          break;
        case 4:
          TemperatureUnits = TemperatureUnitsSetting.F;
          break;
      }

      CalibrationGasId = blob.CalibrationGasId;
      CalibrationSPAN1 = blob.CalibrationSPAN1;
      CalibrationSPAN2 = blob.CalibrationSPAN2;
      CalibrationRH = blob.CalibrationRH;
      CalibrationTEMP = blob.CalibrationTEMP;
      CalibrationPRES = blob.CalibrationPRES;
      CalibrationFLOW = blob.CalibrationFLOW;

      switch (blob.ZeroOnPower)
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

      switch (blob.ZeroMode)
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

      SelectConfiguration = blob.SelectConfiguration;

      switch (blob.Lamp)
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

      switch (blob.Logfull)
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

      switch (blob.Vibrate)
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

      StartupText = blob.StartupText;

      // This layout always carries 12 items per soft menu, so the field is reset to 12 and both
      // menus are rebuilt at that length.
      MaxItemsPerSoftMenu = 12;
      SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
      SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];

      for (i = 0; i < MaxItemsPerSoftMenu; i++)
      {
        SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuA[i]);
      }

      for (i = 0; i < MaxItemsPerSoftMenu; i++)
      {
        SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(blob.SoftMenuB[i]);
      }

      // BuildParkedMenu runs only after both soft menus have been rebuilt.
      BuildParkedMenu();

      for (i = 0; i < MaxZones; i++)
      {
        // Reads MaxZoneNameLength bytes from each 9-byte slot and trims NUL padding, for example
        // "Zone1" followed by NULs becomes "Zone1".
        ZoneName[i] = System.Text.Encoding.ASCII.GetString(blob.ZoneNames, i * 9, MaxZoneNameLength).Trim('\0');
      }

      // The whole byte is compared, so 0, codes above 5 and any value with extra bits set, such as
      // the STEL flag, all map to Unknown.
      switch (blob.TWASTEL)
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
      // The version-1 layout has no latch field, so the alarm latch is enabled by default.
      AlarmLatchEnable = true;
    }
  }
}
