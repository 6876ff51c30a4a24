/*
 * Wraps one gas instrument: each operation either talks to the device through T1Dll or, when
 * offline, reads the copy cached in per-serial files under Folders, and keeps the raw bytes in
 * public buffers. Most operations come in three parts. A Begin method starts a worker thread. A
 * thread procedure runs the synchronous method, clears _CommandThread and raises the matching
 * completed event with the integer result. Every Begin does nothing while _CommandThread is set,
 * so at most one worker runs at a time. Open sets SerialNo and the online flag that later reads
 * and cache paths use, and CreateSnapshot and CreateDefault copy the held buffers and cached files
 * into folders.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Configuration;
using log4net;

namespace Tiger
{
    public class Instrument
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Instrument));
        #region Callbacks
        /// <summary>
        /// Each completed event is raised on the worker thread, not the UI thread, and carries the
        /// integer result of the operation. Handlers that touch Windows Forms controls must marshal
        /// back to the UI thread. Where the code here checks a result, it treats a negative value
        /// as failure.
        /// </summary>
        public event CommandCompletedHandler OpenCompleted;
        public event CommandCompletedHandler ConfigWriteCompleted;
        public event CommandCompletedHandler ConfigReadCompleted;
        public event CommandCompletedHandler GastableWriteCompleted;
        public event CommandCompletedHandler GastableReadCompleted;
        public event CommandCompletedHandler FeaturesWriteCompleted;
        public event CommandCompletedHandler FeaturesReadCompleted;
        public event CommandCompletedHandler LogoWriteCompleted;
        public event CommandCompletedHandler LogoReadCompleted;
        public event CommandCompletedHandler FirmwareWriteCompleted;
        public event CommandCompletedHandler FirmwareReadCompleted;
        public event CommandCompletedHandler DatalogReadCompleted;
        public event CommandCompletedHandler HandSReadCompleted;
        public event CommandCompletedHandler DatalogDeleteCompleted;
        public event CommandCompletedHandler HandSDeleteCompleted;
        public event CommandCompletedHandler DirectoryReadCompleted;
        public event CommandCompletedHandler HighLevelFormatCompleted;
        public event CommandCompletedHandler LowLevelFormatCompleted;
        public event CommandCompletedHandler CheckDiskCompleted;
        public event CommandCompletedHandler ErrorlogReadCompleted;
        public event CommandCompletedHandler ErrorlogDeleteCompleted;
        public event CommandCompletedHandler FlowReadCompleted;
        public event CommandCompletedHandler FileWriteCompleted;

        #endregion
        #region Data Members
        /// <summary>
        /// Raw byte buffers as last read from the device or loaded from cached files. Null means
        /// nothing is held, and CreateSnapshot saves only the non-null ones.
        /// </summary>
        public byte[] StatusData = null;
        
        public byte[] FeatureData = null;
        public byte[] ConfigData = null;
        public byte[] LogoData = null;
        public byte[] HandSData = null;
        public byte[] HandSLogData = null;
        public byte[] DatalogData = null;
        public byte[] FirmwareData = null;
        string _SerialNo;
        /// <summary>
        /// Set by Open. True sends each read to the device through T1Dll; false makes the read
        /// methods load the cached file for SerialNo instead. Close clears it.
        /// </summary>
        public bool online;
        /// <summary>
        /// The single worker in flight; non-null marks the instrument busy. Each thread procedure
        /// sets it back to null before raising its completed event.
        /// </summary>
        Thread _CommandThread;
        private Status _Status = new Status();
        /// <summary>
        /// Whether Connect is asked for the CDC variant. It is kept in a field so the open worker
        /// thread, which takes no arguments, can pass it on.
        /// </summary>
        private bool _cdc_tiger;

        public bool IsBusy
        {
            get
            {
                // This getter has a side effect: while a command runs, it shows the
                // operation-in-progress message before returning true. It therefore acts as a
                // guard that also tells the user, not as a silent query.
                if (_CommandThread != null)
                {
                    CubMessageBox.Show(Language.Operation_in_Progress, Global.AppName, MessageBoxButtons.OK, false);
                    return true;
                }
                return false;
            }
        }

        public String SerialNo
        {
            get
            {
                return _SerialNo;
            }

            set
            {
                _SerialNo = value;
            }
        }

        #endregion
        #region Open and Close Operations
        /// <summary>
        /// Drops any existing connection, then connects afresh and pings. A negative Connect result
        /// is returned as it is, without pinging. Any exception is logged and turned into -1. The
        /// starting value 1 is always overwritten before it is returned.
        /// </summary>
        public static Int32 Ping(bool cdc_tiger = false)
        {
            int result = 1;
            try
            {
                T1Dll.Disconnect();
                result = T1Dll.Connect(cdc_tiger);
                if (result < 0) return result;
                
                // At this stage we have new a connection object so the call
                // should not fail
                result = T1Dll.Ping();
            }
            catch (Exception ex)
            {
                log.Error("Ping exception", ex);
                result = -1;
                return result;
            }

            return result;
        }
        /// <summary>
        /// Start the process of opening an instrument connection.
        /// </summary>
        /// <param name="serialNo"></param>
        public void OpenBegin(String serialNo, bool online, bool cdc_tiger = false)
        {
            // The arguments go into fields before the thread starts because OpenThread reads them
            // back from SerialNo, online and _cdc_tiger.
            if (_CommandThread == null)
            {
                SerialNo = serialNo;
                this.online = online;
                _cdc_tiger = cdc_tiger;
                _CommandThread = new Thread(OpenThread);
                _CommandThread.Start();
            }
        }
        /// <summary>
        /// Thread for performing the actual open instrument operation
        /// </summary>
        void OpenThread()
        {
            int result = Open(SerialNo, online, _cdc_tiger);
            // Cleared before the event is raised so that a handler may call another Begin method.
            // If it were cleared afterwards, that call would find the instrument busy and be
            // dropped silently. Every thread procedure below keeps this order.
            _CommandThread = null;
            if (OpenCompleted != null)
            {
                OpenCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Returns 1 unless an exception is caught, which is logged and gives -1. The three
        /// arguments are stored first because the offline branch builds its cache path from
        /// SerialNo.
        /// </summary>
        public int Open(String serialNo, bool online, bool cdc_tiger)
        {
            int result = 1;
            SerialNo = serialNo;
            this.online = online;
            _cdc_tiger = cdc_tiger;
            // The open operation reads then status from the instrument and extracts the necessary
            // details from it. If the connection goes offline,then we are forced to us an archived version
            // of the status. In the offline case, we retain the serial number that is passed in.

            StatusData = null;
            // The logo and health-and-safety data of the instrument opened before are dropped: only
            // the licensed steps read them again, and a snapshot saves whatever is held here.
            LogoData = null;
            HandSData = null;
            HandSLogData = null;
            try
            {
                if (online)
                {
                    T1Dll.Connect(cdc_tiger);
                    StatusData = T1Dll.StatusRead();
                    
                    // At this point the serial number determined by the DLL takes precedence
                    // over the passed in one. This condition can happen when some other
                    // aspect downloads the status file into this folders
                    ProcessStatus();

                    // Reconciles the caller's serial with the one in the device status. With no
                    // serial given, the device's serial is adopted. A matching serial is kept. A
                    // different serial leaves SerialNo null, so the mismatch is visible to the
                    // caller afterwards.
                    if (SerialNo == null)
                    {
                        SerialNo = _Status.SerialNo;
                    }
                    else if (SerialNo != _Status.SerialNo)
                    {
                        SerialNo = null;
                    }
                    
                }
                else
                {
                    // Offline, the status comes from the cached status file for the given serial,
                    // and StatusData stays null.
                    ReadStatusFromFile();
                }
            }
            catch (Exception ex)
            {
                log.Error("Open exception", ex);
                result = -1;
            }

            return result;
        }
        public delegate void ClosingHandler();
        public event ClosingHandler Closing;
        /// <summary>
        /// Resets only the online flag and the serial, then notifies Closing subscribers. The
        /// buffers and parsed status are kept until the next Open or load replaces them.
        /// </summary>
        public void Close()
        {
            online = false;
            SerialNo = null;
            if (Closing != null) Closing();
        }
        #endregion

        #region Status
        public Status Status
        {
            get
            {
                return _Status;
            }
        }
        /// <summary>
        /// FileMode.Create replaces any existing file. StatusData must be non-null, which
        /// CreateSnapshot checks before calling.
        /// </summary>
        public void SaveStatus(String filename)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create)))
            {
                writer.Write(StatusData);
            }
        }
        /// <summary>
        /// Locates the cache by the current SerialNo, which is why Open assigns SerialNo before
        /// calling it.
        /// </summary>
        void ReadStatusFromFile()
        {

            String filename = Folders.StatusFile(SerialNo);
            LoadStatus(filename);

        }
        /// <summary>
        /// A missing file is ignored and leaves the previous status in place. Like ProcessStatus,
        /// it pushes the parsed firmware version into _Config, keeping the two in step whichever
        /// way the status arrived.
        /// </summary>
        public void LoadStatus(String filename)
        {

            if (File.Exists(filename))
            {

                _Status = Status.FromFile(filename);
                _Config.FirmwareVersion = _Status.Firmware;

            }

        }
        #endregion

        #region Features
        /// <summary>
        /// Does nothing when no feature bytes are held; otherwise it replaces the target file.
        /// </summary>
        public void SaveFeatures(String filename)
        {
            if (FeatureData != null)
            {
                BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create));
                writer.Write(FeatureData);
                writer.Close();
            }
        }
        void LoadFeatures()
        {
            String filename = Folders.FeatureFile(SerialNo);
            LoadFeatures(filename);
        }
        /// <summary>
        /// Unlike LoadHandS, a missing file does not clear FeatureData, so any bytes held before
        /// are kept.
        /// </summary>
        public void LoadFeatures(String filename)
        {

            if (File.Exists(filename))
            {
                BinaryReader binReader = new BinaryReader(File.Open(filename, FileMode.Open));
                FeatureData = binReader.ReadBytes((int)binReader.BaseStream.Length);
                binReader.Close();
            }

        }
        #endregion

        #region Config

        /// <summary>
        /// The Config field should never be null, however we make it private 
        /// so that we ensure that it's never null when exposed externally
        /// </summary>
        Config _Config = new Config();
        public Config Config
        {
            get
            {
                return _Config;

            }

        }
        #endregion

        #region Config Write
        /// <summary>
        /// As with every Begin method, a call made while another command runs is dropped, and no
        /// completed event is raised for it.
        /// </summary>
        public void ConfigWriteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(ConfigWriteThread);
                _CommandThread.Start(); ;
            }
        }
        void ConfigWriteThread()
        {
            int result = ConfigWrite();
            _CommandThread = null;
            if (ConfigWriteCompleted != null)
            {
                ConfigWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// When alarm bytes are held, the alarm file is written first and its result is not used.
        /// The value returned is that of the config write alone.
        /// </summary>
        public int ConfigWrite()
        {
            // GetBin returns null when the configuration cannot be built; nothing is written then.
            ConfigData = _Config.GetBin();
            if (ConfigData == null) return -1;
            if (_Config.AlarmData != null)
            {
                T1Dll.FileWrite("alarms.ini", _Config.AlarmData, _Config.AlarmData.Length);
            }
            return T1Dll.ConfigWrite(ConfigData, ConfigData.Length);
        }
        #endregion
        #region Config Read
        public void ConfigReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(ConfigReadThread);
                _CommandThread.Start(); ;
            }
        }
        void ConfigReadThread()
        {
            int result = ConfigRead();
            _CommandThread = null;
            if (ConfigReadCompleted != null)
            {
                ConfigReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Online, the alarm file is read first and then the config. A SetBin exception is logged
        /// and gives -1. Offline, the cached config is loaded, and the result rests only on whether
        /// ConfigData is non-null afterwards.
        /// </summary>
        public int ConfigRead()
        {
            int result = 1;
            if (online)
            {
                _Config.AlarmData = T1Dll.FileRead("alarms.ini");
                // Three attempts in all. tries goes 3, 2, 1, 0, and the loop stops when it reaches
                // 0 or when a read returns bytes.
                int tries = 3;
                do
                {
                    ConfigData = T1Dll.ConfigRead();
                    tries--;
                    if (ConfigData == null) log.Error("T1Dll.ConfigRead returned null!!");

                } while (ConfigData == null && tries > 0);

                if (ConfigData == null)
                {
                    log.Error("ConfigRead failed, returning -1");
                    return -1;
                }
                try
                {
                    _Config.SetBin(ConfigData);

                }
                catch (Exception ex)
                {
                    log.Error("ConfigRead failed in SetBin, returning -1 ", ex);
                    return -1;
                }
            }
            else
            {
                LoadConfig();
            }
            // Reached on the offline path, and after a successful online read, where ConfigData is
            // already non-null.
            if (ConfigData == null) result = -1;
            return result;
        }

        /// <summary>
        /// The offline source is the cached config file for the current SerialNo.
        /// </summary>
        void LoadConfig()
        {
            LoadConfig(Configuration.Folders.ConfigFile(SerialNo));
        }
        /// <summary>
        /// Writes ConfigData as held, not a fresh GetBin of _Config. Edits made to _Config since
        /// the last read or write are therefore not in the file.
        /// </summary>
        public void SaveConfig(String filename)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create));
            writer.Write(ConfigData);
            writer.Close();
        }
        /// <summary>
        /// A missing file leaves ConfigData and _Config unchanged. A SetBin failure is logged and
        /// leaves ConfigData null, so the bytes that _Config did not accept are not used.
        /// </summary>
        public void LoadConfig(String filename)
        {
            if (File.Exists(filename))
            {
                BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open));
                ConfigData = reader.ReadBytes((int)reader.BaseStream.Length);
                reader.Close();
                try
                {
                    _Config.SetBin(ConfigData);
                }
                catch (Exception ex)
                {
                    log.Error("LoadConfig from " + filename + " failed in SetBin ", ex);
                    ConfigData = null;
                }
            }
        }
        #endregion

        #region Gas Table
        /// <summary>
        /// Created once and never replaced. Reads and loads fill it in place, and its Valid flag
        /// tells CreateSnapshot whether to save it.
        /// </summary>
        Gastable _Gastable = new Gastable();

        public Gastable Gastable
        {
            get
            {
                return _Gastable;
            }
        }

        /// <summary>
        /// These wrappers hand all ISG format work to Gastable.
        /// </summary>
        public void SaveGastable(string filename)
        {
            _Gastable.SaveISG(filename);
        }
        public void SaveAdditionalGastable(String filename)
        {
            _Gastable.SaveAdditionalISG(filename);
        }

        public void LoadGastable(string filename)
        {
            _Gastable.LoadISG(filename);

        }

        public void LoadAdditionalGastable(string filename)
        {
            _Gastable.LoadAdditionalISG(filename);

        }
        /// <summary>
        /// The offline source is the main table, then the additional table, both taken from the
        /// cached files for SerialNo.
        /// </summary>
        void LoadGastable()
        {
            LoadGastable(Configuration.Folders.GasTableFile(SerialNo));
            LoadAdditionalGastable(Configuration.Folders.AdditionalGasTableFile(SerialNo));
        }

        /// <summary>
        /// Compares the bytes needed with the free space in the last parsed status. The need is
        /// rounded up to a whole kb, and gains one more kb when it is already whole: 1500 gives
        /// 2048, and 2048 gives 3072. Free space is rounded down: 5000 gives 4096. The test is
        /// strict, so 1500 needed against 2048 free fails.
        /// </summary>
        public bool CheckFreeSpace(int required)
        {
            // Free space is rounded up to the next kb
            required = required / 1024;
            required = required + 1;
            required = required * 1024;

            int tiger_free;
            // A free-space value that does not parse as an integer skips the check and lets the
            // write go ahead.
            if (int.TryParse(_Status.FileSystemFree, out tiger_free))
            {
                tiger_free = tiger_free / 1024;
                tiger_free = tiger_free * 1024;
                return required < tiger_free;
            }
            else
            {
                // Something a bit strange here, probably means we're old firmware on Tiger.
                return true;
            }
            
        }
        #region Gas Table Write
        public void GastableWriteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(GastableWriteThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// The instrument stays busy through the 3 s pause, so no new command starts before
        /// GastableWriteCompleted has told the result.
        /// </summary>
        void GastableWriteThread()
        {
            int result = GastableWrite();
            Thread.Sleep(3000);
            _CommandThread = null;
            if (GastableWriteCompleted != null)
            {
                GastableWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Picks the format passed to GetAsInstrumentData from the firmware in the held status. At
        /// or below 0.3.45 the format is 1. Above it, the format is 2 when the table's FileVersion
        /// exceeds 2, and -1 otherwise. For example, firmware 0.3.46 gives 2 with FileVersion 3 and
        /// -1 with FileVersion 2.
        /// </summary>
        public int GastableWrite()
        {
            // v-4 added so that we can support Tiger onl firmware <= 3.45
            int format = 0;
            if (Status.Firmware > new Version(0, 3, 45))
            {
                format = -1;
                if (_Gastable.FileVersion > 2)
                {
                    format = 2;
                }
            }
            else
            {
                format = 1;
            }
           

            byte[] GastableData = _Gastable.GetAsInstrumentData(format);
            int result;
            byte[] add_gas_data = _Gastable.GetAddGasData();

            // Room for both the main table and any additional data is checked before either is
            // written, so a shortage leaves the device untouched.
            if (!CheckFreeSpace(GastableData.Length + (add_gas_data != null ? add_gas_data.Length : 0)))
            {
                return (int)T1Lib.Constants.Result.RES_ERR_NOSPACE;
            }

            // WriteAdditonalGastable
            if (add_gas_data != null)
            {
                // The additional table goes first. If its write fails, the main table is not
                // written and that error code is returned.
                result = T1Dll.FileWrite("AddGas.asg", add_gas_data, add_gas_data.Length);
                if (result < 0) return result;
            }

            result = T1Dll.GasTableWrite(GastableData, GastableData.Length);

            return result;
        }
        #endregion
        #region Gas Table Read
        public void GastableReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(GastableReadThread);
                _CommandThread.Start(); ;
            }
        }
        void GastableReadThread()
        {
            int result = GastableRead();
            _CommandThread = null;
            if (GastableReadCompleted != null)
            {
                GastableReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Online, null or empty table bytes mark the table invalid and return -1 before the
        /// additional file is read; otherwise both are parsed into _Gastable. Offline, the cached
        /// files are loaded and the result is always 1.
        /// </summary>
        public int GastableRead()
        {
            int result = 1;
            if (online)
            {
                byte[] GastableData = T1Dll.GasTableRead();
                if (GastableData == null || GastableData.Length == 0)
                {
                    _Gastable.Valid = false;
                    return -1;
                }
                _Gastable.SetFromInstrumentData(GastableData);
                byte[] add_gas_data = T1Dll.FileRead("AddGas.asg");
                _Gastable.SetGasAddData(add_gas_data);
            }
            else
            {
                LoadGastable();
            }
            return result;
        }
        #endregion
        #endregion
        #region Features
        #region Features Write
        public void FeaturesWriteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FeaturesWriteThread);
                _CommandThread.Start(); ;
            }
        }
        void FeaturesWriteThread()
        {
            int result = FeaturesWrite();
            _CommandThread = null;
            if (FeaturesWriteCompleted != null)
            {
                FeaturesWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Sends FeatureData as held, so it must have been read, loaded or set through the string
        /// overload first.
        /// </summary>
        public int FeaturesWrite()
        {
            return T1Dll.FeatureWrite(FeatureData, FeatureData.Length);
        }

        /// <summary>
        /// Encodes the text as ASCII, where any character outside that set becomes '?'. The bytes
        /// are stored in FeatureData and then written.
        /// </summary>
        public int FeaturesWrite(string featureData)
        {
            ASCIIEncoding enc = new ASCIIEncoding();
            FeatureData = enc.GetBytes(featureData);
            return FeaturesWrite();
        }

        #endregion
        #region Features Read
        public void FeaturesReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FeaturesReadThread);
                _CommandThread.Start(); ;
            }
        }
        void FeaturesReadThread()
        {
            int result = FeaturesRead();
            _CommandThread = null;
            if (FeaturesReadCompleted != null)
            {
                FeaturesReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Online, the device bytes replace FeatureData, null included; offline, the cached file is
        /// loaded. The result is -1 only when FeatureData ends up null.
        /// </summary>
        public int FeaturesRead()
        {
            int result = 1;
            if (online)
            {
                FeatureData = T1Dll.FeatureRead();
            }
            else
            {
                LoadFeatures();
            }
            if (FeatureData == null) result = -1;
            return result;
        }
        #endregion
        #endregion

        #region File
        /// <summary>
        /// Runs on the caller's thread without the busy check, and the DLL result is not passed
        /// back.
        /// </summary>
        public void FileDelete(string file)
        {
            T1Dll.FileDelete(file);
        }

        #endregion
        #region Logo
        #region Logo Write
        public void LogoWriteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(LogoWriteThread);
                _CommandThread.Start(); ;
            }
        }
        void LogoWriteThread()
        {
            int result = LogoWrite();
            _CommandThread = null;
            if (LogoWriteCompleted != null)
            {
                LogoWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Sends LogoData as held. It must have been set first by LogoLoad, LogoRead or the cached
        /// file.
        /// </summary>
        public int LogoWrite()
        {
            return T1Dll.LogoWrite(LogoData, LogoData.Length);
        }
        #endregion
        #region Logo Read
        public void LogoReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(LogoReadThread);
                _CommandThread.Start(); ;
            }
        }
        void LogoReadThread()
        {
            int result = LogoRead();
            _CommandThread = null;
            if (LogoReadCompleted != null)
            {
                LogoReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Same shape as FeaturesRead. Offline, the logo file for SerialNo is read whole.
        /// </summary>
        public int LogoRead()
        {
            int result = 1;
            if (online)
            {
                LogoData = T1Dll.LogoRead();
            }
            else
            {
                LoadLogo();
            }
            if (LogoData == null) result = -1;
            return result;
        }
        #endregion
        /// <summary>
        /// A missing file leaves LogoData as it was. After Open that is null, so LogoRead then
        /// returns -1.
        /// </summary>
        void LoadLogo()
        {
            String logoFile = Folders.LogoFile(SerialNo);
            if (File.Exists(logoFile))
            {
                BinaryReader logoReader = new BinaryReader(File.Open(logoFile, FileMode.Open));
                LogoData = logoReader.ReadBytes((int)logoReader.BaseStream.Length);
                logoReader.Close();

            }

        }
        /// <summary>
        /// Keeps a reference to the caller's array, so later changes to that array show up in
        /// LogoData.
        /// </summary>
        public void LogoLoad(byte[] data)
        {
            LogoData = data;
        }

        public void SaveLogo(string filename)
        {
            BinaryWriter logoWriter = new BinaryWriter(File.Open(filename, FileMode.Create));
            logoWriter.Write(LogoData);
            logoWriter.Close();
        }
        #endregion
        #region Firmware
        #region Firmware Write
        public void FirmwareWriteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FirmwareWriteThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// Deletes the datalog first, and writes firmware only if that returns 0 or more, after a 3
        /// s pause. When the delete result is negative, the event reports it. The datalog step
        /// alone can wait up to 25 s for a status.
        /// </summary>
        void FirmwareWriteThread()
        {
            int result = DatalogDelete();
            if (result >= 0)
            {
                Thread.Sleep(3000);
                result = FirmwareWrite();
            }
            _CommandThread = null;
            if (FirmwareWriteCompleted != null)
            {
                FirmwareWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// FirmwareData must be loaded first through FirmwareLoad, FirmwareRead or the cached file.
        /// The space check uses its full length.
        /// </summary>
        public int FirmwareWrite()
        {
            if (!CheckFreeSpace(FirmwareData.Length))
            {
                return (int)T1Lib.Constants.Result.RES_ERR_NOSPACE;
            }
            return T1Dll.FirmwareWrite(FirmwareData, FirmwareData.Length);
        }
        #endregion
        #region Firmware Read
        public void FirmwareReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FirmwareReadThread);
                _CommandThread.Start(); ;
            }
        }
        void FirmwareReadThread()
        {
            int result = FirmwareRead();
            _CommandThread = null;
            if (FirmwareReadCompleted != null)
            {
                FirmwareReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Has no offline branch: it always asks the device, whatever the online flag says.
        /// </summary>
        public int FirmwareRead()
        {
            int result = 1;
            FirmwareData = T1Dll.FirmwareRead();
            if (FirmwareData == null) result = -1;
            return result;
        }
        #endregion
        /// <summary>
        /// Cached-file counterpart of FirmwareLoad, keyed by SerialNo. Both leave FirmwareData
        /// unchanged when the file is missing.
        /// </summary>
        void LoadFirmware()
        {
            String firmwareFile = Folders.FirmwareFile(SerialNo);
            if (File.Exists(firmwareFile))
            {
                BinaryReader firmwareReader = new BinaryReader(File.Open(firmwareFile, FileMode.Open));
                FirmwareData = firmwareReader.ReadBytes((int)firmwareReader.BaseStream.Length);
                firmwareReader.Close();

            }

        }

        public void FirmwareLoad(string filename)
        {
            if (File.Exists(filename))
            {
                BinaryReader firmwareReader = new BinaryReader(File.Open(filename, FileMode.Open));
                FirmwareData = firmwareReader.ReadBytes((int)firmwareReader.BaseStream.Length);
                firmwareReader.Close();

            }

        }
        public void SaveFirmware(string filename)
        {
            BinaryWriter firmwareWriter = new BinaryWriter(File.Open(filename, FileMode.Create));
            firmwareWriter.Write(FirmwareData);
            firmwareWriter.Close();
        }
        #endregion

        #region HandS
        /// <summary>
        /// HandSData must be non-null here. SaveHandSLog, by contrast, creates an empty file when
        /// no log bytes are held.
        /// </summary>
        public void SaveHandS(String filename)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create));
            writer.Write(HandSData);
            writer.Close();
        }
        public void SaveHandSLog(String filename)
        {
            BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create));
            if (HandSLogData != null)
            {
                writer.Write(HandSLogData);
            }
            writer.Close();
        }
        /// <summary>
        /// Clears HandSData first, so a missing file leaves it null and HandSRead reports -1.
        /// </summary>
        public void LoadHandS(String filename)
        {
            HandSData = null;
            if (File.Exists(filename))
            {
                BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open));
                HandSData = reader.ReadBytes((int)reader.BaseStream.Length);
                reader.Close();
            }
        }
        /// <summary>
        /// Same clearing rule for the log. A missing log does not affect HandSRead's result.
        /// </summary>
        public void LoadHandSLog(String filename)
        {
            HandSLogData = null;
            if (File.Exists(filename))
            {
                BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open));
                HandSLogData = reader.ReadBytes((int)reader.BaseStream.Length);
                reader.Close();
            }
        }
        void LoadHandS()
        {
            LoadHandS(Configuration.Folders.HandSFile(SerialNo));
            LoadHandSLog(Configuration.Folders.HandSLogFile(SerialNo));
        }
        #region HandS Read
        public void HandSReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(HandSReadThread);
                _CommandThread.Start(); ;
            }
        }

        void HandSReadThread()
        {
            int result = HandSRead();
            _CommandThread = null;
            if (HandSReadCompleted != null)
            {
                HandSReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Online, both the data and the log are fetched. Only HandSData decides the result, so a
        /// null log still counts as success.
        /// </summary>
        public int HandSRead()
        {
            int result = 1;
            if (online)
            {
                HandSData = T1Dll.HandSRead();
                HandSLogData = T1Dll.HandSLogRead();
            }
            else
            {
                LoadHandS();
            }
            if (HandSData == null) result = -1;
            return result;
        }
        #endregion
        #region HandS Delete
        public void HandSDeleteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(HandSDeleteThread);
                _CommandThread.Start(); ;
            }
        }
        void HandSDeleteThread()
        {
            int result = HandSDelete();
            _CommandThread = null;
            if (HandSDeleteCompleted != null)
            {
                HandSDeleteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public int HandSDelete()
        {
            return T1Dll.HandSDelete();
        }
        #endregion
        #endregion

        #region Factory Calibration
        /// <summary>
        /// Runs on the caller's thread, outside the busy check. An exception is logged and gives
        /// -1.
        /// </summary>
        public int AllowFactoryCalibration()
        {
            int result = -1;
            try
            {
                result = T1Dll.AllowFactoryCalibration();
            }
            catch (Exception ex)
            {
                log.Error("AllowFactoryCalibration exception", ex);
            }
            return result;
        }
        public event CommandCompletedHandler ReadFactoryCalCompleted;
        public void ReadFactoryCalBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FactoryCalReadThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// The cached copy is deleted before the device read, so after a failed read no older
        /// calibration file is left for CopyFactoryCal to put in a snapshot. On success the bytes
        /// go straight to the cache file and nothing is kept in memory.
        /// </summary>
        void FactoryCalReadThread()
        {
            if (File.Exists(Folders.FactoryCalFile(SerialNo)))
            {
                File.Delete(Folders.FactoryCalFile(SerialNo));
            }
            byte[] CalFileData = T1Dll.FileRead("Factory.isc");
            int result = 1;
            if (CalFileData == null)
            {
                result = -1;
            }
            else
            {
                BinaryWriter CalFileWriter = new BinaryWriter(File.Open(Folders.FactoryCalFile(SerialNo), FileMode.Create));
                CalFileWriter.Write(CalFileData);
                CalFileWriter.Close();
            }
            _CommandThread = null;
            if (ReadFactoryCalCompleted != null)
            {
                ReadFactoryCalCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// File.Copy without the overwrite flag throws if the target exists. CreateSnapshot calls
        /// this only on a directory it has just created.
        /// </summary>
        public void CopyFactoryCal(string snapshot)
        {
            if (File.Exists((Folders.FactoryCalFile(SerialNo))))
            {
                string filecopy = Path.Combine(snapshot, "Factory.isc");
                File.Copy(Folders.FactoryCalFile(SerialNo), filecopy);
            }
        }
        #endregion
        #region User Calibration
        public event CommandCompletedHandler ReadUserCalCompleted;
        public void ReadUserCalBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(UserCalReadThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// Same steps as the factory calibration read, applied to the user calibration file and its
        /// cache.
        /// </summary>
        void UserCalReadThread()
        {
            if (File.Exists(Folders.UserCalFile(SerialNo)))
            {
                File.Delete(Folders.UserCalFile(SerialNo));
            }
            byte[] CalFileData = T1Dll.FileRead("user.isc");
            int result = 1;
            if (CalFileData == null)
            {
                result = -1;
            }
            else
            {
                BinaryWriter CalFileWriter = new BinaryWriter(File.Open(Folders.UserCalFile(SerialNo), FileMode.Create));
                CalFileWriter.Write(CalFileData);
                CalFileWriter.Close();
            }
            _CommandThread = null;
            if (ReadUserCalCompleted != null)
            {
                ReadUserCalCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public void CopyUserCal(string snapshot)
        {
            if (File.Exists((Folders.UserCalFile(SerialNo))))
            {
                string filecopy = Path.Combine(snapshot, "user.isc");
                File.Copy(Folders.UserCalFile(SerialNo), filecopy);
            }
        }
        #endregion

        #region Select Calibration
        public event CommandCompletedHandler ReadSelectCalCompleted;
        public void ReadSelectCalBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(SelectCalReadThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// Same steps again for the select calibration file: delete the cached copy, read from the
        /// device, then write the cache only when bytes arrived.
        /// </summary>
        void SelectCalReadThread()
        {
            if (File.Exists(Folders.SelectCalFile(SerialNo)))
            {
                File.Delete(Folders.SelectCalFile(SerialNo));
            }
            byte[] CalFileData = T1Dll.FileRead("select.isc");
            int result = 1;
            if (CalFileData == null)
            {
                result = -1;
            }
            else
            {
                BinaryWriter CalFileWriter = new BinaryWriter(File.Open(Folders.SelectCalFile(SerialNo), FileMode.Create));
                CalFileWriter.Write(CalFileData);
                CalFileWriter.Close();
            }
            _CommandThread = null;
            if (ReadSelectCalCompleted != null)
            {
                ReadSelectCalCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public void CopySelectCal(string snapshot)
        {
            if (File.Exists((Folders.SelectCalFile(SerialNo))))
            {
                string filecopy = Path.Combine(snapshot, "select.isc");
                File.Copy(Folders.SelectCalFile(SerialNo), filecopy);
            }
        }
        #endregion

        #region Flow Calibration
        public event CommandCompletedHandler ReadFlowCalCompleted;
        public void ReadFlowCalBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FlowCalReadThread);
                _CommandThread.Start(); ;
            }
        }
        /// <summary>
        /// Same steps for the flow calibration file. The result is -1 only when the device returns
        /// null.
        /// </summary>
        void FlowCalReadThread()
        {
            if (File.Exists(Folders.FlowCalFile(SerialNo)))
            {
                File.Delete(Folders.FlowCalFile(SerialNo));
            }
            byte[] CalFileData = T1Dll.FileRead("Flow.isc");
            int result = 1;
            if (CalFileData == null)
            {
                result = -1;
            }
            else
            {
                BinaryWriter CalFileWriter = new BinaryWriter(File.Open(Folders.FlowCalFile(SerialNo), FileMode.Create));
                CalFileWriter.Write(CalFileData);
                CalFileWriter.Close();
            }
            _CommandThread = null;
            if (ReadFlowCalCompleted != null)
            {
                ReadFlowCalCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public void CopyFlowCal(string snapshot)
        {
            if (File.Exists((Folders.FlowCalFile(SerialNo))))
            {
                string filecopy = Path.Combine(snapshot, "Flow.isc");
                File.Copy(Folders.FlowCalFile(SerialNo), filecopy);
            }
        }
        #endregion
        #region Datalog
        /// <summary>
        /// DatalogData must be non-null; CreateSnapshot checks this before calling.
        /// </summary>
        public void SaveDatalog(string filename)
        {
            BinaryWriter DatalogWriter = new BinaryWriter(File.Open(filename, FileMode.Create));
            DatalogWriter.Write(DatalogData);
            DatalogWriter.Close();
        }
        /// <summary>
        /// Clears first, so a missing file leaves DatalogData null and DatalogRead returns -1.
        /// </summary>
        public void LoadDatalog(String filename)
        {
            DatalogData = null;
            if (File.Exists(filename))
            {
                BinaryReader DatalogFileReader = new BinaryReader(File.Open(filename, FileMode.Open));
                DatalogData = DatalogFileReader.ReadBytes((int)DatalogFileReader.BaseStream.Length);
                DatalogFileReader.Close();
            }
        }
        void LoadDatalog()
        {
            LoadDatalog(Configuration.Folders.DatalogFile(SerialNo));
        }

        #region Datalog Read
        public void DatalogReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(DatalogReadThread);
                _CommandThread.Start(); ;
            }
        }
        void DatalogReadThread()
        {
            int result = DatalogRead();
            _CommandThread = null;
            if (DatalogReadCompleted != null)
            {
                DatalogReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Online, the DLL result replaces DatalogData. As for the other reads, failure shows only
        /// as a null buffer.
        /// </summary>
        public int DatalogRead()
        {
            int result = 1;
            if (online)
            {
                DatalogData = T1Dll.DatalogRead();

            }
            else
            {
                LoadDatalog();
            }
            if (DatalogData == null) result = -1;
            return result;
        }
        #endregion
        #region Datalog Delete
        public void DatalogDeleteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(DatalogDeleteThread);
                _CommandThread.Start(); ;
            }
        }
        void DatalogDeleteThread()
        {
            int result = DatalogDelete();
            _CommandThread = null;
            if (DatalogDeleteCompleted != null)
            {
                DatalogDeleteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// The delete's own result is replaced by the status check that follows. Each attempt
        /// re-reads the status, and the first non-null one is parsed, which refreshes the free
        /// space CheckFreeSpace uses, and gives 0. Each null read waits 5 s, so five failures take
        /// 25 s and give -1.
        /// </summary>
        public int DatalogDelete()
        {
            int result = T1Dll.DatalogDelete();
            // Check that it worked and that the log is zero length.
            int tries = 5;
            while (tries > 0)
            {
                StatusData = T1Dll.StatusRead();
                if (StatusData != null)
                {
                    result = 0;
                    ProcessStatus();
                    tries = 0;

                }
                else
                {
                    Thread.Sleep(5000);
                    tries--;
                    result = -1;
                }
            }
            return result;
        }
        #endregion
        #endregion
        #region Directory
        public void DirectoryBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(DirectoryReadThread);
                _CommandThread.Start(); ;
            }
        }
        void DirectoryReadThread()
        {
            int result = DirectoryRead();
            _CommandThread = null;
            if (DirectoryReadCompleted != null)
            {
                DirectoryReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Directory listing decoded as ASCII text; it is null after a failed read.
        /// </summary>
        public string DirectoryData;
        public int DirectoryRead()
        {
            int result = 1;
            try
            {
                // A null from the DLL makes GetString throw ArgumentNullException. The catch turns
                // that, like any other exception, into a null listing and -1.
                DirectoryData = System.Text.Encoding.ASCII.GetString(T1Dll.DirectoryRead());

            }
            catch
            {
                DirectoryData = null;
            }

            if (DirectoryData == null)
                result = -1;
            return result;
        }
        #endregion
        #region High Level Format
        public void HighLevelFormatBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(HighLevelFormatThread);
                _CommandThread.Start(); ;
            }
        }
        void HighLevelFormatThread()
        {
            int result = HighLevelFormat();
            _CommandThread = null;
            if (HighLevelFormatCompleted != null)
            {
                HighLevelFormatCompleted(this, new CommandCompletedArgs(result));
            }
        }
        /// <summary>
        /// Starts at -1 so that an exception, which is logged, returns failure; otherwise the DLL
        /// code is returned as it is. LowLevelFormat, CheckDisk and ErrorlogDelete follow the same
        /// shape.
        /// </summary>
        public int HighLevelFormat()
        {
            int result = -1;
            try
            {
                result = T1Dll.HighLevelFormat();
            }
            catch (Exception ex)
            {
                log.Error("HighLevelFormat exception", ex);
            }
            return result;
        }
        #endregion
        #region Low Level Format
        public void LowLevelFormatBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(LowLevelFormatThread);
                _CommandThread.Start(); ;
            }
        }
        void LowLevelFormatThread()
        {
            int result = LowLevelFormat();
            _CommandThread = null;
            if (LowLevelFormatCompleted != null)
            {
                LowLevelFormatCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public int LowLevelFormat()
        {
            int result = -1;
            try
            {
                result = T1Dll.LowLevelFormat();
            }
            catch (Exception ex)
            {
                log.Error("LowLevelFormat exception", ex);
            }
            return result;
        }
        #endregion
        #region Check Disk
        public void CheckDiskBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(CheckDiskThread);
                _CommandThread.Start(); ;
            }
        }
        void CheckDiskThread()
        {
            int result = CheckDisk();
            _CommandThread = null;
            if (CheckDiskCompleted != null)
            {
                CheckDiskCompleted(this, new CommandCompletedArgs(result));
            }
        }

        public int CheckDisk()
        {
            int result = -1;
            try
            {
                result = T1Dll.CheckDisk();
            }
            catch (Exception ex)
            {
                log.Error("CheckDisk exception", ex);
            }
            return result;
        }
        #endregion
        #region Error Log
        #region Error Log Read
        public void ErrorlogReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(ErrorlogReadThread);
                _CommandThread.Start(); ;
            }
        }
        void ErrorlogReadThread()
        {
            int result = ErrorlogRead();
            _CommandThread = null;
            if (ErrorlogReadCompleted != null)
            {
                ErrorlogReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public string ErrorlogData;

        /// <summary>
        /// Same decoding and failure rule as DirectoryRead. The catch here logs nothing.
        /// </summary>
        public int ErrorlogRead()
        {
            int result = 1;
            try
            {
                ErrorlogData = System.Text.Encoding.ASCII.GetString(T1Dll.ErrorlogRead());

            }
            catch
            {
                ErrorlogData = null;
            }

            if (ErrorlogData == null)
                result = -1;
            return result;
        }
        #endregion
        #region Error Log Delete
        public void ErrorlogDeleteBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(ErrorlogDeleteThread);
                _CommandThread.Start(); ;
            }
        }
        void ErrorlogDeleteThread()
        {
            int result = ErrorlogDelete();
            _CommandThread = null;
            if (ErrorlogDeleteCompleted != null)
            {
                ErrorlogDeleteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public int ErrorlogDelete()
        {
            int result = -1;
            try
            {
                result = T1Dll.ErrorlogDelete();
            }
            catch (Exception ex)
            {
                log.Error("ErrorlogDelete exception", ex);
            }
            return result;
        }
        #endregion
        #endregion
        #region File Write
        /// <summary>
        /// Carries the device file name and the bytes to write into the worker thread, whose
        /// procedure takes a single object argument.
        /// </summary>
        public class FileWriteConfig
        {
            public string Filename { get; set; }
            public byte[] Data { get; set; }
        }

        /// <summary>
        /// FileWrite matches ParameterizedThreadStart, so the config reaches it only through
        /// Thread.Start(object).
        /// </summary>
        public void FileWriteBegin(FileWriteConfig data)
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FileWrite);
                _CommandThread.Start(data);
                ;
            }
        }
        /// <summary>
        /// Any failure is caught and reported as -1 instead of ending the thread, including an
        /// argument of the wrong type or null Data.
        /// </summary>
        void FileWrite(object data)
        {
            int result;
            try
            {
                var fileWriteConfig = (FileWriteConfig) data;
                result = T1Dll.FileWrite(fileWriteConfig.Filename, fileWriteConfig.Data, fileWriteConfig.Data.Length);
            }
            catch (Exception)
            {
                result = -1;
            }
            _CommandThread = null;
            if (FileWriteCompleted != null)
            {
                FileWriteCompleted(this, new CommandCompletedArgs(result));
            }
        }
        #endregion
        #region Flow Zero
        public void FlowReadBegin()
        {
            if (_CommandThread == null)
            {
                _CommandThread = new Thread(FlowReadThread);
                _CommandThread.Start(); ;
            }
        }
        void FlowReadThread()
        {
            int result = FlowRead();
            _CommandThread = null;
            if (FlowReadCompleted != null)
            {
                FlowReadCompleted(this, new CommandCompletedArgs(result));
            }
        }
        public byte[] FlowData;
        /// <summary>
        /// Same shape as DirectoryRead, but keeps the raw bytes instead of text. An exception is
        /// caught without logging.
        /// </summary>
        public int FlowRead()
        {
            int result = 1;
            try
            {
                FlowData = T1Dll.FlowRead();


            }
            catch
            {
                FlowData = null;
            }

            if (FlowData == null)
                result = -1;
            return result;
        }
        #endregion
        #region ProcessData
        /// <summary>
        /// Parses StatusData into the shared Status object and copies its firmware version into the
        /// config. Open and DatalogDelete call it after each successful status read, which
        /// refreshes Firmware and the free space.
        /// </summary>
        public void ProcessStatus()
        {
            _Status.FromInstrumentData(StatusData);
            _Config.FirmwareVersion = _Status.Firmware;


        }
        /// <summary>
        /// Both firmware properties read from the held status, so they are only as current as the
        /// last Open, LoadStatus or DatalogDelete.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                return _Status.FirmwareVersion;
            }

        }
        public Version Firmware
        {
            get
            {
                return _Status.Firmware;
            }
        }
        /// <summary>
        /// Filled from a feature file, not from FeatureData, so feature bytes must be in that file
        /// before ProcessFeatureData runs.
        /// </summary>
        public InstrumentLicence InstrumentLicence = new InstrumentLicence();
        public void ProcessFeatureData(string filename)
        {

            InstrumentLicence.LoadFromFile(SerialNo, filename);

        }
        /// <summary>
        /// Uses the cached feature file for the current SerialNo.
        /// </summary>
        public void ProcessFeatureData()
        {
            ProcessFeatureData(Folders.FeatureFile(SerialNo));
        }
        #endregion
        #region Maintenance
        private void DeleteIfExists(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
        /// <summary>
        /// Removes eight cached files for the current serial and skips any that are missing. The
        /// additional gas table and the calibration files are not among them.
        /// </summary>
        public void DeleteLastKnownFiles()
        {
            DeleteIfExists(Folders.StatusFile(SerialNo));
            DeleteIfExists(Folders.FeatureFile(SerialNo));
            DeleteIfExists(Folders.ConfigFile(SerialNo));
            DeleteIfExists(Folders.LogoFile(SerialNo));
            DeleteIfExists(Folders.GasTableFile(SerialNo));
            DeleteIfExists(Folders.DatalogFile(SerialNo));
            DeleteIfExists(Folders.HandSLogFile(SerialNo));
            DeleteIfExists(Folders.HandSFile(SerialNo));
        }
        /// <summary>
        /// Removes only the datalog and HandS log caches.
        /// </summary>
        public void DeleteDatalogs()
        {
            DeleteIfExists(Folders.DatalogFile(SerialNo));
            DeleteIfExists(Folders.HandSLogFile(SerialNo));
        }
        #endregion
        #region Snapshot Operations
        /// <summary>
        /// The snapshot folder is named from the local time to the second. If that folder already
        /// exists, as with two calls in the same second, the method returns false without writing.
        /// Otherwise the calibration caches are copied, and each held buffer is saved under a fixed
        /// name. Absent data is skipped, so a snapshot holds only what is held at that moment.
        /// </summary>
        public bool CreateSnapshot()
        {
            string snapshot_diry = Path.Combine(Folders.SnapshotsRoot(SerialNo), DateTime.Now.ToString("dd MMM yyyy HHmmss"));
            if (Directory.Exists(snapshot_diry))
            {
                return false;
            }

            Directory.CreateDirectory(snapshot_diry);

            CopyFactoryCal(snapshot_diry);
            CopyUserCal(snapshot_diry);
            CopyFlowCal(snapshot_diry);
            CopySelectCal(snapshot_diry);

            if (FeatureData != null)
            {
                String filename = Path.Combine(snapshot_diry, "features.isu");
                this.SaveFeatures(filename);
            }
            if (LogoData != null)
            {
                String filename = Path.Combine(snapshot_diry, "logo.bmp");
                this.SaveLogo(filename);
            }
            if (FirmwareData != null)
            {
                String filename = Path.Combine(snapshot_diry, "firmware.isf");
                this.SaveFirmware(filename);
            }
            // An offline open leaves StatusData null: the status was loaded from its file.
            if (this.StatusData != null)
            {
                String filename = Path.Combine(snapshot_diry, "status.txt");
                this.SaveStatus(filename);
            }
            if (this.ConfigData != null)
            {
                String filename = Path.Combine(snapshot_diry, "config.iss");
                this.SaveConfig(filename);
            }
            // Gastable.Valid decides whether both gas-table files are saved. GastableRead sets it
            // false when the device returns no table.
            if (this.Gastable.Valid)
            {
                String filename = Path.Combine(snapshot_diry, "gastable.isg");
                this.SaveGastable(filename);
                filename = Path.Combine(snapshot_diry, "AddGas.asg");
                this.SaveAdditionalGastable(filename);
            }
            if (DatalogData != null)
            {
                String filename = Path.Combine(snapshot_diry, "datalog.isd");
                this.SaveDatalog(filename);
            }
            if (HandSData != null)
            {
                String filename = Path.Combine(snapshot_diry, "hand.csv");
                this.SaveHandS(filename);
            }
            if (HandSLogData != null)
            {
                String filename = Path.Combine(snapshot_diry, "handlog.isd");
                this.SaveHandSLog(filename);
            }
            return true;
        }

        /// <summary>
        /// Copies up to five files from a snapshot folder into the shared Default folder,
        /// overwriting older copies. Files absent from the snapshot are skipped and leave any older
        /// default in place.
        /// </summary>
        public void CreateDefault(string snapshot_diry)
        {
            string diry = Path.Combine(Folders._InstrumentsRoot, "Default");
            if (!Directory.Exists(diry))
            {
                Directory.CreateDirectory(diry);
            }
            string from_file = Path.Combine(snapshot_diry, @"logo.bmp");
            string to_file = Path.Combine(diry, @"logo.bmp");
            if (File.Exists(from_file))
            {
                File.Copy(from_file, to_file, true);
            }
            from_file = Path.Combine(snapshot_diry, @"gastable.isg");
            to_file = Path.Combine(diry, @"gastable.isg");
            if (File.Exists(from_file))
            {
                File.Copy(from_file, to_file, true);
            }

            from_file = Path.Combine(snapshot_diry, @"AddGas.asg");
            to_file = Path.Combine(diry, @"AddGas.asg");
            if (File.Exists(from_file))
            {
                File.Copy(from_file, to_file, true);
            }
            from_file = Path.Combine(snapshot_diry, @"config.iss");
            to_file = Path.Combine(diry, @"config.iss");
            if (File.Exists(from_file))
            {
                File.Copy(from_file, to_file, true);
            }
            from_file = Path.Combine(snapshot_diry, @"status.txt");
            to_file = Path.Combine(diry, @"status.txt");
            if (File.Exists(from_file))
            {
                File.Copy(from_file, to_file, true);
            }
        }
        #endregion
    }
}
