using System;
using System.Runtime.InteropServices;
using log4net;

namespace Tiger
{
    /// <summary>
    /// The setting enums and the binary configuration layouts (one per file version) that the
    /// GetBin writers fill and the SetBin readers decode.
    /// </summary>
    public partial class Config
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Config));

        public enum BacklightSetting { Off, On, Timed, Ambient, Unknown }
        public enum SoundOnKeySetting { Off, On, Unknown }
        public enum SoundOnAlarmSetting { Off, On, Unknown }
        public enum SoundOnThresholdSetting { Off, On, Unknown }
        public enum UnitsSetting { PPM, PPB, MGPM3, UGPM3, Unknown }
        public enum LockSetting { Off, On }
        public enum PeakHoldSetting { }
        public enum TimeFormatSetting { H12, H24, Unknown }
        public enum ClockSyncSetting { Off, On, User, Unknown }
        public enum SleepBetweenReadingsSetting { Off, On, Unknown }
        public enum AutoLogStartSetting { Off, On, Unknown }
        public enum TemperatureUnitsSetting { C, F, Unknown }
        public enum RecordModeSetting { Single, Average, Maximum, Unknown }
        public enum CalibrationSPAN2EnabledSetting { Off, On }
        public enum ZeroOnCarbonCanisterSetting { Off, On, Unknown }
        public enum ZeroOnPowerSetting { Off, On, Unknown }
        public enum ZeroSetting { Off, Tracking, Unknown }
        public enum LampSetting { L8p4or10p0, L9p8, L10p6, L11p7, Unknown }
        public enum LogfullSetting { Alarm, Overwrite, Unknown }
        public enum VibrateSetting { Off, On, Unknown }
        public enum TWASTELSetting { EH40, OSHA, NIOSH, VME, AGW, Unknown }
        public enum TigerSelectSTEL { Off, On }
        public enum LogModeSetting { Normal, Event, DataLogPlus, Unknown }

        /// <summary>
        /// In firmware index order (SoftMenuItemSettingToFirmwareIndex); None is the zero value,
        /// so a menu slot never set reads as None.
        /// </summary>
        public enum SoftMenuItemSetting
        {
            None, OnOff, Datalog, Gas, HealthSafety, Information, Options, Sleep, Zero, Zone, Multilog,
            PeakHold, Average, TigerSelect, StealthMode, TacMode, Cal, Unknown
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct ConfigBlob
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
        }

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
            public int STELTime;
            public int TWATime;
        }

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
    }
}
