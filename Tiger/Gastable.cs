/*
 * Loads, edits and writes gas tables in a binary .isg layout: a four-byte version number, a
 * six-byte timestamp from version 2 on, then fixed-size row records, with optional additional
 * exposure-limit records. LoadISG decodes the records into a DataTable, dividing every stored
 * integer by 1000. SetFromInstrumentData reaches LoadISG through a temporary file.
 * GetAsInstrumentData reverses the decoding: it sorts rows by gas name and multiplies by 1000 with
 * rounding. The table, its timestamp, the file version and the buffer of additional records are
 * shared state that later calls read, so a table must be loaded before it is saved, exported or
 * fixed. The timestamp decides whether a table counts as an old table, which drives file selection
 * and the check against an application version.
 */
namespace Tiger
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds one gas table at a time. LoadISG clears the previous table before decoding, while
    /// LoadAdditionalISG and SetGasAddData write into the rows already loaded and need a table in
    /// place first.
    /// </summary>
    public class Gastable
    {
        /// <summary>
        /// Set true only once LoadISG has read a file to its end; Clear resets it. The instance
        /// is8point4Table and SetGasAddData both check it.
        /// </summary>
        private bool _Valid = false;
        /// <summary>
        /// Raw field names of the row record, filled by LoadISG and reset to null by Clear; nothing
        /// else in this class reads them.
        /// </summary>
        public string[] _Headings = null;
        /// <summary>
        /// The loaded table. It is null before any load, after Clear, and after LoadISG catches a
        /// load error. SaveCSV and GetAsInstrumentData use it without a null check, so a table must
        /// be loaded before calling them.
        /// </summary>
        private System.Data.DataTable _dt = null;
        /// <summary>
        /// DateTime.MinValue marks a missing timestamp, either from a version 1 file or from an
        /// unreadable timestamp. LoadISG assigns it whenever it opens a file, and it decides
        /// whether the table counts as old.
        /// </summary>
        private DateTime _tableDateTime = DateTime.MinValue;
        /// <summary>
        /// These lengths exclude the terminating null; the row record reserves one more byte for
        /// each, so a name takes 80 bytes.
        /// </summary>
        private const int MaxGasNameLength = 79;
        private const int MaxGasAbbreviationLength = 39;
        private const int MaxGasFormulaLength = 19;
        /// <summary>
        /// Number of factor slots in a row record. In the DataTable they appear twice: full
        /// precision in F0 to F3 and rounded in the four lamp columns.
        /// </summary>
        private const int MaxFactors = 4;
        /// <summary>
        /// Additional records for the rows most recently written by GetAsInstrumentData, one
        /// 24-byte record per written row in the same order. It can also hold the buffer last
        /// passed to SetGasAddData. It is null until one of these runs.
        /// </summary>
        private byte[] AdditionalGasData = null;
        /// <summary>
        /// Turned on when any additional record is applied to a row, whether by LoadISG for version
        /// 3 files, LoadAdditionalISG or SetGasAddData. Every assignment in this class sets both
        /// flags together.
        /// </summary>
        public bool HasFrenchHS { get; private set; }

        public bool HasGermanHS { get; private set; }

        /// <summary>
        /// The version int from the last file LoadISG opened. GetAsInstrumentData writes it back
        /// when given a negative version, capped at 2.
        /// </summary>
        public int FileVersion { get; private set; }

        /// <summary>
        /// Resets the table, headings, language flags and Valid. _tableDateTime and FileVersion
        /// keep their values until the next load assigns them.
        /// </summary>
        private void Clear()
        {
            _Headings = null;
            if (_dt != null)
            {
                // DataTable.Clear removes the rows from the old table object itself, so a caller
                // still holding it from DataTable or LoadISG sees it emptied.
                _dt.Clear();
                _dt = null;
            }

            this.HasGermanHS = false;
            this.HasFrenchHS = false;
            Valid = false;
        }

        public bool Valid
        {
            get { return _Valid; }
            set { _Valid = value; }
        }

        /// <summary>
        /// Returns the live table, not a copy. Edits made through it are exactly what
        /// GetAsInstrumentData, SaveISG and SaveCSV write out.
        /// </summary>
        public System.Data.DataTable DataTable { get { return _dt; } }

        /// <summary>
        /// Keeps only the date part, with the time of day set to zero. A table with no timestamp
        /// gives DateTime.MinValue here.
        /// </summary>
        public DateTime TimeStamp { get { return new DateTime(_tableDateTime.Year, _tableDateTime.Month, _tableDateTime.Day, 0, 0, 0); } }

        /// <summary>
        /// Formats the timestamp with the current culture's long date and short time patterns. A
        /// missing timestamp gives Language.Unknown instead.
        /// </summary>
        public string TableVersion
        {
            get
            {
                if (_tableDateTime > DateTime.MinValue)
                {
                    return _tableDateTime.ToLongDateString() + " " + _tableDateTime.ToShortTimeString();
                }
                else
                {
                    return Language.Unknown;
                }
            }
        }

        /// <summary>
        /// Converts one cell for CSV output. Null and DBNull become an empty field. A value whose
        /// text contains the separator is wrapped in double quotes so it stays one field: with sep
        /// "," the text a,b is written as "a,b" inside quotes.
        /// </summary>
        public static string GetWriteableValue(object o, string sep)
        {
            if (o == null || o == System.Convert.DBNull)
                return "";
            if (o.ToString().IndexOf(sep) == -1)
                return o.ToString();
            else
                return "\"" + o.ToString() + "\"";
        }

        /// <summary>
        /// Writes the loaded table as CSV, overwriting the file. It writes a header line of column
        /// names, then one line per row in table order, with UTF-8 encoding. The current culture's
        /// list separator is used so spreadsheets in that culture split the fields.
        /// </summary>
        public void SaveCSV(string fname)
        {
            System.IO.StreamWriter sw = new StreamWriter(fname, false, System.Text.Encoding.UTF8);
            // In cultures that use a comma as the decimal mark the list separator is usually ";",
            // so a value such as 1,5 is not split.
            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string[] items;

            // Header cells also go through GetWriteableValue, so a column name containing the
            // separator is quoted like any value.
            items = new string[_dt.Columns.Count];

            // write out headers
            for (int i = 0; i < _dt.Columns.Count; i++)
            {
                items[i] = GetWriteableValue(_dt.Columns[i].ColumnName, sep);
            }

            sw.WriteLine(String.Join(sep, items));

            // write out data
            for (int j = 0; j < _dt.Rows.Count; j++)
            {
                items = new string[_dt.Columns.Count];

                for (int i = 0; i < _dt.Columns.Count; i++)
                {
                    items[i] = GetWriteableValue(_dt.Rows[j][i], sep);
                }

                sw.WriteLine(String.Join(sep, items));
            }

            sw.Close();
        }

        /// <summary>
        /// Changes only rows whose name is exactly "TAC", case-sensitive. Each STEL or VLE limit
        /// that is zero gets a fixed default: 1 in the ppm columns and the fixed constant below in
        /// the mg columns. Non-zero limits are left alone. The float casts need Single values in
        /// these cells, which LoadISG supplies for every row it adds.
        /// </summary>
        public void FixTACStel()
        {
            if (_dt == null)
            {
                return;
            }

            foreach (System.Data.DataRow dr in _dt.Rows)
            {
                // The check calls string.Equals(object) on the boxed cell, so a DBNull or
                // non-string name gives false instead of throwing.
                if ("TAC".Equals(dr[Language.GT_COL_Gas_name]))
                {
                    if ((float)dr[Language.GT_COL_EH40_STEL_ppm] == 0)
                    {
                        dr[Language.GT_COL_EH40_STEL_ppm] = 1;
                    }

                    if ((float)dr[Language.GT_COL_OSHA_STEL_ppm] == 0)
                    {
                        dr[Language.GT_COL_OSHA_STEL_ppm] = 1;
                    }

                    if ((float)dr[Language.GT_COL_NIOSH_STEL_ppm] == 0)
                    {
                        dr[Language.GT_COL_NIOSH_STEL_ppm] = 1;
                    }
                    if ((float)dr[Language.GC_COL_VLE_PPM] == 0)
                    {
                        dr[Language.GC_COL_VLE_PPM] = 1;
                    }

                    if ((float)dr[Language.GT_COL_EH40_STEL_mg] == 0)
                    {
                        dr[Language.GT_COL_EH40_STEL_mg] = 3.183673469387755;
                    }

                    if ((float)dr[Language.GT_COL_OSHA_STEL_mg] == 0)
                    {
                        dr[Language.GT_COL_OSHA_STEL_mg] = 3.183673469387755;
                    }

                    if ((float)dr[Language.GT_COL_NIOSH_STEL_mg] == 0)
                    {
                        dr[Language.GT_COL_NIOSH_STEL_mg] = 3.183673469387755;
                    }
                    if ((float)dr[Language.GC_COL_VLE_MG] == 0)
                    {
                        dr[Language.GC_COL_VLE_MG] = 3.183673469387755;
                    }
                }
            }
        }

        /// <summary>
        /// Treats a table that has not been loaded as old: it returns true while Valid is false.
        /// Otherwise it compares the timestamp with the same cutoff the static overload uses, so a
        /// loaded table with no timestamp (MinValue) is also old.
        /// </summary>
        public bool is8point4Table()
        {
            if (!Valid)
                return true;

            return _tableDateTime < new DateTime(2011, 10, 1);
        }

        /// <summary>
        /// Logger for this class, named after the declaring type through reflection.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger
                      (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True for any timestamp before the cutoff. This includes DateTime.MinValue, which
        /// ReadISGFileVersion returns for version 1 files.
        /// </summary>
        public static bool is8point4Table(DateTime dt)
        {
            //09/2011 is the first 10.0 table
            return dt < new DateTime(2011, 10, 1);
        }

        /// <summary>
        /// Reads only the header, not the rows: the four-byte version and, from version 2 on, the
        /// six-byte timestamp. Unlike LoadISG, which falls back to MinValue, an unreadable
        /// timestamp throws here. A caller scanning several files without its own catch therefore
        /// stops at the first bad one.
        /// </summary>
        public static DateTime ReadISGFileVersion(string fname)
        {
            DateTime rvdt = DateTime.MinValue;

            using (FileStream stream = File.OpenRead(fname))
            {
                // The reader is not disposed on its own; the using block disposes the stream it
                // wraps.
                BinaryReader reader = new BinaryReader(stream);
                byte[] versionBytes = reader.ReadBytes(4);

                // ReadBytes returns fewer bytes at the end of the stream instead of throwing, so a
                // file shorter than four bytes is caught by this length check.
                if (versionBytes.Length != 4)
                {
                    log.Error("ISG file - unable to read filem version");
                    throw new Exception();
                }

                // Versions 1 and below have no timestamp. They return MinValue, which
                // is8point4Table treats as an old table.
                if ((int)Global.RawDeserialize(versionBytes, 0, typeof(Int32)) > 1)
                {
                    //Handle datetime byte array
                    GasTableVersionBlob gtvb = new GasTableVersionBlob();
                    // Marshal.SizeOf of the Pack = 1 blob is six bytes, one per field.
                    int sof = Marshal.SizeOf(gtvb);
                    byte[] gtvbb = reader.ReadBytes(sof);

                    try
                    {
                        gtvb = (GasTableVersionBlob)Global.RawDeserialize(gtvbb, 0, typeof(GasTableVersionBlob));
                        // DateTime's constructor throws for out-of-range parts such as month 0 or
                        // day 32, and the catch turns that into the invalid-datetime exception.
                        rvdt = new DateTime(gtvb.DateYear + 2000, gtvb.DateMonth, gtvb.DateDay, gtvb.TimeHour, gtvb.TimeMinute, gtvb.TimeSecond);
                    }
                    catch
                    {
                        log.Error("ISG file - unable to read datetime");
                        throw new Exception("Invalid gastable datetime");
                    }
                }
                else
                {
                    rvdt = DateTime.MinValue;
                }
            }

            return rvdt;
        }

        /// <summary>
        /// Scans every .isg file in the log root folder, in whatever order Directory.GetFiles
        /// returns them. For old_table, the first file whose timestamp marks it as old is loaded
        /// and accepted. Otherwise each newer file is loaded in turn and accepted if its first row
        /// is named "Acetaldehyde", the check IsTableEnglish makes over more rows. A file with an
        /// unreadable header throws out of the loop.
        /// </summary>
        private bool LoadSpecificTable(bool old_table)
        {
            string[] files = Directory.GetFiles(Configuration.Folders.LogRoot, "*.isg");

            foreach (string s in files)
            {
                DateTime dt = ReadISGFileVersion(s);
                if (old_table && is8point4Table(dt))
                {
                    LoadISG(s);
                    return true;
                }

                if (!old_table && !is8point4Table(dt))
                {
                    LoadISG(s);
                    // Only the first row is checked, and an empty table makes this index throw.
                    string name = _dt.Rows[0][Language.GT_COL_Gas_name].ToString();
                    if (name.Equals("Acetaldehyde"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the file into a separate instance, leaving this class's state untouched. It
        /// returns true if any of the first 100 rows, or all rows when fewer, is named exactly
        /// "Acetaldehyde". A table whose first rows have no name spelled that way returns false.
        /// </summary>
        public static bool IsTableEnglish(string file)
        {
            Gastable t = new Gastable();
            t.LoadISG(file);
            int check = 100;
            if (check > t.DataTable.Rows.Count)
            {
                check = t.DataTable.Rows.Count;
            }

            for (int i = 0; i < check; i++)
            {
                string name = t.DataTable.Rows[i][Language.GT_COL_Gas_name].ToString();
                if (name.Equals("Acetaldehyde"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Never throws. Errors from scanning folders, reading headers or loading are logged and
        /// reported as false.
        /// </summary>
        public bool Load8point4Table()
        {
            try
            {
                return (LoadSpecificTable(true));
            }
            catch (Exception ex)
            {
                log.Error("Exception reading 8.4 table " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Loads the file that GasTableUtils.FindLatestEnglishTable picks. Success means LoadISG
        /// returned non-null, which it does unless it caught a load error. Any exception, including
        /// one from the lookup, is logged and gives false.
        /// </summary>
        public bool Load10point0Table()
        {
            try
            {
                var info = GasTableUtils.FindLatestEnglishTable();
                return LoadISG(info.FileName) != null;
            }
            catch (Exception ex)
            {
                log.Error("Exception reading 10.0 table " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Checks that a table's age suits an application version. Versions below 0.4.03 accept
        /// only old tables, and later versions accept only newer ones. Example: v = 0.4.2 is below
        /// 0.4.03, because the build numbers compare as 2 against 3, so a newer table is rejected.
        /// Header read errors from ReadISGFileVersion reach the caller.
        /// </summary>
        public static bool IsValidISG(string fname, Version v)
        {
            DateTime dt = ReadISGFileVersion(fname);
            if (v < new Version("0.4.03"))
            {
                if (!is8point4Table(dt))
                {
                    return (false);
                }
            }
            else
            {
                if (is8point4Table(dt))
                {
                    return (false);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null without touching the current table when the file does not suit v; otherwise
        /// it behaves exactly like LoadISG(fname).
        /// </summary>
        public DataTable LoadISG(string fname, Version v)
        {
            if (!IsValidISG(fname, v))
            {
                return null;
            }

            return LoadISG(fname);
        }

        /// <summary>
        /// Clears the instance, builds the column set, then reads the header and row records until
        /// the file ends. Stored integers are divided by 1000. A failure outside the per-row
        /// handler is logged, sets the table to null and returns null. A row that fails to decode
        /// is logged and skipped, so a partly damaged file still loads and is marked Valid.
        /// </summary>
        public DataTable LoadISG(string fname)
        {
            // Clear empties the previous table object first, so callers holding the old DataTable
            // see it emptied even if this load fails.
            Clear();
            // The new table exists before the file check, so a missing file still returns a table,
            // empty and with no columns. Nothing is logged in that case and Valid stays false.
            _dt = new DataTable();
            FileStream filestream = null;
            try
            {
                if (File.Exists(fname))
                {
                    // The field order matches GastableRowStruct; these names only fill _Headings.
                    string headers = "GAS,ABR,FOR,mw,factor0,factor1,factor2,factor3,high_alarm,low_alarm,EH_PPM0,EH_PPM1,EH_MG0,EH_MG1,OS_PPM0,OS_PPM1,OS_MG0,OS_MG1,NIOSH_PPM0,NIOSH_PPM1,NIOSH_MG0,NIOSH_MG1,GROU,ISL,LEL,GAIN,LEL_Halarm,LEL_Lalarm,high_mg_alarm,low_mg_alarm,SEL";

                    _Headings = headers.Split(",".ToCharArray());
                    // GetAsInstrumentData looks columns up by these same names. The literal names
                    // ISL, LEL, GAIN, LEL_Halarm, LEL_Lalarm and F0 to F3 are typed out in both
                    // methods, so they must be changed together.
                    var selectColumn = _dt.Columns.Add(Language.GT_COL_Select, typeof(System.Boolean));
                    var favouriteColumn = _dt.Columns.Add(Language.Favourite, typeof(System.Boolean));
                    var nameColumn = _dt.Columns.Add(Language.GT_COL_Gas_name, typeof(System.String));
                    var abbreviationColumn = _dt.Columns.Add(Language.GT_COL_Abbreviation, typeof(System.String));
                    var formulaColumn = _dt.Columns.Add(Language.GT_COL_Formula, typeof(System.String));
                    var molecularWeightColumn = _dt.Columns.Add(Language.GT_COL_Molecular_weight, typeof(System.Single));
                    // The four lamp columns hold each factor rounded to two decimals for display,
                    // and F0 to F3 below keep the full value. When saving, a row with a non-zero
                    // ISL takes its factors from these lamp columns; otherwise they come from F0
                    // to F3.
                    var sf0Column = _dt.Columns.Add(Language.GT_COL_8_4_lamp, typeof(System.Single));
                    var sf1Column = _dt.Columns.Add(Language.GT_COL_9_8_lamp, typeof(System.Single));
                    var sf2Column = _dt.Columns.Add(Language.GT_COL_10_6_lamp, typeof(System.Single));
                    var sf3Column = _dt.Columns.Add(Language.GT_COL_11_7_lamp, typeof(System.Single));
                    var highPpmAlarmColumn = _dt.Columns.Add(Language.GT_COL_high_alarm_ppm, typeof(System.Single));
                    var lowPpmAlarmColumn = _dt.Columns.Add(Language.GT_COL_low_alarm_ppm, typeof(System.Single));
                    var STELPpmColumn = _dt.Columns.Add(Language.GT_COL_EH40_STEL_ppm, typeof(System.Single));
                    var TWAPpmColumn = _dt.Columns.Add(Language.GT_COL_EH40_TWA_ppm, typeof(System.Single));
                    var STELMgColumn = _dt.Columns.Add(Language.GT_COL_EH40_STEL_mg, typeof(System.Single));
                    var TWAMgColumn = _dt.Columns.Add(Language.GT_COL_EH40_TWA_mg, typeof(System.Single));
                    var OSHASTELPpmColumn = _dt.Columns.Add(Language.GT_COL_OSHA_STEL_ppm, typeof(System.Single));
                    var OSHATWAPpmColumn = _dt.Columns.Add(Language.GT_COL_OSHA_TWA_ppm, typeof(System.Single));
                    var OSHASTELMgColumn = _dt.Columns.Add(Language.GT_COL_OSHA_STEL_mg, typeof(System.Single));
                    var OSHATWAMgColumn = _dt.Columns.Add(Language.GT_COL_OSHA_TWA_mg, typeof(System.Single));
                    var NIOSHSTELPpmColumn = _dt.Columns.Add(Language.GT_COL_NIOSH_STEL_ppm, typeof(System.Single));
                    var NIOSHTWAPpmColumn = _dt.Columns.Add(Language.GT_COL_NIOSH_TWA_ppm, typeof(System.Single));
                    var NIOSHSTELMgColumn = _dt.Columns.Add(Language.GT_COL_NIOSH_STEL_mg, typeof(System.Single));
                    var NIOSHTWAMgColumn = _dt.Columns.Add(Language.GT_COL_NIOSH_TWA_mg, typeof(System.Single));
                    // ISL is the one Int32 numeric column, and it is copied without any scaling in
                    // both directions.
                    var islColumn = _dt.Columns.Add("ISL", typeof(System.Int32));
                    var lelColumn = _dt.Columns.Add("LEL", typeof(System.Single));
                    var gainColumn = _dt.Columns.Add("GAIN", typeof(System.Single));
                    var HLELColumn = _dt.Columns.Add("LEL_Halarm", typeof(System.Single));
                    var LLELColumn = _dt.Columns.Add("LEL_Lalarm", typeof(System.Single));
                    var highMgAlarmColumn = _dt.Columns.Add(Language.GT_COL_high_alarm_mg, typeof(System.Single));
                    var lowMgAlarmColumn = _dt.Columns.Add(Language.GT_COL_low_alarm_mg, typeof(System.Single));
                    var f0Column = _dt.Columns.Add("F0", typeof(System.Single));
                    var f1Column = _dt.Columns.Add("F1", typeof(System.Single));
                    var f2Column = _dt.Columns.Add("F2", typeof(System.Single));
                    var f3Column = _dt.Columns.Add("F3", typeof(System.Single));

                    // additional gas details
                    var vmePpmCol = _dt.Columns.Add(Language.GC_COL_VME_PPM, typeof(System.Single));
                    var vmeMgCol = _dt.Columns.Add(Language.GC_COL_VME_MG, typeof(System.Single));
                    var vlePpmCol = _dt.Columns.Add(Language.GC_COL_VLE_PPM, typeof(System.Single));
                    var vleMgCol = _dt.Columns.Add(Language.GC_COL_VLE_MG, typeof(System.Single));
                    var agwPpmCol = _dt.Columns.Add(Language.GC_COL_AGW_PPM, typeof(System.Single));
                    var agwMgCol = _dt.Columns.Add(Language.GC_COL_AGW_MG, typeof(System.Single));
                    var frCol = _dt.Columns.Add(Language.GC_COL_FRENCH_NAME, typeof(System.String));
                    var genCol = _dt.Columns.Add(Language.GC_COL_GERMAN_NAME, typeof(System.String));

                    filestream = File.OpenRead(fname);
                    BinaryReader reader = new BinaryReader(filestream);

                    byte[] versionBytes = reader.ReadBytes(4);

                    if (versionBytes.Length != 4)
                    {
                        log.Error("ISG file - unable to read filem version");
                        throw new Exception();
                    }

                    // FileVersion is set before any rows are read, so it keeps the file's value
                    // even if a later step fails.
                    int fv = (int)Global.RawDeserialize(versionBytes, 0, typeof(Int32));
                    this.FileVersion = fv;

                    //Version introduced
                    if (fv > 1)
                    {
                        //Handle datetime byte array
                        GasTableVersionBlob gtvb = new GasTableVersionBlob();
                        int sof = Marshal.SizeOf(gtvb);
                        byte[] gtvbb = reader.ReadBytes(sof);

                        try
                        {
                            gtvb = (GasTableVersionBlob)Global.RawDeserialize(gtvbb, 0, typeof(GasTableVersionBlob));
                            // A timestamp that DateTime rejects is logged and treated as missing
                            // rather than aborting the load. The table then counts as old.
                            _tableDateTime = new DateTime(gtvb.DateYear + 2000, gtvb.DateMonth, gtvb.DateDay, gtvb.TimeHour, gtvb.TimeMinute, gtvb.TimeSecond);
                        }
                        catch
                        {
                            log.Error("ISG file - unable to read datetime");
                            _tableDateTime = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        _tableDateTime = DateTime.MinValue;
                    }


                    // With the default ANSI character set, the main record is 80 + 40 + 20 string
                    // bytes plus 28 four-byte ints, 252 bytes in all. The additional record is six
                    // ints, 24 bytes. Here size holds the main record's size and rowsize the
                    // additional record's size.
                    GastableRowStruct grs = new GastableRowStruct();
                    GastableRowAdditionalStruct gras = new GastableRowAdditionalStruct();
                    int size = Marshal.SizeOf(grs);
                    int rowsize = Marshal.SizeOf(gras);

                    while (true)
                    {
                        try
                        {
                            // Each pass reads one main record. A zero-length read means the stream
                            // is at its end, and that is how the loop finishes.
                            byte[] bytes = reader.ReadBytes(size);
                            if (bytes.Length == 0)
                            {
                                break;
                            }

                            // One-byte placeholder for files before version 3. It is never checked
                            // or decoded unless fv > 2, and then it is replaced by a real read.
                            byte[] add_bytes = new byte[1];
                            if (fv > 2)
                            {
                                add_bytes = reader.ReadBytes(rowsize);
                            }

                            // A short final record, or a missing additional record, is reported on
                            // the console and dropped. The next read then returns zero bytes and
                            // ends the loop.
                            if (bytes.Length != size || (fv > 2 && add_bytes.Length != rowsize))
                            {
                                Console.WriteLine("Failed to read enough data");
                            }
                            else
                            {
                                // Only the main record is decoded here; the additional record is
                                // decoded further down, once the main fields are copied into the
                                // row.
                                grs = (GastableRowStruct)Global.RawDeserialize(bytes, 0, typeof(GastableRowStruct));

                                var row = _dt.NewRow();
                                row[nameColumn] = grs.Name;
                                row[abbreviationColumn] = grs.Abbreviation;
                                row[formulaColumn] = grs.Formula;
                                // Every stored int is a value times 1000: a stored mw of 78110
                                // becomes 78.11.
                                row[molecularWeightColumn] = (grs.mw / 1000f);
                                // Rounds through text with "F2": a stored factor of 1234 gives
                                // 1.234, is formatted as "1.23" and parsed back to 1.23.
                                // Formatting and parsing both use the current culture, so the
                                // decimal mark matches.
                                row[sf0Column] = float.Parse((grs.factor[0] / 1000f).ToString("F2"));
                                row[sf1Column] = float.Parse((grs.factor[1] / 1000f).ToString("F2"));
                                row[sf2Column] = float.Parse((grs.factor[2] / 1000f).ToString("F2"));
                                row[sf3Column] = float.Parse((grs.factor[3] / 1000f).ToString("F2"));

                                // Unrounded copy: the same stored 1234 stays 1.234 here.
                                row[f0Column] = grs.factor[0] / 1000f;
                                row[f1Column] = grs.factor[1] / 1000f;
                                row[f2Column] = grs.factor[2] / 1000f;
                                row[f3Column] = grs.factor[3] / 1000f;
                                row[highPpmAlarmColumn] = grs.high_alarm / 1000f;
                                row[lowPpmAlarmColumn] = grs.low_alarm / 1000f;

                                row[STELPpmColumn] = grs.EH_PPM[0] / 1000f;
                                row[TWAPpmColumn] = grs.EH_PPM[1] / 1000f;
                                row[STELMgColumn] = grs.EH_MG[0] / 1000f;
                                row[TWAMgColumn] = grs.EH_MG[1] / 1000f;
                                row[OSHASTELPpmColumn] = grs.OS_PPM[0] / 1000f;
                                row[OSHATWAPpmColumn] = grs.OS_PPM[1] / 1000f;
                                row[OSHASTELMgColumn] = grs.OS_MG[0] / 1000f;
                                row[OSHATWAMgColumn] = grs.OS_MG[1] / 1000f;
                                row[NIOSHSTELPpmColumn] = grs.NIOSH_PPM[0] / 1000f;
                                row[NIOSHTWAPpmColumn] = grs.NIOSH_PPM[1] / 1000f;
                                row[NIOSHSTELMgColumn] = grs.NIOSH_MG[0] / 1000f;
                                row[NIOSHTWAMgColumn] = grs.NIOSH_MG[1] / 1000f;

                                // The Group field fills the Favourite column. GetAsInstrumentData
                                // writes Favourite back as Group 1 when true and 0 otherwise.
                                row[favouriteColumn] = grs.Group;
                                row[islColumn] = grs.ISL;
                                row[lelColumn] = grs.LEL / 1000f;
                                row[gainColumn] = grs.Gain / 1000f;
                                row[HLELColumn] = grs.LEL_Halarm / 1000f;
                                row[LLELColumn] = grs.LEL_Lalarm / 1000f;
                                row[highMgAlarmColumn] = grs.high_mg_alarm / 1000f;
                                row[lowMgAlarmColumn] = grs.low_mg_alarm / 1000f;

                                // SEL fills the Select column. Without include_all,
                                // GetAsInstrumentData writes only rows whose Select is true.
                                row[selectColumn] = grs.SEL;

                                // Files from version 3 carry an additional record after each main
                                // record. Older files get zero limits here, which
                                // LoadAdditionalISG or SetGasAddData can replace later by row
                                // position.
                                if (fv > 2)
                                {
                                    gras = (GastableRowAdditionalStruct)Global.RawDeserialize(add_bytes, 0, typeof(GastableRowAdditionalStruct));
                                    row[vmePpmCol] = gras.VME_PPM / 1000f;
                                    row[vmeMgCol] = gras.VME_MG / 1000f;
                                    row[vlePpmCol] = gras.VLE_PPM / 1000f;
                                    row[vleMgCol] = gras.VLE_MG / 1000f;
                                    row[agwPpmCol] = gras.AGW_PPM / 1000f;
                                    row[agwMgCol] = gras.AGW_MG / 1000f;

                                    // A single additional record is enough to turn both language
                                    // flags on.
                                    this.HasFrenchHS = true;
                                    this.HasGermanHS = true;
                                }
                                else
                                {
                                    // The code writes zero rather than leaving DBNull, so
                                    // FixTACStel's float casts and the Single checks in
                                    // GetAsInstrumentData both find numbers.
                                    row[vmePpmCol] = 0;
                                    row[vmeMgCol] = 0;
                                    row[vlePpmCol] = 0;
                                    row[vleMgCol] = 0;
                                    row[agwPpmCol] = 0;
                                    row[agwMgCol] = 0;
                                }

                                // Rows keep file order. Files written by GetAsInstrumentData are
                                // already in GasNameSorter order, which keeps additional records
                                // matched by position.
                                _dt.Rows.Add(row);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A row that fails to decode is skipped. Its bytes were already
                            // consumed, so reading continues with the next record.
                            log.Error("ISG file - exception decoding row", ex);
                            Console.WriteLine(ex.Message);
                        }
                    }

                    reader.Close();
                    filestream.Close();
                    // Reached only when the read loop ends normally; the outer catch below leaves
                    // Valid false.
                    Valid = true;
                }
            }
            catch (Exception ex)
            {
                log.Error("ISG file - unable to load " + fname, ex);
                // A null return here signals failure to callers such as Load10point0Table, and the
                // half-built table is discarded.
                _dt = null;
            }
            finally
            {
                // A load that stops early leaves the file open otherwise.
                if (filestream != null)
                    filestream.Close();
            }

            return _dt;
        }

        /// <summary>
        /// Fills the additional limit columns of the loaded table from a separate file of 24-byte
        /// records, matched to rows by position: record 0 goes to row 0, and so on. Reading stops
        /// at the first short record or once every row has a record. Extra records are ignored, and
        /// rows without a record keep their values. Errors, including having no table loaded, are
        /// logged and not thrown.
        /// </summary>
        public void LoadAdditionalISG(string filename)
        {
            int cnt = 0;
            FileStream fs = null;
            try
            {
                if (File.Exists(filename))
                {
                    fs = File.OpenRead(filename);
                    BinaryReader reader = new BinaryReader(fs);

                    GastableRowAdditionalStruct gras = new GastableRowAdditionalStruct();
                    int rowsize = Marshal.SizeOf(gras);

                    byte[] bytes = new byte[1];
                    // With an empty table, the body still reads one record but assigns nothing,
                    // and the loop condition then ends the loop.
                    do
                    {
                        bytes = reader.ReadBytes(rowsize);
                        if (bytes.Length != rowsize)
                        {
                            break;
                        }
                        if (cnt < _dt.Rows.Count)
                        {
                            gras = (GastableRowAdditionalStruct)Global.RawDeserialize(bytes, 0, typeof(GastableRowAdditionalStruct));
                            _dt.Rows[cnt][Language.GC_COL_VME_PPM] = gras.VME_PPM / 1000f;
                            _dt.Rows[cnt][Language.GC_COL_VME_MG] = gras.VME_MG / 1000f;
                            _dt.Rows[cnt][Language.GC_COL_VLE_PPM] = gras.VLE_PPM / 1000f;
                            _dt.Rows[cnt][Language.GC_COL_VLE_MG] = gras.VLE_MG / 1000f;
                            _dt.Rows[cnt][Language.GC_COL_AGW_PPM] = gras.AGW_PPM / 1000f;
                            _dt.Rows[cnt][Language.GC_COL_AGW_MG] = gras.AGW_MG / 1000f;

                            this.HasFrenchHS = true;
                            this.HasGermanHS = true;

                            // cnt advances only when a record is applied, so it counts filled rows
                            // and is also the index of the next row to fill.
                            cnt++;
                        }
                    } while (cnt < _dt.Rows.Count);

                    reader.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                log.Error("LoadAdditionalISG file - exception decoding", ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Writes every row, selected or not, in the layout GetAsInstrumentData builds, replacing
        /// any existing file. The version is the loaded FileVersion capped at 2. Additional records
        /// are not part of this file; SaveAdditionalISG writes them separately.
        /// </summary>
        public void SaveISG(string fname)
        {
            var filestream = System.IO.File.Open(fname, System.IO.FileMode.Create);
            BinaryWriter writer = new BinaryWriter(filestream);
            writer.Write(GetAsInstrumentData(true));
            writer.Close();
        }

        /// <summary>
        /// The GetAsInstrumentData call rebuilds AdditionalGasData from the current rows with
        /// include_all, and its returned bytes are discarded. The saved records therefore match
        /// one-for-one, in the same sorted order, the rows SaveISG writes.
        /// </summary>
        public void SaveAdditionalISG(string fname)
        {
            // ensure the gastable is up-to-date
            GetAsInstrumentData(true);

            // FileMode.Create truncates any existing file, so the file holds only the new records.
            var filestream = System.IO.File.Open(fname, System.IO.FileMode.Create);
            BinaryWriter writer = new BinaryWriter(filestream);
            writer.Write(AdditionalGasData);
            writer.Close();
        }

        /// <summary>
        /// Reuses LoadISG's parser by writing the bytes to a temporary file first. The bytes must
        /// follow the .isg layout. For version 1 or 2 data the additional limits arrive separately
        /// through SetGasAddData, which must be called after this so there are rows to fill.
        /// </summary>
        public void SetFromInstrumentData(byte[] data)
        {
            Clear();
            string fname = System.IO.Path.GetTempFileName();
            var filestream = System.IO.File.Open(fname, System.IO.FileMode.Create);
            BinaryWriter writer = new BinaryWriter(filestream);
            writer.Write(data);
            writer.Close();
            LoadISG(fname);
            // LoadISG catches its own load errors, so the temporary file is deleted even when the
            // data does not decode.
            System.IO.File.Delete(fname);
        }

        /// <summary>
        /// Uses the loaded FileVersion capped at 2, and rebuilds AdditionalGasData as a side
        /// effect.
        /// </summary>
        public byte[] GetAsInstrumentData(bool include_all)
        {
            return GetAsInstrumentData(-1, include_all);
        }

        /// <summary>
        /// Returns the buffer itself, as built by the last GetAsInstrumentData call or passed to
        /// SetGasAddData. It is null before either has run.
        /// </summary>
        public byte[] GetAddGasData()
        {
            return this.AdditionalGasData;
        }

        /// <summary>
        /// Stores data as the buffer GetAddGasData returns, then applies it to the loaded rows by
        /// position, 24 bytes per row, until either the data or the rows run out. With no data, no
        /// table or an invalid table, it only stores the buffer and clears the language flags. The
        /// next GetAsInstrumentData call replaces the stored buffer.
        /// </summary>
        public void SetGasAddData(byte[] data)
        {
            this.AdditionalGasData = data;

            if (data == null || _dt == null || !Valid)
            {
                HasFrenchHS = false;
                HasGermanHS = false;
                return;
            }

            GastableRowAdditionalStruct gras = new GastableRowAdditionalStruct();
            int rowsize = Marshal.SizeOf(gras);
            int d = 0;
            int n = 0;

            // Example: 72 bytes against a five-row table fill rows 0 to 2 and leave rows 3 and 4
            // unchanged.
            while (d < data.Length && n < _dt.Rows.Count)
            {
                byte[] bytes = new byte[rowsize];
                Array.Copy(data, d, bytes, 0, rowsize);
                gras = (GastableRowAdditionalStruct)Global.RawDeserialize(bytes, 0, typeof(GastableRowAdditionalStruct));
                _dt.Rows[n][Language.GC_COL_VME_PPM] = gras.VME_PPM / 1000f;
                _dt.Rows[n][Language.GC_COL_VME_MG] = gras.VME_MG / 1000f;
                _dt.Rows[n][Language.GC_COL_VLE_PPM] = gras.VLE_PPM / 1000f;
                _dt.Rows[n][Language.GC_COL_VLE_MG] = gras.VLE_MG / 1000f;
                _dt.Rows[n][Language.GC_COL_AGW_PPM] = gras.AGW_PPM / 1000f;
                _dt.Rows[n][Language.GC_COL_AGW_MG] = gras.AGW_MG / 1000f;

                this.HasFrenchHS = true;
                this.HasGermanHS = true;

                // d moves by one record each pass, while n moves to the next row.
                d += rowsize;
                n++;
            }

        }

        /// <summary>
        /// Writes only rows whose Select is true. It uses write_version, or FileVersion when
        /// write_version is negative.
        /// </summary>
        public byte[] GetAsInstrumentData(int write_version)
        {
            return GetAsInstrumentData(write_version, false);
        }

        /// <summary>
        /// Builds the instrument byte image: rows sorted by gas name, a header with the version and
        /// an optional timestamp, then one main record per included row. Alongside, it rebuilds
        /// AdditionalGasData with one additional record per included row in the same order, so both
        /// buffers match by position. Rows without a name go into neither buffer. The version
        /// written is never above 2, so additional records never enter the main image.
        /// </summary>
        public byte[] GetAsInstrumentData(int write_version, bool include_all)
        {
            // Clone copies the schema only. Sorted rows are imported into it below, and _dt's own
            // row order is left untouched.
            var dt = _dt.Clone();
            // Helper table that pairs a sortable name with the row's index in dataRows, so the
            // sort works on names alone.
            var sortedNames = new DataTable();
            sortedNames.Columns.Add("NameSorter", typeof(GasNameSorter));
            sortedNames.Columns.Add("Row", typeof(int));

            // Select with an empty filter returns every current row, in table order.
            DataRow[] dataRows = _dt.Select("");
            int line = 0;
            if (dataRows != null)
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // Rows whose name is DBNull or empty get no entry, so they are not written.
                    if (dataRow[Language.GT_COL_Gas_name] is string name)
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            // The second column stores the row's index in dataRows, so the sorted
                            // view can fetch the original row later. The index counts every row,
                            // including skipped ones, which keeps it aligned with dataRows.
                            sortedNames.Rows.Add(new GasNameSorter { Name = name }, line);
                        }
                    }

                    line++;
                }
            }

            // The comparison uses GasNameSorter.CompareTo. Any row that does not hold a
            // GasNameSorter compares as equal.
            DataView sortedDataRows = DataTableExtensions.ApplySort(sortedNames,
                delegate (DataRow r, DataRow r2)
                {
                    if (r != null && r["NameSorter"] != null && r["NameSorter"] is GasNameSorter)
                    {
                        if (r2 != null && r2["NameSorter"] != null && r2["NameSorter"] is GasNameSorter)
                        {
                            return ((GasNameSorter)(r["NameSorter"])).CompareTo(r2["NameSorter"]);
                        }
                    }
                    return 0;
                });

            if (sortedDataRows != null)
            {
                foreach (DataRowView sortedRow in sortedDataRows)
                {
                    if (sortedRow["NameSorter"] is GasNameSorter gasNameSorter)
                    {
                        string name = gasNameSorter.Name;
                        int row = (int)sortedRow["Row"];

                        if (!string.IsNullOrEmpty(name))
                        {
                            // The stored index maps each sorted entry back to its row. Example:
                            // dataRows holds B, an unnamed row, then A, so the entries are (B, 0)
                            // and (A, 2). If the sorter orders A first, dt receives dataRows[2]
                            // and then dataRows[0].
                            DataRow dataRow = dataRows[row];
                            // ImportRow copies the row's values into the clone, leaving the
                            // original row in _dt.
                            dt.ImportRow(dataRow);
                        }
                    }
                }
            }

            // rv grows by allocating a larger array and copying into it for each appended block.
            // The final length is 4, plus 6 with a timestamp, plus 252 per included row; version 2
            // with three included rows gives 4 + 6 + 756 = 766 bytes.
            byte[] rv = new byte[4];
            int offset = 0;
            int fv = 1;

            // Any negative write_version means the loaded FileVersion is used. Versions 0 and 1
            // produce a header without a timestamp.
            if (write_version < 0)
            {
                fv = this.FileVersion;
            }
            else
            {
                fv = write_version;
            }

            // Files of version 3 and above carry an additional record after each main record. This
            // method keeps those records in AdditionalGasData instead and writes the image as
            // version 2, so LoadISG will not expect them. A table loaded from a version 3 file is
            // therefore saved as version 2.
            if (fv > 2)
            {
                fv = 2;
            }

            // The buffer starts empty on every call, even when no rows end up included.
            this.AdditionalGasData = new byte[0];
            // These four bytes are the version that ReadISGFileVersion and LoadISG read first.
            byte[] tbb = Global.RawSerialize(fv);
            Array.Copy(tbb, 0, rv, offset, tbb.Length);
            offset += 4;

            // Version 2 and later carry a six-byte timestamp straight after the version int. The
            // year is stored as an offset from 2000 in one byte, and readers add 2000 back.
            // Example: 2012 is stored as 12. A table with no timestamp is written as 2000, which
            // still reads back as an old table.
            if (fv > 1)
            {
                //Insert datetime byte array
                GasTableVersionBlob gtvb = new GasTableVersionBlob();
                gtvb.DateYear = (byte)Math.Max(_tableDateTime.Year - 2000, 0);
                gtvb.DateMonth = (byte)_tableDateTime.Month;
                gtvb.DateDay = (byte)_tableDateTime.Day;
                gtvb.TimeHour = (byte)_tableDateTime.Hour;
                gtvb.TimeMinute = (byte)_tableDateTime.Minute;
                gtvb.TimeSecond = (byte)_tableDateTime.Second;

                byte[] gtvbb = Global.RawSerialize(gtvb);
                // Marshal.SizeOf gives the blob's six bytes, and offset advances by the same six
                // below.
                byte[] grown = new byte[rv.Length + Marshal.SizeOf(gtvb)];
                Array.Copy(rv, grown, rv.Length);
                Array.Copy(gtvbb, 0, grown, offset, gtvbb.Length);
                rv = grown;
                offset += 6;
            }

            // Counts only named rows, since unnamed ones were never imported into dt.
            int rows = dt.Rows.Count;
            GastableRowStruct grs = new GastableRowStruct();
            GastableRowAdditionalStruct gras = new GastableRowAdditionalStruct();
            // grs and its arrays are created once and reused for every row. Every field is
            // assigned on each pass, so no value carries over from the previous row.
            grs.factor = new int[MaxFactors];
            grs.EH_PPM = new int[2];
            grs.EH_MG = new int[2];
            grs.OS_PPM = new int[2];
            grs.OS_MG = new int[2];
            grs.NIOSH_PPM = new int[2];
            grs.NIOSH_MG = new int[2];

            int selectedGasRows = 0;

            for (int i = 0; i < rows; i++)
            {
                // Every field follows the same rule: a cell of the expected type is written, and
                // anything else, such as DBNull or another type, is written as zero or an empty
                // string.
                if (dt.Rows[i][Language.GT_COL_Gas_name] is string)
                {
                    grs.Name = (string)dt.Rows[i][Language.GT_COL_Gas_name];
                }
                else
                {
                    grs.Name = string.Empty;
                }

                if (dt.Rows[i][Language.GT_COL_Abbreviation] is string)
                {
                    grs.Abbreviation = (string)dt.Rows[i][Language.GT_COL_Abbreviation];
                }
                else
                {
                    grs.Abbreviation = string.Empty;
                }

                if (dt.Rows[i][Language.GT_COL_Formula] is string)
                {
                    grs.Formula = (string)dt.Rows[i][Language.GT_COL_Formula];
                }
                else
                {
                    grs.Formula = string.Empty;
                }

                if (dt.Rows[i][Language.GT_COL_Molecular_weight] is System.Single)
                {
                    // Scales by 1000 and adds 0.5 before truncating, which rounds to the nearest
                    // integer for positive values. A float just below a whole thousandth, such as
                    // 1.2339999 standing for 1.234, gives 1234.4999 and truncates to 1234 rather
                    // than 1233.
                    grs.mw = (int)((((float)dt.Rows[i][Language.GT_COL_Molecular_weight]) * 1000) + 0.5);                                                                                                                                                                                                                     //write floats as ints
                }
                else
                {
                    grs.mw = 0;
                }

                // F0 to F3 are the default source of the factors; the ISL branch below may
                // overwrite them from the rounded lamp columns.
                if (dt.Rows[i]["F0"] is System.Single)
                {
                    grs.factor[0] = (int)((((float)dt.Rows[i]["F0"]) * 1000) + 0.5);                                                                                                                                                                                                //write floats as ints
                }
                else
                {
                    grs.factor[0] = 0;
                }

                if (dt.Rows[i]["F1"] is System.Single)
                {
                    grs.factor[1] = (int)((((float)dt.Rows[i]["F1"]) * 1000.0) + 0.5);                                                                                                                                                                                                //write floats as ints
                }
                else
                {
                    grs.factor[1] = 0;
                }

                if (dt.Rows[i]["F2"] is System.Single)
                {
                    grs.factor[2] = (int)((((float)dt.Rows[i]["F2"]) * 1000) + 0.5);                                                                                                                                                                                                //write floats as ints
                }
                else
                {
                    grs.factor[2] = 0;
                }

                if (dt.Rows[i]["F3"] is System.Single)
                {
                    grs.factor[3] = (int)((((float)dt.Rows[i]["F3"]) * 1000) + 0.5);                                                                                                                                                                                                //write floats as ints
                }
                else
                {
                    grs.factor[3] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_high_alarm_ppm] is System.Single)
                {
                    grs.high_alarm = (int)((((float)dt.Rows[i][Language.GT_COL_high_alarm_ppm]) * 1000) + 0.5);  //write floats as ints
                }
                else
                {
                    grs.high_alarm = 0;
                }

                if (dt.Rows[i][Language.GT_COL_low_alarm_ppm] is System.Single)
                {
                    grs.low_alarm = (int)((((float)dt.Rows[i][Language.GT_COL_low_alarm_ppm]) * 1000) + 0.5);    //write floats as ints
                }
                else
                {
                    grs.low_alarm = 0;
                }

                if (dt.Rows[i][Language.GT_COL_EH40_STEL_ppm] is System.Single)
                {
                    grs.EH_PPM[0] = (int)((((float)dt.Rows[i][Language.GT_COL_EH40_STEL_ppm]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.EH_PPM[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_EH40_TWA_ppm] is System.Single)
                {
                    grs.EH_PPM[1] = (int)((((float)dt.Rows[i][Language.GT_COL_EH40_TWA_ppm]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.EH_PPM[1] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_EH40_STEL_mg] is System.Single)
                {
                    grs.EH_MG[0] = (int)((((float)dt.Rows[i][Language.GT_COL_EH40_STEL_mg]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.EH_MG[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_EH40_TWA_mg] is System.Single)
                {
                    grs.EH_MG[1] = (int)((((float)dt.Rows[i][Language.GT_COL_EH40_TWA_mg]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.EH_MG[1] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_OSHA_STEL_ppm] is System.Single)
                {
                    grs.OS_PPM[0] = (int)((((float)dt.Rows[i][Language.GT_COL_OSHA_STEL_ppm]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.OS_PPM[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_OSHA_TWA_ppm] is System.Single)
                {
                    grs.OS_PPM[1] = (int)((((float)dt.Rows[i][Language.GT_COL_OSHA_TWA_ppm]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.OS_PPM[1] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_OSHA_STEL_mg] is System.Single)
                {
                    grs.OS_MG[0] = (int)((((float)dt.Rows[i][Language.GT_COL_OSHA_STEL_mg]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.OS_MG[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_OSHA_TWA_mg] is System.Single)
                {
                    grs.OS_MG[1] = (int)((((float)dt.Rows[i][Language.GT_COL_OSHA_TWA_mg]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    grs.OS_MG[1] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_NIOSH_STEL_ppm] is System.Single)
                {
                    grs.NIOSH_PPM[0] = (int)((((float)dt.Rows[i][Language.GT_COL_NIOSH_STEL_ppm]) * 1000) + 0.5);                                                                                                                                                                    //write floats as ints
                }
                else
                {
                    grs.NIOSH_PPM[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_NIOSH_TWA_ppm] is System.Single)
                {
                    grs.NIOSH_PPM[1] = (int)((((float)dt.Rows[i][Language.GT_COL_NIOSH_TWA_ppm]) * 1000) + 0.5);                                                                                                                                                                    //write floats as ints
                }
                else
                {
                    grs.NIOSH_PPM[1] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_NIOSH_STEL_mg] is System.Single)
                {
                    grs.NIOSH_MG[0] = (int)((((float)dt.Rows[i][Language.GT_COL_NIOSH_STEL_mg]) * 1000) + 0.5);                                                                                                                                                                    //write floats as ints
                }
                else
                {
                    grs.NIOSH_MG[0] = 0;
                }

                if (dt.Rows[i][Language.GT_COL_NIOSH_TWA_mg] is System.Single)
                {
                    grs.NIOSH_MG[1] = (int)((((float)dt.Rows[i][Language.GT_COL_NIOSH_TWA_mg]) * 1000) + 0.5);                                                                                                                                                                    //write floats as ints
                }
                else
                {
                    grs.NIOSH_MG[1] = 0;
                }

                // Group is written as 1 for a true Favourite and as 0 for false or a missing
                // value.
                if (dt.Rows[i][Language.Favourite] is System.Boolean)
                {
                    grs.Group = (bool)dt.Rows[i][Language.Favourite] ? 1 : 0;
                }
                else
                {
                    grs.Group = 0;
                }

                // ISL is an Int32 column and is written unscaled, matching how LoadISG reads it.
                if (dt.Rows[i]["ISL"] is System.Int32)
                {
                    grs.ISL = (int)dt.Rows[i]["ISL"];
                }
                else
                {
                    grs.ISL = 0;
                }

                if (dt.Rows[i]["LEL"] is System.Single)
                {
                    grs.LEL = (int)((((float)dt.Rows[i]["LEL"]) * 1000) + 0.5);                                                                                                                                                                                             //write floats as ints
                }
                else
                {
                    grs.LEL = 0;
                }

                if (dt.Rows[i]["GAIN"] is System.Single)
                {
                    grs.Gain = (int)((((float)dt.Rows[i]["GAIN"]) * 1000) + 0.5);                                                                                                                                                                                                    //write floats as ints
                }
                else
                {
                    grs.Gain = 0;
                }

                if (dt.Rows[i]["LEL_Halarm"] is System.Single)
                {
                    grs.LEL_Halarm = (int)((((float)dt.Rows[i]["LEL_Halarm"]) * 1000) + 0.5);                                                                                                                                                                               //write floats as ints
                }
                else
                {
                    grs.LEL_Halarm = 0;
                }

                if (dt.Rows[i]["LEL_Lalarm"] is System.Single)
                {
                    grs.LEL_Lalarm = (int)((((float)dt.Rows[i]["LEL_Lalarm"]) * 1000) + 0.5);                                                                                                                                                                               //write floats as ints
                }
                else
                {
                    grs.LEL_Lalarm = 0;
                }

                if (dt.Rows[i][Language.GT_COL_high_alarm_mg] is System.Single)
                {
                    grs.high_mg_alarm = (int)((((float)dt.Rows[i][Language.GT_COL_high_alarm_mg]) * 1000) + 0.5);                                                                                                                                                                     //write floats as ints
                }
                else
                {
                    grs.high_mg_alarm = 0;
                }

                if (dt.Rows[i][Language.GT_COL_low_alarm_mg] is System.Single)
                {
                    grs.low_mg_alarm = (int)((((float)dt.Rows[i][Language.GT_COL_low_alarm_mg]) * 1000) + 0.5);                                                                                                                                                                     //write floats as ints
                }
                else
                {
                    grs.low_mg_alarm = 0;
                }

                // When include_all is false, SEL decides below whether the row is written at all.
                if (dt.Rows[i][Language.GT_COL_Select] is System.Boolean)
                {
                    grs.SEL = (bool)dt.Rows[i][Language.GT_COL_Select] ? 1 : 0;
                }
                else
                {
                    grs.SEL = 0;
                }

                // The additional limits go into gras, which is appended to AdditionalGasData for
                // the same rows as grs.
                if (dt.Rows[i][Language.GC_COL_VME_PPM] is System.Single)
                {
                    gras.VME_PPM = (int)((((float)dt.Rows[i][Language.GC_COL_VME_PPM]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.VME_PPM = 0;
                }

                if (dt.Rows[i][Language.GC_COL_VME_MG] is System.Single)
                {
                    gras.VME_MG = (int)((((float)dt.Rows[i][Language.GC_COL_VME_MG]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.VME_MG = 0;
                }

                if (dt.Rows[i][Language.GC_COL_VLE_PPM] is System.Single)
                {
                    gras.VLE_PPM = (int)((((float)dt.Rows[i][Language.GC_COL_VLE_PPM]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.VLE_PPM = 0;
                }

                if (dt.Rows[i][Language.GC_COL_VLE_MG] is System.Single)
                {
                    gras.VLE_MG = (int)((((float)dt.Rows[i][Language.GC_COL_VLE_MG]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.VLE_MG = 0;
                }

                if (dt.Rows[i][Language.GC_COL_AGW_PPM] is System.Single)
                {
                    gras.AGW_PPM = (int)((((float)dt.Rows[i][Language.GC_COL_AGW_PPM]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.AGW_PPM = 0;
                }

                if (dt.Rows[i][Language.GC_COL_AGW_MG] is System.Single)
                {
                    gras.AGW_MG = (int)((((float)dt.Rows[i][Language.GC_COL_AGW_MG]) * 1000) + 0.5);                                                                                                                                                                                  //write floats as ints
                }
                else
                {
                    gras.AGW_MG = 0;
                }

                // Rows with a non-zero ISL write the two-decimal lamp values, overriding F0 to F3.
                // A loaded 1.234 was shown as 1.23 and is written back as 1230, whereas a row with
                // ISL zero writes 1234 from its F column.
                if (grs.ISL != 0)
                {
                    if (dt.Rows[i][Language.GT_COL_8_4_lamp] is System.Single)
                    {
                        grs.factor[0] = (int)((((float)dt.Rows[i][Language.GT_COL_8_4_lamp]) * 1000) + 0.5);                                                                                                                                                                                //write floats as ints
                    }
                    else
                    {
                        grs.factor[0] = 0;
                    }

                    if (dt.Rows[i][Language.GT_COL_9_8_lamp] is System.Single)
                    {
                        grs.factor[1] = (int)((((float)dt.Rows[i][Language.GT_COL_9_8_lamp]) * 1000.0) + 0.5);                                                                                                                                                                                //write floats as ints
                    }
                    else
                    {
                        grs.factor[1] = 0;
                    }

                    if (dt.Rows[i][Language.GT_COL_10_6_lamp] is System.Single)
                    {
                        grs.factor[2] = (int)((((float)dt.Rows[i][Language.GT_COL_10_6_lamp]) * 1000) + 0.5);                                                                                                                                                                               //write floats as ints
                    }
                    else
                    {
                        grs.factor[2] = 0;
                    }

                    if (dt.Rows[i][Language.GT_COL_11_7_lamp] is System.Single)
                    {
                        grs.factor[3] = (int)((((float)dt.Rows[i][Language.GT_COL_11_7_lamp]) * 1000) + 0.5);                                                                                                                                                                               //write floats as ints
                    }
                    else
                    {
                        grs.factor[3] = 0;
                    }
                }

                // A row that is not written adds no additional record either, which keeps the two
                // buffers matched by position.
                if (include_all || grs.SEL != 0)
                {
                    selectedGasRows++;
                    tbb = Global.RawSerialize(grs);
                    // offset equals rv.Length before each copy, so each record lands at the end of
                    // the grown array.
                    byte[] grown = new byte[rv.Length + Marshal.SizeOf(grs)];
                    Array.Copy(rv, grown, rv.Length);
                    Array.Copy(tbb, 0, grown, offset, tbb.Length);
                    rv = grown;
                    offset += Marshal.SizeOf(grs);

                    tbb = Global.RawSerialize(gras);
                    // AdditionalGasData grows by the same copy-and-extend pattern; n is its old
                    // length, and the new record is copied there.
                    grown = new byte[this.AdditionalGasData.Length + Marshal.SizeOf(gras)];
                    int n = this.AdditionalGasData.Length;
                    Array.Copy(this.AdditionalGasData, grown, this.AdditionalGasData.Length);
                    Array.Copy(tbb, 0, grown, n, tbb.Length);
                    this.AdditionalGasData = grown;
                }
            }

            // The returned array holds no additional records. Callers that need them read
            // GetAddGasData after this call.
            return rv;
        }

        /// <summary>
        /// Six bytes with no padding (Pack = 1), written straight after the version int. DateYear
        /// holds the year minus 2000.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GasTableVersionBlob
        {
            public byte DateYear;
            public byte DateMonth;
            public byte DateDay;
            public byte TimeHour;
            public byte TimeMinute;
            public byte TimeSecond;
        }

        /// <summary>
        /// Byte layout of one main record. The field order, Pack = 1 and the SizeConst values fix
        /// the file format and the record size LoadISG reads, so reordering or resizing a field
        /// changes both. Every numeric field except Group, ISL and SEL holds a value scaled by
        /// 1000.
        /// </summary>
        [Serializable(), StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct GastableRowStruct
        {
            /// <summary>
            /// Fixed-length text fields. SizeConst includes room for the terminating null, giving
            /// 80, 40 and 20 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasNameLength + 1)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasAbbreviationLength + 1)]
            public string Abbreviation;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxGasFormulaLength + 1)]
            public string Formula;
            public int mw;
            /// <summary>
            /// Fixed four-int array. grs.factor must hold MaxFactors elements when serialized, and
            /// GetAsInstrumentData allocates it that way.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxFactors)]
            public int[] factor;
            public int high_alarm;
            public int low_alarm;
            /// <summary>
            /// Each limit pair stores STEL at index 0 and TWA at index 1, as LoadISG maps them to
            /// columns.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] EH_PPM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] EH_MG;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] OS_PPM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] OS_MG;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] NIOSH_PPM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public int[] NIOSH_MG;
            public int Group;
            public int ISL;
            public int LEL;
            public int Gain;
            public int LEL_Halarm;
            public int LEL_Lalarm;
            public int high_mg_alarm;
            public int low_mg_alarm;
            public int SEL;
        }

        /// <summary>
        /// One additional record, 24 bytes with Pack = 1. It follows each main record in version 3
        /// files and makes up the separate additional files and buffers, matched to rows by
        /// position.
        /// </summary>
        [Serializable(), StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct GastableRowAdditionalStruct
        {
            public int VME_PPM;
            public int VME_MG;
            public int VLE_PPM;
            public int VLE_MG;
            public int AGW_PPM;
            public int AGW_MG;
        }
    }
}
