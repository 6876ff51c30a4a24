/*
 * Shows health and safety sessions parsed from an ASCII byte buffer. SetData clears earlier state,
 * parses the buffer into sessions, lists them and shows the first one. Choosing a list row calls
 * ShowSession, which fills the summary label, binds the session's table to both the grid and the
 * chart, and stores it in _Session; export and grid-to-chart syncing read that field. A chart
 * point click selects the matching grid row, and a row the user selects in the grid moves the
 * chart. Init supplies the instrument that both export paths receive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Shows the health and safety sessions read from the instrument's HAND.CSV: a list of the sessions and, for
    /// the chosen one, its zone, start, STEL/TWA alarms and final values, a grid and a chart. A session can be
    /// exported to CSV or Excel.
    /// </summary>
    public class CtlHandS : UserControl
    {
        /// <summary>
        /// Null until Init is called; it is handed unchanged to ExportExcel and ExportCSV.
        /// </summary>
        private Instrument _Instrument;
        /// <summary>
        /// Kept in the same order as the list view items, so a list index from SelectedIndices can
        /// be used directly as an index here.
        /// </summary>
        private List<HandSSession> _sessions = new List<HandSSession>();
        /// <summary>
        /// The session being shown, or null after Clear or when the data held no sessions; export
        /// and grid-to-chart syncing do nothing while it is null.
        /// </summary>
        private HandSSession _Session;

        private IContainer components = null;
        private CtlHeader ctlHeader;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem exportStripMenuItem;
        private ListView listViewSessions;
        private ColumnHeader chSessionNo;
        private ColumnHeader chZone;
        private ColumnHeader chStartDate;
        private ColumnHeader chGas;
        private Label labelSession;
        private SplitContainer splitContainer1;
        private DataGridView dgvHandS;
        private ctlChart.CtlChart ctlChart1;

        public CtlHandS()
        {
            this.InitializeComponent();
            this.ctlHeader.Init(Language.Health_and_Safety, "");

            this.chSessionNo.Text = Language.Session_No;
            this.chZone.Text = Language.Zone;
            this.chStartDate.Text = Language.Start_Date;
            this.chGas.Text = Language.Gas;
            this.menuToolStripMenuItem.Text = Language.Menu;
            this.exportStripMenuItem.Text = Language.Export;

            this.ctlChart1.DataPointSelectedEvent += new ctlChart.CtlChart.DataPointSelectedEventHandler(ctlChart1_DataPointSelectedEvent);
        }

        public void Init(Instrument instrument)
        {
            this._Instrument = instrument;
            this.ctlHeader.Init(Language.Health_and_Safety, instrument.SerialNo);
        }

        public void Clear()
        {
            this._sessions.Clear();
            this._Session = null;
            this.listViewSessions.Items.Clear();
            this.dgvHandS.DataSource = null;
            this.ctlChart1.theSession = null;
            this.ctlChart1.DataSource = null;
        }

        /// <summary>
        /// Null data hides the views. The sessions are listed inside this view, so no child nodes are added under
        /// node (no tree case reads keyPrefix).
        /// </summary>
        public void SetData(bool online, byte[] data, TreeNode node, string keyPrefix)
        {
            this.Clear();

            bool show = data != null;
            if (show)
            {
                // Encoding.ASCII turns every byte above 127 into '?' before parsing.
                this._sessions = HandSSession.GetSessions(Encoding.ASCII.GetString(data), false);
                foreach (HandSSession s in this._sessions)
                {
                    // The session number serves as both the item key and its text; no image is
                    // used.
                    ListViewItem li = this.listViewSessions.Items.Add(s.sessionNo, s.sessionNo, null);
                    li.SubItems.Add(s.zoneName);
                    // The start time is formatted with the current culture.
                    li.SubItems.Add(s.startTime.ToString());
                    li.SubItems.Add(s.gases);
                }
                // With data that holds no sessions the views are still made visible and export is
                // enabled, but nothing is selected and _Session stays null, so export returns at
                // once.
                if (this._sessions.Count > 0)
                {
                    // ShowSession is called directly so the first session is shown whether or not
                    // setting Selected raises SelectedIndexChanged.
                    this.listViewSessions.Items[0].Selected = true;
                    this.ShowSession(0);
                }
            }
            this.listViewSessions.Visible = show;
            this.labelSession.Visible = show;
            this.splitContainer1.Visible = show;
            this.exportStripMenuItem.Enabled = show;
        }

        public void SetInstrumentSerial(string serial)
        {
            this.ctlHeader.Init(Language.Health_and_Safety, serial);
        }

        private void ShowSession(int index)
        {
            // The index must be within _sessions; callers pass list view indices, which mirror
            // that list.
            this._Session = this._sessions[index];
            HandSSession s = this._Session;

            // Builds three lines (zone and start, alarm limits, final values), with the session's
            // gas unit after each reading.
            this.labelSession.Text =
                Language.Zone + ": " + s.zoneName + "    " + Language.LogStart + ": " + s.startTime.ToShortDateString() + " " + s.startTime.ToLongTimeString() + Environment.NewLine +
                Language.STEL_Alarm + ": " + s.STELAlarm + " " + s.GasUOM + "    " + Language.TWA_Alarm + ": " + s.TWAAlarm + " " + s.GasUOM + Environment.NewLine +
                Language.Final_STEL_value + ": " + s.FinalSTEL + " " + s.GasUOM + "    " + Language.FinalTWAValue + ": " + s.FinalTWA + " " + s.GasUOM;

            // Under Mono, binding while AutoSizeColumnsMode is AllCells throws, and creating the grid's handle binds
            // again (new, visible columns): create the handle, bind with None, size after.
            IntPtr gridHandle = this.dgvHandS.Handle;
            this.dgvHandS.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.dgvHandS.DataSource = s.Data;
            foreach (DataGridViewColumn c in this.dgvHandS.Columns)
            {
                // Grid and chart share the DataTable, so rows must keep its order.
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The DateTime column stays in the bound table and is only hidden in the grid.
                c.Visible = c.Name != "DateTime";
            }
            this.dgvHandS.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            this.ctlChart1.theSession = s;
            this.ctlChart1.DataSource = s.Data;
        }

        private void listViewSessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1; when a click clears the selection (0),
            // the last shown session stays on screen.
            if (this.listViewSessions.SelectedIndices.Count > 0)
            {
                this.ShowSession(this.listViewSessions.SelectedIndices[0]);
            }
        }

        private void ctlChart1_DataPointSelectedEvent(object sender, ctlChart.CtlChart.DataPointSelectedEventArgs e)
        {
            // Row numbers beyond the grid are ignored, e.g. sessionRow 10 against 8 grid rows.
            if (e.sessionRow < this.dgvHandS.Rows.Count)
            {
                this.dgvHandS.ClearSelection();
                // Setting CurrentCell scrolls the row into view; column 1 is used as the anchor
                // cell for that row.
                this.dgvHandS.CurrentCell = this.dgvHandS.Rows[e.sessionRow].Cells[1];
                this.dgvHandS.Rows[e.sessionRow].Selected = true;
            }
        }

        private void dgvHandS_SelectionChanged(object sender, EventArgs e)
        {
            // Only selections made in the grid go to the chart, so a chart click does not echo back.
            if (this.dgvHandS.Focused && this.dgvHandS.CurrentCell != null && this._Session != null)
            {
                // The grid row index equals the DataTable row index, because ShowSession disables
                // sorting on every column.
                this.ctlChart1.ShowDataPoint(this._Session.sessionNo, this.dgvHandS.CurrentCell.RowIndex);
            }
        }

        private void exportStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this._Session == null)
            {
                return;
            }
            SaveFileDialog saveFile = new SaveFileDialog();
            // CSV is listed first, so it is the default choice in the dialog.
            saveFile.Filter = Language.Comma_Separated_Files + " (*.csv)|*.csv|Excel (*.xlsx)|*.xlsx";
            saveFile.Title = Language.Save_As;
            // The dialog is owned by the main window; cancelling writes nothing.
            if (saveFile.ShowDialog(Global.Main) == DialogResult.OK)
            {
                this.Export(saveFile.FileName);
            }
        }

        /// <summary>
        /// Writes the shown session: an .xlsx name gives an Excel workbook, any other a CSV file.
        /// </summary>
        private void Export(string fileName)
        {
            // The extension test ignores case: "log.XLSX" yields a workbook, while "log.csv" or a
            // name without an extension yields CSV.
            if (Path.GetExtension(fileName).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                this._Session.ExportExcel(fileName, this._Instrument, false);
            }
            else
            {
                // Overwrites any existing file and writes UTF-8 with a byte-order mark; the writer
                // is closed even if ExportCSV throws.
                using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    this._Session.ExportCSV(sw, this._Instrument);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the header, column and menu texts set here are replaced by Language
        /// strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlHeader = new CtlHeader();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.exportStripMenuItem = new ToolStripMenuItem();
            this.listViewSessions = new ListView();
            this.chSessionNo = new ColumnHeader();
            this.chZone = new ColumnHeader();
            this.chStartDate = new ColumnHeader();
            this.chGas = new ColumnHeader();
            this.labelSession = new Label();
            this.splitContainer1 = new SplitContainer();
            this.dgvHandS = new DataGridView();
            this.ctlChart1 = new ctlChart.CtlChart();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dgvHandS)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Location = new Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new Size(537, 48);
            this.ctlHeader.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = Color.DarkOrange;
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuToolStripMenuItem });
            this.menuStrip1.Location = new Point(392, 7);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new Size(145, 24);
            this.menuStrip1.TabIndex = 1;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.exportStripMenuItem });
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // exportStripMenuItem
            // 
            this.exportStripMenuItem.Name = "exportStripMenuItem";
            this.exportStripMenuItem.Text = "Export";
            this.exportStripMenuItem.Click += new EventHandler(this.exportStripMenuItem_Click);
            // 
            // listViewSessions
            // 
            this.listViewSessions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewSessions.Columns.AddRange(new ColumnHeader[] { this.chSessionNo, this.chZone, this.chStartDate, this.chGas });
            this.listViewSessions.FullRowSelect = true;
            this.listViewSessions.HideSelection = false;
            this.listViewSessions.Location = new Point(0, 51);
            this.listViewSessions.MultiSelect = false;
            this.listViewSessions.Name = "listViewSessions";
            this.listViewSessions.Size = new Size(537, 90);
            this.listViewSessions.TabIndex = 2;
            this.listViewSessions.View = View.Details;
            this.listViewSessions.SelectedIndexChanged += new EventHandler(this.listViewSessions_SelectedIndexChanged);
            this.chSessionNo.Width = 72;
            this.chZone.Width = 131;
            this.chStartDate.Width = 134;
            this.chGas.Width = 109;
            // 
            // labelSession
            // 
            this.labelSession.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSession.Location = new Point(3, 145);
            this.labelSession.Name = "labelSession";
            this.labelSession.Size = new Size(531, 45);
            this.labelSession.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 193);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dgvHandS);
            this.splitContainer1.Panel2.Controls.Add(this.ctlChart1);
            this.splitContainer1.Size = new Size(537, 207);
            this.splitContainer1.SplitterDistance = 243;
            this.splitContainer1.TabIndex = 4;
            // 
            // dgvHandS
            // 
            this.dgvHandS.AllowUserToAddRows = false;
            this.dgvHandS.AllowUserToDeleteRows = false;
            this.dgvHandS.AllowUserToResizeRows = false;
            this.dgvHandS.BorderStyle = BorderStyle.None;
            this.dgvHandS.Dock = DockStyle.Fill;
            this.dgvHandS.MultiSelect = false;
            this.dgvHandS.Name = "dgvHandS";
            this.dgvHandS.ReadOnly = true;
            this.dgvHandS.RowHeadersVisible = false;
            this.dgvHandS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvHandS.TabIndex = 0;
            this.dgvHandS.SelectionChanged += new EventHandler(this.dgvHandS_SelectionChanged);
            // 
            // ctlChart1
            // 
            this.ctlChart1.Dock = DockStyle.Fill;
            this.ctlChart1.Name = "ctlChart1";
            this.ctlChart1.TabIndex = 0;
            // 
            // CtlHandS
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ctlHeader);
            this.Controls.Add(this.listViewSessions);
            this.Controls.Add(this.labelSession);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CtlHandS";
            this.Size = new Size(537, 400);
            this.menuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvHandS)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
