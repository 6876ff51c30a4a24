/*
 * Wraps the native interface library T1IF.dll in static C# methods: each method either calls an
 * exported function through P/Invoke or, when _UseFiles is set, works on local files with fixed
 * names instead of the device. Init or InitWithCallback sets that mode, and in device mode a
 * caller then connects, reads or writes items, and disconnects. Most read wrappers fill a
 * fixed-size scratch array, treat a non-negative native result as a byte count and return a copy
 * trimmed to that length, or null. Most wrappers catch a missing library or export, so the caller
 * gets a failure value instead of an exception. HandSLogRead combines DirectoryRead and FileRead
 * to join several log files into one array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Tiger
{
    /// <summary>
    /// All members are static, so the mode flag and the directory and error-log arrays are shared
    /// by every caller in the process, and there is nothing to construct or dispose.
    /// </summary>
    public class T1Dll
    {
        #region Delegate Functions

        /// <summary>
        /// Callback the native side calls with an ANSI text line to append to a log. The Cdecl
        /// attribute makes the managed thunk match the calling convention the native caller uses,
        /// and LPStr marshals the incoming char pointer into a managed string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int LogAppendDelegate
            ([MarshalAs(UnmanagedType.LPStr)] string msg);

        /// <summary>
        /// Same shape as LogAppendDelegate, but InitWithCallback passes it in a separate parameter
        /// position, so the native side can send command text to a different handler than appended
        /// log text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int LogCommandDelegate
            ([MarshalAs(UnmanagedType.LPStr)] string msg);

        /// <summary>
        /// Progress callback. It receives a total and an amount done so far as plain ints. With
        /// total 200 and sofar 50, for example, a handler would show a quarter done. The int return
        /// goes back to the native caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int ProgressDelegate
            (int total, int sofar);

        /// <summary>
        /// Status callback that carries an ANSI message together with an integer code. The
        /// marshalling of the string matches the two log delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int StatusDelegate
            ([MarshalAs(UnmanagedType.LPStr)] string msg, int code);

        #endregion

        #region Command codes

        /// <summary>
        /// Command code that StatusRead passes to the generic T1_ReadCommand entry point. It is
        /// uint because that import takes the command as an unsigned value.
        /// </summary>
        const uint T1_CMD_STATUS_READ = 3;
        #endregion

        #region Imported functions

        /// <summary>
        /// Every import below names the entry point explicitly, uses Cdecl, and marshals string
        /// arguments as ANSI. The library is loaded on the first call, so a missing T1IF.dll only
        /// shows up then, as DllNotFoundException.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "HelloWorld")]
        extern static Int32 HelloWorld(string strMsg);

        /// <summary>
        /// Takes the log file name as an ANSI string. Its Int32 result is not read by the Init
        /// wrapper.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Init")]
        extern static Int32 T1_Init(string logFileName);

        /// <summary>
        /// Registers the four managed callbacks along with the log file name. The runtime creates
        /// native function pointers for the delegates, and this class keeps no reference to them,
        /// so the caller has to keep those delegate objects reachable for as long as the library
        /// may call them.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_InitWithCallback")]
        extern static Int32 T1_InitWithCallback(string logFileName,
                                                LogCommandDelegate pfnLogCommand,
                                                LogAppendDelegate pfnLogAppend,
                                                StatusDelegate pfnStatus,
                                                ProgressDelegate pfnProgress);

        /// <summary>
        /// The native side takes an Int32, not a bool, which is why Connect turns its bool argument
        /// into 1 or 0 before the call.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Connect")]
        extern static Int32 T1_Connect(Int32 cdc_tiger);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Disconnect")]
        extern static Int32 T1_Disconnect();

        /// <summary>
        /// Passes the string by reference together with a byte count. The wrappers Write and Read
        /// supply the string's own length as that count.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Write")]
        extern static Int32 T1_Write( ref string buf, Int32 nbytes );

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Read")]
        extern static Int32 T1_Read(ref string buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Ping")]
        extern static Int32 T1_Ping();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Flush")]
        extern static Int32 T1_Flush();

        /// <summary>
        /// Native file read into a caller-supplied byte array. The wrappers treat a non-negative
        /// result as the number of valid bytes at the start of the array.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FileRead")]
        extern static Int32 T1_FileRead(string fname, byte[] buf, Int32 nbytes );

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FileWrite")]
        extern static Int32 T1_FileWrite(string fname, byte[] data, Int32 maxbytes);

        /// <summary>
        /// Dedicated status read. StatusRead_Old calls it directly, while StatusRead reaches status
        /// data through T1_ReadCommand.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_StatusRead")]
        extern static Int32 T1_StatusRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_DatalogRead")]
        extern static Int32 T1_DatalogRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_DatalogDelete")]
        extern static Int32 T1_DatalogDelete();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_ConfigRead")]
        extern static Int32 T1_ConfigRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_ConfigWrite")]
        extern static Int32 T1_ConfigWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_GasTableRead")]
        extern static Int32 T1_GasTableRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_GasTableWrite")]
        extern static Int32 T1_GasTableWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_CalFactRead")]
        extern static Int32 T1_CalFactRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_CalFactWrite")]
        extern static Int32 T1_CalFactWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_CalUserRead")]
        extern static Int32 T1_CalUserRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_CalUserWrite")]
        extern static Int32 T1_CalUserWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_LogoRead")]
        extern static Int32 T1_LogoRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_LogoWrite")]
        extern static Int32 T1_LogoWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FirmwareRead")]
        extern static Int32 T1_FirmwareRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FirmwareWrite")]
        extern static Int32 T1_FirmwareWrite(byte[] data, Int32 maxbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FeatureRead")]
        extern static Int32 T1_FeatureRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FeatureWrite")]
        extern static Int32 T1_FeatureWrite(byte[] data, Int32 maxbytes);

        /// <summary>
        /// Takes a buffer and its length like the read imports. FirmwareUpdate checks only the sign
        /// of the result.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FirmwareUpdate")]
        extern static Int32 T1_FirmwareUpdate(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_DirectoryRead")]
        extern static Int32 T1_DirectoryRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_LowLevelFormat")]
        extern static Int32 T1_LowLevelFormat();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_HighLevelFormat")]
        extern static Int32 T1_HighLevelFormat();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_Restart")]
        extern static Int32 T1_Restart();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_CheckDisk")]
        extern static Int32 T1_CheckDisk();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_ErrorlogRead")]
        extern static Int32 T1_ErrorlogRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_ErrorlogDelete")]
        extern static Int32 T1_ErrorlogDelete();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_AllowFactoryCalibration")]
        extern static Int32 T1_AllowFactoryCalibration();

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FlowRead")]
        extern static Int32 T1_FlowRead(byte[] buf, Int32 nbytes);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FlowWrite")]
        extern static Int32 T1_FlowWrite(byte[] data, Int32 maxbytes);

        /// <summary>
        /// Generic request and reply call: a command code, an outgoing payload with its size, and a
        /// reply buffer with its size, all sizes unsigned. StatusRead passes null and 0 for the
        /// payload.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_ReadCommand")]
        extern static Int32 T1_ReadCommand(uint cmd, byte[] sendbuf, uint sendbufsz, byte[] readbuf, uint readbufsz);

        /// <summary>
        /// Generic send-only counterpart of T1_ReadCommand: a command code plus an outgoing payload
        /// and its unsigned size, with no reply buffer.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_WriteCommand")]
        extern static Int32 T1_WriteCommand(uint cmd, byte[] sendbuf, uint sendbufsz);

        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_FileDelete")]
        extern static Int32 T1_FileDelete(string fname);

        /// <summary>
        /// The only import declared void, so SetTimeout has no status to pass back.
        /// </summary>
        [DllImport("T1IF.dll", CharSet = CharSet.Ansi,
           CallingConvention = CallingConvention.Cdecl,
                       EntryPoint = "T1_SetTimeout")]
        extern static void T1_SetTimeout(int Timeout);

        #endregion

        #region Public Methods

        /// <summary>
        /// Calls the library's HelloWorld with a fixed message and discards its result. A missing
        /// library is ignored without output, and a missing export is written to the console.
        /// </summary>
        public static void Hello()
        {
            try
            {
                HelloWorld("This is called from a C# app!");
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Stores the mode flag before calling into the library. The later wrappers read that flag
        /// to choose between local files and the device.
        /// </summary>
        public static void Init(string logFileName, bool useFiles)
        {
            _UseFiles = useFiles;

            // This call has no try block, so a missing library or export reaches the caller as an
            // exception, even when useFiles is true.
            T1_Init(logFileName);
        }

        /// <summary>
        /// Same as Init, but also hands the four callbacks to the library so it can report log
        /// lines, status and progress back into managed code.
        /// </summary>
        public static void InitWithCallback(string logFileName, bool useFiles,
                                    LogCommandDelegate pfnLogCommand,
                                    LogAppendDelegate pfnLogAppend,
                                    StatusDelegate pfnStatus,
                                    ProgressDelegate pfnProgress)
        {
            _UseFiles = useFiles;

            // As in Init, the native call is made even in file mode and is not guarded. The
            // callbacks only become registered if the library loads.
            T1_InitWithCallback(logFileName, pfnLogCommand, pfnLogAppend, pfnStatus, pfnProgress);
        }

        /// <summary>
        /// Returns the native connect result, 1 in file mode, or -1 when the library or export
        /// cannot be found.
        /// </summary>
        public static int Connect(bool cdc_tiger)
        {
            // Starting at -1 is what makes a caught DllNotFoundException or
            // EntryPointNotFoundException come back as -1.
            int ret = -1;

            try
            {
                // File mode has no device link, so connecting always counts as success and the
                // library is not touched.
                if (_UseFiles)
                {
                    ret = 1;
                }
                else
                {
                    // Maps the bool onto the Int32 the export expects: true gives 1 and false
                    // gives 0.
                    ret = T1_Connect(cdc_tiger == true ? 1 : 0);
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Mirrors Connect: returns 1 in file mode, the native result in device mode, and -1 if the
        /// library or export is missing.
        /// </summary>
        public static int Disconnect()
        {
            int ret = -1;

            try
            {
                if (_UseFiles)
                {
                    ret = 1;
                }
                else
                {
                    ret = T1_Disconnect();
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as Disconnect, around T1_Ping. In file mode it reports 1 without a device.
        /// </summary>
        public static int Ping()
        {
            int ret = -1;

            try
            {
                if (_UseFiles)
                {
                    ret = 1;
                }
                else
                {
                    ret = T1_Ping();
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Same pattern again, around T1_Flush. File mode reports 1, and in device mode the native
        /// value is passed through unchanged.
        /// </summary>
        public static int Flush()
        {
            int ret = -1;

            try
            {
                if (_UseFiles)
                {
                    ret = 1;
                }
                else
                {
                    ret = T1_Flush();
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Sends the fixed seven-character text "Writing" through T1_Write, with its Length of 7 as
        /// the byte count. The native result is discarded.
        /// </summary>
        public static void Write()
        {
            try
            {
                string s = "Writing";
                T1_Write(ref s, s.Length);
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Passes the timeout value straight to the library. _UseFiles is not checked, so the call
        /// is attempted in file mode too, and any missing-library error is absorbed here.
        /// </summary>
        public static void SetTimeout(int timeout)
        {
            try
            {
                T1_SetTimeout(timeout);
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Counterpart of Write: passes the seven-character string "Reading" by reference with a
        /// count of 7, and does not look at the native result or at the string afterwards.
        /// </summary>
        public static void Read()
        {
            try
            {
                string s = "Reading";
                T1_Read(ref s, s.Length);
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Reads a named file and returns its bytes, or null. In file mode fname is a local path
        /// resolved against the working directory. In device mode the name goes to the library.
        /// </summary>
        public static byte[] FileRead(string fname)
        {
            // Upper limit for both paths: the native call is given this buffer size, and the local
            // read asks for at most this many bytes, so a longer file comes back cut to 65536
            // bytes.
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    // A single Read call, not a loop. The number of bytes it reports decides the
                    // length of the result, so a 300-byte file gives nBytesRead 300 and a 300-byte
                    // array.
                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    // Copying into a new array sized to the count means callers get exactly the
                    // bytes read, not the 64 KiB scratch buffer with its unused tail.
                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    // The native result is read as the number of bytes placed at the start of
                    // readBuf, and a negative value means failure.
                    int ret = T1_FileRead(fname, readBuf, readBuf.Length);

                    // For a result of 1200 the first 1200 bytes are copied into a new 1200-byte
                    // array. A negative result leaves returnArray null.
                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Deletes a named file locally or on the device. Returns 1 on success and -1 when the
        /// native call reports failure or the library is missing.
        /// </summary>
        public static int FileDelete(string fname)
        {
            int ret = -1;

            if (_UseFiles)
            {
                // This local delete is outside any try block, so an exception from File.Delete,
                // such as one for an invalid path or denied access, goes to the caller and 1 is
                // not returned.
                System.IO.File.Delete(fname);
                ret = 1;
            }
            else
            {
                try
                {
                    // Any non-negative native result counts as success. The actual value is
                    // collapsed to 1.
                    if (T1_FileDelete(fname) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the first nbytes of data under fname, either as a local file or through the
        /// library. Returns 1 on success and -1 otherwise.
        /// </summary>
        public static int FileWrite(string fname, byte[] data, int nbytes)
        {
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    // File.Create creates the file or truncates an existing one, so the local file
                    // ends up holding only what this call writes.
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    // nbytes has to fit inside data. If it does not, the write throws, the bare
                    // catch below swallows it, and the method returns -1.
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    // In device mode the same count goes to the native side as its maxbytes
                    // argument, and only the sign of the result matters.
                    if (T1_FileWrite(fname, data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns status bytes. In file mode it reads status.txt from the working directory. In
        /// device mode it issues the status command through T1_ReadCommand.
        /// </summary>
        public static byte[] StatusRead()
        {
            // Fixed local name used only in file mode. The device path does not send a file name.
            string fname = "status.txt";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    // Sends T1_CMD_STATUS_READ with no outgoing payload (null and size 0) and
                    // gives the full 65536-byte array for the reply. The unsigned cast is needed
                    // because the import declares the sizes as uint.
                    int ret = T1_ReadCommand(T1_CMD_STATUS_READ, null, 0, readBuf, (uint)readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Same file-mode behaviour as StatusRead, reading status.txt. In device mode it calls the
        /// dedicated T1_StatusRead export instead of the generic command.
        /// </summary>
        public static byte[] StatusRead_Old()
        {
            string fname = "status.txt";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    // The result is handled like every other read: a non-negative count is copied
                    // out, and a negative one gives null.
                    int ret = T1_StatusRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Collects every directory entry whose name starts with HANDLOG, reads each through
        /// FileRead, and returns their contents joined in sorted name order. Returns null when the
        /// directory cannot be read or no such entries exist.
        /// </summary>
        public static byte[] HandSLogRead()
        {
            // DirectoryRead always goes to the library, even when _UseFiles is set. The matching
            // files are then read through FileRead, which does honour the mode.
            byte[] DirectoryBytes = T1Dll.DirectoryRead();

            // null here means the library or its export could not be found, because DirectoryRead
            // returns null only in those cases.
            if (DirectoryBytes == null) 
            {
                return null;
            }

            // The directory buffer is a fixed 4000 bytes. Unused trailing bytes decode as NUL
            // characters, which Trim does not remove, so they are cut off here.
            string directory = Encoding.ASCII.GetString(DirectoryBytes).TrimEnd('\0');

            // Entries are separated by carriage returns. Any line feed that follows a carriage
            // return stays at the start of the next piece and is removed by the Trim below. For
            // example, "HANDLOG2.CSV\r\nHANDLOG1.CSV\r\n" splits into "HANDLOG2.CSV",
            // "\nHANDLOG1.CSV" and "\n".
            string[] lines = directory.Split('\r');

            // Gets the files beginning with HANDLOG
            List<string> logs = new List<string>();
            foreach (string item in lines)
            {
                // Trim strips the leading line feeds and any spaces, so the StartsWith test and
                // the later FileRead call both see the bare name.
                string name = item.Trim();
                // The prefix test is case-sensitive, so only upper-case HANDLOG entries are
                // collected. The empty piece left after the last separator does not match and is
                // dropped.
                if (name.StartsWith("HANDLOG"))
                {
                    logs.Add(name); // File name
                }
            }

            // Check if there are no logs
            if (logs.Count == 0)
            { 
                return null;
            }

            // Sorts in alphanumerical ascending order
            logs.Sort();

            // Starts from an empty array, not null, so a run where every matching read fails still
            // returns an empty array instead of null.
            byte[] logArray = new byte[0];

            // Start appending the logs
            foreach (string item in logs)
            {
                // Reads each entry by its trimmed name. After the default string sort, HANDLOG10
                // comes before HANDLOG2 because the comparison is by character, not by number.
                byte[] thislog = T1Dll.FileRead(item);

                if (thislog != null)
                {
                    // Each successful read is appended after the earlier ones. A file whose read
                    // returns null is skipped, so one unreadable log does not abort the rest.
                    logArray = logArray.Concat(thislog).ToArray();
                }
            }

            // The result is the plain joined bytes with no separators, so a file that does not end
            // in a line break runs straight into the next one.
            return logArray;
        }

        /// <summary>
        /// Reads the fixed file HAND.CSV through FileRead, so it follows the same mode switch, 64
        /// KiB limit and null-on-failure rules.
        /// </summary>
        public static byte[] HandSRead()
        {
            const string fname = "HAND.CSV";
            return T1Dll.FileRead(fname);
        }

        public static int HandSDelete()
        {
            throw new Exception("HandSDelete not implemented");
        }
        
        /// <summary>
        /// Returns the data log. In file mode it reads datalog.csv, otherwise it calls
        /// T1_DatalogRead. The result is trimmed to the reported length, or null on failure.
        /// </summary>
        public static byte[] DatalogRead()
        {
            string fname = "datalog.csv";
            // 2,048,000 bytes, which is 2000 × 1024, for both the local read and the native
            // buffer. A longer log comes back cut to that length.
            const int nMaxBytes = 2048000;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_DatalogRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Clears the data log. In file mode nothing is deleted locally and 1 is reported. In
        /// device mode the native result is passed through unchanged.
        /// </summary>
        public static int DatalogDelete()
        {
            // Unlike most wrappers here this starts at 0, so a missing library or export makes the
            // method return 0, not -1.
            int ret = 0;

            if (_UseFiles)
            {
                ret = 1;
            }
            else
            {
                try
                {
                    ret = T1_DatalogDelete();
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the configuration, from config.ini in file mode or through T1_ConfigRead, with a
        /// 64 KiB limit and null on failure.
        /// </summary>
        public static byte[] ConfigRead()
        {
            string fname = "config.ini";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_ConfigRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes the first nbytes of data as the configuration. In file mode it replaces
        /// config.ini, which ConfigRead reads back. Returns 1 on success and -1 otherwise.
        /// </summary>
        public static int ConfigWrite(byte[] data, int nbytes)
        {
            string fname = "config.ini";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_ConfigWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the gas table, from gastable.isg in file mode or through T1_GasTableRead. It
        /// follows the same trim-or-null rule as the other reads.
        /// </summary>
        public static byte[] GasTableRead()
        {
            string fname = "gastable.isg";
            // 262,144 bytes (256 × 1024) caps both paths, four times the 64 KiB limit the smaller
            // items use.
            const int nMaxBytes = 262144;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_GasTableRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes the gas table. In file mode it replaces gastable.isg with the first nbytes of
        /// data. In device mode it sends the same count through T1_GasTableWrite. Returns 1 or -1.
        /// </summary>
        public static int GasTableWrite(byte[] data, int nbytes)
        {
            string fname = "gastable.isg";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_GasTableWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads factory calibration data, from factory.isc in file mode or through T1_CalFactRead,
        /// with a 64 KiB limit.
        /// </summary>
        public static byte[] CalFactRead()
        {
            string fname = "factory.isc";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_CalFactRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes factory calibration data to factory.isc in file mode, or through T1_CalFactWrite.
        /// Returns 1 when the local write completes or the native result is non-negative, and -1
        /// otherwise.
        /// </summary>
        public static int CalFactWrite(byte[] data, int nbytes)
        {
            string fname = "factory.isc";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_CalFactWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads user calibration data, from user.isc in file mode or through T1_CalUserRead. It is
        /// kept separate from the factory data, which uses factory.isc.
        /// </summary>
        public static byte[] CalUserRead()
        {
            string fname = "user.isc";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_CalUserRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes user calibration data to user.isc in file mode, or through T1_CalUserWrite. A
        /// write that fails, including one where nbytes exceeds data's length, returns -1.
        /// </summary>
        public static int CalUserWrite(byte[] data, int nbytes)
        {
            string fname = "user.isc";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_CalUserWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the logo image bytes, from logo.bmp in file mode or through T1_LogoRead. The bytes
        /// are returned as raw data with no image decoding, capped at 64 KiB.
        /// </summary>
        public static byte[] LogoRead()
        {
            string fname = "logo.bmp";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_LogoRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes logo bytes. In file mode it replaces logo.bmp, and in device mode it uses
        /// T1_LogoWrite. Returns 1 on success and -1 otherwise.
        /// </summary>
        public static int LogoWrite(byte[] data, int nbytes)
        {
            string fname = "logo.bmp";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_LogoWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads firmware bytes, from firmware.isf in file mode or through T1_FirmwareRead. The
        /// result is trimmed to the reported length, or null.
        /// </summary>
        public static byte[] FirmwareRead()
        {
            string fname = "firmware.isf";
            // 2,097,152 bytes (2 × 1024 × 1024) is the largest buffer in this class, and each call
            // allocates it again.
            const int nMaxBytes = 2097152;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_FirmwareRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes firmware bytes to firmware.isf in file mode, or through T1_FirmwareWrite. Returns
        /// 1 on success and -1 otherwise. This method does not trigger FirmwareUpdate.
        /// </summary>
        public static int FirmwareWrite(byte[] data, int nbytes)
        {
            string fname = "firmware.isf";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_FirmwareWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads feature data, from feature.isu in file mode or through T1_FeatureRead, with the
        /// usual 64 KiB limit and null on failure.
        /// </summary>
        public static byte[] FeatureRead()
        {
            string fname = "feature.isu";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_FeatureRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes feature data to feature.isu in file mode, or through T1_FeatureWrite. Returns 1
        /// on success and -1 otherwise.
        /// </summary>
        public static int FeatureWrite(byte[] data, int nbytes)
        {
            string fname = "feature.isu";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_FeatureWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Asks the library to run a firmware update. File mode reports 1 without doing anything,
        /// and in device mode only the sign of the native result decides between 1 and -1.
        /// </summary>
        public static int FirmwareUpdate()
        {
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            int ret = -1;

            if (_UseFiles)
            {
                ret = 1;
            }
            else
            {
                try
                {
                    // The 65,536-byte buffer is handed over with its length, and its contents are
                    // not looked at afterwards.
                    if (T1_FirmwareUpdate(readBuf, readBuf.Length) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Fills the shared 4000-byte directory array through the library and returns that same
        /// array. Returns null only when the library or its export is missing.
        /// </summary>
        public static byte[] DirectoryRead()
        {
            try
            {
                // The native result is not checked. The whole 4000-byte array is returned, which
                // is why HandSLogRead strips trailing NUL characters before splitting.
                T1_DirectoryRead(_DirectoryData, _DirectoryData.Length);
                return _DirectoryData;
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }
            
            return null;
        }

        /// <summary>
        /// Calls the native low-level format. _UseFiles is not checked, so the call is made in
        /// either mode. Returns the native result, or -1 if the library or export is missing.
        /// </summary>
        public static int LowLevelFormat()
        {
            int ret = -1;

            try
            {
                ret = T1_LowLevelFormat();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Same wrapper shape as LowLevelFormat, for the high-level format export. The native
        /// result is returned as is.
        /// </summary>
        public static int HighLevelFormat()
        {
            int ret = -1;

            try
            {
                ret = T1_HighLevelFormat();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Calls T1_Restart in either mode and returns its result, or -1 when the call cannot be
        /// made.
        /// </summary>
        public static int Restart()
        {
            int ret = -1;

            try
            {
                ret = T1_Restart();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Calls T1_CheckDisk in either mode and passes its result through, with -1 for a missing
        /// library or export.
        /// </summary>
        public static int CheckDisk()
        {
            int ret = -1;

            try
            {
                ret = T1_CheckDisk();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Reads the error log into a new 1024-byte array kept in _ErrorlogData and returns that
        /// array, or null if the library or export is missing.
        /// </summary>
        public static byte[] ErrorlogRead()
        {
            // A fresh array each call means an array returned earlier is not overwritten by a
            // later read, unlike the shared directory array.
            _ErrorlogData = new byte[1024];

            try
            {
                // The native result is not used to trim, so the caller always gets all 1024 bytes,
                // whatever the log's actual length.
                T1_ErrorlogRead(_ErrorlogData, _ErrorlogData.Length);
                return _ErrorlogData;
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Calls T1_ErrorlogDelete in either mode and returns its result, or -1 when the library or
        /// export cannot be found.
        /// </summary>
        public static int ErrorlogDelete()
        {
            int ret = -1;


            try
            {
                ret = T1_ErrorlogDelete();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }


        /// <summary>
        /// Calls T1_AllowFactoryCalibration with no arguments and passes back its result. Returns
        /// -1 when the call cannot be made.
        /// </summary>
        public static int AllowFactoryCalibration()
        {
            int ret = -1;


            try
            {
                ret = T1_AllowFactoryCalibration();
            }
            catch (DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException e)
            {
                System.Console.WriteLine(e.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Reads flow data, from flow.dat in file mode or through T1_FlowRead, with a 64 KiB limit
        /// and null on failure.
        /// </summary>
        public static byte[] FlowRead()
        {
            string fname = "flow.dat";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_FlowRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Writes flow data to flow.dat in file mode, or through T1_FlowWrite. Returns 1 on success
        /// and -1 otherwise.
        /// </summary>
        public static int FlowWrite(byte[] data, int nbytes)
        {
            string fname = "flow.dat";
            int ret = -1;

            if (_UseFiles)
            {
                try
                {
                    FileStream fs = File.Create(fname);
                    BinaryWriter bw = new BinaryWriter(fs);
                    bw.Write(data, 0, nbytes);

                    bw.Close();
                    fs.Close();

                    ret = 1;
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    if (T1_FlowWrite(data, nbytes) >= 0)
                    {
                        ret = 1;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return ret;
        }

        /// <summary>
        /// Has the same body as FlowRead: in file mode it reads flow.dat, and in device mode it
        /// calls T1_FlowRead, so it returns the same bytes FlowRead would.
        /// </summary>
        public static byte[] ReadCommand()
        {
            string fname = "flow.dat";
            const int nMaxBytes = 65536;
            byte[] readBuf = new byte[nMaxBytes];
            byte[] returnArray = null;

            if (_UseFiles)
            {
                try
                {
                    BinaryReader B =
                        new BinaryReader(new FileStream(fname, FileMode.Open, FileAccess.Read));

                    int nBytesRead = B.Read(readBuf, 0, nMaxBytes);

                    B.Close();

                    if (nBytesRead >= 0)
                    {
                        returnArray = new byte[nBytesRead];
                        Array.Copy(readBuf, returnArray, nBytesRead);
                    }
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    int ret = T1_FlowRead(readBuf, readBuf.Length);

                    if (ret >= 0)
                    {
                        returnArray = new byte[ret];
                        Array.Copy(readBuf, returnArray, ret);
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (System.EntryPointNotFoundException e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

            return returnArray;
        }


        #endregion

        #region Static Members

        /// <summary>
        /// Public mode switch. Init and InitWithCallback set it, and anyone can also assign it
        /// directly. When it is true, most wrappers use local files in the working directory.
        /// DirectoryRead, SetTimeout, the format, restart, disk-check and error-log calls go to the
        /// library either way.
        /// </summary>
        public static bool _UseFiles = false;

        /// <summary>
        /// Holds the array most recently returned by ErrorlogRead. It is null until the first call.
        /// </summary>
        static byte[] _ErrorlogData;
        /// <summary>
        /// A single 4000-byte array shared by every DirectoryRead call. A caller that keeps an
        /// earlier result will see it change on the next directory read.
        /// </summary>
        static byte[] _DirectoryData = new byte[4000];
        static byte[] _ReadBuf = new byte[65536];

        #endregion

    }
}
