/*
 * Drives FormMain through the datalog, health-and-safety and service pages after reading the
 * instrument online. Private members are reached by name with Get and Call, and Pump waits on the
 * message loop until a condition holds. Each test starts with StartAndRead, because the
 * navigator's nodes exist only after a read. Tests rewrite files in the device folder (_device)
 * before or between reads to steer what the program sees. Results are checked through control
 * state, through files written to _dir or the device folder, and through the message texts
 * gathered in _shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 7 jobs through FormMain as the program joins them, with the device stand-in (stubs/T1IF) serving a copy
    /// of the sample instrument (ProgramTest). Message boxes are answered OK unless a test sets _reply; their texts are
    /// kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class DatalogTests : ProgramTest
    {
        /// <summary>
        /// T1IF_DEVICE is process-wide, so it is cleared here; otherwise the next test in the
        /// collection would start pointed at this test's device folder.
        /// </summary>
        protected override void Cleanup()
        {
            Environment.SetEnvironmentVariable("T1IF_DEVICE", null);
        }

        /// <summary>Starts the program and reads the instrument online (Read on the Instrument(s) node).</summary>
        private void StartAndRead()
        {
            Start();
            Select("Connect");
            // Calls the connect control's private handler directly with "Read", as a click on Read
            // would.
            Call(_form, "connectControl_connectEvent", null, new ConnectEventArgs("Read"));
            // A finished read shows up in one of two ways: a Summary node for the sample serial,
            // or an enabled tree holding a Datalog node and more than three children under the
            // instrument node.
            Pump(() => Node("Summary,T100123") != null || Tree.Enabled && Node("Datalog") != null && Node("Instrument,T100123").Nodes.Count > 3);
            // The tree stays disabled while the program works, so later Select calls wait until it
            // is enabled again.
            Pump(() => Tree.Enabled);
        }

        [Fact]
        public void DatalogSessionsShowHeaderGridChartAndZoom()
        {
            StartAndRead();
            // The read must not have raised the datalog error message.
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Problem_reading_datalog));

            Select("Datalog");
            UCSessions sessions = Get<UCSessions>(_form, "_SessionsView");
            Assert.True(sessions.Visible);
            // The sample holds two sessions. The tree names them "DatalogSession,<index>",
            // counting from 0.
            Assert.Equal(2, Get<ListView>(sessions, "listViewSessions").Items.Count);
            Assert.Equal(new[] { "DatalogSession,0", "DatalogSession,1" }, Node("Datalog").Nodes.Cast<TreeNode>().Select(n => n.Name));

            // Mono traps M1 (Width = 0) and M2 (AllCells before binding) lie on this path.
            Select("DatalogSession,1");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");
            Assert.True(view.Visible);
            // Node index 1 shows session id "2": the node name counts from 0, while the label
            // shows the session number from the file.
            Assert.Equal("2", Get<Label>(view, "labelSessionId").Text);
            Assert.Equal("Zone B", Get<Label>(view, "labelZoneName").Text);
            DataGridView grid = Get<DataGridView>(view, "dgvDatalog");
            Assert.Equal(5, grid.Rows.Count);
            // Fails if either the DateTime or the Reading column is visible.
            Assert.False(grid.Columns["DateTime"].Visible || grid.Columns["Reading"].Visible);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.AllCells, grid.AutoSizeColumnsMode);

            // 55.2 is over the upper alarm (50): red.
            var format = new DataGridViewCellFormattingEventArgs(1, 2, "55.2", typeof(string), grid.DefaultCellStyle);
            // The formatting handler is called directly for column 1, row 2. It writes its colour
            // into the event's CellStyle, which is then read back.
            Call(view, "dgvDatalog_CellFormatting", grid, format);
            Assert.Equal(Color.Red, format.CellStyle.ForeColor);

            // A click on the chart at 15 s (of 0-20 s) selects row 3 of the grid.
            ctlChart.CtlChart chart = Get<ctlChart.CtlChart>(view, "ctlChart1");
            // The test takes the plot area to start 60 px in and to be 75 px narrower than the
            // chart. With a client width of 475, width is 400 and the click lands at 60 + 300 =
            // 360, three quarters across, which is 15 s.
            int width = chart.ClientSize.Width - 75;
            Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60 + width * 3 / 4, chart.ClientSize.Height / 2, 0));
            Assert.Equal(3, grid.SelectedCells[0].RowIndex);

            // The three zoom items act as one choice: checking centre unchecks area, and
            // zoom-to-fit clears both.
            ToolStripMenuItem area = Get<ToolStripMenuItem>(view, "zoomAreaToolStripMenuItem");
            ToolStripMenuItem centre = Get<ToolStripMenuItem>(view, "zoomCentreToolStripMenuItem");
            area.PerformClick();
            Assert.True(area.Checked);
            centre.PerformClick();
            Assert.True(centre.Checked && !area.Checked);
            Get<ToolStripMenuItem>(view, "zoomToFitToolStripMenuItem").PerformClick();
            Assert.False(centre.Checked || area.Checked);
        }

        [Fact]
        public void DatalogExportsCsvAndJpg()
        {
            StartAndRead();
            Select("DatalogSession,0");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");

            string csv = Path.Combine(_dir, "s.csv");
            // The private CSV writer is called directly, which avoids the save dialog.
            Call(view, "SaveDataTableAsCSV", csv);
            string[] lines = File.ReadAllLines(csv);
            // One line carries the instrument serial.
            Assert.Contains(lines, l => l.EndsWith("T100123"));
            // Five lines must start with the session date in the machine's short date format, one
            // per reading. Using ToShortDateString keeps the check valid under any culture.
            Assert.Equal(5, lines.Count(l => l.StartsWith(new DateTime(2024, 2, 20).ToShortDateString())));

            string jpg = Path.Combine(_dir, "chart.jpg");
            // The check reads RawFormat, so it proves the content is JPEG-encoded and not just
            // that the name ends in .jpg.
            Get<ctlChart.CtlChart>(view, "ctlChart1").SaveImage(jpg);
            using (Image image = Image.FromFile(jpg))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
            }
        }

        [Fact]
        public void DatalogPrintHoldsTheViewNotTheDialogInItsProportions()
        {
            StartAndRead();
            Select("DatalogSession,0");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");
            // Screen point just below the view's header. The print dialog is moved there so its
            // capture covers the same area as the view's picture.
            Point origin = view.PointToScreen(new Point(0, Get<CtlHeader>(view, "ctlHeader").Height));
            Bitmap dialog = null, printed = null;
            Bitmap page = new Bitmap(850, 1100);
            // margins is 650 wide and 900 high, taller than the picture needs. low is 650 wide but
            // only 100 high, so the height limits the drawing instead of the width.
            Rectangle margins = new Rectangle(100, 100, 650, 900), low = new Rectangle(100, 100, 650, 100);
            // Called for each modal form the print command opens. The preview branch checks the
            // page drawing, and every other form is taken as the print dialog and captured from
            // the screen.
            _answerWith = f =>
            {
                if (f is PrintPreviewDialog)
                {
                    // Copies the picture the view saved in streamToPrint, so it can be compared
                    // with the dialog capture later.
                    printed = new Bitmap(Image.FromStream(Get<Stream>(view, "streamToPrint")));
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        // A magenta background shows which pixels the page handler painted.
                        g.Clear(Color.Magenta);
                        Call(view, "printDocument1_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g, margins, new Rectangle(0, 0, 850, 1100), null));
                        // Repaints the low strip magenta so the second drawing's extent can be
                        // measured apart from the first.
                        g.FillRectangle(Brushes.Magenta, low);
                        Call(view, "printDocument1_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(g, low, new Rectangle(0, 0, 850, 1100), null));
                    }
                }
                else
                {
                    // The print dialog, as the user sees it over the view when pressing OK.
                    f.Location = origin;
                    // Refresh paints the dialog at its new place before the screen is copied.
                    f.Refresh();
                    dialog = new Bitmap(f.Width, f.Height);
                    using (Graphics g = Graphics.FromImage(dialog))
                    {
                        g.CopyFromScreen(origin, Point.Empty, dialog.Size);
                    }
                }
                // OK lets both the print dialog and the preview go on.
                f.DialogResult = DialogResult.OK;
            };
            Get<ToolStripMenuItem>(view, "printStripMenuItem").PerformClick();
            // The preview must have opened, or printed and dialog would still be null below.
            Assert.Contains(_shown, s => s.StartsWith("PrintPreviewDialog"));

            long diff = 0;
            int w = Math.Min(dialog.Width, printed.Width), h = Math.Min(dialog.Height, printed.Height);
            // Samples every fourth pixel in both directions over the area the two pictures share,
            // summing the channel differences.
            for (int x = 0; x < w; x += 4)
                for (int y = 0; y < h; y += 4)
                {
                    Color a = dialog.GetPixel(x, y), b = printed.GetPixel(x, y);
                    diff += Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B);
                }
            // About w*h/16 pixels are sampled, so diff*16/(w*h) is the mean difference per sample.
            // For 400 by 300 that is 7500 samples, and diff must exceed 225000. A larger mean
            // means the printed picture is not a capture of the dialog.
            Assert.True(diff * 16 / (w * h) > 30, "the printed picture holds the print dialog");

            // Drawn across the margins' width and as high as that keeps the picture's proportions.
            int height = printed.Height * margins.Width / printed.Width;
            // Inside the right margin and 3 px above the computed bottom must be painted. For a
            // picture of 800 by 600, height is 650*600/800 = 487, so the check is at (747, 584).
            Assert.NotEqual(Color.Magenta.ToArgb(), page.GetPixel(margins.Right - 3, margins.Y + height - 3).ToArgb());
            // 3 px below the computed bottom must still be magenta.
            Assert.Equal(Color.Magenta.ToArgb(), page.GetPixel(margins.X + 3, margins.Y + height + 3).ToArgb());
            // Margins lower than the picture: drawn as high as they are and as wide as that keeps the proportions.
            int width = printed.Width * low.Height / printed.Height;
            // For 800 by 600, width is 800*100/600 = 133, so x = 230 must be painted and x = 236
            // must not.
            Assert.NotEqual(Color.Magenta.ToArgb(), page.GetPixel(low.X + width - 3, low.Bottom - 3).ToArgb());
            Assert.Equal(Color.Magenta.ToArgb(), page.GetPixel(low.X + width + 3, low.Bottom - 3).ToArgb());
        }

        [Fact]
        public void SessionWithAdcReadingsIsShownAndColouredByItsReadings()
        {
            // Replaces the datalog with one session of three readings, each followed by an ADC
            // field. The header carries the alarms of 50 and 25.
            File.WriteAllText(Path.Combine(_device, "datalog.csv"), "Session,4,1,Zone A,2024-02-20 09:00:00,10,Good,ppm,50.0,25.0,0\n"
                + "Columns,Isobutylene\nUnits,ppm\nMode,Average\n0,5.0,ADC=1234\n10,60.0,ADC=1240\n20,30.0,ADC=1238\n");
            StartAndRead();
            Select("DatalogSession,0");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");
            Assert.True(view.Visible);
            DataGridView grid = Get<DataGridView>(view, "dgvDatalog");
            // The ADC fields add no rows: three readings give three rows.
            Assert.Equal(3, grid.Rows.Count);

            Color[] colours = Enumerable.Range(0, 3).Select(row =>
            {
                // The value passed is empty, so the colour must come from the row's stored
                // reading. Cloning the style keeps one row's colour from carrying into the next
                // call.
                var format = new DataGridViewCellFormattingEventArgs(1, row, "", typeof(string), grid.DefaultCellStyle.Clone());
                Call(view, "dgvDatalog_CellFormatting", grid, format);
                return format.CellStyle.ForeColor;
            }).ToArray();
            Assert.Equal(Color.Red, colours[1]);          // over the upper alarm (50)
            Assert.Equal(Color.Orange, colours[2]);       // over the lower alarm (25)
            // 5.0 is below both alarms.
            Assert.NotEqual(Color.Red, colours[0]);
        }

        [Fact]
        public void AnotherInstrumentsSnapshotHoldsNoHealthAndSafetyOfTheOneReadBefore()
        {
            StartAndRead();
            // Reads health and safety for the first instrument so that its data exists when the
            // second instrument is read.
            Call(_form, "ReadHandS");
            Pump(() => Get<ListView>(Get<CtlHandS>(_form, "handsControl"), "listViewSessions").Items.Count > 0);
            Assert.NotNull(Global.MyInstrument.HandSData);

            string status = Path.Combine(_device, "status.txt");
            // Gives the device a new serial, so the next read creates a snapshot for another
            // instrument.
            File.WriteAllText(status, File.ReadAllText(status).Replace(Serial, "T100456"));
            Select("Connect");
            Call(_form, "connectControl_connectEvent", null, new ConnectEventArgs("Read"));
            Pump(() => Node("Summary,T100456") != null && Tree.Enabled);
            // Single also requires exactly one snapshot folder for the new serial.
            string snapshot = Directory.GetDirectories(Configuration.Folders.SnapshotsRoot("T100456")).Single();
            Assert.False(File.Exists(Path.Combine(snapshot, "hand.csv")));
            Assert.False(File.Exists(Path.Combine(snapshot, "handlog.isd")));
        }

        [Fact]
        public void DeleteAllDatalogsEmptiesInstrumentAndList()
        {
            StartAndRead();
            Select("Datalog");
            UCSessions sessions = Get<UCSessions>(_form, "_SessionsView");
            // Answers the delete confirmation with Yes.
            _reply = DialogResult.Yes;
            Get<ToolStripMenuItem>(sessions, "deleteToolStripMenuItem").PerformClick();
            Pump(() => Node("Datalog").Nodes.Count == 0 && Tree.Enabled);

            Assert.Empty(Get<ListView>(sessions, "listViewSessions").Items);
            // A missing file and an empty file are both accepted as an emptied datalog.
            Assert.True(!File.Exists(Path.Combine(_device, "datalog.csv")) || new FileInfo(Path.Combine(_device, "datalog.csv")).Length == 0);
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Failed_Delete));
        }

        [Fact]
        public void HealthAndSafetyStaysBehindLicenceAndShowsSessions()
        {
            StartAndRead();
            // The sample's features carry no valid key: no H&S read, no node.
            Assert.Null(Node("HandS"));

            // The step the licence guards, as the controller runs it.
            Call(_form, "ReadHandS");
            CtlHandS view = Get<CtlHandS>(_form, "handsControl");
            ListView list = Get<ListView>(view, "listViewSessions");
            // Waits until the sessions are listed.
            Pump(() => list.Items.Count > 0);
            Select("HandS");
            Assert.True(view.Visible);
            Assert.Empty(Node("HandS").Nodes);
            // Sub-item 1 of a session row is the zone name.
            Assert.Equal("Zone A", list.Items[0].SubItems[1].Text);
            string header = Get<Label>(view, "labelSession").Text;
            Assert.Contains("100", header);
            // Commas are turned into points so the check also passes where the culture writes
            // decimal commas.
            Assert.Contains("2.3", header.Replace(',', '.'));
            DataGridView grid = Get<DataGridView>(view, "dgvHandS");
            Assert.Equal(4, grid.Rows.Count);
            Assert.False(grid.Columns["DateTime"].Visible);

            string csv = Path.Combine(_dir, "hands.csv");
            // Export is called with a path; the two calls below write a CSV and a workbook.
            Call(view, "Export", csv);
            Assert.Contains(File.ReadAllLines(csv), l => l.Contains("Zone A"));
            // Exporting over a workbook replaces all that it held.
            string xlsx = Path.Combine(_dir, "hands.xlsx");
            // Makes a workbook holding a stale sheet named "Old" for the export to overwrite.
            using (ExcelHelper old = new ExcelHelper())
            {
                old.OpenExcelFile(xlsx, "Old", false);
                old.AddRow(1, new[] { "stale" });
                old.Close();
            }
            Call(view, "Export", xlsx);
            using (var workbook = new OfficeOpenXml.ExcelPackage(new FileInfo(xlsx)))
            {
                // Single also proves that only one sheet remains.
                Assert.Equal("Session 1", workbook.Workbook.Worksheets.Single().Name);
            }
        }

        [Fact]
        public void ServiceCommandsAndDefaults()
        {
            StartAndRead();
            // No software licence is shipped: no Service node.
            Assert.Null(Node("Service"));

            // There is no Service node to select, so the view is initialised and shown by hand.
            UCService view = Get<UCService>(_form, "_ServiceView");
            view.Init(Global.MyInstrument);
            view.Show();
            TextBox result = Get<TextBox>(view, "textBoxResult");

            Get<Button>(view, "buttonReadDirectory").PerformClick();
            // The directory listing shows the files in the device folder.
            Assert.Contains("HAND.CSV", result.Text);
            Get<Button>(view, "buttonAllowFactoryCalibration").PerformClick();
            // Command results start with the command's name followed by ": ".
            Assert.StartsWith(Language.Allow_Factory_Calibration + ": ", result.Text);
            Get<Button>(view, "buttonReadFlow").PerformClick();
            Assert.Contains("Flow=218", result.Text);

            // The gas the default status names follows the logo, and the configuration when there is no logo.
            string def = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            Directory.CreateDirectory(def);
            File.WriteAllBytes(Path.Combine(def, "logo.bmp"), new byte[] { 66, 77, 1, 2, 3 });
            File.Copy(Configuration.Folders.StatusFile(Serial), Path.Combine(def, "status.txt"));
            // Answers the Default confirmation with Yes.
            _reply = DialogResult.Yes;
            Get<Button>(view, "btnDefault").PerformClick();
            Pump(() => _shown.Any(s => s.Contains(Language.Default_sent)));
            Assert.StartsWith("Writing Logo file  OK", result.Text);
            // The logo bytes must reach the device unchanged.
            Assert.Equal(new byte[] { 66, 77, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(_device, "logo.bmp")));
            Assert.Equal("Isobutylene", File.ReadAllText(Path.Combine(_device, "SETGAS.TXT")));

            // Removes the logo and the written gas file and adds the sample configuration, so the
            // second run must take the gas from the configuration.
            File.Delete(Path.Combine(def, "logo.bmp"));
            File.Delete(Path.Combine(_device, "SETGAS.TXT"));
            File.Copy(Configuration.Folders.ConfigFile(Serial), Path.Combine(def, "config.iss"));
            // Clearing _shown makes the wait below see only the new message.
            _shown.Clear();
            Get<Button>(view, "btnDefault").PerformClick();
            Pump(() => _shown.Any(s => s.Contains(Language.Default_sent)));
            Assert.Equal("Isobutylene", File.ReadAllText(Path.Combine(_device, "SETGAS.TXT")));

            Get<Button>(view, "buttonHighLevelFormat").PerformClick();
            Pump(() => result.Text.StartsWith(Language.Format_File_Store + ": "));
            // The format removes the files on the device.
            Assert.False(File.Exists(Path.Combine(_device, "HAND.CSV")));
        }
    }
}
