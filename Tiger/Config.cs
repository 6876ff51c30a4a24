/*
 * Holds one Tiger logger's settings in memory and turns them into a binary image for the file
 * version in use. GetBin reads FileVersion and hands off to a version-specific writer that lives
 * in another part of this partial class. Many setters check their input and store a default or a
 * limit when it is out of range. Some settings share one packed field: the backlight timer and the
 * USB protocol share a byte, and three calibration-reminder settings share another. Set
 * FileVersion before CalibrationSPAN1, because that setter picks its allowed range from the
 * current FileVersion.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;
using log4net;

namespace Tiger
{
    public partial class Config
    {
        /// <summary>
        /// Sets the length of the ZoneName array; the constructor fills all 128 slots with empty
        /// strings.
        /// </summary>
        public const int MaxZones = 128;
        public const int MaxZoneNameLength = 8;
        /// <summary>
        /// The constructor also uses this value as the length of the park soft menu array, so that
        /// array has 20 entries.
        /// </summary>
        public const int MaxStartupTextLength = 20;
        public const int MaxGasIdLength = 25;     //max gas id length (containing terminating null)
        public const int MaxGasIdLength3 = 79; //max gas id length (containing terminating null)
        /// <summary>
        /// The constructor applies these defaults, and several checking setters store them when a
        /// value is out of range. DefaultCalibrationSPAN2 is only used by the constructor, because
        /// the CalibrationSPAN2 setter stores its minimum instead.
        /// </summary>
        private const int DefaultBacklightTimer = 5;
        private const int DefaultSoundVolume = 100;
        private const int DefaultReadingInterval = 150;
        private const int DefaultCalibrationSPAN1 = 95;
        private const int DefaultCalibrationSPAN2 = 1000;
        private const int DefaultCalibrationRH = 50;
        private const int DefaultCalibrationTEMP = 25;
        private const int DefaultCalibrationPRES = 800;
        private const int DefaultCalibrationFLOW = 0;
        /// <summary>
        /// The constructor applies this value directly; TigerSelectSPAN1 has no range check.
        /// </summary>
        private const int DefaultTigerSelectSPAN1 = 5;
        /// <summary>
        /// The constructor sets this to 12 and uses it to size SoftMenuA and SoftMenuB. Changing it
        /// later does not resize arrays that already exist.
        /// </summary>
        public int MaxItemsPerSoftMenu = 12;

        /// <summary>
        /// The constructor turns this flag off; Deadband stores any unsigned value as given.
        /// </summary>
        private bool _EnableDeadband;
        private UInt32 _Deadband;

        public bool EnableDeadband
        {
            get => _EnableDeadband;
            set => _EnableDeadband = value;
        }

        public UInt32 Deadband
        { 
            get => _Deadband;
            set => _Deadband = value;
        
        }


        /// <summary>
        /// Decomposed Alarm Data. The first Byte is now the Alarm Type. 
        /// </summary>
        public byte[] AlarmData { get; set; }

        /// <summary>
        /// Lower Alarm Data. Decomposed into Double.
        /// </summary>
        public double LowerAlarm { get; set; }

        /// <summary>
        /// Upper Alarm Data. Decomposed into Double.
        /// </summary>
        public double UpperAlarm { get; set; }

        /// <summary>
        /// Used to Override a Custom Gas Alarm with the higher of the gas limits.
        /// </summary>
        public bool OverrideAlarm { get; set; }

        public AutoLogStartSetting AutoLogStart { get; set; }

        public TemperatureUnitsSetting TemperatureUnits { get; set; }

        public RecordModeSetting RecordMode { get; set; }

        public Version FirmwareVersion { get; set; }

        private short _DLPReadings;
        public short DLPReadings
        {
            get => _DLPReadings;
            set => _DLPReadings = value;
        }

        private short _DLPAverage;
        public short DLPAverage
        {
            get => _DLPAverage;
            set => _DLPAverage = value;
        }

        private int _TWATime;
        public int TWATime
        {
            get => _TWATime;
            set => _TWATime = value;
        }

        private int _STELTime;
        public int STELTime
        {
            get => _STELTime;
            set => _STELTime = value;
        }

        private string _TigerSelectGasId;
        public string TigerSelectGasId
        {
            get => _TigerSelectGasId;
            set => _TigerSelectGasId = value;
        }
        private int _TigerSelectSPAN1;
        public int TigerSelectSPAN1
        {
            get => _TigerSelectSPAN1;
            set => _TigerSelectSPAN1 = value;
        }
        /// <summary>
        /// The field starts true and the constructor sets it true again, so a new Config always
        /// latches alarms.
        /// </summary>
        private bool _alarmlatchenable = true;
        public bool AlarmLatchEnable
        {
            get => _alarmlatchenable;
            set => _alarmlatchenable = value;
        }

        private int _eventThreshold;
        public int EventThreshold
        {
            get => _eventThreshold;
            set => _eventThreshold = value;
        }

        private LogModeSetting _LogModeSetting;
        public LogModeSetting LogMode
        {
            get => _LogModeSetting;
            set => _LogModeSetting = value;
        }

        private int _fileVersion;
        public int FileVersion
        {
            get => _fileVersion;
            set => _fileVersion = value;
        }

        /// <summary>
        /// The constructor sets this to 30; no accessor for it appears in this part of the class.
        /// </summary>
        private byte _CalInterval;

        private int _CalReminderTime;
        public int CalReminderTime
        {
            get => _CalReminderTime;
            set => _CalReminderTime = value;
        }
        /// <summary>
        /// Packed bit field: bit 0 is the reminder enable, bit 1 is the reminder type, and bits 2–3
        /// are the interval units. For example 0x0B reads as enabled, type set and units 2.
        /// </summary>
        private byte _CalReminderConfig;

        public bool CalReminderEnable
        {
            // Reads bit 0; the setter sets it with an OR or clears it with the mask 0xFE and
            // leaves the other bits alone.
            get => (_CalReminderConfig & 0x1) == 0x1;
            set
            {
                if (value == true)
                    _CalReminderConfig |= 0x1;
                else
                    _CalReminderConfig &= 0xFE;
            }
        }
        public bool CalReminderType
        {
            // Reads bit 1; the setter clears it with 0xFD, so bit 0 and the unit bits stay as they
            // are.
            get => (_CalReminderConfig & 0x2) == 0x2;
            set
            {
                if (value == true)
                    _CalReminderConfig |= 0x2;
                else
                    _CalReminderConfig &= 0xFD;
            }
        }

        public int CalReminderIntervalUnits
        {
            // Shifts right by two and keeps two bits, so the result is always between 0 and 3.
            get => (_CalReminderConfig >> 2) & 0x03;
            set
            {
                // Keeps only the low two bits of the input, so 5 is stored as 1.
                value &= 0x3;
                value <<= 2;
                // Keeps only bits 0 and 1 of the stored byte before OR-ing in the new units. From
                // 0x03 with value 3 this gives 0x03 | 0x0C = 0x0F.
                _CalReminderConfig &= 0x3;
                _CalReminderConfig |= (byte)value;
            }
        }


        private BacklightSetting _backlightSetting;
        public BacklightSetting Backlight
        {
            get => _backlightSetting;
            set => _backlightSetting = value;
        }
                                         

        /// <summary>
        /// Shared byte: bits 0–5 hold the backlight timer and bit 7 holds USBProtocol, so both
        /// properties mask around each other's bits.
        /// </summary>
        private int _backlightTimerValue;
        public int BacklightTimer
        {
            get => _backlightTimerValue & 0x3f; // Mask off upper bits (bit 7 is USB Protocol setting)
            set
            {
                // Keeps bits 6 and 7, which protects the USB protocol bit, then writes the timer
                // clamped to 1..30. An input of 0 stores 1 and an input of 45 stores 30.
                _backlightTimerValue &= 0xC0;
                if (value < 1)
                    _backlightTimerValue |= 0x01;
                else if (value > 30)
                    _backlightTimerValue |= 30;
                else
                    _backlightTimerValue |= value;
            }
        }

        public int ElectrodeStack { get; set; }

        /// <summary>
        /// 0 - Legacy Mode, 1 - GastoolP Mode
        /// </summary>

        public int USBProtocol
        {
            // Reads bit 7 of the shared backlight byte; 0x85 reads as protocol 1 with a backlight
            // timer of 5.
            get => ((_backlightTimerValue >> 7) & 0x01);
            set
            {
                // Clears bit 7 and keeps the timer bits, then ORs in the value shifted to bit 7. A
                // value of 1 sets the bit and 0 leaves it clear.
                _backlightTimerValue &= 0x7F;
                _backlightTimerValue |= (value << 7);
            }
        }


        private SoundOnKeySetting _soundOnKeySetting;
        public SoundOnKeySetting SoundOnKey
        {
            get => _soundOnKeySetting;
            set => _soundOnKeySetting = value;
        }


        private SoundOnAlarmSetting _soundOnAlarmSetting;
        public SoundOnAlarmSetting SoundOnAlarm
        {
            get => _soundOnAlarmSetting;
            set => _soundOnAlarmSetting = value;
        }

        private SoundOnThresholdSetting _soundOnThresholdSetting;
        public SoundOnThresholdSetting SoundOnThreshold
        {
            get => _soundOnThresholdSetting;
            set => _soundOnThresholdSetting = value;
        }

        private int _soundVolume;
        public int SoundVolume
        {
            get => _soundVolume;
            set
            {
                // Values from 0 to 255 are stored; anything else, such as -1 or 300, becomes 100.
                if (value >= 0 && value <= 255)
                    _soundVolume = value;
                else
                    _soundVolume = DefaultSoundVolume;
            }
        }

        private UnitsSetting _unitsSetting;
        public UnitsSetting Units
        {
            get => _unitsSetting;
            set => _unitsSetting = value;
        }

        private LockSetting _lockSetting;
        public LockSetting Lock
        {
            get => _lockSetting;
            set => _lockSetting = value;
        }

        /// <summary>
        /// Starts On, and the constructor assigns On again.
        /// </summary>
        private LockSetting _sleepOnComms = LockSetting.On;
        public LockSetting SleepOnComms
        {
            get => _sleepOnComms;
            set => _sleepOnComms = value;
        }

        private PeakHoldSetting _peakHoldSetting;
        public PeakHoldSetting PeakHold
        {
            get => _peakHoldSetting;
            set => _peakHoldSetting = value;
        }

        private TimeFormatSetting _timeFormatSetting;
        public TimeFormatSetting TimeFormat
        {
            get => _timeFormatSetting;
            set => _timeFormatSetting = value;
        }

        /// <summary>
        /// Captured in local time when the Config is created. TimeValue and DateValue each replace
        /// only their own half of it.
        /// </summary>
        private DateTime _dateTimeValue = DateTime.Now;
        public DateTime DateTimeValue
        {
            get => _dateTimeValue;
            set => _dateTimeValue = value;
        }

        public DateTime TimeValue
        {
            get => _dateTimeValue;
            // Keeps the stored date and takes hour, minute and second from the value, so
            // milliseconds are dropped. A stored 2001-05-04 10:00:00 set with 14:30:15 becomes
            // 2001-05-04 14:30:15.
            set => _dateTimeValue = new DateTime(_dateTimeValue.Year, _dateTimeValue.Month, _dateTimeValue.Day,
                            value.Hour, value.Minute, value.Second);
        }

        public DateTime DateValue
        {
            get => _dateTimeValue;
            // Keeps the stored time of day and takes year, month and day from the value.
            // Milliseconds are dropped here as well.
            set => _dateTimeValue = new DateTime(value.Year, value.Month, value.Day,
                            _dateTimeValue.Hour, _dateTimeValue.Minute, _dateTimeValue.Second);
        }

        private ClockSyncSetting _clockSyncSetting;
        public ClockSyncSetting ClockSync
        {
            get => _clockSyncSetting;
            set => _clockSyncSetting = value;
        }

        private int _readingIntervalValue;
        public int ReadingIntervalValue
        {
            get => _readingIntervalValue;
            set
            {
                // Accepts 0 to 3599; anything outside that range stores the default of 150.
                if (value >= 0 && value <= 3599)
                    _readingIntervalValue = value;
                else
                    _readingIntervalValue = DefaultReadingInterval;
            }
        }

        private SleepBetweenReadingsSetting _sleepBetweenReadingsSetting;
        public SleepBetweenReadingsSetting SleepBetweenReadings
        {
            get => _sleepBetweenReadingsSetting;
            set => _sleepBetweenReadingsSetting = value;
        }

        /// <summary>
        /// Starts with MaxZones slots. The setter replaces the whole array, so the new length is
        /// whatever the caller passes.
        /// </summary>
        private string[] _zoneName = new string[Config.MaxZones];
        public string[] ZoneName
        {
            get => _zoneName;
            set => _zoneName = value;
        }

        private string _calibrationGasId;
        public string CalibrationGasId
        {
            get => _calibrationGasId;
            set => _calibrationGasId = value;
        }
        private int _calibrationSPAN1Value;
        public int CalibrationSPAN1
        {
            get => _calibrationSPAN1Value;
            set
            {
                int Max, Min;
                // The allowed range depends on FileVersion at the moment of assignment. Above
                // version 6 it is 10..55000, otherwise 1..1100. Changing FileVersion later does
                // not recheck a value already stored.
                if (FileVersion > 6)
                {
                    Max = 55000;
                    Min = 10;
                }
                else
                {
                    Max = 1100;
                    Min = 1;
                }
                // Out-of-range values store 95. For example, 20000 is kept under version 8, but
                // under version 5 it becomes 95.
                if (value >= Min && value <= Max)
                    _calibrationSPAN1Value = value;
                else
                    _calibrationSPAN1Value = DefaultCalibrationSPAN1;
            }
        }

        private CalibrationSPAN2EnabledSetting _calibrationSPAN2Enabled;
        public CalibrationSPAN2EnabledSetting CalibrationSPAN2Enabled
        {
            get => _calibrationSPAN2Enabled;
            set => _calibrationSPAN2Enabled = value;
        }
        private ZeroOnCarbonCanisterSetting _zeroOnCarbonCanister;
        public ZeroOnCarbonCanisterSetting ZeroOnCarbonCanister
        {
            get => _zeroOnCarbonCanister;
            set => _zeroOnCarbonCanister = value;
        }

        private int _calibrationSPAN2Value;
        public int CalibrationSPAN2
        {
            get => _calibrationSPAN2Value;
            set
            {
                int Max, Min;
                // Both branches give the same range, 900..11000.
                if (FileVersion > 6)
                {
                    Max = 11000;
                    Min = 900;
                }
                else
                {
                    Max = 11000;
                    Min = 900;
                }
                // Out-of-range values store the minimum, 900, not DefaultCalibrationSPAN2. For
                // example, 500 becomes 900.
                if (value >= Min && value <= Max)
                    _calibrationSPAN2Value = value;
                else
                    _calibrationSPAN2Value = Min;
            }
        }

        private int _calibrationRHValue;
        public int CalibrationRH
        {
            get => _calibrationRHValue;
            set
            {
                // Accepts 0 to 100; anything else stores 50.
                if (value >= 0 && value <= 100)
                    _calibrationRHValue = value;
                else
                    _calibrationRHValue = DefaultCalibrationRH;
            }
        }

        private int _calibrationTEMPValue;
        public int CalibrationTEMP
        {
            get => _calibrationTEMPValue;
            set
            {
                // Accepts 10 to 40; anything else stores 25.
                if (value >= 10 && value <= 40)
                    _calibrationTEMPValue = value;
                else
                    _calibrationTEMPValue = DefaultCalibrationTEMP;
            }
        }

        private int _calibrationPRESValue;
        public int CalibrationPRES
        {
            get => _calibrationPRESValue;
            set
            {
                // Accepts 600 to 1100; anything else stores 800.
                if (value >= 600 && value <= 1100)
                    _calibrationPRESValue = value;
                else
                    _calibrationPRESValue = DefaultCalibrationPRES;
            }
        }
        private int _calibrationFLOWValue;
        public int CalibrationFLOW
        {
            get => _calibrationFLOWValue;
            set
            {
                // Accepts 0 to 1000; anything else stores 0.
                if (value >= 0 && value <= 1000)
                    _calibrationFLOWValue = value;
                else
                    _calibrationFLOWValue = DefaultCalibrationFLOW;
            }
        }

        private ZeroOnPowerSetting _zeroOnPowerSetting;
        public ZeroOnPowerSetting ZeroOnPower
        {
            get => _zeroOnPowerSetting;
            set => _zeroOnPowerSetting = value;
        }

        private ZeroSetting _zeroSetting;
        public ZeroSetting Zero
        {
            get => _zeroSetting;
            set => _zeroSetting = value;
        }

        private int _selectConfiguration;
        public int SelectConfiguration
        {
            get => _selectConfiguration;
            set => _selectConfiguration = value;
        }

        /// <summary>
        /// Starts Off; no accessor for it appears in this part of the class.
        /// </summary>
        private LockSetting _selectMode = LockSetting.Off;

        private LampSetting _lampSetting;
        public LampSetting Lamp
        {
            get => _lampSetting;
            set => _lampSetting = value;
        }

        private LogfullSetting _logfullSetting;
        public LogfullSetting Logfull
        {
            get => _logfullSetting;
            set => _logfullSetting = value;
        }

        private VibrateSetting _vibrateSetting;
        public VibrateSetting Vibrate
        {
            get => _vibrateSetting;
            set => _vibrateSetting = value;
        }

        private const string DefaultStartupText = "";
        private string _startupText;
        public string StartupText
        {
            get => _startupText;
            set => _startupText = value;
        }

        /// <summary>
        /// Defined as an array of 12 since that is the max it could ever be, but the firmware may expect a
        /// different number and in particular may lack features supported here. It is only during the writing
        /// of this structure into the data and cfg file(s) on a logger formated for firmware 7+ that MaxItemsPerSoftMenu is used.
        /// This property should not be added to in another Load method.
        /// </summary>
        private SoftMenuItemSetting[] _softMenuA;
        public SoftMenuItemSetting[] SoftMenuA
        {
            get => _softMenuA;
            set => _softMenuA = value;
        }

        /// <summary>
        /// Defined as an array of 12 since that is the max it could ever be, but the firmware may expect a
        /// different number and in particular may lack features supported here. It is only during the writing
        /// of this structure into the data and cfg file(s) on a logger formated for firmware 7+ that MaxItemsPerSoftMenu is used.
        /// This property should not be added to in another Load method.
        /// </summary>
        private SoftMenuItemSetting[] _softMenuB;
        public SoftMenuItemSetting[] SoftMenuB
        {
            get => _softMenuB;
            set => _softMenuB = value;
        }

        /// <summary>
        /// Defined as an array of 12 since that is the max it could ever be, but the firmware may expect a
        /// different number and in particular may lack features supported here. It is only during the writing
        /// of this structure into the data and cfg file(s) on a logger formated for firmware 7+ that MaxItemsPerSoftMenu is used.
        /// This property should not be added to in another Load method.
        /// </summary>
        private SoftMenuItemSetting[] _softMenuPark;
        public SoftMenuItemSetting[] SoftMenuPark
        {
            get => _softMenuPark;
            set => _softMenuPark = value;
        }

        private TigerSelectSTEL _TigerSelectStelSetting;
        public TigerSelectSTEL TigerSelectSTELSetting
        {
            get => _TigerSelectStelSetting;
            set => _TigerSelectStelSetting = value;
        }
        private TWASTELSetting _TWASTELSetting;
        public TWASTELSetting TwaStel
        {
            get => _TWASTELSetting;
            set => _TWASTELSetting = value;
        }
        /// <summary>
        /// Copies a marshalable structure into a new byte array of length Marshal.SizeOf(obj). It
        /// does this by placing the structure in unmanaged memory and copying it back out. The
        /// array holds the structure's unmanaged layout.
        /// </summary>
        public byte[] StructureToByteArray(object obj)
        {
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            IntPtr ptr = Marshal.AllocHGlobal(len);
            // The structure has to be in unmanaged memory before Marshal.Copy can move its bytes
            // into the managed array.
            Marshal.StructureToPtr(obj, ptr, true);
            Marshal.Copy(ptr, arr, 0, len);
            // Frees the block after copying; the returned array does not depend on it.
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// The reverse of StructureToByteArray. It reads Marshal.SizeOf(obj) bytes from the start
        /// of the array and replaces obj with a new structure of the same runtime type. The array
        /// must hold at least that many bytes, or Marshal.Copy throws.
        /// </summary>
        private static void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);
            IntPtr i = Marshal.AllocHGlobal(len);
            try
            {
                Marshal.Copy(bytearray, 0, i, len);
                // Assigns a newly created object through the ref parameter, so the caller's
                // variable ends up holding a new instance.
                obj = Marshal.PtrToStructure(i, obj.GetType());
            }
            finally
            {
                // The unmanaged block is freed even if the copy or the conversion throws.
                Marshal.FreeHGlobal(i);
            }
        }

        /// <summary>
        /// Returns a new array with all of a followed by all of b. Joining a 3-byte and a 2-byte
        /// array gives 5 bytes, with b starting at index 3.
        /// </summary>
        private byte[] CombineByteArrays(byte[] a, byte[] b)
        {
            byte[] combined = new byte[a.Length + b.Length];
            System.Buffer.BlockCopy(a, 0, combined, 0, a.Length);
            System.Buffer.BlockCopy(b, 0, combined, a.Length, b.Length);
            return combined;
        }

        /// <summary>
        /// Maps a soft menu enum value to the index stored in the firmware data, from 0 to 16. Any
        /// value not listed, including Unknown, maps to 0, the same as None. This must stay the
        /// exact inverse of SoftMenuItemSettingFromFirmwareIndex.
        /// </summary>
        public int SoftMenuItemSettingToFirmwareIndex(SoftMenuItemSetting setting)
        {
            switch (setting)
            {
                case SoftMenuItemSetting.None: return 0;
                case SoftMenuItemSetting.OnOff: return 1;
                case SoftMenuItemSetting.Datalog: return 2;
                case SoftMenuItemSetting.Gas: return 3;
                case SoftMenuItemSetting.HealthSafety: return 4;
                case SoftMenuItemSetting.Information: return 5;
                case SoftMenuItemSetting.Options: return 6;
                case SoftMenuItemSetting.Sleep: return 7;
                case SoftMenuItemSetting.Zero: return 8;
                case SoftMenuItemSetting.Zone: return 9;
                case SoftMenuItemSetting.Multilog: return 10;
                case SoftMenuItemSetting.PeakHold: return 11;
                case SoftMenuItemSetting.Average: return 12;
                case SoftMenuItemSetting.TigerSelect: return 13;
                case SoftMenuItemSetting.StealthMode: return 14;
                case SoftMenuItemSetting.TacMode: return 15;
                case SoftMenuItemSetting.Cal: return 16;
            }
            return 0;
        }

        /// <summary>
        /// Converts a firmware byte back into an enum value. Bytes 0–16 map one-to-one, and any
        /// other byte, such as 17 or 255, becomes Unknown. Adding a menu item means updating both
        /// switches.
        /// </summary>
        public SoftMenuItemSetting SoftMenuItemSettingFromFirmwareIndex(byte setting)
        {
            switch (setting)
            {
                case 0: return SoftMenuItemSetting.None;
                case 1: return SoftMenuItemSetting.OnOff;
                case 2: return SoftMenuItemSetting.Datalog;
                case 3: return SoftMenuItemSetting.Gas;
                case 4: return SoftMenuItemSetting.HealthSafety;
                case 5: return SoftMenuItemSetting.Information;
                case 6: return SoftMenuItemSetting.Options;
                case 7: return SoftMenuItemSetting.Sleep;
                case 8: return SoftMenuItemSetting.Zero;
                case 9: return SoftMenuItemSetting.Zone;
                case 10: return SoftMenuItemSetting.Multilog;
                case 11: return SoftMenuItemSetting.PeakHold;
                case 12: return SoftMenuItemSetting.Average;
                case 13: return SoftMenuItemSetting.TigerSelect;
                case 14: return SoftMenuItemSetting.StealthMode;
                case 15: return SoftMenuItemSetting.TacMode;
                case 16: return SoftMenuItemSetting.Cal;
            }

            return SoftMenuItemSetting.Unknown;
        }

        public Config()
        {
            // FileVersion is set first because the CalibrationSPAN1 setter below reads it. Version
            // 1 gives the 1..1100 range, which the default of 95 fits.
            FileVersion = 1;
            // Goes through the setter, so the clamp keeps the USB protocol bit clear and stores a
            // timer of 5.
            BacklightTimer = DefaultBacklightTimer;
            SoundVolume = DefaultSoundVolume;
            ReadingIntervalValue = DefaultReadingInterval;
            AlarmLatchEnable = true;

            // Replaces the null entries of the new array with empty strings, so every zone name
            // can be read without a null check.
            for (var i = 0; i < Config.MaxZones; i++)
                ZoneName[i] = "";

            CalibrationSPAN1 = DefaultCalibrationSPAN1;
            // 1000 is within the setter's 900..11000 range, so it is stored as given.
            CalibrationSPAN2 = DefaultCalibrationSPAN2;
            // Stores 10, which is within range, rather than DefaultCalibrationRH. The value 50
            // only appears when an out-of-range value is assigned later.
            CalibrationRH = 10;
            CalibrationTEMP = DefaultCalibrationTEMP;
            CalibrationPRES = DefaultCalibrationPRES;
            CalibrationFLOW = DefaultCalibrationFLOW;
            TigerSelectSPAN1 = DefaultTigerSelectSPAN1;
            StartupText = DefaultStartupText;
            MaxItemsPerSoftMenu = 12;

            // SoftMenuA and SoftMenuB get MaxItemsPerSoftMenu entries, 12 here; the park menu gets
            // MaxStartupTextLength, 20, entries.
            _softMenuA = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
            _softMenuB = new SoftMenuItemSetting[MaxItemsPerSoftMenu];
            _softMenuPark = new SoftMenuItemSetting[MaxStartupTextLength];

            // Fills only the first nine slots; any later slots keep the enum's zero value.
            _softMenuA[0] = SoftMenuItemSetting.Information;
            _softMenuA[1] = SoftMenuItemSetting.Zone;
            _softMenuA[2] = SoftMenuItemSetting.HealthSafety;
            _softMenuA[3] = SoftMenuItemSetting.Gas;
            _softMenuA[4] = SoftMenuItemSetting.Multilog;
            _softMenuA[5] = SoftMenuItemSetting.TigerSelect;
            _softMenuA[6] = SoftMenuItemSetting.None;
            _softMenuA[7] = SoftMenuItemSetting.None;
            _softMenuA[8] = SoftMenuItemSetting.None;

            // The B menu has its own default items in the same nine slots; any later slots keep
            // the enum's zero value.
            _softMenuB[0] = SoftMenuItemSetting.Sleep;
            _softMenuB[1] = SoftMenuItemSetting.Zero;
            _softMenuB[2] = SoftMenuItemSetting.Datalog;
            _softMenuB[3] = SoftMenuItemSetting.Options;
            _softMenuB[4] = SoftMenuItemSetting.PeakHold;
            _softMenuB[5] = SoftMenuItemSetting.Average;
            _softMenuB[6] = SoftMenuItemSetting.None;
            _softMenuB[7] = SoftMenuItemSetting.None;
            _softMenuB[8] = SoftMenuItemSetting.None;

            // The park menu starts with its first nine slots set to None; its remaining slots keep
            // the enum's zero value.
            _softMenuPark[0] = SoftMenuItemSetting.None;
            _softMenuPark[1] = SoftMenuItemSetting.None;
            _softMenuPark[2] = SoftMenuItemSetting.None;
            _softMenuPark[3] = SoftMenuItemSetting.None;
            _softMenuPark[4] = SoftMenuItemSetting.None;
            _softMenuPark[5] = SoftMenuItemSetting.None;
            _softMenuPark[6] = SoftMenuItemSetting.None;
            _softMenuPark[7] = SoftMenuItemSetting.None;
            _softMenuPark[8] = SoftMenuItemSetting.None;

            _sleepOnComms = LockSetting.On;
            EnableDeadband = false;
            // The private cal interval field starts at 30.
            _CalInterval = 30;
        }

        /// <summary>
        /// Builds the binary settings image for the current FileVersion by handing off to a
        /// version-specific writer. It returns null if that writer throws, so callers must check
        /// for null before using the result.
        /// </summary>
        public byte[] GetBin()
        {
            log.Debug("GetBin FileVersion: " + FileVersion.ToString());
            // AlarmData is cleared first so no alarm bytes from an earlier call carry into this
            // one.
            AlarmData = null;
            try
            {
                // Checks from version 10 downward. The first match returns, so the missing else
                // before the version 9 test does not change the result.
                if (FileVersion == 10)
                {
                    return GetBin10();
                }
                if (FileVersion == 9)
                {
                    return GetBin9();
                }
                else if (FileVersion == 8)
                {
                    return GetBin8();
                }
                else if (FileVersion == 7 || FileVersion == 6)
                {
                    return GetBin6();
                }
                else if (FileVersion == 5)
                {
                    return GetBin5();
                }
                else if (FileVersion == 4)
                {
                    return GetBin4();
                }
                else if (FileVersion == 3)
                {
                    return GetBin3();
                }
                else
                {
                    // Every version not matched above goes to GetBin1. That includes 1, 2 and any
                    // value outside 3..10, such as 0 or 11.
                    return GetBin1();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the writers is logged as fatal instead of being rethrown; the
                // method then reaches the null return below.
                log.Fatal("Exception in GetBin " + ex.Message, ex);
            }
            return null;

        }
    }
}
