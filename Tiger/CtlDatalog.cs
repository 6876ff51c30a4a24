/*
 * Displays recording sessions downloaded from an instrument, one at a time, as a grid and a chart
 * that share one DataTable. SetDatalog writes the raw download to a text file, stores the session
 * list and loads the first session. LoadSession fills the header labels and binds the session's
 * table to both views. A row index therefore means the same reading in each view, so selections
 * pass between grid and chart by row number. The menu captures the control as a JPEG for print
 * preview and exports CSV or a chart image. Deleting the log is asynchronous, and the GUI stays
 * locked until the instrument reports completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Shows one recording session at a time as a table and a chart, with alarm levels, interval
    /// and mode. It also handles print, CSV and JPG export, and deleting the log from the
    /// instrument.
    /// </summary>
    public class CtlDatalog : UserControl
    {
        /// <summary>
        /// Logger for this type. It is used only for the debug lines written while sessions are
        /// stored.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CtlDatalog));

        /// <summary>
        /// Records the online flag passed to SetDatalog. Nothing shown here reads it back.
        /// </summary>
        private bool _Online = false;
        /// <summary>
        /// Null until SetInstrumentSerial is called. Concatenating null gives an empty string, so
        /// the CSV serial field is then blank.
        /// </summary>
        private string _instrumentSerialNumber;
        /// <summary>
        /// File name inside the instruments root folder. Clear removes this file each time a new
        /// datalog is set.
        /// </summary>
        private string datalogIndexFileName = "datalog_idx.txt";
        /// <summary>
        /// All sessions of the current download. LoadSession indexes into this list, and it starts
        /// empty so LoadSession does nothing before the first SetDatalog.
        /// </summary>
        private List<Session> _sessions = new List<Session>();
        /// <summary>
        /// The session being shown. It stays null until LoadSession succeeds, and the grid
        /// handlers, CSV export and GotoSessionStartPoint all read it.
        /// </summary>
        private Session _Session;
        /// <summary>
        /// Cell styles for readings above the upper (red) and lower (orange) alarm levels.
        /// LoadSession rebuilds them on each load.
        /// </summary>
        private DataGridViewCellStyle redcell;
        private DataGridViewCellStyle orangecell;
        /// <summary>
        /// Holds the JPEG of the captured control. It is set in SaveAndPreview and read by
        /// printDocument1_PrintPage.
        /// </summary>
        private Stream streamToPrint;

        /// <summary>
        /// Designer container. Dispose releases it when it is non-null.
        /// </summary>
        private IContainer components = null;
        private SplitContainer splitContainer1;
        private DataGridView dgvDatalog;
        private ctlChart.CtlChart ctlChart1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private Panel panelSessionHeader;
        private Label labelInterval;
        private Label label9;
        private Label labelStartTime;
        private Label label3;
        private Label labelSessionId;
        private Label label1;
        private Label labelZoneName;
        private Label label2;
        private CtlHeader ctlHeader;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem printStripMenuItem;
        private ToolStripMenuItem exportStripMenuItem;
        private Label labelLowerAlarm;
        private Label label6;
        private Label labelUpperAlarm;
        private Label label5;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem zoomToFitToolStripMenuItem;
        private ToolStripMenuItem zoomAreaToolStripMenuItem;
        private ToolStripMenuItem zoomCentreToolStripMenuItem;
        private PictureBox pictureBoxLower;
        private PictureBox pictureBoxUpper;
        private Label lblTubeFitted;
        private Label lblFinalReading;
        private Label label10;
        private Label lblStelValue;
        private Label lblStel;
        private ToolStripMenuItem exportJPGToolStripMenuItem;

        /// <summary>
        /// Native GDI block copy. SaveAndPreview uses it to copy the control's on-screen pixels
        /// into a bitmap.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Builds the designer layout, then sets up the header, the alarm cell styles, the chart
        /// and grid handlers, and the localized captions.
        /// </summary>
        public CtlDatalog()
        {
            this.InitializeComponent();
            this.ctlHeader.Init(Language.Datalog, "");

            // Each style copies the grid's default style, so it keeps the grid's font and back
            // colour and changes only the text colour.
            this.redcell = new DataGridViewCellStyle(this.dgvDatalog.DefaultCellStyle);
            this.redcell.ForeColor = Color.Red;

            this.orangecell = new DataGridViewCellStyle(this.dgvDatalog.DefaultCellStyle);
            this.orangecell.ForeColor = Color.Orange;

            // The chart reports clicked points through this event, and the grid moves its
            // selection to match. CellFormatting applies the alarm colours.
            this.ctlChart1.DataPointSelectedEvent += new ctlChart.CtlChart.DataPointSelectedEventHandler(ctlChart1_DataPointSelectedEvent);
            this.dgvDatalog.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvDatalog_CellFormatting);

            // Static captions come from the Language resources. The value labels are filled by
            // LoadSession.
            label6.Text = Language.Lower_Alarm;
            label5.Text = Language.Upper_Alarm;
            label9.Text = Language.Interval;
            label3.Text = Language.Logging_Started;
            labelSessionId.Text = Language.Session_Id;
            label1.Text =  Language.Session_No;
            labelZoneName.Text = Language.Zone_Name;
            label2.Text = Language.Zone;

            menuToolStripMenuItem.Text = Language.Menu;
            this.printStripMenuItem.Text = Language.Print;
            this.exportStripMenuItem.Text = Language.Export;
            this.zoomToFitToolStripMenuItem.Text = Language.Zoom_to_fit;
            this.zoomAreaToolStripMenuItem.Text = Language.Zoom_area;
            this.zoomCentreToolStripMenuItem.Text = Language.Zoom_centre;


            // These defaults are replaced on every LoadSession, which sets the mode text and sets
            // label10 to the maximum-reading caption.
            lblTubeFitted.Text = Language.Tiger_Select_Filter_Tube_Fitted;
            
            label10.Text = Language.Final_Reading;
        }


     
        /// <summary>
        /// Unbinds the grid and removes the datalog index file from the instruments folder.
        /// </summary>
        public void Clear()
        {
            // Unbinding first stops the grid and its CellFormatting handler from reading the old
            // session's table.
            this.dgvDatalog.DataSource = null;

            string indexFileName = Path.Combine(Configuration.Folders._InstrumentsRoot, this.datalogIndexFileName);

            // File.Delete does not throw when the file is absent, so repeated calls are harmless
            // as long as the folder exists.
            File.Delete(indexFileName);
        }

        private void ctlChart1_DataPointSelectedEvent(object sender, ctlChart.CtlChart.DataPointSelectedEventArgs e)
        {
            // The chart can report a point from another session. Its id is parsed as an integer
            // and used as the list index for LoadSession. A non-numeric id throws FormatException,
            // and an index out of range leaves the current session loaded.
            if (e.sessionId != this._Session.sessionNo)
            {
                // Example: the chart reports session id "2" while "0" is shown. The list entry at
                // index 2 is then loaded before the row is selected.
                int sessionNoIndex = int.Parse(e.sessionId);
                this.LoadSession(sessionNoIndex);
            }

            // Moves the selection to the chosen row and makes it the current cell, so the grid
            // scrolls to it. Under Mono, deselecting only the current cell leaves its row selected,
            // so the whole selection is cleared.
            this.dgvDatalog.ClearSelection();
            // e.sessionRow must be a valid row of the newly bound grid, or the row indexer throws
            // ArgumentOutOfRangeException.
            this.dgvDatalog.Rows[e.sessionRow].Cells[1].Selected = true;
            this.dgvDatalog.CurrentCell = this.dgvDatalog.SelectedCells[0];
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Nudging the height raises Resize, so CtlDatalog_Resize re-sizes the chart each time
            // the control is shown or hidden. The net height is unchanged.
            this.Height += 1;
            this.Height -= 1;
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Shows a new download. It takes the raw log bytes, the online flag and the parsed
        /// sessions, and replaces what was on screen.
        /// </summary>
        public void SetDatalog(bool online, byte[] data, List<Session> sessions)
        {
            // Every call unbinds the grid and deletes the index file before anything new is shown.
            this.Clear();

            this._Online = online;
            // Null data means there is no log to show. The session views are hidden, but the
            // previous session list is kept.
            if (data != null)
            {
                // Bytes above 127 become '?' in ASCII decoding. The file is overwritten on each
                // call.
                string sdata = System.Text.Encoding.ASCII.GetString(data);
                // The raw text goes to _datalog.txt in the instruments root folder. The folder
                // must exist, or the StreamWriter constructor throws.
                StreamWriter sw = new StreamWriter(Path.Combine(Configuration.Folders._InstrumentsRoot, "_datalog.txt"));
                sw.Write(sdata);
                sw.Close();




                // Debug output only: it logs each session's valid flag and its minimum and maximum
                // readings, concatenated.
                foreach (Session session in sessions)
                {
                    log.Debug("Now: " + session.valid.ToString() + session.minReading + session.maxReading);
                }

                // The caller's list object is kept by reference, so changes the caller makes to it
                // later show up in LoadSession.
                _sessions = sessions;

                foreach (Session session in _sessions)
                {
                    log.Debug("Now: " + session.valid.ToString() + session.minReading + session.maxReading);
                }

                // When data is non-null, sessions must be non-null, or the loops above throw. An
                // empty list leaves the previous labels and binding in place while the views
                // become visible.
                this.LoadSession(0);

                this.panelSessionHeader.Visible = true;
                this.ctlChart1.Visible = true;
                this.dgvDatalog.Visible = true;
            }
            else
            {
                this.panelSessionHeader.Visible = false;
                this.ctlChart1.Visible = false;
                this.dgvDatalog.Visible = false;
            }

        }

        

        /// <summary>
        /// Shows the session at sessionIndex. It fills the header labels from the session's fields
        /// and binds the session's DataTable to the grid and the chart.
        /// </summary>
        public void LoadSession(int sessionIndex)
        {
            if (this._sessions.Count > 0)
            {
                // An out-of-range index changes nothing, so the previously shown session stays.
                if (this._sessions.Count > sessionIndex)
                {
                    this._Session = this._sessions[sessionIndex];

                    // Session number and zone name are shown as stored, with no formatting.
                    this.labelSessionId.Text = this._Session.sessionNo;
                    this.labelZoneName.Text = this._Session.zoneName;

                    // Start times before 1981 are shown as invalid.
                    if (this._Session.startTime < new DateTime(1981, 1, 1))
                    {
                        labelStartTime.Text = Language.Invalid;
                    }
                    else
                    {
                        labelStartTime.Text = this._Session.startTime.ToShortDateString() + " " + this._Session.startTime.ToLongTimeString();
                    }

                    // The interval is in seconds.
                    int interval = this._Session.interval;

                    // Example: 45 gives "45 s", and 125 gives "2 min 05 s".
                    if (interval < 60)
                    {
                        labelInterval.Text = interval.ToString() + " " + Language.short_second;
                    }
                    else
                    {
                        labelInterval.Text = (interval / 60).ToString() + " " + Language.short_minute + " " + (interval % 60).ToString("00") + " " + Language.short_second;
                    }

                    // Alarm levels are shown with the session's gas unit. Example: an upper alarm
                    // of 50 with unit "ppm" shows "50 ppm".
                    labelUpperAlarm.Text = this._Session.upperAlarm.ToString() + " " + this._Session.GasUOM;
                    labelLowerAlarm.Text = this._Session.lowerAlarm.ToString() + " " + this._Session.GasUOM;

                    // STEL is hidden by default and shown only for Tiger Select sessions that
                    // carry a value.
                    lblStel.Visible = false;
                    lblStelValue.Visible = false;

                    // Exactly one mode branch runs. Tiger Select is checked before TAC mode, so a
                    // session flagged as both shows as Tiger Select.
                    if (this._Session.isTigerSelect)
                    {
                        if (this._Session.isTubeFitted)
                        {
                            lblTubeFitted.Text = Language.Tiger_Select_Filter_Tube_Fitted;
                        }
                        else
                        {
                            lblTubeFitted.Text = Language.Tiger_Select;
                        }
                        label10.Text = Language.Max_Reading;

                        // A whitespace-only Stel is not empty here, so the labels become visible
                        // and show only the trimmed text (empty) plus the unit.
                        if (!string.IsNullOrEmpty(this._Session.Stel))
                        {
                            lblStel.Visible = true;
                            lblStelValue.Visible = true;
                            lblStelValue.Text = this._Session.Stel.Trim() + " " + this._Session.GasUOM;
                        }


                    }
                    else if (this._Session.isTACMode)
                    {
                        lblTubeFitted.Text = Language.SK_TAC_Mode;
                        label10.Text = Language.Max_Reading;
                    }
                    else
                    {
                        lblTubeFitted.Text = "Tiger";
                        label10.Text = Language.Max_Reading;
                    }





                    // Every mode shows maxReadingAsString under the maximum-reading caption set
                    // above.
                    lblFinalReading.Text = this._Session.maxReadingAsString + " " + this._Session.GasUOM;

                    

                    // The chart gets the session before its DataSource, so it has the session's
                    // settings when the table is bound.
                    this.ctlChart1.theSession = this._Session;

                    // Both styles are rebuilt from the grid's current default style, so only the
                    // text colour differs from normal cells.
                    this.redcell = new DataGridViewCellStyle(this.dgvDatalog.DefaultCellStyle);
                    this.redcell.ForeColor = Color.Red;

                    this.orangecell = new DataGridViewCellStyle(this.dgvDatalog.DefaultCellStyle);
                    this.orangecell.ForeColor = Color.Orange;


                    // The grid and the chart share one DataTable, so a row index means the same
                    // reading in both.
                    // Under Mono, binding while AutoSizeColumnsMode is AllCells throws, and creating
                    // the grid's handle binds again (new, visible columns): so the handle is made
                    // first, the grid bound with None and sized after.
                    IntPtr gridHandle = this.dgvDatalog.Handle;
                    this.dgvDatalog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    this.dgvDatalog.DataSource = this._Session.Data;
                    this.ctlChart1.DataSource = this._Session.Data;

                    foreach (DataGridViewColumn c in this.dgvDatalog.Columns)
                    {
                        // Sorting is disabled so grid row indexes stay equal to DataTable row
                        // indexes. CellFormatting and the chart both rely on that mapping.
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;

                        // Columns are regenerated whenever DataSource changes, so these columns
                        // must be hidden again on every load.
                        if ("DateTime" == c.Name )
                        {
                            c.Visible = false;
                        }
                        if ("Reading" == c.Name)
                        {
                            c.Visible = false;
                        }

                    }
                    // Sizing columns to their content happens only after binding and hiding, so
                    // the hidden columns take no width.
                    this.dgvDatalog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                }

            }
        }

        private void dgvDatalog_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 1 is coloured. The reading is taken from the Reading column, which holds
            // a double whatever other columns (Peak, ADC, mV) the session has.
            if (e.ColumnIndex == 1)
            {
                int index = e.RowIndex;
                string readingCol = "Reading";


                // Row indexes at or beyond the table's row count are left unformatted.
                if (index < this._Session.Data.Rows.Count)
                {
                    // An alarm level of zero or less turns that colour off. Upper takes precedence
                    // over lower.
                    if (this._Session.upperAlarm > 0 && (double)this._Session.Data.Rows[index][readingCol] > this._Session.upperAlarm)
                    {
                        e.CellStyle = this.redcell;
                    }
                    else if (this._Session.lowerAlarm > 0 && (double)this._Session.Data.Rows[index][readingCol] > this._Session.lowerAlarm)
                    {
                        e.CellStyle = this.orangecell;
                    }


                    // For Tiger Select, a reading over 200, or the text "> 200", is always red,
                    // whatever the alarm levels.
                    if (this._Session.isTigerSelect == true)
                    {
                        // This text check runs before the numeric one. Both set red independently,
                        // so either match is enough.
                        if (this._Session.Data.Rows[index][1].ToString() == "> 200")
                        {
                            e.CellStyle = this.redcell;
                        }
                        if ((double)this._Session.Data.Rows[index][readingCol] > 200)
                        {
                            e.CellStyle = this.redcell;
                        }
                        
                    }


                }
            }
        }

        private void CtlDatalog_Resize(object sender, EventArgs e)
        {

            // Passing the chart's current bounds makes it recompute its layout after docking has
            // resized it.
            this.ctlChart1.SetSize(new Rectangle(this.ctlChart1.Left, this.ctlChart1.Top, this.ctlChart1.Width, this.ctlChart1.Height));




        }

        private void dgvDatalog_SelectionChanged(object sender, EventArgs e)
        {
            // Only selections made while the grid has focus are sent to the chart. This keeps
            // selections set from ctlChart1_DataPointSelectedEvent from echoing back to the chart.
            if (this.dgvDatalog.Focused)
            {
                if (this.dgvDatalog.CurrentCell != null)
                {
                    this.ctlChart1.ShowDataPoint(this._Session.sessionNo, this.dgvDatalog.CurrentCell.RowIndex);
                }
            }
        }

        /// <summary>
        /// A session must already be loaded. _Session is null until LoadSession succeeds.
        /// </summary>
        public void GotoSessionStartPoint()
        {

            this.ctlChart1.ShowDataPoint(this._Session.sessionNo, 0);
        }

        /// <summary>
        /// Draws the captured JPEG once, scaled to fit inside the printer margins with its aspect
        /// ratio kept. Only one page is printed, since HasMorePages stays false.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Saving the JPEG, or an earlier page, leaves the stream at its end.
            this.streamToPrint.Position = 0;
            Image img = Image.FromStream(this.streamToPrint);

            int X = e.MarginBounds.X;
            int Y = e.MarginBounds.Y;

            int imgWidth = img.Width;
            int imgHeight = img.Height;

            // Whichever side overflows the margins more sets the scale. Example: a 537x302 image
            // in 650x900 margins has ratios 0.83 and 0.34. Width becomes 650 and height becomes
            // 302*650/537, which is 365 after integer division.
            if (((double)imgWidth / e.MarginBounds.Width) > ((double)imgHeight / e.MarginBounds.Height))
            {
                imgWidth = e.MarginBounds.Width;
                imgHeight = img.Height * e.MarginBounds.Width / img.Width;
            }
            else
            {
                imgWidth = img.Width * e.MarginBounds.Height / img.Height;
                imgHeight = e.MarginBounds.Height;
            }

            // The image sits at the top-left corner of the margins and is not centred.
            Rectangle rect = new Rectangle(X, Y, imgWidth, imgHeight);
            e.Graphics.DrawImage(img, rect);
            // Only the Image is disposed here. The stream stays open for later PrintPage calls
            // from the same preview.
            img.Dispose();
        }

        /// <summary>
        /// Shows the preview modally, owned by the main form. The preview and any printing started
        /// from it raise PrintPage, which reads streamToPrint.
        /// </summary>
        public void ShowPreview()
        {
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.ShowDialog(Global.Main);
        }

        /// <summary>
        /// Captures the visible control below the header into a bitmap, encodes it as JPEG in
        /// memory, shows the print preview and then frees everything. It must run while the control
        /// is on screen and uncovered.
        /// </summary>
        private void SaveAndPreview()
        {
            Graphics dc = this.CreateGraphics();
            // The bitmap takes its resolution from the screen Graphics. Its height leaves out
            // ctlHeader's height.
            Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height - this.ctlHeader.Height, dc);
            Graphics bmpGraphics = Graphics.FromImage(bmp);

            IntPtr hdc = dc.GetHdc();
            IntPtr bmpGraphicsHDC = bmpGraphics.GetHdc();
            // 0xCC0020 is the GDI SRCCOPY raster op, a straight pixel copy. The source starts
            // ctlHeader.Height down, so the header is left out. Example: a 537x350 control with a
            // 48-pixel header gives a 537x302 image. This copies screen pixels, so whatever covers
            // the control ends up in the picture.
            BitBlt(bmpGraphicsHDC, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height - this.ctlHeader.Height,
                hdc, 0, this.ctlHeader.Height, 0xCC0020);

            // Both device contexts must be released before either Graphics is used again. While an
            // HDC is held, GDI+ calls on that Graphics fail.
            dc.ReleaseHdc(hdc);
            bmpGraphics.ReleaseHdc(bmpGraphicsHDC);

            // The MemoryStream owns the JPEG bytes for the whole time the preview is open.
            MemoryStream st = new MemoryStream();
            bmp.Save(st, System.Drawing.Imaging.ImageFormat.Jpeg);
            // PrintPage reads this stream while the modal preview is open. It must stay open until
            // ShowPreview returns and is closed only afterwards.
            this.streamToPrint = st;

            this.ShowPreview();
            // Cleanup runs after the modal preview returns. streamToPrint still refers to the
            // closed stream until the next capture replaces it.
            st.Close();
            bmpGraphics.Dispose();
            bmp.Dispose();
            dc.Dispose();
        }

        private void PrintPreview()
        {
            // A fixed printer name is chosen before capture. If no printer by that name is
            // installed, the settings are not valid.
            this.printDocument1.PrinterSettings.PrinterName = "Microsoft XPS Document Writer";
            this.SaveAndPreview();
        }

        /// <summary>
        /// Asks for a printer, then captures the control and shows the preview with the chosen
        /// settings. Cancelling the dialog does nothing.
        /// </summary>
        private void Print()
        {
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Repaints after the print dialog closes, and lets the paint messages of the child
                // controls run, so the screen capture does not include leftovers of the dialog.
                this.Refresh();
                Application.DoEvents();
                // The dialog's settings, including the chosen printer, replace the document's
                // settings before the preview uses them.
                this.printDocument1.PrinterSettings = printDialog.PrinterSettings;
                this.SaveAndPreview();
            }

        }


        /// <summary>
        /// Formats one CSV field using the given separator.
        /// </summary>
        private static string GetWriteableValue(object o, string sep)
        {
            // Null and DBNull become empty fields. A value containing the separator is wrapped in
            // quotes. Example: with ",", 1,5 becomes "1,5".
            if ((o == null) || (o == Convert.DBNull))
            {
                return "";
            }

            // Example with ";" as separator: 12.5 is written as 12.5, and "a;b" is written as
            // "a;b" in quotes.
            if (o.ToString().IndexOf(sep) == -1)
            {
                return (o.ToString());
            }
            else
            {
                return ("\"" + o.ToString() + "\"");
            }
        }

        /// <summary>
        /// Writes the bound session as CSV: a block of header lines, then a column title row, then
        /// one line per reading. It does nothing when the grid is unbound.
        /// </summary>
        private void SaveDataTableAsCSV(string fname)
        {
            // The grid's DataSource must be a DataTable or null. LoadSession binds _Session.Data,
            // so a non-null table also means _Session is set.
            DataTable dt = (DataTable)this.dgvDatalog.DataSource;
            if (dt != null)
            {
                string[] fields;
                // The culture's list separator is used so the file splits the same way a
                // spreadsheet in that locale expects.
                string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

                // This overwrites any existing file and writes UTF-8 with a byte order mark.
                StreamWriter sw = new StreamWriter(fname, false, System.Text.Encoding.UTF8);

                // Each metadata line is a caption followed by its values, joined with the same
                // separator as the data rows.
                sw.WriteLine(Language.CSV_Instrument_IRN + sep + this._instrumentSerialNumber);
                sw.WriteLine(Language.CSV_Session_Number + sep + this._Session.sessionNo);
                sw.WriteLine(Language.CSV_Zone + sep + this._Session.zoneName);
                sw.WriteLine(Language.CSV_Upper_Alarm + sep +  this._Session.upperAlarm.ToString() + sep + this._Session.GasUOM);
                sw.WriteLine(Language.CSV_Lower_Alarm + sep + this._Session.lowerAlarm.ToString() + sep + this._Session.GasUOM);
                sw.WriteLine(Language.CSV_Interval + sep + this._Session.interval.ToString());

                DateTime nowtime = DateTime.Now;
                sw.WriteLine(Language.CSV_Download_date + sep + nowtime.ToLongDateString() + " " + nowtime.ToLongTimeString());

                // lamptype and calibration must be non-null strings, or the Length checks throw.
                if (this._Session.lamptype.Length > 0)
                {
                    string lampValue = "";
                    // Codes 0 to 3 map to fixed labels. Any other code is written unchanged.
                    switch (this._Session.lamptype)
                    {
                        case "0":
                            lampValue = "8.4";
                            break;
                        case "1":
                            lampValue = "9.8";
                            break;
                        case "2":
                            lampValue = "10.6";
                            break;
                        case "3":
                            lampValue = "11.7";
                            break;
                        default:
                            lampValue = this._Session.lamptype;
                            break;

                    }
                    sw.WriteLine(Language.CSV_Lamp_type + sep + lampValue );
                }

                if (this._Session.calibration.Length > 0)
                {
                    // The calibration text is written as a line of its own, exactly as stored,
                    // without any field quoting.
                    sw.WriteLine(this._Session.calibration);
                }

                // Column 0 is split into a date field and a time field, and the last two columns
                // are not written. Example: with 5 columns, columns 0 to 2 are written into 4
                // fields: date, time, column 1, column 2.
                fields = new string[dt.Columns.Count - 1];

                // The loop stops two columns short of the end. Column 0 fills two array slots, so
                // the array is exactly one longer than the columns written.
                for (int col = 0; col < dt.Columns.Count - 2; col++)
                {
                    if (col == 0)
                    {
                        // The first column's name is split on spaces and hyphens. Its first and
                        // last pieces become the date and time headers.
                        string[] values = dt.Columns[0].ColumnName.Split(new char[] { ' ', '-' });

                        // Example: a column name "Date - Time" splits into "Date", "", "", "Time".
                        // The first and last pieces give the headers "Date" and "Time".
                        fields[0] = GetWriteableValue(values[0], sep);

                        if (values.Length > 1)
                        {
                            fields[1] = GetWriteableValue(values[values.Length - 1], sep);
                        }
                        else
                        {
                            fields[1] = "";
                        }
                    }
                    else
                    {
                        // Later columns shift one slot right, because column 0 takes slots 0 and
                        // 1.
                        fields[col + 1] = GetWriteableValue(dt.Columns[col].ColumnName, sep);
                    }
                }
                sw.WriteLine(string.Join(sep, fields));

                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    // A fresh array is made for each row, so no field is carried over from the row
                    // before.
                    fields = new string[dt.Columns.Count - 1];
                    for (int c = 0; c < dt.Columns.Count - 2; c++)
                    {
                        if (c == 0)
                        {
                            // Column 0 must hold a string that DateTime.Parse accepts in the
                            // current culture, or the export throws.
                            DateTime dttm = System.DateTime.Parse((string)dt.Rows[r][c]);
                            // Date and time are re-formatted in the current culture's short date
                            // and long time patterns, not copied from the stored text.
                            fields[0] = GetWriteableValue(dttm.ToShortDateString(), sep);
                            fields[1] = GetWriteableValue(dttm.ToLongTimeString(), sep);
                        }
                        else
                        {
                            fields[c + 1] = GetWriteableValue(dt.Rows[r][c], sep);
                        }
                    }
                    sw.WriteLine(string.Join(sep, fields));
                }

                sw.Close();
            }
        }


        private void SaveAsCSV()
        {
            // The file dialog offers only .csv files. A cancelled dialog writes nothing.
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv";
            saveFile.Title = Language.Save_As;
            if (saveFile.ShowDialog(Global.Main) == DialogResult.OK)
            {
                this.SaveDataTableAsCSV(saveFile.FileName);
            }
        }

        /// <summary>
        /// Asks for confirmation, then starts an asynchronous delete of the log on the instrument.
        /// </summary>
        private void DeleteFromInstrument()
        {
            DialogResult res = CubMessageBox.Show(this, Language.Confirm_delete_from_instrument, Language.Confirm_Delete, MessageBoxButtons.YesNo, true );
            if (res == DialogResult.Yes)
            {
                // The handler is attached before the command starts so the completion cannot be
                // missed. The GUI stays locked until it arrives.
                Global.MyInstrument.DatalogDeleteCompleted += new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
                Global.MyInstrument.DatalogDeleteBegin();
                // The GUI is locked after the command starts. It is unlocked in the completion
                // handler and nowhere else shown.
                Global.FormMain.LockGUI();
            }
        }

        private void MyInstrument_DatalogDeleteCompleted(object sender, CommandCompletedArgs args)
        {
            // Completion may arrive on another thread. The call is re-run on the UI thread before
            // any controls are touched.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until the UI thread has run
                // the handler.
                Invoke(new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted), new object[] { sender, args });
                return;
            }

            // Detaching here stops handlers piling up across repeated deletes.
            Global.MyInstrument.DatalogDeleteCompleted -= new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
            Global.FormMain.UnlockGUI();

            // A negative result code means the delete failed.
            if (args.ResultCode < 0)
            {
                // Success shows no message, and the displayed datalog is not refreshed here.
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
            }
        }

        private void exportStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveAsCSV();
        }

        private void printStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Print();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DeleteFromInstrument();
        }

        /// <summary>
        /// This serial is written on the first line of the CSV export.
        /// </summary>
        internal void SetInstrumentSerial(string p)
        {
            this._instrumentSerialNumber = p;
        }

        /// <summary>
        /// Resets the chart to show the whole session and unchecks both interactive zoom items.
        /// </summary>
        private void zoomToFitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ctlChart1.ZoomToFit();
            // The zoom modes are exclusive. Area and centre are checked only when the chart
            // reports the mode as active.
            this.zoomAreaToolStripMenuItem.Checked = false;
            this.zoomCentreToolStripMenuItem.Checked = false;
        }

        private void zoomAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.zoomCentreToolStripMenuItem.Checked = false;
            // ZoomArea's return value decides whether the item shows as checked. Centre zoom is
            // always cleared first.
            this.zoomAreaToolStripMenuItem.Checked = this.ctlChart1.ZoomArea();
        }

        private void zoomCentreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.zoomAreaToolStripMenuItem.Checked = false;
            // The same pattern in reverse: area zoom is cleared, and centre's check follows the
            // chart's result.
            this.zoomCentreToolStripMenuItem.Checked = this.ctlChart1.ZoomCentre();
        }

        private void pictureBoxUpper_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rectArea = this.pictureBoxUpper.ClientRectangle;

            // Draws a horizontal line through the middle of the box as a legend swatch matching
            // the red cell colour.
            e.Graphics.DrawLine(Pens.Red, new Point(rectArea.Left, rectArea.Top + (rectArea.Height / 2)),
                                            new Point(rectArea.Right, rectArea.Top + (rectArea.Height / 2)));
        }

        private void pictureBoxLower_Paint(object sender, PaintEventArgs e)
        {
            // Draws the orange legend swatch for the lower alarm, a horizontal line at mid-height
            // matching the orange cell colour.
            Rectangle rectArea = this.pictureBoxUpper.ClientRectangle;

            e.Graphics.DrawLine(Pens.Orange, new Point(rectArea.Left, rectArea.Top + (rectArea.Height / 2)),
                                            new Point(rectArea.Right, rectArea.Top + (rectArea.Height / 2)));
        }

        private void exportJPGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.DefaultExt = "jpg";
            // The dialog adds a .jpg extension when the user types a name without one.
            saveFile.Title = "Save Graph as Image to file";

            if (saveFile.ShowDialog(Global.Main) == DialogResult.OK)
            {
                try
                {
                    // Any exception from the chart's save is caught and shown in a message, so a
                    // failed save does not escape the menu handler.
                    ctlChart1.SaveImage(saveFile.FileName);
                }
                catch (Exception ex)
                {
                    CubMessageBox.Show("Failed to save image" + Environment.NewLine + ex.Message);
                }
            }
            // Repaints after the save dialog, which may have covered part of the control.
            this.Refresh();
        }

        /// <summary>
        /// base.Dispose also disposes the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the control: a 48-pixel header docked at the top, the session panel at y 48 and
        /// 91 pixels high, and a split container from y 142. Its left panel is fixed at 243 pixels
        /// and holds the grid, and the chart fills the right panel. The menu is anchored top-right
        /// over the header, and the Resize, paint, selection and menu click handlers are wired
        /// here. SaveAndPreview relies on the header height when it crops the capture.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlDatalog));
            this.splitContainer1 = new SplitContainer();
            this.dgvDatalog = new DataGridView();
            this.ctlChart1 = new ctlChart.CtlChart();
            this.printDocument1 = new PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.panelSessionHeader = new Panel();
            this.lblStelValue = new Label();
            this.lblStel = new Label();
            this.lblTubeFitted = new Label();
            this.lblFinalReading = new Label();
            this.label10 = new Label();
            this.pictureBoxLower = new PictureBox();
            this.pictureBoxUpper = new PictureBox();
            this.labelLowerAlarm = new Label();
            this.label6 = new Label();
            this.labelUpperAlarm = new Label();
            this.label5 = new Label();
            this.labelInterval = new Label();
            this.label9 = new Label();
            this.labelStartTime = new Label();
            this.label3 = new Label();
            this.labelSessionId = new Label();
            this.label1 = new Label();
            this.labelZoneName = new Label();
            this.label2 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.printStripMenuItem = new ToolStripMenuItem();
            this.exportStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.zoomToFitToolStripMenuItem = new ToolStripMenuItem();
            this.zoomAreaToolStripMenuItem = new ToolStripMenuItem();
            this.zoomCentreToolStripMenuItem = new ToolStripMenuItem();
            this.ctlHeader = new CtlHeader();
            this.exportJPGToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatalog)).BeginInit();
            this.panelSessionHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpper)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 142);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dgvDatalog);
            this.splitContainer1.Panel2.Controls.Add(this.ctlChart1);
            this.splitContainer1.Size = new Size(537, 206);
            this.splitContainer1.SplitterDistance = 243;
            this.splitContainer1.TabIndex = 4;
            // 
            // dgvDatalog
            // 
            this.dgvDatalog.AllowUserToAddRows = false;
            this.dgvDatalog.AllowUserToDeleteRows = false;
            this.dgvDatalog.AllowUserToResizeRows = false;
            this.dgvDatalog.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvDatalog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDatalog.BorderStyle = BorderStyle.None;
            this.dgvDatalog.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDatalog.Location = new Point(0, 3);
            this.dgvDatalog.MultiSelect = false;
            this.dgvDatalog.Name = "dgvDatalog";
            this.dgvDatalog.ReadOnly = true;
            this.dgvDatalog.RowHeadersVisible = false;
            this.dgvDatalog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatalog.Size = new Size(243, 203);
            this.dgvDatalog.TabIndex = 4;
            this.dgvDatalog.SelectionChanged += new EventHandler(this.dgvDatalog_SelectionChanged);
            // 
            // ctlChart1
            // 
            this.ctlChart1.Cursor = Cursors.Default;
            this.ctlChart1.DataSource = null;
            this.ctlChart1.Dock = DockStyle.Fill;
            this.ctlChart1.Location = new Point(0, 0);
            this.ctlChart1.Name = "ctlChart1";
            this.ctlChart1.Size = new Size(290, 206);
            this.ctlChart1.TabIndex = 2;
            this.ctlChart1.theSession = null;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // panelSessionHeader
            // 
            this.panelSessionHeader.BackColor = SystemColors.Control;
            this.panelSessionHeader.Controls.Add(this.lblStelValue);
            this.panelSessionHeader.Controls.Add(this.lblStel);
            this.panelSessionHeader.Controls.Add(this.lblTubeFitted);
            this.panelSessionHeader.Controls.Add(this.lblFinalReading);
            this.panelSessionHeader.Controls.Add(this.label10);
            this.panelSessionHeader.Controls.Add(this.pictureBoxLower);
            this.panelSessionHeader.Controls.Add(this.pictureBoxUpper);
            this.panelSessionHeader.Controls.Add(this.labelLowerAlarm);
            this.panelSessionHeader.Controls.Add(this.label6);
            this.panelSessionHeader.Controls.Add(this.labelUpperAlarm);
            this.panelSessionHeader.Controls.Add(this.label5);
            this.panelSessionHeader.Controls.Add(this.labelInterval);
            this.panelSessionHeader.Controls.Add(this.label9);
            this.panelSessionHeader.Controls.Add(this.labelStartTime);
            this.panelSessionHeader.Controls.Add(this.label3);
            this.panelSessionHeader.Controls.Add(this.labelSessionId);
            this.panelSessionHeader.Controls.Add(this.label1);
            this.panelSessionHeader.Controls.Add(this.labelZoneName);
            this.panelSessionHeader.Controls.Add(this.label2);
            this.panelSessionHeader.Location = new Point(0, 48);
            this.panelSessionHeader.Name = "panelSessionHeader";
            this.panelSessionHeader.Size = new Size(537, 91);
            this.panelSessionHeader.TabIndex = 30;
            // 
            // lblStelValue
            // 
            this.lblStelValue.AutoSize = true;
            this.lblStelValue.Location = new Point(91, 69);
            this.lblStelValue.Name = "lblStelValue";
            this.lblStelValue.Size = new Size(13, 13);
            this.lblStelValue.TabIndex = 22;
            this.lblStelValue.Text = "--";
            // 
            // lblStel
            // 
            this.lblStel.AutoSize = true;
            this.lblStel.Location = new Point(3, 69);
            this.lblStel.Name = "lblStel";
            this.lblStel.Size = new Size(34, 13);
            this.lblStel.TabIndex = 21;
            this.lblStel.Text = "STEL";
            // 
            // lblTubeFitted
            // 
            this.lblTubeFitted.AutoSize = true;
            this.lblTubeFitted.Location = new Point(3, 5);
            this.lblTubeFitted.Name = "lblTubeFitted";
            this.lblTubeFitted.Size = new Size(152, 13);
            this.lblTubeFitted.TabIndex = 20;
            this.lblTubeFitted.Text = "Tiger Select (Filter Tube Fitted)";
            // 
            // lblFinalReading
            // 
            this.lblFinalReading.AutoSize = true;
            this.lblFinalReading.Location = new Point(91, 22);
            this.lblFinalReading.Name = "lblFinalReading";
            this.lblFinalReading.Size = new Size(16, 13);
            this.lblFinalReading.TabIndex = 19;
            this.lblFinalReading.Text = "---";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(3, 21);
            this.label10.Name = "label10";
            this.label10.Size = new Size(72, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Final Reading";
            // 
            // pictureBoxLower
            // 
            this.pictureBoxLower.Location = new Point(289, 22);
            this.pictureBoxLower.Name = "pictureBoxLower";
            this.pictureBoxLower.Size = new Size(50, 15);
            this.pictureBoxLower.TabIndex = 17;
            this.pictureBoxLower.TabStop = false;
            this.pictureBoxLower.Paint += new PaintEventHandler(this.pictureBoxLower_Paint);
            // 
            // pictureBoxUpper
            // 
            this.pictureBoxUpper.Location = new Point(289, 3);
            this.pictureBoxUpper.Name = "pictureBoxUpper";
            this.pictureBoxUpper.Size = new Size(50, 15);
            this.pictureBoxUpper.TabIndex = 16;
            this.pictureBoxUpper.TabStop = false;
            this.pictureBoxUpper.Paint += new PaintEventHandler(this.pictureBoxUpper_Paint);
            // 
            // labelLowerAlarm
            // 
            this.labelLowerAlarm.AutoSize = true;
            this.labelLowerAlarm.Location = new Point(433, 22);
            this.labelLowerAlarm.Name = "labelLowerAlarm";
            this.labelLowerAlarm.Size = new Size(70, 13);
            this.labelLowerAlarm.TabIndex = 15;
            this.labelLowerAlarm.Text = "{LowerAlarm}";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(345, 22);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Lower Alarm";
            // 
            // labelUpperAlarm
            // 
            this.labelUpperAlarm.AutoSize = true;
            this.labelUpperAlarm.Location = new Point(433, 5);
            this.labelUpperAlarm.Name = "labelUpperAlarm";
            this.labelUpperAlarm.Size = new Size(70, 13);
            this.labelUpperAlarm.TabIndex = 13;
            this.labelUpperAlarm.Text = "{UpperAlarm}";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(345, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Upper Alarm";
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new Point(411, 57);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new Size(62, 13);
            this.labelInterval.TabIndex = 11;
            this.labelInterval.Text = "30 seconds";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(286, 57);
            this.label9.Name = "label9";
            this.label9.Size = new Size(42, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Interval";
            // 
            // labelStartTime
            // 
            this.labelStartTime.AutoSize = true;
            this.labelStartTime.Location = new Point(411, 40);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new Size(110, 13);
            this.labelStartTime.TabIndex = 5;
            this.labelStartTime.Text = "2009/01/01 00:00:00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(286, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(82, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Logging Started";
            // 
            // labelSessionId
            // 
            this.labelSessionId.AutoSize = true;
            this.labelSessionId.Location = new Point(91, 37);
            this.labelSessionId.Name = "labelSessionId";
            this.labelSessionId.Size = new Size(56, 13);
            this.labelSessionId.TabIndex = 3;
            this.labelSessionId.Text = "Session Id";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Session No";
            // 
            // labelZoneName
            // 
            this.labelZoneName.AutoSize = true;
            this.labelZoneName.Location = new Point(91, 53);
            this.labelZoneName.Name = "labelZoneName";
            this.labelZoneName.Size = new Size(63, 13);
            this.labelZoneName.TabIndex = 1;
            this.labelZoneName.Text = "Zone Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Zone";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = Color.DarkOrange;
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Font = new Font("Arial Unicode MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(392, 7);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new Size(145, 24);
            this.menuStrip1.TabIndex = 35;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.printStripMenuItem,
            this.exportStripMenuItem,
            this.exportJPGToolStripMenuItem,
            this.toolStripSeparator1,
            this.zoomToFitToolStripMenuItem,
            this.zoomAreaToolStripMenuItem,
            this.zoomCentreToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(51, 20);
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // printStripMenuItem
            // 
            this.printStripMenuItem.Name = "printStripMenuItem";
            this.printStripMenuItem.Size = new Size(152, 22);
            this.printStripMenuItem.Text = "Print";
            this.printStripMenuItem.Click += new EventHandler(this.printStripMenuItem_Click);
            // 
            // exportStripMenuItem
            // 
            this.exportStripMenuItem.Name = "exportStripMenuItem";
            this.exportStripMenuItem.Size = new Size(152, 22);
            this.exportStripMenuItem.Text = "Export";
            this.exportStripMenuItem.Click += new EventHandler(this.exportStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(149, 6);
            // 
            // zoomToFitToolStripMenuItem
            // 
            this.zoomToFitToolStripMenuItem.Name = "zoomToFitToolStripMenuItem";
            this.zoomToFitToolStripMenuItem.Size = new Size(152, 22);
            this.zoomToFitToolStripMenuItem.Text = "Zoom to fit";
            this.zoomToFitToolStripMenuItem.Click += new EventHandler(this.zoomToFitToolStripMenuItem_Click);
            // 
            // zoomAreaToolStripMenuItem
            // 
            this.zoomAreaToolStripMenuItem.Name = "zoomAreaToolStripMenuItem";
            this.zoomAreaToolStripMenuItem.Size = new Size(152, 22);
            this.zoomAreaToolStripMenuItem.Text = "Zoom area";
            this.zoomAreaToolStripMenuItem.Click += new EventHandler(this.zoomAreaToolStripMenuItem_Click);
            // 
            // zoomCentreToolStripMenuItem
            // 
            this.zoomCentreToolStripMenuItem.Name = "zoomCentreToolStripMenuItem";
            this.zoomCentreToolStripMenuItem.Size = new Size(152, 22);
            this.zoomCentreToolStripMenuItem.Text = "Zoom centre";
            this.zoomCentreToolStripMenuItem.Click += new EventHandler(this.zoomCentreToolStripMenuItem_Click);
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ctlHeader.Location = new Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new Size(537, 48);
            this.ctlHeader.TabIndex = 34;
            // 
            // exportJPGToolStripMenuItem
            // 
            this.exportJPGToolStripMenuItem.Name = "exportJPGToolStripMenuItem";
            this.exportJPGToolStripMenuItem.Size = new Size(152, 22);
            this.exportJPGToolStripMenuItem.Text = "Export JPG";
            this.exportJPGToolStripMenuItem.Click += new EventHandler(this.exportJPGToolStripMenuItem_Click);
            // 
            // CtlDatalog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ctlHeader);
            this.Controls.Add(this.panelSessionHeader);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CtlDatalog";
            this.Size = new Size(537, 350);
            this.Resize += new EventHandler(this.CtlDatalog_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatalog)).EndInit();
            this.panelSessionHeader.ResumeLayout(false);
            this.panelSessionHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpper)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
