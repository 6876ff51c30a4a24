/*
 * Holds an instrument's status as text and date fields, filled by parsing a block of key=value
 * rows that the instrument sends. FromInstrumentData can be called directly or through FromFile.
 * It first calls Clear, then turns the raw bytes into text by trying two fixed-size marshalled
 * layouts and then plain ASCII, and splits that text into CR LF rows. Each recognised key is
 * assigned to its property. Date rows are stored twice, as localized display text and as a
 * DateTime, and LastCalDate picks the latest of the three DateTime values. After all rows are
 * read, InstrumentDesc is derived from the serial number and the instrument name.
 */
using System.IO;
using System;
using System.Runtime.InteropServices;
using log4net;
using System.Globalization;

namespace Tiger
{
    /// <summary>
    /// Abstracts the "status" of an instrument.
    /// Most properties below have public getters and private setters, because
    /// their values are only filled in from the status data sent by the instrument.
    /// </summary>
    public class Status
    {
        /// <summary>
        /// Fixed-size packed structure holding the status text
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StatusBlob
        {
            /// <summary>
            /// ByValTStr with SizeConst 1000 marshals the string as a fixed inline character
            /// buffer, so the struct has a constant size. Unused characters come back as NUL
            /// padding, which FromInstrumentData trims off.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1000)]
            public string Data;
        };

