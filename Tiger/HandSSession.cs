/*
 * Turns the text downloaded from an instrument into a list of sessions, each with an in-memory
 * table of timestamped STEL, TWA and value readings, and writes one session out as CSV or as an
 * Excel sheet. GetSessions walks the text line by line: a HANDLOG header opens a session, the next
 * three lines give the gas list, the units and a skipped line, and rows after a Columns marker go
 * through AddRow. AddRow fills the table and updates EndTime, FinalSTEL, FinalTWA and the running
 * minimum and maximum. The Data property creates the table on first use, so the readers and the
 * exporters can be called on a session with no rows. GetSessions reports progress through
 * Global.FormMain, which must be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using System.IO;

using Configuration;

using log4net;


namespace Tiger
{
    /// <summary>
    /// Hand S sessions have an additional month field over the Data download file
    /// </summary>
    public class HandSSession : ISession
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(HandSSession));

        public string sessionNo { get; set; }
        public string zoneName { get; set; }
        public DateTime startTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool valid { get; set; }
        public string gases { get; set; }
        public int version { get; set; }
        public int index { get; set; }
        public int interval { get { return 1; } }

        public string Battery { get; set; }

        public double TWAAlarm { get; set; }
        public double STELAlarm { get; set; }
        public int STELTime { get; set; }
        public int TWATime { get; set; }

        public string FinalSTEL { get; set; }
        public string FinalTWA { get; set; }

        public double minReading { get; set; }
        public double maxReading { get; set; }

        public string GasUOM { get; set; }

        /// <summary>
        /// The "--" placeholders remain when no header or row supplies a value. For example,
        /// FinalSTEL and FinalTWA keep "--" if no row's STEL or TWA field parses as a number.
        /// </summary>
        public HandSSession()
        {
            FinalTWA = "--";
            FinalSTEL = "--";
            gases = "--";
            zoneName = "--";
        }


        #region Access to datasets
        private DataSet data { get; set; }

        /// <summary>
        /// Reading this property creates the five-column table when none exists, which also resets
        /// minReading and maxReading. An empty session therefore gets an empty table rather than an
        /// exception.
        /// </summary>
        public DataTable Data
        {
            get
            {
                if ((data == null) || (data.Tables.Count == 0))
                {
                    CreateDataset();
                }
                return data.Tables[0];

            }
        }

        /// <summary>
        /// An index past the last row returns EndTime, which AddRow sets to the most recently added
        /// row's time. It is the default DateTime when no row has been added. A negative row is not
        /// guarded and reaches the row indexer.
        /// </summary>
        public DateTime GetRowTime(int row)
        {
            if (row < Data.Rows.Count)
            {
                return (DateTime)Data.Rows[row]["DateTime"];
            }
            return EndTime;
        }

        public float GetRowValue(int line, int row)
        {
            if (row < Data.Rows.Count)
            {
                float result;
                string s = (string)Data.Rows[row][line + 2];
                s = s.Replace(" ", "");
                // With a comma present, the value is parsed first in the current culture with
                // NumberStyles.Float, which rejects thousands separators. If that fails, the
                // default parse of the current culture is tried, and that one also accepts
                // thousands separators.
                if (s.Contains(","))
                {
                    if (float.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out result))
                    {
                        return result;
                    }
                }
                if (float.TryParse(s, out result))
                {
                    return result;
                }
                else
                {
                    return float.NaN;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Column 0 keeps a typed DateTime for lookups and exports, while column 1 is a display
        /// string. Min and max are seeded at the opposite extremes so the first parsed reading
        /// replaces both. Calling this again discards any rows already added.
        /// </summary>
        private void CreateDataset()
        {
            data = new DataSet();
            data.Tables.Add();
            data.Tables[0].Columns.Add("DateTime", typeof(DateTime));
            data.Tables[0].Columns.Add("Date Time");
            data.Tables[0].Columns.Add("STEL");
            data.Tables[0].Columns.Add("TWA");
            data.Tables[0].Columns.Add("Value");
            minReading = Double.MaxValue;
            maxReading = Double.MinValue;
        }

        /// <summary>
        /// fields[1], fields[2] and fields[3] become the STEL, TWA and Value cells, so at least
        /// four fields are required; GetSessions checks this before calling. Numbers are parsed
        /// with the invariant culture after removing spaces, then stored using the current
        /// culture's ToString. For example, "1.50" is stored as "1.5", or as "1,5" where comma is
        /// the decimal separator. Text that does not parse is stored trimmed and unchanged.
        /// </summary>
        private void AddRow(DateTime dt, string[] fields)
        {
            if ((data == null) || (data.Tables.Count == 0))
            {
                CreateDataset();
            }

            object[] row = new object[5];

            row[0] = dt;
            row[1] = dt.ToShortDateString() + " " + dt.ToLongTimeString();

            double result;
            if (Double.TryParse(fields[1].Replace(" ", "").Trim(), NumberStyles.Float,
                NumberFormatInfo.InvariantInfo, out result))
            {
                row[2] = result.ToString();
                // FinalSTEL changes only when the field parses, so it holds the last numeric STEL
                // seen. The same holds for FinalTWA below.
                FinalSTEL = result.ToString();
            }
            else
            {
                row[2] = fields[1].Trim();
            }
            if (Double.TryParse(fields[2].Replace(" ", "").Trim(), NumberStyles.Float,
                NumberFormatInfo.InvariantInfo, out result))
            {
                row[3] = result.ToString();
                FinalTWA = result.ToString();

            }
            else
            {
                row[3] = fields[2].Trim();
            }

            if (Double.TryParse(fields[3].Replace(" ", "").Trim(), NumberStyles.Float,
                NumberFormatInfo.InvariantInfo, out result))
            {
                row[4] = result.ToString();
            }
            else
            {
                row[4] = fields[3].Trim();
            }

            // EndTime follows insertion order, not the latest time, so rows added out of time
            // order leave it at the last one added.
            EndTime = dt; // keep track of the end time

            // keep track of the max and min readings as it encountered
            if (Double.TryParse(fields[1].Replace(" ", "").Trim(), NumberStyles.Float,
                NumberFormatInfo.InvariantInfo, out result))
            {
                minReading = minReading < result ? minReading : result;
                maxReading = maxReading > result ? maxReading : result;
            }

            if (Double.TryParse(fields[2].Replace(" ", "").Trim(), NumberStyles.Float,
                NumberFormatInfo.InvariantInfo, out result))
            {
                minReading = minReading < result ? minReading : result;
                maxReading = maxReading > result ? maxReading : result;
            }

            data.Tables[0].Rows.Add(row);
        }
        #endregion

        /// <summary>
        /// Parses a contiguous string of data buffered in from the instrument
        /// Blank lines and buffer lengths are stripped out
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<HandSSession> GetSessions(string data, bool silent)
        {
            // create the session list, and a handy private sessin object
            List<HandSSession> sessions = new List<HandSSession>();
            // Carries the session that header, gas, unit and data lines are applied to across loop
            // iterations. Every line until the first header sees it as null.
            HandSSession currentSession = null;

            // data is what has been received, so start the parsing process

            Global.FormMain.StatusCallback(Language.Processing_hands, 0);

            int i = 0; // records the line we are on, within a log session
            // j is never reset, so it counts data rows across all sessions in the text, not within
            // one.
            int j = 0; // counts the number of actual data records
            bool getData = false; // indictor that real data is coming

            try
            {
                // split the data on a line by line basis
                string[] lines = data.Split("\n".ToCharArray());

                int lineNumber = 0;

                // for every line in the stream ...
                foreach (string line in lines)
                {
                    // keep track of our progress, and update the screen occasionally
                    Global.FormMain.MyProgress(lines.Length, lineNumber);
                    lineNumber++;

                    // split each line into its various fields
                    string[] fields = line.Split(',');

                    // The count is incremented before the header test, so a header line resets it
                    // to 0 after the increment.
                    i++; // count the rows in a session

                    // sessions have a begin marker, so find that and settup the object to represent the session
                    if (line.StartsWith("HANDLOG"))
                    {
                        getData = false;
                        i = 0;   // start the session rowcount again
                        int sessionNo;

                        // we have a session number to work with here, and the data session is new to us
                        if (int.TryParse(fields[2].Trim(), out sessionNo)
                            &&
                            ((currentSession == null) || (currentSession.sessionNo != sessionNo.ToString())))
                        {
                            // create the object and define the basic params
                            currentSession = new HandSSession();
                            currentSession.sessionNo = sessionNo.ToString();
                            currentSession.index = sessions.Count();
                            sessions.Add(currentSession);

                            currentSession.valid = true;

                            DateTime time;
                            if (DateTime.TryParse(fields[4].Trim(), out time) == false)
                            {
                                if (!silent)
                                    CubMessageBox.Show(Language.Session + " " + currentSession.sessionNo + " " + Language.Invalid_start_time, Language.WARNING);
                                // An unreadable start time falls back to 1 January 1980, and every
                                // row time in the session is offset from it.
                                currentSession.startTime = new DateTime(1980, 1, 1);
                            }
                            else
                            {
                                currentSession.startTime = time;
                            }

                            // extract the other fields from the session header
                            currentSession.zoneName = fields[3].Trim();
                            currentSession.Battery = fields[5].Trim();

                            double result;
                            if (double.TryParse(fields[6].Trim(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out result))
                                currentSession.STELAlarm = result;
                            if (double.TryParse(fields[7].Trim(), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out result))
                                currentSession.TWAAlarm = result;

                            int resultInt;
                            if (int.TryParse(fields[8].Trim(), out resultInt))
                                currentSession.STELTime = resultInt;
                            if (int.TryParse(fields[9].Trim(), out resultInt))
                                currentSession.TWATime = resultInt;
                        }
                    }
                    else if (i == 1) // gas list
                    {
                        if (currentSession != null)
                            currentSession.gases = line.Trim();
                    }
                    else if (i == 2)
                    {
                        // With no header yet, currentSession is null here, and the resulting
                        // exception goes to the catch below, ending the parse.
                        currentSession.GasUOM = fields[1].Trim();
                    }
                    else if (i == 3)
                    {
                        // just drop the line, it's notes about gas status
                    }
                    else
                    {
                        // if data session has begone ...
                        if (getData)
                        {
                            // Lines with three or fewer fields, such as a trailing empty line, are
                            // skipped without advancing j.
                            if (fields.Length > 3) // is a valid line
                            {
                                j++;

                                // build up the compatibility layer with desktop software and
                                // recalculate the dat and time using the passed value and add it into the in memory session
                                DateTime CTime;
                                int resultInt;
                                // fields[0] is a seconds offset from the session start. For
                                // example, a start of 10:00:00 and a field of "90" give 10:01:30.
                                // When the field is not an integer, the running count j is used
                                // instead, and j counts rows from all earlier sessions too.
                                if (Int32.TryParse(fields[0].Trim(), out resultInt) == true)
                                {
                                    CTime = currentSession.startTime.AddSeconds(resultInt);
                                }
                                else
                                {
                                    CTime = currentSession.startTime.AddSeconds(j);

                                }
                                currentSession.AddRow(CTime, fields);
                            }
                            // all data sessions have a beginning marker
                        }
                        else if (line.StartsWith("Columns"))
                        {
                            // The Columns line only switches on data capture and is not stored.
                            // Any data lines before it in the session are ignored.
                            getData = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception decoding sessions", ex);
                if (!silent)
                    CubMessageBox.Show(ex.Message, Application.ProductName);
            }
            Global.FormMain.StatusCallback(Language.Processing_hands_done, 0);
            return sessions;
        }



        /// <summary>
        /// Null and DBNull both become an empty string, so empty cells export as blank fields.
        /// </summary>
        private static string GetWriteableValue(object o)
        {
            if (o == null || o == Convert.DBNull)
            {
                return "";
            }
            else
            {
                return o.ToString();
            }
        }

        /// <summary>
        /// A value that contains the separator is wrapped in double quotes so that it stays one
        /// field. For example, with "," the gas list "CO, H2S" is written as "\"CO, H2S\"".
        /// </summary>
        private static string GetWriteableValue(object o, string sep)
        {
            if (o == null || o == Convert.DBNull)
            {
                return "";
            }


            if (o.ToString().IndexOf(sep) == -1)
            {
                return o.ToString();
            }
            else
            {
                return "\"" + o.ToString() + "\"";
            }
        }

        /// <summary>
        /// Writes out a session into the CSV format for interoperability with Excel
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public bool ExportCSV(StreamWriter sw, Instrument instrument)
        {
            // The current culture's list separator is used, which is ";" in cultures that use a
            // decimal comma. This keeps values stored as "1,5" by AddRow within one column.
            string sseperator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            try
            {
                sw.WriteLine(Language.CSV_Instrument_IRN + sseperator + instrument.SerialNo);
                sw.WriteLine(Language.Startup_Text + sseperator + instrument.Config.StartupText);
                sw.WriteLine(Language.Gas + sseperator + GetWriteableValue(gases.Trim(), sseperator));
                sw.WriteLine(Language.Units + sseperator + GasUOM);
                sw.WriteLine(Language.CSV_Session_Number + sseperator + sessionNo);
                DateTime now = DateTime.Now;
                sw.WriteLine(Language.CSV_Download_date + sseperator + now.ToLongDateString() + sseperator + now.ToLongTimeString());
                sw.WriteLine(Language.CSV_Zone + sseperator + zoneName);

                sw.WriteLine(Language.STEL_Alarm + sseperator + STELAlarm.ToString() + sseperator + GasUOM);
                sw.WriteLine(Language.TWA_Alarm + sseperator + TWAAlarm.ToString() + sseperator + GasUOM);

                // The start time uses the overload without a separator, so it is not quoted, while
                // the end time below is.
                sw.WriteLine(Language.LogStart + sseperator +
                    GetWriteableValue(startTime.ToShortDateString() + " " + startTime.ToLongTimeString())
                    );
                DateTime endTime;
                // The end time written is the last row's time, or the start time when there are no
                // rows.
                if (Data.Rows.Count > 0)
                {
                    endTime = (DateTime)Data.Rows[Data.Rows.Count - 1]["DateTime"];
                }
                else
                {
                    endTime = startTime;
                }

                sw.WriteLine(Language.LogEnd + sseperator + GetWriteableValue(endTime.ToShortDateString() + " " + endTime.ToLongTimeString(), sseperator));
                sw.WriteLine(Language.Final_STEL_value + sseperator + FinalSTEL + sseperator + GasUOM);
                sw.WriteLine(Language.FinalTWAValue + sseperator + FinalTWA + sseperator + GasUOM);

                // The display column "Date Time" is skipped and the typed DateTime column becomes
                // two cells, giving headings Date, Time, STEL, TWA, Value. Each data row below
                // follows the same layout.
                List<string> Keys = new List<string>();

                for (int i = 0; i < Data.Columns.Count; i++)
                {
                    if (Data.Columns[i].ColumnName != "Date Time")
                    {
                        if (Data.Columns[i].ColumnName == "DateTime")
                        {
                            Keys.Add(Language.Date);
                            Keys.Add(Language.Time);
                        }
                        else
                            Keys.Add(GetWriteableValue(Data.Columns[i].ColumnName));
                    }
                }

                sw.WriteLine(String.Join(sseperator, Keys.ToArray()));

                for (int i = 0; i < Data.Rows.Count; i++)
                {
                    Keys = new List<string>();

                    for (int j = 0; j < Data.Columns.Count; j++)
                    {
                        if (Data.Columns[j].ColumnName != "Date Time")
                        {
                            if (Data.Columns[j].ColumnName == "DateTime")
                            {
                                DateTime dt = (DateTime)Data.Rows[i][j];
                                Keys.Add(GetWriteableValue(dt.ToShortDateString(), sseperator));
                                Keys.Add(GetWriteableValue(dt.ToLongTimeString(), sseperator));
                            }
                            else
                            {
                                Keys.Add(GetWriteableValue(Data.Rows[i][j], sseperator));
                            }
                        }
                    }
                    sw.WriteLine(String.Join(sseperator, Keys.ToArray()));
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Problem exporting ", ex);
                CubMessageBox.Show("There was a problem exporting data" + Environment.NewLine + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Export an excel spreadsheet
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="instrument"></param>
        /// <returns></returns>
        public bool ExportExcel(string filename, Instrument instrument, bool append)
        {
            // The using block disposes the helper on both paths, while Close is reached only when
            // every row was written.
            using (ExcelHelper Excel = new ExcelHelper())
            {
                try
                {
                    Excel.OpenExcelFile(filename, "Session " + sessionNo, append);

                    int row = 1;

                    Excel.AddRow(row++, new string[] { Language.CSV_Instrument_IRN, instrument.SerialNo });
                    Excel.AddRow(row++, new string[] { Language.Startup_Text, instrument.Config.StartupText });
                    Excel.AddRow(row++, new string[] { Language.Gas, GetWriteableValue(gases.Trim()) });
                    Excel.AddRow(row++, new string[] { Language.Units, GasUOM });
                    Excel.AddRow(row++, new string[] { Language.CSV_Session_Number, sessionNo });
                    DateTime now = DateTime.Now;
                    Excel.AddRow(row++, new string[] { Language.CSV_Download_date, now.ToLongDateString(), now.ToLongTimeString() });
                    Excel.AddRow(row++, new string[] { Language.CSV_Zone, zoneName });

                    Excel.AddRow(row++, new string[] { Language.STEL_Alarm, STELAlarm.ToString(), GasUOM });
                    Excel.AddRow(row++, new string[] { Language.TWA_Alarm, TWAAlarm.ToString(), GasUOM });

                    Excel.AddRow(row++, new string[] { Language.LogStart, GetWriteableValue(startTime.ToShortDateString() + " " + startTime.ToLongTimeString()) });
                    DateTime endTime;
                    if (Data.Rows.Count > 0)
                    {
                        endTime = (DateTime)Data.Rows[Data.Rows.Count - 1]["DateTime"];
                    }
                    else
                    {
                        endTime = startTime;
                    }

                    Excel.AddRow(row++, new string[] { Language.LogEnd, GetWriteableValue(endTime.ToShortDateString() + " " + endTime.ToLongTimeString()) });
                    Excel.AddRow(row++, new string[] { Language.Final_STEL_value, FinalSTEL, GasUOM });
                    Excel.AddRow(row++, new string[] { Language.FinalTWAValue, FinalTWA, GasUOM });

                    List<string> Keys = new List<string>();

                    for (int i = 0; i < Data.Columns.Count; i++)
                    {
                        if (Data.Columns[i].ColumnName != "Date Time")
                        {
                            if (Data.Columns[i].ColumnName == "DateTime")
                            {
                                Keys.Add(Language.Date);
                                Keys.Add(Language.Time);
                            }
                            else
                                Keys.Add(GetWriteableValue(Data.Columns[i].ColumnName));
                        }
                    }

                    Excel.AddRow(row++, Keys.ToArray());

                    for (int i = 0; i < Data.Rows.Count; i++)
                    {
                        Keys = new List<string>();

                        for (int j = 0; j < Data.Columns.Count; j++)
                        {
                            if (Data.Columns[j].ColumnName != "Date Time")
                            {
                                if (Data.Columns[j].ColumnName == "DateTime")
                                {
                                    DateTime dt = (DateTime)Data.Rows[i][j];
                                    Keys.Add(GetWriteableValue(dt.ToShortDateString()));
                                    Keys.Add(GetWriteableValue(dt.ToLongTimeString()));
                                }
                                else
                                {
                                    Keys.Add(GetWriteableValue(Data.Rows[i][j]));
                                }
                            }
                        }
                        Excel.AddRow(row++, Keys.ToArray());
                    }

                    Excel.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    log.Error("Problem exporting ", ex);
                    CubMessageBox.Show("There was a problem exporting data" + Environment.NewLine + ex.Message);
                }
                return false;
            }
        }

    }
}
