/*
 * Turns a downloaded datalog text into a list of Session objects and writes one session out to an
 * Excel sheet. GetSessions splits the text into lines and comma fields and branches on the first
 * field. "Session" header lines start a new Session, keyword lines set properties on the current
 * one, and "Total", "Final value" and digit-led lines become table rows through AddRow. AddRow
 * creates the DataSet on first use, so the first row added fixes the optional Peak, ADC and mV
 * columns, and it also tracks the minimum, the maximum and the maximum's time. Data, EndTime,
 * GetRowTime and GetRowValue read that table back, and ExportExcel writes header rows followed by
 * the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using log4net;

namespace Tiger
{
	public class Session : ISession
	{
	    /// <summary>
	    /// Text of the maximum used by the export. It is either maxReading formatted with ToString
	    /// or the literal "&gt; 200", and GetSessions overwrites it for sessions that never got a
	    /// numeric reading.
	    /// </summary>
	    public String maxReadingAsString;

		public bool isSingleShot { get; set; }
		public bool isAverage { get; set; }
		public int AveragePeriod { get; set; }
	    private static readonly ILog log = LogManager.GetLogger(typeof(Session));
		public string RecordMode { get; set; }
		public int index { get; set; }
		public String sessionNo { get; set; }
		public String zoneName { get; set; }
		public DateTime startTime { get; set; }
		public int interval { get; set; }
		public String battery { get; set; }
		private int _last_seconds;
		public double upperAlarm { get; set; }
		public double lowerAlarm { get; set; }
		public double eventThreshold { get; set; }
		public String GasUOM { get; set; }
		public String Stel { get; set; }
		public bool eventLogging { get; set; }
		public String gases { get; set; }
		public String units { get; set; }
		public String readings { get; set; }
		public String lamptype { get; set; }
		public String calibration { get; set; }
		/// <summary>
		/// Backing store for Data. It stays null until Data or AddRow creates it, and only its
		/// first table is ever used.
		/// </summary>
		DataSet data { get; set; }
		/// <summary>
		/// CreateDataset sets this to double.MinValue and minReading to double.MaxValue, so the
		/// first numeric reading replaces both.
		/// </summary>
		public double maxReading { get; set; }
		public DateTime maxReadingTime { get; set; }
		public double minReading { get; set; }
		/// <summary>
		/// AddRow sets this to true only when a reading parses as a number. GetSessions later
		/// forces it to true for every session that stayed false.
		/// </summary>
		public bool valid { get; set; }
		public bool isTigerSelect { get; set; }
		public bool isTACMode { get; set; }
		public bool isTubeFitted { get; set; }
		/// <summary>
		/// Taken from the second field of the Session header, which must be 1 to 4. ExportExcel
		/// writes calibration rows only above 3, and a Tiger Select line means no tube is fitted
		/// only above 1.
		/// </summary>
		public int version { get; set; }
		public DateTime FactoryDate { get; set; }
		public DateTime UserDate { get; set; }
		public DateTime SelectDate { get; set; }
		public DateTime CalDueDate { get; set; }
		public string CurrentCalibration { get; set; }

		/// <summary>
		/// Column 0 holds the timestamp text that GetSessions built. Rows past the end of the table
		/// fall back to EndTime.
		/// </summary>
		public DateTime GetRowTime(int row)
		{
			if (row < Data.Rows.Count)
				return DateTime.Parse((String) Data.Rows[row][0]);
			return EndTime;
		}

		public Single GetRowValue(int line, int row)
		{
			if (line == 0 && row < Data.Rows.Count )
			{
				
				float f;
			    var rowValue = (string) Data.Rows[row][1];
                if (float.TryParse(rowValue.Replace(" ", ""), out f))
				{
					return f;
				}
				return float.NaN;
			}
			return 0;
		}

		/// <summary>
		/// Strings start empty so that the Trim and Length calls in CreateDataset and ExportExcel
		/// have something to work on. The dates start at MinValue, which ExportExcel reads as "not
		/// set", and -1 marks an unset event threshold.
		/// </summary>
		public Session()
		{
			index = 0;
			sessionNo = "";
			zoneName = "";
		    interval = 0;
			battery = "";
			GasUOM = "";
			Stel = "";
			gases = "";
			units = "";
			readings = "";
			lamptype = "";
			calibration = "";
			data = null;
			eventThreshold = -1.0;
			FactoryDate = DateTime.MinValue;
			UserDate = DateTime.MinValue;
			SelectDate = DateTime.MinValue;
			CurrentCalibration = "";
			CalDueDate = DateTime.MinValue;
		}

		/// <summary>
		/// "Total" and "Final value" rows carry no timestamp in column 0, so they are skipped to
		/// find the last timed row. If no timed row is left, the start time is returned.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				// This reads the field directly rather than going through Data, so the dataset
				// must already exist.
				if (data.Tables[0].Rows.Count < 1)
				{
					return startTime;
				}

				// Example: with rows [t1, t2, "Total"], index starts at 2, steps back to 1, and t2
				// is parsed and returned.
				var index = data.Tables[0].Rows.Count - 1;
				var row = data.Tables[0].Rows[index];
				while ("Total".Equals(row[0]) || "Final value".Equals(row[0]))
				{
					index--;
					if (index < 0)
					{
						return startTime;
					}
					row = data.Tables[0].Rows[index];
				}
				return DateTime.Parse((String) row[0]);
			}
		}

		/// <summary>
		/// With no dataset yet, this builds one with no Peak, ADC or mV columns. AddRow creates a
		/// dataset only when none exists, so calling this first fixes that plain layout for the
		/// session.
		/// </summary>
		public DataTable Data
		{
			get
			{
				if (data == null || data.Tables.Count == 0)
				{
					CreateDataset(false, 0, 0);
				}
				return data.Tables[0];
			}
		}

		/// <summary>
		/// Column order is date text, reading text named "gases (units)", then optional Peak, then
		/// DateTime, Reading, optional ADC and optional mV. AddRow's index arithmetic depends on
		/// this order, and the Columns and Units lines must arrive before the first row to name the
		/// reading column.
		/// </summary>
		private void CreateDataset(bool addPeakColumn, int adc_index, int uv_index)
		{
			data = new DataSet();
			data.Tables.Add();
			data.Tables[0].Columns.Add(Language.DataLog_Date_Col);
			data.Tables[0].Columns.Add(gases.Trim() + " (" + units.Trim() + ")");

			DateTime timeremark = new DateTime();
			Double readingRemark = 0.0;
			long adcRemark = 0;

			if (addPeakColumn)
			{
				data.Tables[0].Columns.Add("Peak", readingRemark.GetType());
			}
			data.Tables[0].Columns.Add("DateTime", timeremark.GetType());
			data.Tables[0].Columns.Add("Reading", readingRemark.GetType());
			// The mV column is added only inside the ADC branch, so a UV value without an ADC
			// entry gets no column.
			if (adc_index > 0)
			{
				data.Tables[0].Columns.Add("ADC", adcRemark.GetType());
				if (uv_index > 0)
				{
					data.Tables[0].Columns.Add("mV", readingRemark.GetType());
				}
			}

			minReading = double.MaxValue;
			maxReading = double.MinValue;
			valid = false;
		}

		/// <summary>
		/// fields[0] is the date text and fields[1] the reading. adc_index and uv_index are the
		/// positions of the "ADC=" and "UV=" entries in fields, with 0 meaning absent. Example:
		/// "12,3.4,5.6,ADC=7,UV=8" has 5 fields and adc 3, so the expected count is 4 and fields[2]
		/// is taken as the peak.
		/// </summary>
		public void AddRow(String[] fields, DateTime dt, int adc_index, int uv_index)
		{
			bool addPeakColumn = false;
			int numExpectedColumns = 2;
			if (adc_index > 0)
			{
				numExpectedColumns++;
			}
			if (uv_index > 0)
			{
				numExpectedColumns++;
			}
			if (fields.Length > numExpectedColumns)
			{
				addPeakColumn = true;
			}

			// Only the first row decides the layout. Later rows reuse the existing table whatever
			// their own field counts are.
			if (data == null || data.Tables.Count == 0)
			{
				CreateDataset(addPeakColumn, adc_index, uv_index);
			}

			// There are four base slots: date text, reading text, DateTime and Reading. With a
			// peak, ADC and UV present the row has 7 slots: 0 text, 1 text, 2 Peak, 3 DateTime, 4
			// Reading, 5 ADC, 6 mV.
			Object[] row = new Object[4 + (addPeakColumn ? 1 : 0) + (adc_index > 0 ? 1 : 0) + (uv_index > 0 ? 1 : 0)];

			row[0] = fields[0];

			Double finalval;
			// Spaces are removed and the invariant culture is used, so "1 234.5" reads as 1234.5
			// with '.' as the decimal point in any locale.
			if (double.TryParse(fields[1].Replace(" ", "").Trim(), NumberStyles.Float,
			                    NumberFormatInfo.InvariantInfo, out finalval))
			{
				valid = true;
				// This is taken before maxReading is updated, and the comparison is strict, so a
				// later equal reading keeps the earlier time.
				bool isPeak = finalval > maxReading;

				minReading = minReading < finalval ? minReading : finalval;
				maxReading = maxReading > finalval ? maxReading : finalval;

                // Only a new peak sets the maximum's time. Once "> 200" has been recorded as the
                // maximum it stays, and later numeric readings no longer replace it or its time.
                if (isPeak && (String.IsNullOrEmpty(maxReadingAsString) ||  !maxReadingAsString.Equals("> 200")))
				{
				    
					this.maxReadingAsString = maxReading.ToString();
					this.maxReadingTime = dt;
				}
				row[1] = finalval.ToString();
			}
			else
			{
				// A non-numeric reading keeps its text in the display column and stores NaN in
				// Reading. It leaves min, max and valid untouched.
				finalval = double.NaN;
				row[1] = fields[1].ToString();
				if (fields[1].Equals("> 200"))
				{
				    if (!"> 200".Equals(maxReadingAsString))
				    {
	                    this.maxReadingAsString = "> 200";
                        this.maxReadingTime = dt;
                    }
				}
			}

            // DateTime and Reading shift one slot to the right when the Peak column exists,
            // matching CreateDataset's order.
            row[2 + (addPeakColumn ? 1 : 0)] = dt;
			row[3 + (addPeakColumn ? 1 : 0)] = finalval;

			if (addPeakColumn)
			{
				// finalval is reused here only after it has already been written to the Reading
				// slot. A peak that doesn't parse, including a null entry, becomes NaN.
				if (!double.TryParse(fields[2], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out finalval))
				{
					finalval = double.NaN;
				}
				row[2] = finalval;
			}

			if (adc_index > 0)
			{
				long adcval = 0;
				// Substring(4) drops the "ADC=" prefix, and a count that doesn't parse is stored
				// as 0.
				if (!long.TryParse(fields[adc_index].Substring(4), out adcval))
				{
					adcval = 0;
				}
				row[4 + (addPeakColumn ? 1 : 0)] = adcval;

				if (uv_index > 0)
				{
					long uvval = 0;
					// Substring(3) drops "UV=". The value is divided by 1000 for the mV column, so
					// "UV=1500" is stored as 1.5.
					if (!long.TryParse(fields[uv_index].Substring(3), out uvval))
					{
						uvval = 0;
					}
					row[5 + (addPeakColumn ? 1 : 0)] = uvval/1000.0;
				}
			}

			data.Tables[0].Rows.Add(row);
		}

		/// <summary>
		/// silent suppresses message boxes. The outer catch sits outside the line loop, so an
		/// exception stops parsing but the sessions already added are still returned.
		/// </summary>
		public static List<Session> GetSessions(String data, bool silent)
		{
			List<Session> sessions = new List<Session>();

			Session currentSession = null;
		    Global.FormMain.StatusCallback(Language.Processing_datalog, 0);
			try
			{
				String[] lines = data.Split("\n".ToCharArray());
				int count = 0;
				foreach (String l in lines)
				{
					Global.FormMain.MyProgress(lines.Length, count);
					count++;
					String[] fields = l.Split(new[] {','});
					// Lines with a single field, such as blank lines, are ignored.
					if (fields.Length > 1)
					{
						fields[0] = fields[0].Trim();
						if (fields[0] == "Session")
						{
							// A header starts a new session when its number differs from the
							// current session's (or there is none), its version is 1 to 4, and it
							// has at least seven fields. Otherwise currentSession is unchanged and
							// the following rows join it.
							if ((((fields.Length >= 3) && (currentSession == null)) ||
                                (fields[2] != currentSession.sessionNo)) &&
								((fields[1] == "1") || (fields[1] == "2") || (fields[1] == "3") || (fields[1] == "4")) &&
								(fields.Length >= 7)
								)
							{
								// Header fields: 1 version, 2 session number, 3 zone, 4 start
								// time, 5 interval, 6 battery, 7 unit, 8 upper alarm, 9 lower
								// alarm, 11 event threshold. Field 10 is not read.
								currentSession = new Session();
								currentSession.RecordMode = "";
								currentSession.isSingleShot = false;
								currentSession.isAverage = false;
								currentSession.AveragePeriod = 0;
								try
								{
									currentSession.version = int.Parse(fields[1]);
									currentSession.index = sessions.Count;
									currentSession.sessionNo = fields[2];
									currentSession.zoneName = fields[3];
	                                DateTime parsedDate;
	                                if (!DateTime.TryParse(fields[4], out parsedDate))
	                                {
	                                    if (!silent)
	                                    {
	                                        CubMessageBox.Show(Language.Session + " " + currentSession.sessionNo + " " + Language.Invalid_start_time,
	                                                       Language.WARNING);
	                                    }
	                                    // An unreadable start time becomes 1 January 1980. Data
	                                    // row times are offsets from this value.
	                                    currentSession.startTime = new DateTime(1980, 1, 1);
	                                }
	                                else
	                                {
	                                    currentSession.startTime = parsedDate;
	                                }
	                        		
									// A bad interval throws here and the catch below skips the
									// whole session. A negative interval marks a single-shot
									// session.
									currentSession.interval = Int32.Parse(fields[5]);
									if (currentSession.interval < 0)
									{
										currentSession.isSingleShot = true;
									}
									currentSession.battery = fields[6];
									currentSession.isTigerSelect = false;
									currentSession.isTACMode = false;
									if (fields.Length > 7)
									{
										// The text "?g/m3" is replaced with "µg/m3". Any other
										// unit text is kept as read.
										if (fields[7].Trim().Equals("?g/m3"))
										{
											currentSession.GasUOM = "µg/m3";
										}
										else
										{
											currentSession.GasUOM = fields[7];
										}

										if (fields.Length > 8)
										{
											Double alarm;
											if (Double.TryParse(fields[8], NumberStyles.Float,
											                    NumberFormatInfo.InvariantInfo, out alarm))
												currentSession.upperAlarm = alarm;
											else
												currentSession.upperAlarm = 0.0;
											if (fields.Length > 9)
											{
												if (Double.TryParse(fields[9], NumberStyles.Float,
												                    NumberFormatInfo.InvariantInfo, out alarm))
													currentSession.lowerAlarm = alarm;
												else
													currentSession.lowerAlarm = 0.0;
												if (fields.Length > 10)
												{
													if (fields.Length > 11)
													{
														if (Double.TryParse(fields[11], NumberStyles.Float,
														                    NumberFormatInfo.InvariantInfo, out alarm))
															currentSession.eventThreshold = alarm;
														else
															currentSession.eventThreshold = -1.0;
														// The threshold is divided by 1000, so 500 becomes
														// 0.5. An unparsable threshold gives -0.001. A later
														// Mode line can still change RecordMode.
														currentSession.eventThreshold /= 1000.0;
														currentSession.eventLogging = true;
														currentSession.RecordMode = Language.Threshold;
													}
													else
													{
														currentSession.eventLogging = false;
													}
												}
											}
										}
									}
									// A session is added only after every header field has
									// decoded. In the catch, currentSession becomes null, so data
									// lines up to the next valid header are dropped.
									sessions.Add(currentSession);
								}
								catch (Exception e)
								{
                                    log.Error("Exception decoding session " + currentSession.sessionNo, e);
								    if (!silent)
								    {
								        CubMessageBox.Show(Language.Session + " " + currentSession.sessionNo + " " + Language.skipped + Environment.NewLine + e.Message, Application.ProductName);
								    }
									currentSession = null;
								}
							}
						}
						else if (fields[0] == "Tiger")
						{
							// A Select line marks Tiger Select, with a tube fitted only for
							// version 1. A Tube line forces a tube and an interval of 1, and it
							// wins if it comes after Select.
							if (fields[1].Trim() == "Select")
							{
								if (currentSession != null)
								{
									currentSession.isTigerSelect = true;
									if (currentSession.version > 1)
									{
										currentSession.isTubeFitted = false;
									}
									else
									{
										currentSession.isTubeFitted = true;
									}
								}
							}
							if (fields[1].Trim() == "Tube")
							{
								if (currentSession != null)
								{
									currentSession.isTigerSelect = true;
									currentSession.isTubeFitted = true;
                                    currentSession.interval = 1;
								}
							}
							if (fields[1].Trim() == "TAC Mode")
							{
								if (currentSession != null)
								{
									currentSession.isTACMode = true;
								}
							}
						}
						else if (fields[0] == "SingleShot")
						{
							if (currentSession != null)
							{
								currentSession.isSingleShot = true;
								int averagePeriod;
								if (int.TryParse(fields[1].Trim(), out averagePeriod))
								{
									currentSession.AveragePeriod = averagePeriod;
									if ((currentSession.AveragePeriod) > 0)
									{
										currentSession.isAverage = true;
									}
								}
							}
						}
						else if (fields[0] == "Columns")
						{
							if (currentSession != null)
							{
                                if (fields.Length >= 2)
							    {
							        currentSession.gases = fields[1];
							    }
							}
						}
						else if (fields[0] == "Units")
						{
							if (currentSession != null)
							{
                                if (fields.Length >= 2)
							    {
							        if (fields[1].Trim().Equals("?g/m3"))
							        {
							            currentSession.units = "µg/m3";
							        }
							        else
							        {
							            currentSession.units = fields[1];
							        }
							    }
							}
						}
						else if (fields[0] == "STEL")
						{
							if (currentSession != null)
							{
								currentSession.Stel = fields[1];
							}
						}
						else if (fields[0] == "Calibration" && currentSession != null)
						{
							currentSession.CurrentCalibration = fields[1];
						}
						else if (fields[0] == "CalibrationDates" && currentSession != null)
						{
							// All four dates must be in yyyy/MM/dd form. Any that fail become
							// MinValue, which ExportExcel leaves out.
							if (fields.Length > 4)
							{
								DateTime date;
								if (DateTime.TryParseExact(fields[1].Trim(), @"yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
								{
									currentSession.FactoryDate = date;
								}
								else
								{
									currentSession.FactoryDate = DateTime.MinValue;
								}
								if (DateTime.TryParseExact(fields[2].Trim(), @"yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
								{
									currentSession.UserDate = date;
								}
								else
								{
									currentSession.UserDate = DateTime.MinValue;
								}
								if (DateTime.TryParseExact(fields[3].Trim(), @"yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
								{
									currentSession.SelectDate = date;
								}
								else
								{
									currentSession.SelectDate = DateTime.MinValue;
								}
								if (DateTime.TryParseExact(fields[4].Trim(), @"yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
								{
									currentSession.CalDueDate = date;
								}
								else
								{
									currentSession.CalDueDate = DateTime.MinValue;
								}
							}
						}
						else if (fields[0] == "Mode" && currentSession != null)
						{
							// Values not listed leave RecordMode unchanged. "Plus" clears it, so
							// the export writes no record mode row.
							switch (fields[1].Trim())
							{
								case "Plus":
									currentSession.RecordMode = "";
									break;
								case "Event":
									currentSession.RecordMode = Language.Threshold;
									break;
								case "Single":
									currentSession.RecordMode = Language.Singlereading;
									break;
								case "Average":
									currentSession.RecordMode = Language.Average;
									break;
								case "Maximum":
									currentSession.RecordMode = Language.Maximum;
									break;
							}
						}
						else if (fields[0] == "Total")
						{
							// The Total row is timed at the session start, and its literal "Total"
							// in column 0 is what EndTime and ExportExcel recognise. Entries not
							// copied into totalFields stay null.
							if (currentSession != null)
							{
								String[] lineFields = l.Trim().Split(",". ToCharArray());
								String[] totalFields = new String[lineFields.Length];
								DateTime lt = currentSession.startTime;
								totalFields[0] = lineFields[0];		// just copy this over
								totalFields[1] = lineFields[1];		// just copy this over
								
								//now copy across ADC counts and UV
								int adc_index = 0;
								int uv_index = 0;
								if (lineFields.Length > 2)
								{
								    for (int i = 2; i < lineFields.Length; i++)
								    {
								        if (lineFields[i].StartsWith("ADC=")) { adc_index = i; totalFields[i] = lineFields[i]; }
								        if (lineFields[i].StartsWith("UV=")) { uv_index = i; totalFields[i] = lineFields[i]; }
								    }
								    // Field 2 is copied as a peak only when an ADC entry comes
								    // after position 2.
								    if (adc_index > 2)
								    {
								        totalFields[2] = lineFields[2]; // peaks (R tiger only)
								    }
								}
	                            currentSession.AddRow(totalFields, lt, adc_index, uv_index);
							}
						}
						else if (fields[0] == "Final value")
						{
							if (currentSession != null)
							{
								String[] lineFields = l.Trim().Split(",". ToCharArray());
								String[] totalFields = new String[lineFields.Length];
                                totalFields[0] = lineFields[0];		// just copy this over
                                totalFields[1] = lineFields[1];		// just copy this over

                                //now copy across ADC counts and UV
                                int adc_index = 0;
                                int uv_index = 0;
                                if (lineFields.Length > 2)
                                {
                                    for (int i = 2; i < lineFields.Length; i++)
                                    {
                                        if (lineFields[i].StartsWith("ADC=")) { adc_index = i; totalFields[i] = lineFields[i]; }
                                        if (lineFields[i].StartsWith("UV=")) { uv_index = i; totalFields[i] = lineFields[i]; }
                                    }
                                    if (adc_index > 2)
                                    {
                                        totalFields[2] = lineFields[2]; // peaks (R tiger only)
                                    }
                                }

								//check to see if it has peak information
								var addPeakColumn = false;
								int numExpectedColumns = 2;
								if (adc_index > 0)
								{
								    numExpectedColumns++;
								}
								if (uv_index > 0)
								{
								    numExpectedColumns++;
								}
                                if (totalFields.Length > numExpectedColumns)
								{
									addPeakColumn = true;
								}
                                // A Final value row borrows the DateTime of the last row already
                                // in the table, so it must follow at least one row of the session.
                                // The peak offset is recomputed from this line's own fields.
                                DateTime lt = (DateTime)currentSession.data.Tables[0].Rows[currentSession.data.Tables[0].Rows.Count - 1][2 + (addPeakColumn ? 1 : 0)];
                                currentSession.AddRow(totalFields, lt, adc_index, uv_index);
							}
						}
						else if (Char.IsDigit(fields[0].Trim()[0]))
						{
							if (currentSession != null)
							{
								String[] lineFields = l.Trim().Split(",".ToCharArray());
								String[] totalFields = new String[lineFields.Length];
							    DateTime lt;
								int seconds;
								if (int.TryParse(lineFields[0].Trim(), out seconds))
								{
								    lt = currentSession.startTime.AddSeconds(seconds);
									totalFields[0] = lt.ToShortDateString() + " " + lt.ToLongTimeString();
								}
								else
								{
								    // A first field that isn't an integer is kept as the date
								    // text, and the row is timed at the start.
								    lt = currentSession.startTime;
									totalFields[0] = lineFields[0];
								}
									
								totalFields[1] = lineFields[1];

								//now copy across ADC counts and UV
								int adc_index = 0;
								int uv_index = 0;
								if (lineFields.Length > 2)
								{
								    for (int i = 2; i < lineFields.Length; i++)
								    {
								        if (lineFields[i].StartsWith("ADC="))
								        {
								            adc_index = i;
								            totalFields[i] = lineFields[i];
								        }
								        if (lineFields[i].StartsWith("UV="))
								        {
								            uv_index = i;
								            totalFields[i] = lineFields[i];
								        }
								    }
								    if (adc_index > 2)
								    {
								        totalFields[2] = lineFields[2]; // peaks (R tiger only)
								    }
								}
                                currentSession.AddRow(totalFields, lt, adc_index, uv_index);
							}
						}
					}
				}

				// A session with no numeric reading is given a placeholder range of 0 to 1 and
				// marked valid. This also replaces any "> 200" maximum text with the text of 1.
				foreach (Session s in sessions)
				{
					if (!s.valid)
					{
					    log.Debug("Session " +s.startTime + " is invalid");
						s.valid = true;
						s.minReading = 0.0;
						s.maxReading = 1.00;
						s.maxReadingAsString = s.maxReading.ToString();
						log.Debug("Now: " + s.valid + s.minReading + s.maxReading);
					}
			    }

                foreach (Session s in sessions)
                {
                    log.Debug("Now: " + s.valid + s.minReading + s.maxReading);
                }
			}
			catch (Exception e)
			{
				log.Error("Exception decoding sessions", e);
				if (!silent)
				{
					CubMessageBox.Show(e.Message, Application.ProductName);
				}
			}

            foreach (Session s in sessions)
            {
                log.Debug("Now: " + s.valid + s.minReading + s.maxReading);
            }
            Global.FormMain.StatusCallback(Language.Processing_datalog_done, 0);
			return sessions;
		}

		/// <summary>
		/// null and DBNull both become an empty string. Anything else is written as its ToString
		/// text.
		/// </summary>
		static private String GetWriteableValue(Object o)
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
		/// Writes to a sheet named "Session" plus the session number, passing append through. It
		/// returns true on success, or false after logging and showing a message for any exception.
		/// Each AddRow call increments row, so the order of calls is the sheet's layout.
		/// </summary>
		public bool ExportExcel(String filename, Instrument instrument, bool append)
		{
			using (ExcelHelper xlHelp = new ExcelHelper())
			{
				try
				{
					xlHelp.OpenExcelFile(filename, "Session " + sessionNo, append);

					int row = 1;

					xlHelp.AddRow(row++, new[] {Language.CSV_Instrument_IRN, instrument.SerialNo});

					// Calibration rows are written only for version 4 and above, and each date
					// only when it was set.
					if (version > 3)
					{
						xlHelp.AddRow(row++, new[] { Language.CurrentCalibration, CurrentCalibration });
						if (FactoryDate > DateTime.MinValue)
						{
							xlHelp.AddRow(row++, new[] {Language.FactoryCalDate, FactoryDate.ToLongDateString()});
						}
						if (UserDate > DateTime.MinValue)
						{
							xlHelp.AddRow(row++, new[] { Language.UserCalDate, UserDate.ToLongDateString() });
						}
						if (SelectDate > DateTime.MinValue)
						{
							xlHelp.AddRow(row++, new[] { Language.SelectCalDate, SelectDate.ToLongDateString() });
						}
						if (CalDueDate > DateTime.MinValue)
						{
							xlHelp.AddRow(row++, new[] { Language.CalibrationDue, CalDueDate.ToLongDateString() });
						}
					}
					
					xlHelp.AddRow(row++, new[] {Language.Startup_Text, instrument.Config.StartupText});
					xlHelp.AddRow(row++, new[] {Language.Gas, GetWriteableValue(gases.Trim())});

					if (lamptype.Length > 0)
					{
						String realtype = "";
						// Codes 0 to 3 are written as the texts below. Any other lamptype value is
						// written unchanged.
						switch (lamptype)
						{
							case "0":
								realtype = "8.4";
								break;
							case "1":
								realtype = "9.8";
								break;
							case "2":
								realtype = "10.6";
								break;
							case "3":
								realtype = "11.7";
								break;
							default:
								realtype = lamptype;
								break;
						}
						xlHelp.AddRow(row++, new[] {Language.CSV_Lamp_type, realtype});
					}

					xlHelp.AddRow(row++, new[] {Language.Units, GasUOM});
					if (calibration.Length > 0)
					{
						xlHelp.AddRow(row++, new[] {calibration});
					}
					xlHelp.AddRow(row++, new[] {Language.CSV_Session_Number, sessionNo});
					DateTime now = DateTime.Now;
					xlHelp.AddRow(row++, new[] {Language.CSV_Download_date, now.ToLongDateString(), now.ToLongTimeString()});
					
					xlHelp.AddRow(row++, new[] {Language.CSV_Zone, zoneName});
					// Record mode and threshold rows appear only for sessions that are neither
					// average nor single-shot.
					if (!isAverage)
					{
						if (!isSingleShot)
						{
							if (!String.IsNullOrEmpty(RecordMode))
							{
								xlHelp.AddRow(row++, new[] {Language.RecordMode, RecordMode});
								if (eventLogging)
								{
									xlHelp.AddRow(row++, new[] {Language.Threshold, eventThreshold.ToString(), GasUOM});
								}
							}
						}
					}
					xlHelp.AddRow(row++, new[] {Language.CSV_Upper_Alarm, upperAlarm.ToString(), GasUOM});
					xlHelp.AddRow(row++, new[] {Language.CSV_Lower_Alarm, lowerAlarm.ToString(), GasUOM});
					xlHelp.AddRow(row++,
					              new[]
					              {Language.LogStart, GetWriteableValue(startTime.ToShortDateString() + " " + startTime.ToLongTimeString())});
					
					DateTime endLoggingTime;
					// If the last row is "Total", its DateTime is only the start time, so the row
					// before it is used. A final "Final value" row already carries its
					// predecessor's time.
					if (Data.Rows.Count > 0)
					{
						if (Data.Rows[Data.Rows.Count - 1][0].ToString().Equals("Total"))
						{
							endLoggingTime = (DateTime)Data.Rows[Data.Rows.Count - 2]["DateTime"];
						}
						else
						{
							endLoggingTime = (DateTime)Data.Rows[Data.Rows.Count - 1]["DateTime"];
						}
					}
					else
					{
						endLoggingTime = startTime;
					}
					xlHelp.AddRow(row++,
					              new[] {Language.LogEnd, GetWriteableValue(endLoggingTime.ToShortDateString() + " " + endLoggingTime.ToLongTimeString())});

					// This row shows the average period, "single reading" for a negative interval,
					// or otherwise the interval number.
					if (isAverage)
					{
						xlHelp.AddRow(row++,
						              new[] {Language.Average, AveragePeriod.ToString(), Language.short_second});
					}
					else if (interval < 0)
					{
						xlHelp.AddRow(row++, new[] {Language.CSV_Interval, Language.Singlereading});
					}
					else
					{
						xlHelp.AddRow(row++, new[] {Language.CSV_Interval, interval.ToString()});
					}
					if (isTigerSelect)
					{
						if (isTubeFitted)
						{
							xlHelp.AddRow(row++, new[] {Language.Tiger_Select_Filter_Tube_Fitted});
						}
						else
						{
							xlHelp.AddRow(row++, new[] {Language.Tiger_Select});
						}
						
						// With STEL text present, the tube result is taken from the first row's
						// Reading value.
						if (!String.IsNullOrEmpty(Stel))
						{
							xlHelp.AddRow(row++, new[] { Language.Tube_Result, Data.Rows[0]["Reading"].ToString(), GasUOM });
							xlHelp.AddRow(row++, new[] { Language.STEL_value, Stel.Trim(), GasUOM });
						}
						else
						{
							xlHelp.AddRow(row++,
											  new[] {
                                                  Language.Max_Reading,
												  maxReadingAsString,
												  GasUOM,
												  GetWriteableValue(maxReadingTime.ToShortDateString() + " " + maxReadingTime.ToLongTimeString())
											  });
						}
						
					}
					else
					{
						if (isTACMode)
						{
							xlHelp.AddRow(row++, new[] { Language.SK_TAC_Mode });
							xlHelp.AddRow(row++, new[] { Language.Max_Reading, maxReadingAsString, GasUOM, GetWriteableValue(maxReadingTime.ToShortDateString() + " " + maxReadingTime.ToLongTimeString()) });
						}
						else
						{
							xlHelp.AddRow(row++,
							              new[]
							              {
                                              Language.Max_Reading,
							                  maxReadingAsString,
							                  GasUOM,
							                  GetWriteableValue(maxReadingTime.ToShortDateString() + " " + maxReadingTime.ToLongTimeString())
							              });
						}
					}


					// The DateTime and Reading columns are always left out. ADC and mV are left
					// out unless either licence feature is enabled. Column 0's name is split on
					// spaces and hyphens into two cells, so "Date - Time" gives "Date" and "Time".
					var headerCells = new List<string>();

					for (int i = 0; i < Data.Columns.Count; i++)
					{
						if (Data.Columns[i].ColumnName == "DateTime")
							continue;
						if (Data.Columns[i].ColumnName == "Reading")
							continue;
						if (!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.FY) && !Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.SV))
						{
							// user not licenced for this so don't mention it
							if (Data.Columns[i].ColumnName == "ADC")
								continue;
							if (Data.Columns[i].ColumnName == "mV")
								continue;
						}
						if (i == 0)
						{
							// data/time column = separate to date and time
							String[] datetimefields = Data.Columns[0].ColumnName.Split(" -".ToCharArray());
							headerCells.Add(GetWriteableValue(datetimefields[0]));
							if (datetimefields.Length > 1)
							{
								headerCells.Add(GetWriteableValue(datetimefields[datetimefields.Length - 1]));
							}
							else
							{
								headerCells.Add("");
							}
						}
						else
						{
							// others just copy

							headerCells.Add(GetWriteableValue(Data.Columns[i].ColumnName));
						}
					}
					xlHelp.AddRow(row++, headerCells.ToArray());

					// The same skip rules as the header apply, so the cells line up. Column 0
					// expands to two cells: the label and an empty cell for Total and Final value
					// rows, or otherwise the date and time parsed back from the text GetSessions
					// built.
					for (int r = 0; r < Data.Rows.Count; r++)
					{
						var lineCells = new List<string>();

						for (int i = 0; i < Data.Columns.Count; i++)
						{
							if (Data.Columns[i].ColumnName == "DateTime")
								continue;
							if (Data.Columns[i].ColumnName == "Reading")
								continue;
							if (!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.FY) && !Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.SV))
							{
								// user not licenced for this so don't mention it
								if (Data.Columns[i].ColumnName == "ADC")
									continue;
								if (Data.Columns[i].ColumnName == "mV")
									continue;
							}
							if (i == 0)
							{
								// data/time column = separate to date and time

								var text = (string) Data.Rows[r][i];
								if ("Total".Equals(text))
								{
									lineCells.Add("Total");
									lineCells.Add("");
								}
								else if ("Final value".Equals(text))
								{
									lineCells.Add("Final value");
									lineCells.Add("");
								}
								else
								{
									DateTime datetime = DateTime.Parse(text);
									lineCells.Add(GetWriteableValue(datetime.ToShortDateString()));
									lineCells.Add(GetWriteableValue(datetime.ToLongTimeString()));
								}
							}
							else
							{
								// others just copy
								lineCells.Add(GetWriteableValue(Data.Rows[r][i]));
							}
						}
						xlHelp.AddRow(row++, lineCells.ToArray());
					}

					// The file is closed before reporting success. The using block disposes the
					// helper on every path.
					xlHelp.Close();
					return true;
				}
				catch (Exception e)
				{
					log.Error("Problem exporting ", e);
					CubMessageBox.Show("There was a problem exporting data" + Environment.NewLine + e.Message);
				}
				return false;
			}
		}

	};
}