        /// <summary>
        /// Same shape as StatusBlob but with a 1200-character buffer. FromInstrumentData tries this
        /// layout only after the StatusBlob deserialization throws.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StatusBlob1
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1200)]
            public string Data;
        };

        /// <summary>
        /// Whether setup changes are inhibited on the instrument.
        /// </summary>
        public bool InhibitSetup { get; set; }

        /// <summary>
        /// Shared by all instances. It records firmware version parse failures and status
        /// deserialization or row errors.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(Status));
        /// <summary>
        /// Starts null, but the constructor's Clear call sets it to "Unknown" before any caller can
        /// read it.
        /// </summary>
        private string _instrumentDesc = null;

        /// <summary>
        /// Returns the latest of the select, user and factory calibration dates by keeping a
        /// running maximum. Clear sets all three to DateTime.MinValue, and DecodeDateTime returns
        /// MinValue for unparseable text, so a missing or bad date never wins over a real one. If
        /// none was parsed, the result is MinValue. For example, with factory parsed, user at
        /// MinValue and select later than factory, the select date is returned.
        /// </summary>
        public DateTime LastCalDate()
        {
            var temp = SelectCalibDate;
            if (UserCalibDate > temp)
            {
                temp = UserCalibDate;
            }

            if (FactCalibDate > temp)
            {
                temp = FactCalibDate;
            }

            return temp;
        }

        /// <summary>
        /// The date of select calibration.
        /// </summary>
        public DateTime SelectCalibDate { get; set; }

        /// <summary>
        /// Display text for the SelectCalDate row, produced by ReformatDateTime. The parsed value
        /// is kept separately in SelectCalibDate, which is what LastCalDate compares.
        /// </summary>
        private string _selectCalDate;

        /// <summary>
        /// Select calibration date, as a String.
        /// </summary>
        public string SelectCalDate
        {
            get { return _selectCalDate; }
            set { _selectCalDate = value; }
        }

        private string _selectCalGas;

        /// <summary>
        /// Gas used for select calibration, if available.
        /// </summary>
        public string SelectCalGas
        {
            get { return _selectCalGas; }
            set { _selectCalGas = value; }
        }

        private string _selectCalSpan1;

        /// <summary>
        /// Span 1 value from selected calibration, if available.
        /// </summary>
        public string SelectCalSpan1
        {
            get { return _selectCalSpan1; }
            set { _selectCalSpan1 = value; }
        }

        private string _selectCalAt0;

        /// <summary>
        /// Reading at ZERO from selected calibration, if available.
        /// </summary>
        public string SelectCalAt0
        {
            get { return _selectCalAt0; }
            set { _selectCalAt0 = value; }
        }

        private string _selectCalAtSpan1;

        /// <summary>
        /// Reading at Span 1 from selected calibration, if available.
        /// </summary>
        public string SelectCalAtSpan1
        {
            get { return _selectCalAtSpan1; }
            set { _selectCalAtSpan1 = value; }
        }

        private string _selectCalAt0Low;

        /// <summary>
        /// Reading at ZERO from selected calibration, for LOW GAIN, if available.
        /// </summary>
        public string SelectCalAt0Low
        {
            get { return _selectCalAt0Low; }
            set { _selectCalAt0Low = value; }
        }

        private string _selectCalAtSpan1Low;

        /// <summary>
        /// Reading at Span 1 from selected calibration, for LOW GAIN, if available.
        /// </summary>
        public string SelectCalAtSpan1Low
        {
            get { return _selectCalAtSpan1Low; }
            set { _selectCalAtSpan1Low = value; }
        }

        /// <summary>
        /// new Tiger Status object, set all strings to be empty
        /// </summary>
        public Status()
        {
            // Puts every field in its empty state, so string properties read as "" rather than
            // null before any status data arrives. NeededPCVersion is not touched by Clear and
            // stays null until FromInstrumentData runs.
            Clear();
        }

        /// <summary>
        /// Description of the instrument, set from the instrument name or serial
        /// number once the status data has been read.
        /// </summary>
        public string InstrumentDesc
        {
            // Only a private setter exists. The value comes either from Clear ("Unknown") or from
            // the serial/name step at the end of FromInstrumentData.
            get { return _instrumentDesc; }
            private set { _instrumentDesc = value; }
        }

        /// <summary>
        /// Name of the gas that is configured to measure for this instrument
        /// </summary>
        public string GasName { get; set; }

        private string _serialNo;

        /// <summary>
        /// Serial number of the instrument
        /// </summary>
        public string SerialNo
        {
            // A non-empty serial number is the condition that lets InstrumentDesc change from
            // "Unknown" after parsing.
            get { return _serialNo; }
            private set { _serialNo = value; }
        }

        private string _instrumentName;

        /// <summary>
        /// Name given to the instrument
        /// </summary>
        public string InstrumentName
        {
            get { return _instrumentName; }
            private set { _instrumentName = value; }
        }

        private string _runTime;

        /// <summary>
        /// How long the instrument has run
        /// </summary>
        public string RunTime
        {
            get { return _runTime; }
            private set { _runTime = value; }
        }

        private string _factCalDate;

        /// <summary>
        /// Factory calibration date, text form
        /// </summary>
        public string FactCalDate
        {
            get { return _factCalDate; }
            private set { _factCalDate = value; }
        }

        /// <summary>
        /// Factory calibration date as a DateTime value
        /// </summary>
        public DateTime FactCalibDate { get; set; }

        private string _batteryStatus;

        /// <summary>
        /// Battery operational status, if battery pack installed
        /// </summary>
        public string BatteryStatus
        {
            get { return _batteryStatus; }
            private set { _batteryStatus = value; }
        }

        private string _lampType;

        /// <summary>
        /// Lamp type, if model has field replaceable UV lamps
        /// </summary>
        public string LampType
        {
            get { return _lampType; }
            private set { _lampType = value; }
        }

        private string _lampStatus;

        /// <summary>
        /// Lamp status, if model has field replaceable UV lamps
        /// </summary>
        public string LampStatus
        {
            get { return _lampStatus; }
            private set { _lampStatus = value; }
        }

        private string _filterStatus;

        /// <summary>
        /// Filter status, if model has field replaceable filters
        /// </summary>
        public string FilterStatus
        {
            get { return _filterStatus; }
            private set { _filterStatus = value; }
        }

        private string _pumpStatus;

        /// <summary>
        /// Pump status, if model has field replaceable pumps
        /// </summary>
        public string PumpStatus
        {
            get { return _pumpStatus; }
            private set { _pumpStatus = value; }
        }

        private string _firmwareVersion;

        /// <summary>
        /// Firmware version running inside unit as text.
        /// </summary>
        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            private set { _firmwareVersion = value; }
        }

        /// <summary>
        /// Firmware version running inside unit as a computer object type.
        /// </summary>
        public System.Version Firmware
        {
            get
            {
                // Parses FirmwareVersion into a System.Version. It drops a leading "V" and maps
                // the dot-separated parts from the right: three parts give major.minor.build, two
                // give minor.build with major 0, and one gives only build. For example, "V1.2.3"
                // becomes 1.2.3, "2.15" becomes 0.2.15 and "7" becomes 0.0.7.
                var txt = FirmwareVersion;
                if (txt.StartsWith("V"))
                {
                    // get rid of V if it's the first character.
                    txt = txt.Substring(1);
                }

                // Four or more parts match no case and yield 0.0.0 without a log entry.
                string[] parts = txt.Split('.');
                int major = 0;
                int minor = 0;
                int build = 0;
                try
                {
                    switch (parts.Length)
                    {
                        case 1:
                            build = int.Parse(parts[0]);
                            break;
                            
                        case 2:
                            minor = int.Parse(parts[0]);
                            build = int.Parse(parts[1]);
                            break;

                        case 3:
                            major = int.Parse(parts[0]);
                            minor = int.Parse(parts[1]);
                            build = int.Parse(parts[2]);
                            break;

                        case 0:
                            break;
                    }
                }
                catch (FormatException)
                {
                    // A non-numeric part lands here, and the fields parsed before it are kept. For
                    // example, "1.x.3" sets major 1 and then fails on "x", giving 1.0.0. The
                    // cleared value "" splits into one empty part, which also fails int.Parse, so
                    // 0.0.0 is returned after an error is logged.
                    log.Error("Version format error " + FirmwareVersion);
                }
                // The three-argument Version constructor leaves Revision at -1 on the result.
                return new System.Version(major, minor, build);
            }
        }

        /// <summary>
        /// the minimum version of the PC software that the FIRMWARE needs to operate
        /// with/correctly
        /// </summary>
        public System.Version NeededPCVersion { get; private set; }

        /// <summary>
        /// The datalog and file-system figures below are kept exactly as the instrument sent them,
        /// with no numeric parsing or unit conversion.
        /// </summary>
        private string _datalogCapacity;

        public string DatalogCapacity
        {
            get { return _datalogCapacity; }
            private set { _datalogCapacity = value; }
        }

        private string _datalogSize;

        public string DatalogSize
        {
            get { return _datalogSize; }
            private set { _datalogSize = value; }
        }

        private string _handsSize;

        public string HandSSize
        {
            get { return _handsSize; }
            private set { _handsSize = value; }
        }

        private string _fileSystemCapacity;

        public string FileSystemCapacity
        {
            get { return _fileSystemCapacity; }
            private set { _fileSystemCapacity = value; }
        }

        private string _fileSystemFree;

        public string FileSystemFree
        {
            get { return _fileSystemFree; }
            private set { _fileSystemFree = value; }
        }

        /// <summary>
        /// Factory calibration readings and span values are stored as received text. Of the factory
        /// rows, only FactCalDate is reformatted and decoded.
        /// </summary>
        private string _factCalAt0Low;

        public string FactCalAt0Low
        {
            get { return _factCalAt0Low; }
            private set { _factCalAt0Low = value; }
        }

        private string _factCalAt0High;

        public string FactCalAt0High
        {
            get { return _factCalAt0High; }
            private set { _factCalAt0High = value; }
        }

        private string _factCalAt100Low;

        public string FactCalAt100Low
        {
            get { return _factCalAt100Low; }
            private set { _factCalAt100Low = value; }
        }

        private string _factCalAt100High;

        public string FactCalAt100High
        {
            get { return _factCalAt100High; }
            private set { _factCalAt100High = value; }
        }

        private string _factCalAt5000;

        public string FactCalAt5000
        {
            get { return _factCalAt5000; }
            private set { _factCalAt5000 = value; }
        }

        private string _factCalSpan1;

        public string FactCalSpan1
        {
            get { return _factCalSpan1; }
            private set { _factCalSpan1 = value; }
        }

        private string _factCalSpan2;

        public string FactCalSpan2
        {
            get { return _factCalSpan2; }
            private set { _factCalSpan2 = value; }
        }

        /// <summary>
        /// Display text from ReformatDateTime. The parsed form is UserCalibDate, which LastCalDate
        /// compares.
        /// </summary>
        private string _userCalDate;

        public string UserCalDate
        {
            get { return _userCalDate; }
            private set { _userCalDate = value; }
        }

        public DateTime UserCalibDate { get; set; }

        private string _userCalGas;

        public string UserCalGas
        {
            get { return _userCalGas; }
            private set { _userCalGas = value; }
        }

        private string _userCalSpan1;

        public string UserCalSpan1
        {
            get { return _userCalSpan1; }
            private set { _userCalSpan1 = value; }
        }

        private string _userCalSpan2;

        public string UserCalSpan2
        {
            get { return _userCalSpan2; }
            private set { _userCalSpan2 = value; }
        }

        private string _userCalAt0Low;

        public string UserCalAt0Low
        {
            get { return _userCalAt0Low; }
            private set { _userCalAt0Low = value; }
        }

        private string _userCalAt0High;

        public string UserCalAt0High
        {
            get { return _userCalAt0High; }
            private set { _userCalAt0High = value; }
        }

        private string _userCalAtSpan1Low;

        public string UserCalAtSpan1Low
        {
            get { return _userCalAtSpan1Low; }
            private set { _userCalAtSpan1Low = value; }
        }

        private string _userCalAtSpan1High;

        public string UserCalAtSpan1High
        {
            get { return _userCalAtSpan1High; }
            private set { _userCalAtSpan1High = value; }
        }

        private string _userCalAtSpan2;

        public string UserCalAtSpan2
        {
            get { return _userCalAtSpan2; }
            private set { _userCalAtSpan2 = value; }
        }

        private string _userCalRH;

        public string UserCalRH
        {
            get { return _userCalRH; }
            private set { _userCalRH = value; }
        }

        private string _userCalTemp;

        public string UserCalTemp
        {
            get { return _userCalTemp; }
            private set { _userCalTemp = value; }
        }

        private string _userCalPressure;

        public string UserCalPressure
        {
            get { return _userCalPressure; }
            private set { _userCalPressure = value; }
        }

        private string _currentReading;

        /// <summary>
        /// Last reading, in specific gas units (e.g. PPM)
        /// </summary>
        public string CurrentReading
        {
            get { return _currentReading; }
            private set { _currentReading = value; }
        }

        private string _clock;

        /// <summary>
        /// Date and time of the instrument clock, formatted for display
        /// </summary>
        public string Clock
        {
            get { return _clock; }
            private set { _clock = value; }
        }

        /// <summary>
        /// Clear to invalid reading states
        /// </summary>
        private void Clear()
        {
            // Every string goes back to "", InhibitSetup to false and InstrumentDesc to "Unknown".
            // The serial/name step at the end of FromInstrumentData only overwrites "Unknown" when
            // a serial number row was present.
            InhibitSetup = false;
            GasName = "";
            InstrumentDesc = "Unknown";
            SerialNo = "";
            InstrumentName = "";
            RunTime = "";
            LampStatus = "";
            FilterStatus = "";
            PumpStatus = "";
            FirmwareVersion = "";
            BatteryStatus = "";
            DatalogSize = "";
            HandSSize = "";
            DatalogCapacity = "";
            FileSystemCapacity = "";
            FileSystemFree = "";
            LampType = "";
            FactCalDate = "";
            FactCalAt0Low = "";
            FactCalAt0High = "";
            FactCalAt100Low = "";
            FactCalAt100High = "";
            FactCalAt5000 = "";
            FactCalSpan1 = "";
            FactCalSpan2 = "";
            UserCalDate = "";
            UserCalAt0Low = "";
            UserCalAt0High = "";
            UserCalAtSpan1Low = "";
            UserCalAtSpan1High = "";
            UserCalAtSpan2 = "";
            UserCalGas = "";
            UserCalSpan1 = "";
            UserCalSpan2 = "";
            UserCalRH = "";
            UserCalPressure = "";
            UserCalTemp = "";
            SelectCalAt0 = "";
            SelectCalAtSpan1 = "";
            SelectCalDate = "";
            SelectCalGas = "";
            SelectCalSpan1 = "";
            SelectCalAt0Low = "";
            SelectCalAtSpan1Low = "";
            // MinValue is the "not set" marker that DecodeDateTime also returns on failure, and
            // LastCalDate never prefers it over a real date.
            FactCalibDate = DateTime.MinValue;
            UserCalibDate = DateTime.MinValue;
            SelectCalibDate = DateTime.MinValue;
            CurrentReading = "";
            Clock = "";
        }

        /// <summary>
        /// Reformat a date and/or time value from the instrument format for user display
        /// in localized PC format.  If the value can't be parsed it's returned unchanged.
        /// </summary>
        /// <param name="date"></param>
        private string ReformatDateTime(string date)
        {
            // The input must match yyyy/MM/dd HH:mm:ss exactly under the invariant culture, with a
            // 24-hour clock and slashes as separators. The result is rendered with the current
            // culture's default date and time pattern, so the same input displays differently on
            // differently configured PCs. Any parse failure, including null input, is caught and
            // the text is returned as given.
            try
            {
                DateTime val = DateTime.ParseExact(date, @"yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                return val.ToString();
            }
            catch (Exception)
            {
                return date;
            }
        }

        /// <summary>
        /// Decode a date and time value in the instrument format.  Returns
        /// DateTime.MinValue if the value can't be parsed.
        /// </summary>
        /// <param name="date"></param>
        private DateTime DecodeDateTime(string date)
        {
            // Uses the same exact pattern as ReformatDateTime, so a value that reformats
            // successfully also decodes. A value that fails yields MinValue instead of throwing.
            try
            {
                return DateTime.ParseExact(date, @"yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Same as reformatDateTime, except it's only a date
        /// </summary>
        /// <param name="date"></param>
        private string ReformatDate(string date)
        {
            // Accepts the pattern yyyy/MM/dd only, so a value carrying a time part fails and comes
            // back unchanged. Successful output is the current culture's short date.
            try
            {
                DateTime val = DateTime.ParseExact(date, @"yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo);
                return val.ToShortDateString();
            }
            catch (Exception)
            {
                return date;
            }
        }

        /// <summary>
        /// Same as reformatDateTime, except it's only a time
        /// </summary>
        /// <param name="time"></param>
        private string ReformatTime(string time)
        {
            // Accepts the pattern HH:mm:ss only, on a 24-hour clock. Output uses the current
            // culture's long time format, and unparseable text comes back as given.
            try
            {
                DateTime val = DateTime.ParseExact(time, @"HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                return val.ToLongTimeString();
            }
            catch (Exception)
            {
                return time;
            }
        }

        /// <summary>
        /// Read a file containing a captured status blob from an instrument.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Status FromFile(string path)
        {
            // Reads the whole file in one call and closes the reader, and with it the stream,
            // before parsing. The bytes then go through the same FromInstrumentData path as data
            // received live.
            FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            byte[] data = br.ReadBytes((int)br.BaseStream.Length);
            br.Close();
            // A fresh Status is used, so Clear has already run and parsing starts from empty
            // fields.
            Status stat = new Status();
            stat.FromInstrumentData(data);
            return stat;
        }

        /// <summary>
        /// Fill out status fields from block of data received from an instrument.
        /// </summary>
        /// <param name="statusData">block of data containing the instrument status</param>
        public void FromInstrumentData(Byte[] statusData)
        {
            
            // Clear resets every field, so on a reused object a row missing from this report does
            // not keep the previous value.
            Clear();
            string theData = "";

            try
            {
                // Deserialization is tried from most to least structured: the 1000-character
                // StatusBlob layout first, then the 1200-character StatusBlob1 on any exception,
                // then the raw bytes as ASCII. In each case trailing NUL characters are trimmed,
                // so buffer padding after the text does not become part of the last row.
                Status.StatusBlob thePacket = (Status.StatusBlob)Global.RawDeserialize(statusData, 0, typeof(Status.StatusBlob), true);
                theData = thePacket.Data.TrimEnd((char)0);
            }
            catch 
            {
                try
                {
                    // Reached only when the first layout throws. The same NUL trim is applied, so
                    // both layouts give the same text for the same content.
                    Status.StatusBlob1 thePacket1 = (Status.StatusBlob1)Global.RawDeserialize(statusData, 0, typeof(Status.StatusBlob1), true);
                    theData = thePacket1.Data.TrimEnd((char)0);
                }
                // If everything else fails, try a string deserialization
                catch (Exception)
                {
                    try
                    {
                        // Last resort: the whole byte array is read as ASCII text. If even this
                        // throws, the object is left in its cleared state.
                        theData = System.Text.ASCIIEncoding.ASCII.GetString(statusData).TrimEnd((char)0);
                    }
                    catch (Exception e)
                    {
                        // The original exception appears only in the log. Callers see just the
                        // generic "Invalid status data" message.
                        log.Error("Exception deserializing", e);
                        throw new Exception("Invalid status data");
                    }
                }
            }

            // Reset here rather than in Clear, so a report without a NeedPCVersion row yields
            // 0.0.0.0.
            NeededPCVersion = new Version(0, 0, 0, 0);
            
            // Rows are separated by CR LF. RemoveEmptyEntries drops empty rows, so blank lines and
            // a trailing CR LF are skipped.
            foreach (var thisRow in theData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' splits key from value, so a value may itself contain '='. A
                // row with no '=' aborts the whole parse. Fields assigned from earlier rows keep
                // their new values, and InstrumentDesc stays "Unknown".
                int i = thisRow.IndexOf('=');
                if (i < 0)
                {
                    // error, no equal
                    log.Error("Invalid summary row " + thisRow);
                    // The thrown exception carries no row text; the offending row appears only in
                    // the log entry above.
                    throw new Exception("Invalid summary");
                }

                // Both key and value are trimmed, so spaces around '=' are ignored. For example,
                // "SerialNo = 123" gives key "SerialNo" and value "123".
                string[] row = {
                   thisRow.Substring(0, i).Trim(),
                   thisRow.Substring(i + 1).Trim()
                };

                // Keys match exactly and case-sensitively, including the " (low gain)" and " (high
                // gain)" suffixes. Unknown keys fall through with no action, and a repeated key
                // overwrites the earlier value.
                switch (row[0])
                {
                    // The instrument sends the gas name under the key CurrentGas, which fills
                    // GasName.
                    case "CurrentGas":
                        GasName = row[1];
                        break;

                    case "SerialNo":
                        SerialNo = row[1];
                        break;

                    case "InstrumentName":
                        InstrumentName = row[1];
                        break;

                    case "RunTime":
                        RunTime = row[1];
                        break;

                    case "BatteryStatus":
                        BatteryStatus = row[1];
                        break;

                    case "LampType":
                        LampType = row[1];
                        break;

                    case "LampStatus":
                        LampStatus = row[1];
                        break;

                    case "FilterStatus":
                        FilterStatus = row[1];
                        break;

                    case "PumpStatus":
                        PumpStatus = row[1];
                        break;

                    case "FirmwareVersion":
                        FirmwareVersion = row[1];
                        break;

                    case "DatalogCapacity":
                        DatalogCapacity = row[1];
                        break;

                    case "DatalogSize":
                        DatalogSize = row[1];
                        break;

                    case "HandSSize":
                        HandSSize = row[1];
                        break;

                    case "FileSystemCapacity":
                        FileSystemCapacity = row[1];
                        break;

                    case "FileSystemFree":
                        FileSystemFree = row[1];
                        break;

                    // Date rows set two properties from the same text: a localized display string,
                    // which is the raw text if parsing fails, and a DateTime, which is MinValue if
                    // parsing fails.
                    case "FactCalDate":
                        FactCalDate = ReformatDateTime(row[1]);
                        FactCalibDate = DecodeDateTime(row[1]);
                        break;

                    case "FactCalAt0 (low gain)":
                        FactCalAt0Low = row[1];
                        break;

                    case "FactCalAt0 (high gain)":
                        FactCalAt0High = row[1];
                        break;

                    case "FactCalAt100 (low gain)":
                        FactCalAt100Low = row[1];
                        break;

                    case "FactCalAt100 (high gain)":
                        FactCalAt100High = row[1];
                        break;

                    case "FactCalAt5000":
                        FactCalAt5000 = row[1];
                        break;

                    case "FactCalSpan1":
                        FactCalSpan1 = row[1];
                        break;

                    case "FactCalSpan2":
                        FactCalSpan2 = row[1];
                        break;

                    case "UserCalDate":
                        UserCalDate = ReformatDateTime(row[1]);
                        UserCalibDate = DecodeDateTime(row[1]);
                        break;

                    case "UserCalGas":
                        UserCalGas = row[1];
                        break;

                    case "UserCalSpan1":
                        UserCalSpan1 = row[1];
                        break;

                    case "UserCalSpan2":
                        UserCalSpan2 = row[1];
                        break;

                    case "UserCalAt0 (low gain)":
                        UserCalAt0Low = row[1];
                        break;

                    case "UserCalAt0 (high gain)":
                        UserCalAt0High = row[1];
                        break;

                    case "UserCalAtSpan1 (low gain)":
                        UserCalAtSpan1Low = row[1];
                        break;

                    case "UserCalAtSpan1 (high gain)":
                        UserCalAtSpan1High = row[1];
                        break;

                    case "UserCalAtSpan2":
                        UserCalAtSpan2 = row[1];
                        break;

                    case "UserCalRH":
                        UserCalRH = row[1];
                        break;

                    case "UserCalTemp":
                        UserCalTemp = row[1];
                        break;

                    case "UserCalPressure":
                        UserCalPressure = row[1];
                        break;

                    case "CurrentReading":
                        CurrentReading = row[1];
                        break;

                    // The instrument clock is kept only as display text, and no DateTime form of
                    // it is stored.
                    case "DateTime":
                        Clock = ReformatDateTime(row[1]);
                        break;

                    case "SelectCalDate":
                        // This decoded value is one of the three dates LastCalDate compares,
                        // alongside the factory and user dates.
                        SelectCalDate = ReformatDateTime(row[1]);
                        SelectCalibDate = DecodeDateTime(row[1]);
                        break;

                    case "SelectCalAt0":
                        SelectCalAt0 = row[1];
                        break;

                    case "SelectCalAtSpan1":
                        SelectCalAtSpan1 = row[1];
                        break;

                    case "SelectCalAt0Low":
                        SelectCalAt0Low = row[1];
                        break;

                    case "SelectCalAtSpan1Low":
                        SelectCalAtSpan1Low = row[1];
                        break;

                    case "SelectCalSpan1":
                        SelectCalSpan1 = row[1];
                        break;

                    case "SelectCalGas":
                        SelectCalGas = row[1];
                        break;

                    // Only the exact value "1" sets the flag; any other value leaves it false as
                    // Clear set it. Once set, a later InhibitSetup row in the same report cannot
                    // turn it back off.
                    case "InhibitSetup":
                        if (row[1].Equals("1"))
                        {
                            InhibitSetup = true;
                        }
                        break;

                    case "NeedPCVersion":
                        try
                        {
                            NeededPCVersion = new Version(row[1]);
                        }
                        catch
                        {
                            // shouldn't happen.
                        }
                        break;
                }
            }

            // InstrumentDesc prefers InstrumentName and falls back to SerialNo, but only when a
            // serial number was received. With serial "123" and name "North" it becomes "North",
            // and with the serial alone it becomes "123". With a name but no serial it stays
            // "Unknown".
            if (SerialNo != "")
            {
                InstrumentDesc = SerialNo;
                // serial number if no instrument name, else the name.
                if (InstrumentName != "")
                {
                    InstrumentDesc = InstrumentName;
                }
            }
        }
    }
}
