/*
 * Declares the setting enums and the packed byte layouts of the instrument configuration block for
 * each file version, and decodes version 8 and 9 blocks into the Config properties. Every layout
 * is Sequential with Pack = 1, so each field starts right after the previous one and the struct
 * maps byte for byte onto the block. ConfigBlob3 to ConfigBlob8 extend the layout before them,
 * mostly by appending fields, while ConfigBlob9 and ConfigBlob10 insert extra fields right after
 * Version and shift the rest. SetBin9 strips its five extra bytes and passes the remainder to
 * SetBin8. SetBin8 maps each stored byte, or bit group, to a setting, using Unknown or a fallback
 * for values outside the known range, and then rebuilds the parked menu.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using log4net;

namespace Tiger
{
    /// <summary>
    /// The setting enums and the binary configuration layouts (one per file version) that the
    /// GetBin writers fill and the SetBin readers decode.
    /// </summary>
    public partial class Config
    {
        /// <summary>
        /// Used by SetBin8 and SetBin9 for debug output and for deserialization failures before
        /// they are turned into a plain Exception.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Config));

        /// <summary>
        /// The member order is not the stored byte order: SetBin8 maps byte 2 to Ambient and byte 3
        /// to Timed, so a straight cast from the byte would swap them.
        /// </summary>
        public enum BacklightSetting { Off, On, Timed, Ambient, Unknown }
        public enum SoundOnKeySetting { Off, On, Unknown }
        public enum SoundOnAlarmSetting { Off, On, Unknown }
        public enum SoundOnThresholdSetting { Off, On, Unknown }
        /// <summary>
        /// SetBin8 maps stored bytes 0 to 3 to the first four members in order; any other byte
        /// gives Unknown.
        /// </summary>
        public enum UnitsSetting { PPM, PPB, MGPM3, UGPM3, Unknown }
        /// <summary>
        /// Serves both Lock and SleepOnComms, which share one byte as bit 0 and bit 1.
        /// </summary>
        public enum LockSetting { Off, On }
        public enum PeakHoldSetting { }
        public enum TimeFormatSetting { H12, H24, Unknown }
        /// <summary>
        /// SetBin8 reads both stored 1 and stored 2 as On, so User is never produced by that
        /// decoder.
        /// </summary>
        public enum ClockSyncSetting { Off, On, User, Unknown }
        public enum SleepBetweenReadingsSetting { Off, On, Unknown }
        public enum AutoLogStartSetting { Off, On, Unknown }
        /// <summary>
        /// Taken from bit 2 of the SleepBetweenReadings byte; SetBin8 only ever produces C or F.
        /// </summary>
        public enum TemperatureUnitsSetting { C, F, Unknown, name }
        /// <summary>
        /// Taken from bits 4 and 5 of the SleepBetweenReadings byte; 0x10 is Average, 0x20 is
        /// Maximum, and 0x00 or 0x30 give Single.
        /// </summary>
        public enum RecordModeSetting { Single, Average, Maximum, Unknown }
        public enum CalibrationSPAN2EnabledSetting { Off, On }
        public enum ZeroOnCarbonCanisterSetting { Off, On, Unknown }
        public enum ZeroOnPowerSetting { Off, On, Unknown }
        public enum ZeroSetting { Off, Tracking, Unknown }
        /// <summary>
        /// Stored bytes 0 to 3 map to the first four members in order; any other byte gives
        /// Unknown.
        /// </summary>
        public enum LampSetting { L8p4or10p0, L9p8, L10p6, L11p7, Unknown }
        public enum LogfullSetting { Alarm, Overwrite, Unknown }
        public enum VibrateSetting { Off, On, Unknown }
        /// <summary>
        /// The low four bits of the TWASTEL byte hold 1 to 5 for these members in order, so each
        /// ordinal is one less than its stored value; 0 and 6 to 15 give Unknown.
        /// </summary>
        public enum TWASTELSetting { EH40, OSHA, NIOSH, VME, AGW, Unknown }
        /// <summary>
        /// Taken from bit 4 (0x10) of the same TWASTEL byte that holds the TWA/STEL standard.
        /// </summary>
        public enum TigerSelectSTEL { Off, On }
        /// <summary>
        /// SetBin8 decodes bytes 0 to 2 to Normal, Event and DataLogPlus; any other byte gives
        /// Unknown, so LongtermLog is not produced there.
        /// </summary>
        public enum LogModeSetting { Normal, Event, DataLogPlus, Unknown, LongtermLog }

        /// <summary>
        /// In firmware index order (SoftMenuItemSettingToFirmwareIndex); None is the zero value,
        /// so a menu slot never set reads as None.
        /// </summary>
        public enum SoftMenuItemSetting
        {
            /// <summary>
            /// BuildParkedMenu steps from OnOff to Cal by incrementing the value, so a member
            /// placed between them gets parked too, while None and Unknown never are.
            /// </summary>
            None, OnOff, Datalog, Gas, HealthSafety, Information, Options, Sleep, Zero, Zone, Multilog,
            PeakHold, Average, TigerSelect, StealthMode, TacMode, Cal, Unknown
        }

        /// <summary>
        /// The base layout: Pack = 1 removes all padding, so for example DateDOY, a short, starts
        /// straight after the single byte DateDOW.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob
        {
            /// <summary>
            /// The first four bytes in every layout, read in the machine's byte order, so the
            /// version can be checked before a layout is chosen.
            /// </summary>
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            /// <summary>
            /// Bit 0 set means Lock On; bit 1 set means SleepOnComms Off, the reverse sense. A byte
            /// of 3 gives Lock On with SleepOnComms Off, and 0 gives Lock Off with SleepOnComms On.
            /// </summary>
            public byte Lock;
            public byte TimeFormat;
            /// <summary>
            /// Stored as years after 2000. SetBin8 builds the date from year, month, day, hour,
            /// minute and second; DateDOW and DateDOY are not read there.
            /// </summary>
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            /// <summary>
            /// Holds several flags, not just sleep: bit 0 sleep between readings, bit 1 auto log
            /// start, bit 2 Fahrenheit, and bits 4 and 5 the record mode.
            /// </summary>
            public byte SleepBetweenReadings;
            /// <summary>
            /// A fixed field of exactly MaxGasIdLength bytes whatever the string's length, which
            /// keeps every later field at a fixed offset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public short CalibrationSPAN1;
            /// <summary>
            /// Bit 0 enables SPAN2; bit 1 turns on zeroing on the carbon canister.
            /// </summary>
            public byte CalibrationSPAN2Enabled;
            public short CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            /// <summary>
            /// Reserves 15 bytes, but SetBin8 reads only the first 12, or 14 on firmware 0.8.3 or
            /// later.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            /// <summary>
            /// Each zone takes 9 bytes, so zone i starts at byte i * 9 of this array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            /// <summary>
            /// Low four bits choose the TWA/STEL standard, and bit 4 switches the TigerSelect STEL
            /// on.
            /// </summary>
            public byte TWASTEL;
        }

        /// <summary>
        /// The base layout with EventThreshold (4 bytes) and LogMode (1 byte) appended, 5 bytes
        /// longer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob3
        {
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public short CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public short CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
        }

        /// <summary>
        /// ConfigBlob3 with one AlarmLatchEnable byte appended.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob4
        {
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public short CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public short CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
        }

        /// <summary>
        /// ConfigBlob4 with the TigerSelect gas id and its SPAN1 appended.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob5
        {
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public short CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public short CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string TigerSelectGasId;
            public short TigerSelectSPAN1;
        }

        /// <summary>
        /// ConfigBlob5 with STELTime and TWATime appended. CalibrationSPAN1 and CalibrationSPAN2
        /// keep their 2 bytes but become ushort, so stored values from 32768 to 65535 now read as
        /// positive.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob6
        {
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public ushort CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public ushort CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string TigerSelectGasId;
            public short TigerSelectSPAN1;
            /// <summary>
            /// Stored in seconds; SetBin8 turns it into whole minutes, and TWATime into whole
            /// hours.
            /// </summary>
            public int STELTime;
            public int TWATime;
        }

        /// <summary>
        /// ConfigBlob6 with DLPAverage and DLPReadings appended; SetBin8 decodes this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob8
        {
            public int Version;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public ushort CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public ushort CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string TigerSelectGasId;
            public short TigerSelectSPAN1;
            public int STELTime;
            public int TWATime;
            public short DLPAverage;
            public short DLPReadings;
        }

        /// <summary>
        /// The ConfigBlob8 fields with CalReminderTime (4 bytes) and CalReminderConfig (1 byte)
        /// inserted right after Version, so every later field moves 5 bytes: Backlight sits at
        /// offset 9 here instead of 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob9
        {
            public int Version;
            public int CalReminderTime;
            public byte CalReminderConfig;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public ushort CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public ushort CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string TigerSelectGasId;
            public short TigerSelectSPAN1;
            public int STELTime;
            public int TWATime;
            public short DLPAverage;
            public short DLPReadings;
        }

        /// <summary>
        /// Puts more fields between Version and Backlight: after CalReminderConfig come
        /// EnableDeadband (1 byte), Deadband (4), CalInterval (1), Spare1 to Spare3 (3) and Spare4
        /// to Spare6 (12), so Backlight is at offset 30. From Backlight on, the fields match
        /// ConfigBlob9.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob10
        {
            public int Version;
            public int CalReminderTime;
            public byte CalReminderConfig;
            public byte EnableDeadband;
            public uint Deadband;
            public byte CalInterval;
            public byte Spare1;
            public byte Spare2;
            public byte Spare3;
            public int Spare4;
            public int Spare5;
            public int Spare6;
            public byte Backlight;
            public byte BacklightTimer;
            public byte SoundOnKeyClick;
            public byte SoundOnAlarm;
            public byte SoundOnThreshold;
            public byte SoundVolume;
            public byte Units;
            public byte Lock;
            public byte TimeFormat;
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte DateDOW;
            public short DateDOY;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
            public byte ClockSync;
            public short ReadingInterval;
            public byte SleepBetweenReadings;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string CalibrationGasId;
            public ushort CalibrationSPAN1;
            public byte CalibrationSPAN2Enabled;
            public ushort CalibrationSPAN2;
            public byte CalibrationRH;
            public byte CalibrationTEMP;
            public short CalibrationPRES;
            public short CalibrationFLOW;
            public byte ZeroOnPower;
            public byte ZeroMode;
            public byte SelectConfiguration;
            public byte Lamp;
            public byte Logfull;
            public byte Vibrate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxStartupTextLength)]
            public string StartupText;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuA;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public byte[] SoftMenuB;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxZones * 9)]
            public byte[] ZoneNames;
            public byte TWASTEL;
            public int EventThreshold;
            public byte LogMode;
            public byte AlarmLatchEnable;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasIdLength)]
            public string TigerSelectGasId;
            public short TigerSelectSPAN1;
            public int STELTime;
            public int TWATime;
            public short DLPAverage;
            public short DLPReadings;
        }

        /// <summary>
        /// Fills SoftMenuPark with every item (OnOff to Cal) that is in neither soft menu, in index
        /// order; the remaining slots are None.
        /// </summary>
        public void BuildParkedMenu()
        {
            // Next free slot in SoftMenuPark; the parked items are packed from slot 0 with no
            // gaps.
            int park = 0;
            for (SoftMenuItemSetting item = SoftMenuItemSetting.OnOff; item <= SoftMenuItemSetting.Cal; item++)
            {
                // Array.IndexOf gives -1 when the item is absent. If menu A holds Gas and Zero and
                // menu B holds Cal, the parked list starts OnOff, Datalog, HealthSafety,
                // Information, and so on in enum order.
                if (Array.IndexOf(SoftMenuA, item) < 0 && Array.IndexOf(SoftMenuB, item) < 0)
                    SoftMenuPark[park++] = item;
            }
            // Clearing the remaining slots to None removes parked items left over from an earlier
            // call.
            while (park < SoftMenuPark.Length)
                SoftMenuPark[park++] = SoftMenuItemSetting.None;
        }

        /// <summary>
        /// Reads a version 9 block: ConfigBlob8 with the calibration reminder after the version, so
        /// the reminder is taken and the rest is read as version 8 (FileVersion stays 9).
        /// </summary>
        private void SetBin9(byte[] settings)
        {
            ConfigBlob9 readConfig;
            try
            {
                // The whole block is decoded as ConfigBlob9 first only to get the reminder fields.
                // A failure here stops before SetBin8 runs, so no setting has been changed.
                readConfig = (ConfigBlob9)Global.RawDeserialize(settings, 0, typeof(ConfigBlob9));
            }
            catch (Exception ex)
            {
                log.Error("Failed to deserialize v9 config", ex);
                // The original exception is only logged; callers get a plain Exception carrying
                // just this message.
                throw new Exception("Invalid configuration settings");
            }

            byte[] version = new byte[4];
            // The 9 bytes are Version (4), CalReminderTime (4) and CalReminderConfig (1); a
            // 300-byte block leaves 291 bytes here.
            byte[] rest = new byte[settings.Length - 9];
            Buffer.BlockCopy(settings, 0, version, 0, 4);
            // Copying from offset 9 skips the reminder bytes at offsets 4 to 8, so the version
            // bytes followed by rest line up with the ConfigBlob8 layout.
            Buffer.BlockCopy(settings, 9, rest, 0, rest.Length);
            SetBin8(CombineByteArrays(version, rest));

            // The reminder values come from the struct decoded at the start, because the block
            // handed to SetBin8 no longer holds them.
            CalReminderTime = readConfig.CalReminderTime;
            _CalReminderConfig = readConfig.CalReminderConfig;
        }

        /// <summary>
        /// Reads a version 8 block with the mappings of SetBin10, without the version 10 prefix and
        /// the alarm override.
        /// </summary>
        private void SetBin8(byte[] settings)
        {
            ConfigBlob8 readConfig = new ConfigBlob8();

            log.Debug("SetBin8 source array size " + settings.Length.ToString());

            // The struct size is only written to the console and debug log, next to the source
            // length logged above, so a mismatch with the block shows in the output.
            int sizeNeeded = Marshal.SizeOf(readConfig);
            Console.WriteLine(sizeNeeded.ToString());

            log.Debug("SetBin8 blob size " + sizeNeeded.ToString());

            try
            {
                // Any exception from RawDeserialize is logged and replaced by a plain Exception
                // with a fixed message, so no property has been set when decoding fails.
                readConfig = (ConfigBlob8)Global.RawDeserialize(settings,
                                                                 0,
                                                                 typeof(ConfigBlob8));
            }
            catch(Exception ex)
            {
                log.Error("Failed to deserialize v8 config", ex);
                throw new Exception("Invalid configuration settings");
            }

            // When called from SetBin9 these are the version 9 block's own first four bytes.
            FileVersion = readConfig.Version;

            // Each byte is mapped by hand instead of cast, because stored values and enum ordinals
            // differ for some settings (here byte 2 means Ambient) and unlisted values must become
            // Unknown.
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

            // The timer value is kept as the raw byte, with no scaling.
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

            // Lock and SleepOnComms share this byte; see the bit meanings on the Lock field of the
            // layout.
            if ((readConfig.Lock & 0x0001) == 1)
            {
                Lock = LockSetting.On;
            }
            else
            {
                Lock = LockSetting.Off;
            }

            // Bit 1 set turns SleepOnComms off, so an instrument that leaves the bit clear reads
            // as On.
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
                // The year byte is an offset from 2000. A stored date the constructor rejects,
                // such as month 0 or day 31 in a 30-day month, throws ArgumentOutOfRangeException
                // and falls back to the value in the catch.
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

            // Stored 1 and 2 both become On; any value above 2 gives Unknown.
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

            // The reading interval is copied as stored, with no range check.
            ReadingIntervalValue = readConfig.ReadingInterval;

            // The same byte is tested with four masks in turn. For 0x15 (bits 0, 2 and 4) the
            // result is sleep On, auto log start Off, Fahrenheit and Average.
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

            // Bit 1 of the shared byte, so the cases are 0 and 2 rather than 0 and 1.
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

            // Bit 2 of the shared byte; the two cases cover every result, so TemperatureUnits is
            // always C or F after this.
            switch (readConfig.SleepBetweenReadings & 0x04)
            {
                case 0:
                    TemperatureUnits = TemperatureUnitsSetting.C;
                    break;
                case 4:
                    TemperatureUnits = TemperatureUnitsSetting.F;
                    break;
            }

            // Bits 4 and 5 can also be 0x30, which the default case reads as Single, like 0x00.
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

            // The gas id and the calibration values are copied unchanged; the spans are unsigned
            // in this layout.
            CalibrationGasId = readConfig.CalibrationGasId;
            CalibrationSPAN1 = readConfig.CalibrationSPAN1;
            CalibrationSPAN2 = readConfig.CalibrationSPAN2;
            CalibrationRH = readConfig.CalibrationRH;
            CalibrationTEMP = readConfig.CalibrationTEMP;
            CalibrationPRES = readConfig.CalibrationPRES;
            CalibrationFLOW = readConfig.CalibrationFLOW;

            // Bit 0 of this byte enables SPAN2, and bit 1 below switches zeroing on the carbon
            // canister.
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

            // The SelectConfiguration byte is kept as stored, with no mapping.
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

            // The menu size depends on FirmwareVersion as it stands when the block is decoded,
            // which changes how many of the 15 stored bytes per menu are read.
            MaxItemsPerSoftMenu = 12;
            if(FirmwareVersion >= new Version(0,8,3))
            {
                MaxItemsPerSoftMenu = 14;
            }

            // Fresh arrays are made on each decode, so their length always matches
            // MaxItemsPerSoftMenu.
            SoftMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
            SoftMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                // Stored bytes past MaxItemsPerSoftMenu in the 15-byte field are ignored.
                SoftMenuA[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuA[i]);
            }

            for (int i = 0; i < MaxItemsPerSoftMenu; i++)
            {
                SoftMenuB[i] = SoftMenuItemSettingFromFirmwareIndex(readConfig.SoftMenuB[i]);
            }

            // The parked list is derived from both menus, so it must be rebuilt after both are
            // filled.
            BuildParkedMenu();

            for (int i = 0; i < MaxZones; i++)
            {
                // Zone 2 is read from byte 18. Trim('\0') strips the NUL padding from both ends,
                // so an all-NUL slot gives an empty name.
                ZoneName[i] = Encoding.ASCII.GetString(readConfig.ZoneNames,
                                                       i * 9,
                                                       MaxZoneNameLength).Trim('\0');
            }

            // Only the low four bits choose the standard. A byte of 0x13 gives NIOSH here, and its
            // bit 4 turns TigerSelect STEL on below.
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
                case 2:
                    LogMode = LogModeSetting.DataLogPlus;
                    break;
                default:
                    LogMode = LogModeSetting.Unknown;
                    break;
            }

            // The event threshold is copied as stored, with no range check.
            EventThreshold = readConfig.EventThreshold;

            // Only a stored 0 turns the latch off; every other byte value reads as enabled.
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

            // The TigerSelect gas id and its SPAN1 are copied unchanged.
            TigerSelectGasId = readConfig.TigerSelectGasId;

            TigerSelectSPAN1 = readConfig.TigerSelectSPAN1;

            // Integer division truncates: 900 seconds gives 15 minutes and 28800 seconds gives 8
            // hours, while 899 seconds gives 14.
            STELTime = readConfig.STELTime / 60;
            TWATime = readConfig.TWATime / (60 * 60);

            // Results outside 1 to 60 minutes for STEL, or 1 to 24 hours for TWA, including 0 from
            // an empty field, are replaced by 15 minutes and 8 hours.
            if (STELTime < 1 || STELTime > 60)
            {
                STELTime = 15;
            }

            if (TWATime < 1 || TWATime > 24)
            {
                TWATime = 8;
            }

            // The DataLogPlus reading count and average are copied unchanged.
            DLPReadings = readConfig.DLPReadings;
            DLPAverage = readConfig.DLPAverage;
        }
    }
}
