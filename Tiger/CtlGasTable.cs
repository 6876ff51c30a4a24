/*
 * A user control that shows an instrument's gas table in a grid and lets the user edit some of its
 * columns, then save, export, print or send it. Init takes the instrument's Gastable, and
 * ProcessGasTable binds its DataTable to the grid and hides and relabels columns.
 * LoadOrCreateReferenceTable writes that table to serial-specific .ref files and reloads them into
 * _RefGastable, which CellEndEdit uses to cap exposure-limit edits. Edit and delete rights depend
 * on the hidden ISL column: rows whose ISL is 0 allow only a few edits and cannot be deleted. Menu
 * actions call FinishEdit first so a pending cell edit reaches the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using log4net;
using System.Collections.Specialized;

using System.Linq;
using Configuration;
using Ionic.Zip;

using T1Lib;
using System.Globalization;


namespace Tiger
{
    public class CtlGasTable : UserControl
    {

        /// <summary>
        /// Instrument serial number, shown in the header and used to build the reference file
        /// paths.
        /// </summary>
        private String _SerialNo;
        private bool _Online;
        private StringCollection _Settings;
        /// <summary>
        /// Table being shown; its DataTable is the grid's DataSource, so grid edits change it
        /// directly and SaveAsGasTable saves it.
        /// </summary>
        private Gastable _Gastable;
        /// <summary>
        /// Table reloaded from the .ref files that hold the instrument's values; it supplies the
        /// upper caps for exposure-limit edits. It is set to null whenever a .ref file is
        /// rewritten, so the next LoadOrCreateReferenceTable reloads it.
        /// </summary>
        private Gastable _RefGastable;


        private DataSet ds;
        /// <summary>
        /// Long-lived document whose PrintPage handler draws through MyDataGridViewPrinter, so
        /// SetupThePrinting must succeed before it is previewed or printed.
        /// </summary>
        private PrintDocument MyPrintDocument;
        private DataGridViewPrinter MyDataGridViewPrinter;

        public CtlGasTable()
        {
            InitializeComponent();
            // Menu captions come from Language at run time and replace the designer's text.
            menuToolStripMenuItem.Text = Language.Menu;
            openToolStripMenuItem.Text = Language.Open;
            saveAsStripMenuItem.Text = Language.Save_As;
            exportStripMenuItem.Text = Language.Export;
            printStripMenuItem.Text = Language.Print;
            sendStripMenuItem.Text = Language.Send_to_Instrument;
            LoadStripMenuItem.Text = Language.Load_CSV;
            editToolStripMenuItem.Text = Language.Allow_Insert_Delete;
            selectAllToolStripMenuItem.Text = Language.Select_All;
            unselectAllToolStripMenuItem.Text = Language.Unselect_All;
            
            lblGasVersion.Text = Language.Gas_Table_Version + ": ";
           
            MyPrintDocument = new PrintDocument();
            MyPrintDocument.PrintPage += new PrintPageEventHandler(MyPrintDocument_PrintPage);

        

            // These handlers are added in code, while the designer adds CellBeginEdit,
            // CellEndEdit, DataError, its own DefaultValuesNeeded and UserDeletingRow, so a new
            // row gets both the Select and the ISL default.
            dgvGasTable.CellValidated += new DataGridViewCellEventHandler(DgvGasTable_CellValidated);
            dgvGasTable.SelectionChanged += new EventHandler(DgvGasTable_SelectionChanged);
            dgvGasTable.DefaultValuesNeeded += new DataGridViewRowEventHandler(DgvGasTable_DefaultValuesNeeded);
            // The CellEnter workaround is hooked up only on platforms other than Windows NT.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                dgvGasTable.CellEnter += new DataGridViewCellEventHandler(DgvGasTable_CellEnter);
            }
        }

        /// <summary>
        /// Mono raises no DefaultValuesNeeded and fails when its new row is left, so on entering the new row a
        /// table row with the same defaults (selected user gas) takes its place. The grid's sort is cleared first,
        /// so the row stays where it is being typed into.
        /// </summary>
        private void DgvGasTable_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != dgvGasTable.NewRowIndex)
            {
                return;
            }
            DataTable dt = (DataTable)dgvGasTable.DataSource;
            dt.DefaultView.Sort = string.Empty;
            DataRow row = dt.NewRow();
            // Select true and ISL 1 mark the row as a selected user gas, so CellBeginEdit leaves
            // every editable column open and UserDeletingRow allows it to be deleted.
            row[Language.GT_COL_Select] = true;
            row["ISL"] = 1;
            // Adding rows is switched off while the table row is added, which removes the grid's
            // blank new row so the added row takes its place at the end. Switching it back on puts
            // a fresh blank row below.
            dgvGasTable.AllowUserToAddRows = false;
            dt.Rows.Add(row);
            dgvGasTable.AllowUserToAddRows = true;
            // The same row index now holds the added table row, so typing continues in the cell
            // the user entered.
            dgvGasTable.CurrentCell = dgvGasTable[e.ColumnIndex, e.RowIndex];
        }

        private void DgvGasTable_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Together with dgvGasTable_DefaultValuesNeeded, which sets ISL to 1, a row the user
            // adds starts as a selected user gas.
            e.Row.Cells[Language.GT_COL_Select].Value = 1;
        }

        private void DgvGasTable_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Runs the container's validation each time a grid cell has been validated.
            Validate();
        }

        /// <summary>
        /// Validates after finishing the grid's edit and committing the current row, which Mono's
        /// Validate does not do, so a change still pending in that row is in the table.
        /// </summary>
        private void FinishEdit()
        {
            // EndEdit pushes the editing control's value into the cell. EndCurrentEdit then
            // commits the row's pending DataRowView edit to the DataTable.
            dgvGasTable.EndEdit();
            // The BindingContext indexer throws on a null source, and the grid is unbound after
            // Clear or when the table is invalid.
            if (dgvGasTable.DataSource != null)
            {
                BindingContext[dgvGasTable.DataSource].EndCurrentEdit();
            }
            Validate();
        }
        

        /// <summary>
        /// Needs the instrument's serial, online state, gas table and status. The table is bound
        /// before the reference files are built, and setup inhibition disables every item that
        /// could change or send the table.
        /// </summary>
        public void Init(StringCollection settings, Instrument instrument)
        {
            if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.TRF_Loader))
            {
                LoadStripMenuItem.Enabled = false;
            }
            else
            {
                LoadStripMenuItem.Enabled = false;
            }
            // The Load CSV item stays hidden whatever the licence says.
            LoadStripMenuItem.Visible = false;

            _Settings = settings;
            _SerialNo = instrument.SerialNo;
            _Online = instrument.online;
           
            ctlHeader.Init(Language.Gas_Table, _SerialNo);
            Clear();
            
            
            // Send is possible only while the instrument is online. The same rule is applied again
            // below when setup is not inhibited.
            sendStripMenuItem.Enabled = _Online;
            
            _Gastable = instrument.Gastable;
            ProcessGasTable();

            if (instrument.Status.InhibitSetup)
            {
                LoadStripMenuItem.Enabled = false;
                openToolStripMenuItem.Enabled = false;
                editToolStripMenuItem.Enabled = false;
                sendStripMenuItem.Enabled = false;
            }
            else
            {
                // force deletes any existing .ref files, so they are rewritten from the table just
                // read from the instrument and later caps match it.
                LoadOrCreateReferenceTable(true);

                LoadStripMenuItem.Enabled = true;
                openToolStripMenuItem.Enabled = true;
                editToolStripMenuItem.Enabled = true;
                sendStripMenuItem.Enabled = _Online;
            }
        }

        /// <summary>
        /// Removing the columns and unbinding lets the next bind generate a fresh column for each
        /// table column.
        /// </summary>
        public void Clear()
        {
            dgvGasTable.Columns.Clear();
            dgvGasTable.DataSource = null;
        }


        private void ProcessGasTable()
        {
            // The grid is cleared first, so an invalid table leaves it empty rather than showing
            // the previous table.
            Clear();

            ds = new DataSet();
            DataTable dt = _Gastable.DataTable;

            // Column setup is skipped on an invalid table because the named columns below would
            // not exist.
            if (dt == null || !_Gastable.Valid)
            {
                lblGasVersion.Text = "";
                CubMessageBox.Show(Language.Invalid_Gas_Table);
                return;
            }

            lblGasVersion.Text = Language.Gas_Table_Version + ": " + _Gastable.TableVersion;
            // Mono throws when binding with AllCells, so bind with None and set AllCells after. It
            // also rebuilds the columns (losing the settings below) when a grid bound before its
            // handle existed is first shown, so the handle is made first.
            IntPtr handle = dgvGasTable.Handle;
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvGasTable.DataSource = dt;
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Starts in read-only mode with Allow Insert/Delete unchecked. This also calls
            // LoadOrCreateReferenceTable(false), which writes the .ref files from the current
            // table if they are missing.
            SetDataGridEditMode(true);
            editToolStripMenuItem.Checked = false;

            // Limit the number of chars input into each text column
            ((DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Gas_name]).MaxInputLength = 60;
            ((DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Abbreviation]).MaxInputLength = 39;
            ((DataGridViewTextBoxColumn)dgvGasTable.Columns[Language.GT_COL_Formula]).MaxInputLength = 19;

            // Hidden columns stay in the table. CSV export writes only visible columns, so these
            // are left out of it.
            dgvGasTable.Columns["F0"].Visible = false;
            dgvGasTable.Columns["F1"].Visible = false;
            dgvGasTable.Columns["F2"].Visible = false;
            dgvGasTable.Columns["F3"].Visible = false;

            dgvGasTable.Columns[Language.Favourite].Visible = false;
            dgvGasTable.Columns["ISL"].Visible = false;
            dgvGasTable.Columns["LEL"].Visible = false;
            dgvGasTable.Columns["GAIN"].Visible = false;
            dgvGasTable.Columns["LEL_Halarm"].Visible = false;
            dgvGasTable.Columns["LEL_Lalarm"].Visible = false;
            dgvGasTable.Columns[Language.GC_COL_FRENCH_NAME].Visible = false;
            dgvGasTable.Columns[Language.GC_COL_GERMAN_NAME].Visible = false;

            // In an 8.4 table the GT_COL_8_4_lamp column keeps that label. Otherwise the same
            // column is labelled 10.0 and swaps display position with the hidden 9.8 column. For
            // example, if 8_4 is at DisplayIndex 5 and 9_8 at 7, the 10.0 factor then shows at 7.
            if (_Gastable.is8point4Table())
            {
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].HeaderText = "8.4 Lamp Factor";
            }
            else
            {
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].HeaderText = "10.0 Lamp Factor";
                int tmpi = dgvGasTable.Columns[Language.GT_COL_8_4_lamp].DisplayIndex;
                dgvGasTable.Columns[Language.GT_COL_8_4_lamp].DisplayIndex = dgvGasTable.Columns[Language.GT_COL_9_8_lamp].DisplayIndex;
                dgvGasTable.Columns[Language.GT_COL_9_8_lamp].DisplayIndex = tmpi;
            }

            dgvGasTable.Columns[Language.GT_COL_9_8_lamp].HeaderText = "9.8 Lamp Factor";
            dgvGasTable.Columns[Language.GT_COL_9_8_lamp].Visible = false;
            dgvGasTable.Columns[Language.GT_COL_11_7_lamp].HeaderText = "11.7 Lamp Factor";
            dgvGasTable.Columns[Language.GT_COL_10_6_lamp].HeaderText = "10.6 Lamp Factor";

            // The French VME/VLE columns are shown only when the table carries French limits, and
            // the German AGW columns below follow the same rule.
            if (_Gastable.HasFrenchHS)
            {
                dgvGasTable.Columns[Language.GC_COL_VME_PPM].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VME_MG].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VLE_PPM].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_VLE_MG].Visible = true;
            }
            else
            {
                dgvGasTable.Columns[Language.GC_COL_VME_PPM].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VME_MG].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VLE_PPM].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_VLE_MG].Visible = false;
            }

            if (_Gastable.HasGermanHS)
            {
                dgvGasTable.Columns[Language.GC_COL_AGW_MG].Visible = true;
                dgvGasTable.Columns[Language.GC_COL_AGW_PPM].Visible = true;
            }
            else
            {
                dgvGasTable.Columns[Language.GC_COL_AGW_MG].Visible = false;
                dgvGasTable.Columns[Language.GC_COL_AGW_PPM].Visible = false;
            }
        }



        protected override void OnVisibleChanged(EventArgs e)
        {

            // Force a relayout so that the cell sizes are recalculated
            Height++;
            Height--;

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// A relative name is resolved against the current directory, while a full path such as the
        /// open dialog returns passes through Path.Combine unchanged. The table is checked against
        /// the connected instrument's firmware.
        /// </summary>
        public void LoadFromFile(string fname)
        {
            string fullpath = System.IO.Path.Combine(Environment.CurrentDirectory, fname);
            DataTable result = _Gastable.LoadISG(fullpath, Global.MyInstrument.Firmware);

            // On failure only a message is shown and the grid is not rebound.
            if (result == null)
            {
                CubMessageBox.Show(Language.Invalid_Gas_Table_For_this_Instrument);
            }
            else
            {
                // After a successful load the TAC STEL fix runs and the grid is rebound in
                // read-only mode. The .ref files are not rewritten here, so exposure-limit caps
                // stay those saved at Init.
                _Gastable.FixTACStel();
                ProcessGasTable();
            }
        }

        public void LoadFromCSV(string fname)
        {
        }

        private void OpenGasTable()
        {
            OpenFileDialog openfiledlg = new OpenFileDialog();
            // Offers .isg files first, with an all-files option, and allows a single existing
            // file.
            openfiledlg.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg|" + Language.All_Files + " (*.*)|*.*";
            openfiledlg.Title = Language.Open_File;
            openfiledlg.CheckFileExists = true;
            openfiledlg.Multiselect = false;

            if (openfiledlg.ShowDialog(Global.Main) == DialogResult.OK)
            {
                LoadFromFile(openfiledlg.FileName);
            }
        }

        private void SaveAsGasTable()
        {
            SaveFileDialog savefiledlg = new SaveFileDialog();
            savefiledlg.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg";
            savefiledlg.Title = Language.Save_As;

            if (savefiledlg.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Saves _Gastable itself rather than the grid, which is why the menu handler
                // commits pending edits first.
                _Gastable.SaveISG(savefiledlg.FileName);
            }
        }

        private void SaveAsCSV()
        {
            
            SaveFileDialog savefiledlg = new SaveFileDialog();
            savefiledlg.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv";
            savefiledlg.Title = Language.Save_As;

           

         

            // The current culture's list separator is used to join fields, so a culture whose
            // separator is a semicolon gets semicolon-separated output. The same separator is
            // passed to GetWriteableValue for each value.
            var listSeparator= System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            
            if (savefiledlg.ShowDialog(Global.Main) == DialogResult.OK)
            {
                // Overwrites any existing file and writes UTF-8.
                System.IO.StreamWriter file = new System.IO.StreamWriter(savefiledlg.FileName, false, Encoding.UTF8);

                var values = new List<string>();

                //First write the headers
                for(int i = 0; i < dgvGasTable.Columns.Count; i++)
                { 
                    if(dgvGasTable.Columns[i].Visible)
                        values.Add(Gastable.GetWriteableValue(dgvGasTable.Columns[i].Name, listSeparator));
                }
                
                file.WriteLine(String.Join(listSeparator, values.ToArray()));

                //Now write the rest
                for (int row = 0; row < dgvGasTable.Rows.Count; row++)
                {
                    // The blank new row shown while insert/delete is allowed holds no gas.
                    if (dgvGasTable.Rows[row].IsNewRow)
                        continue;
                    values = new List<string>();
                    for (int col = 0; col < dgvGasTable.Columns.Count; col++)
                    {
                        if (dgvGasTable.Columns[col].Visible)
                            values.Add(Gastable.GetWriteableValue(dgvGasTable.Rows[row].Cells[col].Value, listSeparator));
                    }
                    file.WriteLine(String.Join(listSeparator, values.ToArray()));

                }
                file.Close();
                
            }
        }

        private void dgvGasTable_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Any grid data error, such as text typed into a float column, is reported as a
            // request for a numeric value.
            CubMessageBox.Show(Language.Invalid_data_please_enter_a_numeric_value);
        }

        private void Print()
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                PrintDocument pdoc = new PrintDocument();
                pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
                pdoc.PrinterSettings = printDialog.PrinterSettings;
                PrintPreviewDialog printpreviewdlg = new PrintPreviewDialog();
                printpreviewdlg.Document = pdoc;
                printpreviewdlg.ShowDialog(Global.Main);
            }
        }

        void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Paints the grid's current on-screen image into the page graphics as a single page
            // bounded by this control's size.
            PaintEventArgs pevent = new PaintEventArgs(e.Graphics, new Rectangle(new Point(0, 0), this.Size));
            this.InvokePaint(dgvGasTable, pevent);
        }

        #region Print Preview GridView

        private void PrintPreviewGridView()
        {
            // Nothing is previewed if the print dialog is cancelled. Printing from the preview
            // dialog uses the same document and printer settings.
            if (SetupThePrinting())
            {
                PrintPreviewDialog MyPrintPreviewDialog = new PrintPreviewDialog();
                // set a preview document
                MyPrintPreviewDialog.Document = MyPrintDocument;
                // show the preview dialog
                MyPrintPreviewDialog.ShowDialog(Global.Main);

            }
        }
        private void MyPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // DrawDataGridView returns true while rows remain, and HasMorePages makes the document
            // raise PrintPage again for the next page.
            bool morePages = MyDataGridViewPrinter.DrawDataGridView(e.Graphics);
            if (morePages)
                e.HasMorePages = true;
        }
        private bool SetupThePrinting()
        {

            PrintDialog MyPrintDialog = new PrintDialog();
            // The dialog offers only whole-document printing to a real printer.
            MyPrintDialog.AllowCurrentPage = false;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = false;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            if (MyPrintDialog.ShowDialog(Global.Main) != DialogResult.OK)
                return false;


            MyPrintDocument.DocumentName = Language.Gas_Table;
            MyPrintDocument.PrinterSettings = MyPrintDialog.PrinterSettings;
            // Page settings come from the chosen printer, with a margin of 40 hundredths of an
            // inch on each side.
            MyPrintDocument.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            MyPrintDocument.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

            // A new printer object is built for each print job, so paging starts from the first
            // row every time.
            MyDataGridViewPrinter = new DataGridViewPrinter(dgvGasTable, MyPrintDocument, true, true, Language.Gas_Table, new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true, Language.Page);

            return true;

        }



        #endregion


        /// <summary>
        /// Keeps two reference files per serial, one for the main table and one for additional
        /// gases. With force false, both files present and a valid _RefGastable, nothing happens.
        /// </summary>
        private void LoadOrCreateReferenceTable(bool force)
        {
            // An invalid current table is never written as a reference, so _RefGastable keeps
            // whatever it held before.
            if (!_Gastable.Valid)
                return;

            // Check if we need to create new tables
            string refFile = Folders.GasTableFile(_SerialNo) + ".ref";
            string refFileA = Folders.AdditionalGasTableFile(_SerialNo) + ".ref";


            if (force)
            {
                if (System.IO.File.Exists(refFile))
                    System.IO.File.Delete(refFile);
                if (System.IO.File.Exists(refFileA))
                    System.IO.File.Delete(refFileA);
            }

            // A missing file is recreated from the current table, and clearing _RefGastable makes
            // the block below reload both files.
            if (!System.IO.File.Exists(refFile))
            {
                _Gastable.SaveISG(refFile);
                _RefGastable = null; // Force reload
            }

            if (!System.IO.File.Exists(refFileA))
            {
                _Gastable.SaveAdditionalISG(refFileA);
                _RefGastable = null; // Force reload
            }

            if (_RefGastable == null || !_RefGastable.Valid)
            {
                _RefGastable = new Gastable();
                DataTable result = this._RefGastable.LoadISG(refFile);
                // A reference that will not load is deleted and both files are rewritten from the
                // current table before loading again.
                if (result == null)
                {
                    // Original gas table file failed to load - try to recreate it
                    if (System.IO.File.Exists(refFile))
                        System.IO.File.Delete(refFile);
                    if (System.IO.File.Exists(refFileA))
                        System.IO.File.Delete(refFileA);
                    _Gastable.SaveISG(refFile);
                    _Gastable.SaveAdditionalISG(refFileA);
                    _RefGastable.LoadISG(refFile);
                }
                _RefGastable.LoadAdditionalISG(refFileA);
                // Applies the same TAC STEL fix as LoadFromFile, so reference values line up with
                // the shown table.
                _RefGastable.FixTACStel();
            }
        }



        /// <summary>
        /// Matches the column Name against the 18 exposure-limit columns: TWA and STEL for EH40,
        /// NIOSH and OSHA in mg and ppm, plus AGW, VLE and VME in mg and ppm.
        /// </summary>
        private bool IsHSColumn(int col)
        {
            string name = dgvGasTable.Columns[col].Name;

            return name.Equals(Language.GT_COL_EH40_STEL_mg) || name.Equals(Language.GT_COL_EH40_STEL_ppm) ||
                name.Equals(Language.GT_COL_EH40_TWA_mg) ||  name.Equals(Language.GT_COL_EH40_TWA_ppm) ||
                name.Equals(Language.GT_COL_NIOSH_STEL_mg) || name.Equals(Language.GT_COL_NIOSH_STEL_ppm) ||
                name.Equals(Language.GT_COL_NIOSH_TWA_mg) || name.Equals(Language.GT_COL_NIOSH_TWA_ppm) ||
                name.Equals(Language.GT_COL_OSHA_STEL_mg) || name.Equals(Language.GT_COL_OSHA_STEL_ppm) ||
                name.Equals(Language.GT_COL_OSHA_TWA_mg) || name.Equals(Language.GT_COL_OSHA_TWA_ppm) ||
                name.Equals(Language.GC_COL_AGW_MG) || name.Equals(Language.GC_COL_AGW_PPM) ||
                name.Equals(Language.GC_COL_VLE_MG) || name.Equals(Language.GC_COL_VLE_PPM) ||
                name.Equals(Language.GC_COL_VME_MG) || name.Equals(Language.GC_COL_VME_PPM);
        }



        /// <summary>
        /// Matches the column Name against the four high and low alarm columns in mg and ppm.
        /// </summary>
        private bool IsAlarmColumn(int col)
        {
            string name = dgvGasTable.Columns[col].Name;

            return name.Equals(Language.GT_COL_high_alarm_mg) || name.Equals(Language.GT_COL_high_alarm_ppm) ||
                name.Equals(Language.GT_COL_low_alarm_mg) || name.Equals(Language.GT_COL_low_alarm_ppm);
        }



        /// <summary>
        /// With readOnly true every column except Select is read-only and rows cannot be added.
        /// With false all columns are editable, within the per-row limits set by CellBeginEdit.
        /// </summary>
        private void SetDataGridEditMode(bool readOnly)
        {
            LoadOrCreateReferenceTable(false);

            for (int col = 0; col < dgvGasTable.Columns.Count; col++)
            {

                dgvGasTable.Columns[col].ReadOnly = readOnly;
            }

           
            // ISL is never editable because it decides which rows count as user gases.
            dgvGasTable.Columns["ISL"].ReadOnly = true;
            dgvGasTable.Columns["ISL"].HeaderText = "User Gas";


            // Select stays editable even in read-only mode, so gases can be chosen without turning
            // on Allow Insert/Delete.
            dgvGasTable.Columns[Language.GT_COL_Select].ReadOnly = false;

            dgvGasTable.AllowUserToAddRows = !readOnly;
            // Recomputes the delete permission for the new mode and the current selection.
            DgvGasTable_SelectionChanged(dgvGasTable, EventArgs.Empty);
        }

        /// <summary>
        /// Mono's Delete key removes the selected rows without raising UserDeletingRow, so rows may
        /// be deleted only while the table is editable (AllowUserToAddRows) and every selected row
        /// passes that rule.
        /// </summary>
        private void DgvGasTable_SelectionChanged(object sender, EventArgs e)
        {
            // For example, selecting one user gas (ISL 1) and one table gas (ISL 0) cancels on the
            // second row, so nothing can be deleted.
            bool deletable = dgvGasTable.AllowUserToAddRows;
            foreach (DataGridViewRow row in dgvGasTable.SelectedRows)
            {
                DataGridViewRowCancelEventArgs args = new DataGridViewRowCancelEventArgs(row);
                dgvGasTable_UserDeletingRow(dgvGasTable, args);
                deletable &= !args.Cancel;
            }
            dgvGasTable.AllowUserToDeleteRows = deletable;
        }

        #region StripMenu
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenGasTable();
           
        }

        private void saveAsStripMenuItem_Click(object sender, EventArgs e)
        {
            // FinishEdit finishes a cell still being edited, so CellEndEdit clamping has run before
            // the table is saved.
            FinishEdit();
            SaveAsGasTable();

        }

        private void exportStripMenuItem_Click(object sender, EventArgs e)
        {
            FinishEdit();
            SaveAsCSV();

        }

        private void printStripMenuItem_Click(object sender, EventArgs e)
        {
            FinishEdit();
            PrintPreviewGridView();
        }


        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;


            // A checked item means editing is allowed, so its inverse is passed as readOnly.
            item.Checked = !item.Checked;
            SetDataGridEditMode(!item.Checked);
        }
        private void sendStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pending edits are committed and the grid returns to read-only before the write
            // starts.
            FinishEdit();
            
            SetDataGridEditMode(true);
            editToolStripMenuItem.Checked = false;

            // The handler is subscribed before the write begins so the completion cannot be
            // missed, and the GUI stays locked until that handler unlocks it.
            Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
            Global.MyInstrument.GastableWriteBegin();
            Global.FormMain.LockGUI();
        }

        private void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            // The completion may arrive on another thread, so it is re-run on the UI thread
            // through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new object[] { sender, args });
            }
            else
            {
                Global.FormMain.UnlockGUI();
                // Removing a new delegate for the same target and method detaches the one added on
                // send, so the next send does not run this handler twice.
                Global.MyInstrument.GastableWriteCompleted -= new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
                Global.FormMain.GasTableUpdated();
                // A negative result code means the write failed. A lack of space gets its own
                // message, and GasTableUpdated has already run whatever the result.
                if (args.ResultCode < 0)
                {
                    if (args.ResultCode == (int)Constants.Result.RES_ERR_NOSPACE)
                    {
                        CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                    }
                    else
                    {
                        CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, Application.ProductName);
                    }
                }
            }
        }

        #endregion StripMenu

        public StringCollection GetSettings()
        {
            return null;
        }

        /// <summary>
        /// Cell value captured when an edit begins, restored by EdittedReadCellValue when the new
        /// value is not a float.
        /// </summary>
        private object _previousvalue;

        private void dgvGasTable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            _previousvalue = dgvGasTable.Rows[row].Cells[col].Value;
            Type dtype = dgvGasTable.Rows[row].Cells["ISL"].ValueType;
            int isl = 0;
            // ISL is DBNull or absent for a table gas, so the failed cast leaves isl at 0 and the
            // row is treated as a table gas.
            try
            {
                isl = (int)dgvGasTable.Rows[row].Cells["ISL"].Value;
            }
            catch
            {
                // Don't worry about conversion error. Only gas table data has this column

            }

            // User gases (ISL not 0) pass with no checks. For table gases only Select, the
            // exposure-limit columns and the alarm columns may be edited.
            if (isl == 0)
            {


                if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_Select))
                {
                    // Isobutylene always needs to stay selected
                    if (dgvGasTable[Language.GT_COL_Gas_name, row].Value != null &&
                        dgvGasTable[Language.GT_COL_Gas_name, row].Value.GetType() == "Isobutylene".GetType())
                    {
                        if ("Isobutylene".Equals((string)dgvGasTable[Language.GT_COL_Gas_name, row].Value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.Cancel = true;
                        }

                        if ("Isobuten".Equals((string)dgvGasTable[Language.GT_COL_Gas_name, row].Value, StringComparison.CurrentCultureIgnoreCase))
                        {
                            e.Cancel = true; return;
                        }
                    }                  
                }
                else if (IsHSColumn(col))
                {
                    // Reloads the reference table if needed, so CellEndEdit has caps to compare
                    // against.
                    LoadOrCreateReferenceTable(false);
                }
                else if (!IsAlarmColumn(col))
                {
                    // Only the HS and alarm columns can be edited
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Returns the cell as a float. If it is not one, the previous float value is written back
        /// and returned, or 0 if there was none. For example, a previous value of 2.5 and a cell
        /// now holding DBNull gives a cell reset to 2.5 and a result of 2.5.
        /// </summary>
        private float EdittedReadCellValue(int row, int col)
        {
            float val = 0;

            try
            {
                val = (float)dgvGasTable.Rows[row].Cells[col].Value;
            }
            catch (Exception)
            {
                // bit of a hack to handle dash changed to numeric: restore the Pre-edit value
                if (_previousvalue != null && _previousvalue is float)
                {
                    dgvGasTable.Rows[row].Cells[col].Value = _previousvalue;
                    val = (float)_previousvalue;
                }
            }

            return val;
        }

        private void dgvGasTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int col = e.ColumnIndex;
            Type dtype = dgvGasTable.Rows[row].Cells["ISL"].ValueType;
            int isl = 0;
            try
            {
                isl = (int)dgvGasTable.Rows[row].Cells["ISL"].Value;
            }
            catch
            {
                // Don't worry about conversion error. Only gas table data has this column
            }

            // Only table gases are clamped, and user gases keep whatever is entered.
            if (isl == 0)
            {
                if (!dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_Select))
                {
                    if (IsHSColumn(col))
                    {
                        float val = EdittedReadCellValue(row, col);
                        // Indexed by the bound table's row and the grid's column index, so the
                        // reference DataTable must match the bound table row for row and column
                        // for column. A sorted grid shows the rows in another order, so the grid
                        // row is first taken back to its table row. Users reordering columns on
                        // screen does not change ColumnIndex.
                        DataRow bound = ((DataRowView)dgvGasTable.Rows[row].DataBoundItem).Row;
                        // The cast requires the reference column to hold floats.
                        float refVal = (float)_RefGastable.DataTable.Rows[bound.Table.Rows.IndexOf(bound)][col];

                        // Make sure the TWA and STEL do not exceed the reference values
                        if (refVal > 0 && (val > refVal || val < 0.001))
                        {
                            dgvGasTable.Rows[row].Cells[col].Value = refVal;
                        }
                    }
                    else if (IsAlarmColumn(col))
                    {
                        float val = EdittedReadCellValue(row, col);
                        // Keeps high alarm at or above low alarm within the same unit. For
                        // example, with low ppm at 10, setting high ppm to 5 gives 10. The
                        // low-alarm branches cap low at high the same way, and nothing changes
                        // when the other cell is not a float.
                        if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_high_alarm_ppm))
                        {
                            if (dgvGasTable.Rows[row].Cells[Language.GT_COL_low_alarm_ppm].Value is float)
                            {
                                float low = (float)dgvGasTable.Rows[row].Cells[Language.GT_COL_low_alarm_ppm].Value;
                                if (val < low)
                                {
                                    val = low;
                                    dgvGasTable.Rows[row].Cells[col].Value = val;
                                }
                            }
                        }
                        else if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_low_alarm_ppm))
                        {
                            if (dgvGasTable.Rows[row].Cells[Language.GT_COL_high_alarm_ppm].Value is float)
                            {
                                float high = (float)dgvGasTable.Rows[row].Cells[Language.GT_COL_high_alarm_ppm].Value;
                                if (val > high)
                                {
                                    val = high;
                                    dgvGasTable.Rows[row].Cells[col].Value = val;
                                }
                            }
                        }
                        else if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_high_alarm_mg))
                        {
                            if (dgvGasTable.Rows[row].Cells[Language.GT_COL_low_alarm_mg].Value is float)
                            {
                                float low = (float)dgvGasTable.Rows[row].Cells[Language.GT_COL_low_alarm_mg].Value;
                                if (val < low)
                                {
                                    val = low;
                                    dgvGasTable.Rows[row].Cells[col].Value = val;
                                }
                            }
                        }
                        else if (dgvGasTable.Columns[col].Name.Equals(Language.GT_COL_low_alarm_mg))
                        {
                            if (dgvGasTable.Rows[row].Cells[Language.GT_COL_high_alarm_mg].Value is float)
                            {
                                float high = (float)dgvGasTable.Rows[row].Cells[Language.GT_COL_high_alarm_mg].Value;
                                if (val > high)
                                {
                                    val = high;
                                    dgvGasTable.Rows[row].Cells[col].Value = val;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void dgvGasTable_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // ISL 1 marks a row the user adds as a user gas, which makes it deletable and fully
            // editable.
            e.Row.Cells["ISL"].Value = 1;
        }

        private void dgvGasTable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int isl = 0;
            try
            {
                isl = (int)e.Row.Cells["ISL"].Value;
            }
            catch
            {
                // Don't worry about conversion error. Only gas table data has this column
            }

            // An ISL that is missing or not an int counts as 0, so that row's deletion is
            // cancelled.
            if (isl == 0)
            {
                e.Cancel = true; // Delete is only for additional user gases
            }
        }

        private void LoadStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disables loading, opening, editing and sending, while saving, export, printing and
        /// selection stay available.
        /// </summary>
        internal void SetSnapShot()
        {
            LoadStripMenuItem.Enabled = false;
            openToolStripMenuItem.Enabled = false;
            editToolStripMenuItem.Enabled = false;
            sendStripMenuItem.Enabled = false;
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Commits a pending edit first so the loop does not overwrite or lose it.
            FinishEdit();
            dgvGasTable.Suspend();
            // Auto-sizing is off during the loop so the columns are not re-measured after every
            // change, and it is restored afterwards.
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < dgvGasTable.Rows.Count; ++i)
            {
                // Every row is selected, whatever its ISL.
                dgvGasTable[Language.GT_COL_Select, i].Value = true;
            }
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvGasTable.Resume();      
            
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FinishEdit();
            dgvGasTable.Suspend();
            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < dgvGasTable.Rows.Count; ++i)
            {
                    
                
                // Clears Select unless the name is the string Isobutylene or Isobuten in any case,
                // matching the rule in CellBeginEdit that keeps that gas selected.
                if (dgvGasTable[Language.GT_COL_Gas_name, i].Value == null ||
                   dgvGasTable[Language.GT_COL_Gas_name, i].Value.GetType()!= "Isobutylene".GetType() ||
                   (!"Isobutylene".Equals((string)dgvGasTable[Language.GT_COL_Gas_name, i].Value, StringComparison.CurrentCultureIgnoreCase) && !"Isobuten".Equals((string)dgvGasTable[Language.GT_COL_Gas_name, i].Value, StringComparison.CurrentCultureIgnoreCase)))
                {
                    dgvGasTable[Language.GT_COL_Select, i].Value = false;
                }
                
            }

            dgvGasTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvGasTable.Resume();
        }


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid bound to _Gastable's DataTable by ProcessGasTable, and whose designer settings let
        /// the user reorder columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvGasTable;
        private CtlHeader ctlHeader;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoadStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unselectAllToolStripMenuItem;
        /// <summary>
        /// Shows the table version, or is blanked when the table is invalid.
        /// </summary>
        private System.Windows.Forms.Label lblGasVersion;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Only designer-created components held in this container are disposed here.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvGasTable = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblGasVersion = new System.Windows.Forms.Label();
          
            this.ctlHeader = new Tiger.CtlHeader();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGasTable)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvGasTable
            // 
            this.dgvGasTable.AllowUserToOrderColumns = true;
            this.dgvGasTable.AllowUserToResizeRows = false;
            this.dgvGasTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvGasTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvGasTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGasTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGasTable.Location = new System.Drawing.Point(0, 48);
            this.dgvGasTable.Name = "dgvGasTable";
            this.dgvGasTable.Size = new System.Drawing.Size(835, 343);
            this.dgvGasTable.TabIndex = 0;
            this.dgvGasTable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGasTable_CellBeginEdit);
            this.dgvGasTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGasTable_CellEndEdit);
            this.dgvGasTable.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvGasTable_DataError);
            this.dgvGasTable.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvGasTable_DefaultValuesNeeded);
            this.dgvGasTable.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvGasTable_UserDeletingRow);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.DarkOrange;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(707, 7);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(128, 24);
            this.menuStrip1.TabIndex = 33;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveAsStripMenuItem,
            this.exportStripMenuItem,
            this.printStripMenuItem,
            this.sendStripMenuItem,
            this.LoadStripMenuItem,
            this.toolStripSeparator2,
            this.editToolStripMenuItem,
            this.toolStripSeparator3,
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.ShowShortcutKeys = false;
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveAsStripMenuItem
            // 
            this.saveAsStripMenuItem.Name = "saveAsStripMenuItem";
            this.saveAsStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.saveAsStripMenuItem.Text = "Save As";
            this.saveAsStripMenuItem.Click += new System.EventHandler(this.saveAsStripMenuItem_Click);
            // 
            // exportStripMenuItem
            // 
            this.exportStripMenuItem.Name = "exportStripMenuItem";
            this.exportStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.exportStripMenuItem.Text = "Export";
            this.exportStripMenuItem.Click += new System.EventHandler(this.exportStripMenuItem_Click);
            // 
            // printStripMenuItem
            // 
            this.printStripMenuItem.Name = "printStripMenuItem";
            this.printStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.printStripMenuItem.Text = "Print";
            this.printStripMenuItem.Click += new System.EventHandler(this.printStripMenuItem_Click);
            // 
            // sendStripMenuItem
            // 
            this.sendStripMenuItem.Name = "sendStripMenuItem";
            this.sendStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.sendStripMenuItem.Text = "Send to Instrument";
            this.sendStripMenuItem.Click += new System.EventHandler(this.sendStripMenuItem_Click);
            // 
            // LoadStripMenuItem
            // 
            this.LoadStripMenuItem.Name = "LoadStripMenuItem";
            this.LoadStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.LoadStripMenuItem.Text = "Load CSV";
            this.LoadStripMenuItem.Click += new System.EventHandler(this.LoadStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(310, 6);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Checked = true;
            this.editToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.editToolStripMenuItem.Text = "Allow Insert/Delete";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(310, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Size = new System.Drawing.Size(313, 38);
            this.unselectAllToolStripMenuItem.Text = "Unselect All";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // lblGasVersion
            // 
            this.lblGasVersion.BackColor = System.Drawing.Color.Black;
            this.lblGasVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblGasVersion.Location = new System.Drawing.Point(246, 11);
            this.lblGasVersion.Name = "lblGasVersion";
            this.lblGasVersion.Size = new System.Drawing.Size(296, 20);
            this.lblGasVersion.TabIndex = 34;
            this.lblGasVersion.Text = "Gas Table Version: ";
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new System.Drawing.Size(835, 48);
            this.ctlHeader.TabIndex = 31;
            // 
            // CtlGasTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblGasVersion);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.dgvGasTable);
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlGasTable";
            this.Size = new System.Drawing.Size(835, 394);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGasTable)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
