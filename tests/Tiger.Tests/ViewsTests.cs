/*
 * Drives the gas table, firmware, features and logo views through FormMain as a user would, after
 * an online read of the device folder whose gastable.isg is replaced by one built here. WriteTable
 * produces binary gas tables of a chosen year, used on the device and in _exeDir, which becomes
 * Configuration.Folders.LogRoot before each read. Dialogs are answered through _answerWith, which
 * tests swap for handlers that fill in a licence, choose a file or pick a table. One test instead
 * runs the program's own entry point and steps it with a timer inside its message loop.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 6 jobs (gas table, firmware, features, logo) through FormMain as the program joins them, with the
    /// device stand-in serving a copy of the sample instrument plus a gas table written here (ProgramTest). Modal
    /// dialogs are answered through _answerWith (default: _reply, OK); their texts are kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class ViewsTests : ProgramTest
    {
        /// <summary>
        /// The folder the program is treated as running from: gas tables written here are offered
        /// at read time.
        /// </summary>
        private readonly string _exeDir;

        public ViewsTests()
        {
            _exeDir = Path.Combine(_dir, "exe");
            Directory.CreateDirectory(_exeDir);
            // Year 20 makes the device's table older than the year 24 tables one test puts in
            // _exeDir.
            WriteTable(Path.Combine(_device, "gastable.isg"), 20, "Acetaldehyde", "Isobutylene", "Toluene");
        }

        /// <summary>
        /// An .isg gas table dated 1 March (2000 + year), one built-in gas per name; Toluene unselected. Each gas's
        /// STEL/TWA limits are 10 or 5 plus the length of its name.
        /// </summary>
        private static void WriteTable(string path, int year, params string[] names)
        {
            // Written in this order: an Int32 2, six date and time bytes starting with the year,
            // then for each gas three zero-padded ASCII fields of 80, 40 and 20 bytes followed by
            // little-endian Int32 values.
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(2);
                w.Write(new byte[] { (byte)year, 3, 1, 8, 30, 0 });
                foreach (string name in names)
                {
                    // The second field is the first three letters of the name, so every name needs
                    // at least three characters, and a text longer than its field throws.
                    foreach (var f in new[] { Tuple.Create(name, 80), Tuple.Create(name.Substring(0, 3), 40), Tuple.Create("CxHy", 20) })
                    {
                        byte[] b = new byte[f.Item2];
                        Encoding.ASCII.GetBytes(f.Item1, 0, f.Item1.Length, b, 0);
                        w.Write(b);
                    }
                    w.Write(56110);                                   // mw
                    for (int i = 0; i < 4; i++) w.Write(1000);        // lamp factors
                    w.Write(100000); w.Write(50000);                  // high, low alarm
                    // Even indices get 10000 plus 1000 per letter, odd ones 5000 plus;
                    // Acetaldehyde, with 12 letters, gets 22000 and 17000.
                    for (int i = 0; i < 12; i++) w.Write((i % 2 == 0 ? 10000 : 5000) + 1000 * name.Length);  // STEL/TWA limits
                    // The last value is 0 only for Toluene, which leaves it unticked in the table.
                    foreach (int v in new[] { 1, 0, 0, 0, 0, 0, 200000, 100000, name == "Toluene" ? 0 : 1 }) w.Write(v);  // Group .. SEL
                }
            }
        }

        private void Read(string node, string action)
        {
            Select(node);
            // Starts the read or skip through FormMain's private connect handler, passing the
            // action name.
            Call(_form, "connectControl_connectEvent", null, new ConnectEventArgs(action));
            // On a second read the Summary node already exists, so there the wait rests on the
            // tree being enabled again.
            Pump(() => Tree.Enabled && Node("Summary,T100123") != null);
        }

        /// <summary>Starts the program with the exe folder at _exeDir and reads the instrument online.</summary>
        private void StartAndRead()
        {
            _form = new FormMain();
            // Set after the window is made but before Show and the read, so the read looks for gas
            // tables in _exeDir.
            Configuration.Folders.LogRoot = _exeDir;
            _form.Show();
            Read("Connect", "Read");
        }

        private static bool Selected(DataGridView grid, string gas)
        {
            // First throws if the gas has no row; the Select cell must hold a bool.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => gas.Equals(r.Cells[Language.GT_COL_Gas_name].Value));
            return (bool)row.Cells[Language.GT_COL_Select].Value;
        }

        [Fact]
        public void GasTableShowsSelectsPrintsAndSends()
        {
            StartAndRead();
            CtlGasTable view = Get<CtlGasTable>(_form, "gasTableControl");
            DataGridView grid = Get<DataGridView>(view, "dgvGasTable");
            Select("GasTable");
            Assert.True(view.Visible);
            // S1: the Group field's column is hidden by its name; M2: bound, then sized by AllCells.
            Assert.Equal(3, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.False(grid.Columns[Language.Favourite].Visible);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.AllCells, grid.AutoSizeColumnsMode);
            Assert.True(grid.Columns[Language.GT_COL_Gas_name].ReadOnly && !grid.Columns[Language.GT_COL_Select].ReadOnly);

            Get<ToolStripMenuItem>(view, "unselectAllToolStripMenuItem").PerformClick();
            Assert.True(Selected(grid, "Isobutylene") && !Selected(grid, "Acetaldehyde"));
            Get<ToolStripMenuItem>(view, "selectAllToolStripMenuItem").PerformClick();
            // Select All ticks Toluene too, although the device's table left it unticked.
            Assert.True(Selected(grid, "Toluene") && Selected(grid, "Acetaldehyde"));

            // Send: the instrument holds the table with Toluene now selected.
            Get<ToolStripMenuItem>(view, "sendStripMenuItem").PerformClick();
            Pump(() => Tree.Enabled);
            Gastable sent = new Gastable();
            // The table is reloaded from the device file to check that Send wrote all three gases.
            Assert.Equal(3, sent.LoadISG(Path.Combine(_device, "gastable.isg")).Rows.Count);
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Failed_to_send_gas_table_to_instrument));

            // A full store: the no-space message.
            File.AppendAllText(Path.Combine(_device, "status.txt"), "FileSystemCapacity=1024\n");
            File.WriteAllText(Path.Combine(_device, "status.txt"), File.ReadAllText(Path.Combine(_device, "status.txt")).Replace("FileSystemCapacity=4194304", "FileSystemCapacity=1024"));
            // Reads again so the program takes in the new capacity before Send.
            Read("Instrument,T100123", "Read");
            Select("GasTable");
            Get<ToolStripMenuItem>(view, "sendStripMenuItem").PerformClick();
            Pump(() => Tree.Enabled && _shown.Any(s => s.Contains(Language.No_Space_delete_logs)));

            // Print: the print dialog, then the preview; a long table is laid out page by page.
            Get<ToolStripMenuItem>(view, "printStripMenuItem").PerformClick();
            // The print menu's preview dialog is closed by the timer and its text recorded.
            Assert.Contains(_shown, s => s.StartsWith("PrintPreviewDialog"));
            DataTable table = (DataTable)grid.DataSource;
            // Copies of the first row bring the table to 103 rows, which the assert below expects
            // to need more than one page.
            for (int i = 0; i < 100; i++)
            {
                table.ImportRow(table.Rows[0]);
            }
            PrintDocument document = Get<PrintDocument>(view, "MyPrintDocument");
            PreviewPrintController pages = new PreviewPrintController();
            // PreviewPrintController renders the pages into memory, so they can be counted without
            // a printer.
            document.PrintController = pages;
            document.Print();
            Assert.True(pages.GetPreviewPageInfo().Length > 1);
        }
    
        private static bool SelectedIn(string isg, string gas)
        {
            return new Gastable().LoadISG(isg).Rows.Cast<DataRow>().Any(r => gas.Equals(r[Language.GT_COL_Gas_name]) && (bool)r[Language.GT_COL_Select]);
        }

        /// <summary>Answers a file dialog as the user does: the name typed into its file name box, then its OK button.</summary>
        private static void Choose(Form dialog, string file)
        {
            // The first combo box with DropDown style is taken as the file name box.
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>The gas table's Menu > Save As, answered with saved.isg in this test's folder, whose path it returns.</summary>
        private string SaveAs(CtlGasTable view)
        {
            string saved = Path.Combine(_dir, "saved.isg");
            // Mono's file dialog opens in the folder it last used, or else on the Desktop, and refuses OK while that
            // folder is missing: the Desktop is this test's folder.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", _dir);
            // Every dialog during Save As, the file dialog included, is answered by typing the
            // path and pressing OK; a caller that needs the default answer back sets it again.
            _answerWith = f => Choose(f, saved);
            Get<ToolStripMenuItem>(view, "saveAsStripMenuItem").PerformClick();
            // Cleared once the click returns, which is after the modal dialog has closed.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            return saved;
        }

        [Fact]
        public void AnUnreadableGasTableOpenedFromTheMenuShowsTheErrorAndTheWindowStays()
        {
            string text = Path.Combine(_dir, "notes.isg");
            File.WriteAllText(text, "a text file, not a gas table");
            bool shown = false, stayed = false;
            Exception failure = null;
            // A ThreadExceptionDialog is recorded and answered Ignore, so the message loop goes on
            // and the window's staying visible can be checked; other dialogs get _reply.
            _answerWith = f =>
            {
                shown |= f is ThreadExceptionDialog;
                f.DialogResult = f is ThreadExceptionDialog ? DialogResult.Ignore : _reply;
            };
            // The program runs from its start; once it shows, the instrument is read and the file chosen in Menu > Open
            // is opened inside a message of the window's loop, as the user's click is; later ticks see what followed.
            int ticks = 0;
            // ticks counts the 100 ms ticks: the first does the setup and later ones watch for the
            // end.
            System.Windows.Forms.Timer steps = new System.Windows.Forms.Timer { Interval = 100 };
            steps.Tick += (s, e) =>
            {
                try
                {
                    if (ticks++ == 0)
                    {
                        // Stopped while the setup runs, since Read and Select pump messages with
                        // DoEvents and the timer would otherwise tick into itself.
                        steps.Stop();
                        _form = Application.OpenForms.OfType<FormMain>().Single();
                        Configuration.Folders.LogRoot = _exeDir;
                        Read("Connect", "Read");
                        Select("GasTable");
                        CtlGasTable view = Get<CtlGasTable>(_form, "gasTableControl");
                        PaintEventHandler open = null;
                        // The handler removes itself so the file is loaded once, inside a paint
                        // message of the window's loop rather than from the test's own code.
                        open = (o, p) => { view.Paint -= open; view.LoadFromFile(text); };
                        view.Paint += open;
                        // Invalidate queues that paint message.
                        view.Invalidate();
                        steps.Start();
                    }
                    else if (shown && Application.OpenForms.Count == 1 || ticks > 100)
                    {
                        stayed = _form.Visible;
                        Application.Exit();
                    }
                }
                catch (Exception ex)
                {
                    // An exception here would go to the program's loop; keeping it lets the assert
                    // report it.
                    failure = ex;
                    Application.Exit();
                }
            };
            steps.Start();
            try
            {
                // Runs the program's parameterless entry point, which returns once
                // Application.Exit ends its loop.
                typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                steps.Dispose();
                var handler = typeof(FormMain).Assembly.GetType("Tiger.Program").GetMethod("ShowThreadException", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                // Removes Program.ShowThreadException from the static Application.ThreadException
                // event; a delegate for the same static method compares equal, so a handler the
                // run left there does not reach later tests.
                Application.ThreadException -= (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler), handler);
            }
            Assert.Null(failure);
            Assert.True(shown && stayed);
        }

        [Fact]
        public void GasTableSavesAndSendsTheUntickedSelectBoxOfTheCurrentRow()
        {
            StartAndRead();
            CtlGasTable view = Get<CtlGasTable>(_form, "gasTableControl");
            DataGridView grid = Get<DataGridView>(view, "dgvGasTable");
            Select("GasTable");
            // Right after the read the current cell is the first row's Select box: a click unticks it in the grid.
            DataGridViewCell cell = grid.CurrentCell;
            // The gas name of that row is kept to look it up in the saved and the sent tables.
            Assert.Equal(Language.GT_COL_Select, cell.OwningColumn.Name);
            string gas = (string)grid[Language.GT_COL_Gas_name, cell.RowIndex].Value;
            grid.BeginEdit(false);
            ((IDataGridViewEditingCell)cell).EditingCellFormattedValue = false;
            // The untick is left as an uncommitted edit, so Save As and Send must each take the
            // pending value from the grid.
            grid.NotifyCurrentCellDirty(true);

            string saved = SaveAs(view);
            Assert.False(SelectedIn(saved, gas));

            // Back to the default answer, since SaveAs left the file-name answer in place.
            _answerWith = f => f.DialogResult = _reply;
            Get<ToolStripMenuItem>(view, "sendStripMenuItem").PerformClick();
            Pump(() => Tree.Enabled);
            Assert.False(SelectedIn(Path.Combine(_device, "gastable.isg"), gas));
        }

        /// <summary>Reads the instrument and shows its gas table with Menu > Allow Insert/Delete ticked.</summary>
        private CtlGasTable GasTableWithInsertDelete()
        {
            StartAndRead();
            CtlGasTable view = Get<CtlGasTable>(_form, "gasTableControl");
            Select("GasTable");
            // The click ticks Allow Insert/Delete, which the tests using this helper need for
            // adding and deleting rows.
            Get<ToolStripMenuItem>(view, "editToolStripMenuItem").PerformClick();
            return view;
        }

        [Fact]
        public void DeleteKeepsABuiltInGas()
        {
            CtlGasTable view = GasTableWithInsertDelete();
            DataGridView grid = Get<DataGridView>(view, "dgvGasTable");
            DataGridViewRow toluene = grid.Rows.Cast<DataGridViewRow>().First(r => "Toluene".Equals(r.Cells[Language.GT_COL_Gas_name].Value));
            // Toluene's row is made both the current row and the only selected row, the state a
            // Delete key acts on.
            grid.CurrentCell = toluene.Cells[Language.GT_COL_Gas_name];
            grid.ClearSelection();
            toluene.Selected = true;

            // ProcessDataGridViewKey is protected, so the Delete key is fed to it by reflection.
            Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => "Toluene".Equals(r.Cells[Language.GT_COL_Gas_name].Value));
            // The bound table still holds all three gases written by WriteTable.
            Assert.Equal(3, ((DataTable)grid.DataSource).Rows.Count);
        }

        [Fact]
        public void GasesTypedIntoTheSortedGridAreSavedInNameOrderAsSelectedUserGases()
        {
            CtlGasTable view = GasTableWithInsertDelete();
            DataGridView grid = Get<DataGridView>(view, "dgvGasTable");
            DataGridViewColumn name = grid.Columns[Language.GT_COL_Gas_name];
            // Sorted descending first, so the gases are typed into a grid whose order differs from
            // the table's.
            grid.Sort(name, ListSortDirection.Descending);
            foreach (string gas in new[] { "Mygas", "Othergas" })
            {
                // Each name goes into the new row's name cell; ending the edit adds it as a row.
                grid.CurrentCell = grid[Language.GT_COL_Gas_name, grid.NewRowIndex];
                grid.BeginEdit(true);
                grid.EditingControl.Text = gas;
                grid.EndEdit();
            }
            // Entering the new row drops the sort: the table is saved from a sorted grid as well.
            grid.Sort(name, ListSortDirection.Descending);

            var saved = new Gastable().LoadISG(SaveAs(view)).Rows.Cast<DataRow>();
            // Whatever the grid's sort, the saved file lists the gases in ascending name order.
            Assert.Equal(new[] { "Acetaldehyde", "Isobutylene", "Mygas", "Othergas", "Toluene" }, saved.Select(r => r[Language.GT_COL_Gas_name]));
            // ISL 1 with Select ticked picks out the user gases; only the two typed ones may
            // match.
            var user = saved.Where(r => (int)r["ISL"] == 1 && (bool)r[Language.GT_COL_Select]);
            Assert.Equal(new[] { "Mygas", "Othergas" }, user.Select(r => r[Language.GT_COL_Gas_name]));
        }

        [Fact]
        public void AnEditedLimitInTheSortedGridIsKeptWithinItsOwnGasReference()
        {
            CtlGasTable view = GasTableWithInsertDelete();
            DataGridView grid = Get<DataGridView>(view, "dgvGasTable");
            // Sorted so the grid row no longer sits at the index of its table row.
            grid.Sort(grid.Columns[Language.GT_COL_Gas_name], ListSortDirection.Descending);
            DataGridViewRow acetaldehyde = grid.Rows.Cast<DataGridViewRow>().First(r => "Acetaldehyde".Equals(r.Cells[Language.GT_COL_Gas_name].Value));
            grid.CurrentCell = acetaldehyde.Cells[Language.GT_COL_EH40_STEL_ppm];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "999";
            grid.EndEdit();

            // Row 0 of the bound table is Acetaldehyde, the first gas written, whose STEL was
            // written as 10000 + 1000 × 12 = 22000; the test expects 22 there after 999 was typed
            // into its sorted grid row.
            Assert.Equal(22f, ((DataTable)grid.DataSource).Rows[0][Language.GT_COL_EH40_STEL_ppm]);
        }

        [Fact]
        public void GasTableSendIsOffAfterAnOfflineRead()
        {
            StartAndRead();
            // Skip reopens the instrument offline from its saved files.
            Read("Instrument,T100123", "Skip");
            Select("GasTable");
            Assert.False(Get<ToolStripMenuItem>(Get<CtlGasTable>(_form, "gasTableControl"), "sendStripMenuItem").Enabled);
        }

        [Fact]
        public void NewerGasTableBesideTheProgramIsOfferedChosenAndWritten()
        {
            // Two year 24 tables, newer than the year 20 one on the device, so the read offers
            // them and a list to choose from.
            WriteTable(Path.Combine(_exeDir, "a.isg"), 24, "Acetaldehyde", "Isobutylene", "Benzene");
            WriteTable(Path.Combine(_exeDir, "b.isg"), 24, "Acetaldehyde", "Isobutylene", "Xylene");
            _answerWith = f =>
            {
                if (f is frmSelectGasTable)
                {
                    ListBox list = Get<ListBox>(f, "listTables");
                    // Items are matched by their ToString, the file name.
                    list.SelectedItem = list.Items.Cast<GasTableInfo>().Single(t => t.ToString() == "b.isg");
                    f.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Yes accepts the offer of a newer table; other boxes get OK.
                    f.DialogResult = f is frmGasTablePrompt ? DialogResult.Yes : DialogResult.OK;
                }
            };
            StartAndRead();

            Assert.Contains(_shown, s => s.StartsWith("frmGasTablePrompt"));
            Assert.Contains(_shown, s => s.StartsWith("frmSelectGasTable"));
            DataTable written = new Gastable().LoadISG(Path.Combine(_device, "gastable.isg"));
            // Xylene is only in b.isg, so its presence proves the chosen table was written to the
            // device.
            Assert.Contains(written.Rows.Cast<DataRow>(), r => "Xylene".Equals(r[Language.GT_COL_Gas_name]));
        }

        [Fact]
        public void FirmwareFromTheUpdateLocationIsListedWithNotesAndSent()
        {
            string server = Path.Combine(_dir, "server", "Firmware");
            Directory.CreateDirectory(server);
            // Version 0.8.5 sits on the update location with its notes file; 0.8.2 is the only
            // firmware stored locally.
            File.WriteAllBytes(Path.Combine(server, "T1_0.8.5.isf"), new byte[] { 1, 2, 3, 4 });
            File.WriteAllText(Path.Combine(server, "T1_0.8.5.txt"), "Faster pump start");
            string firmware = Path.Combine(Environment.CurrentDirectory, "Instruments", "Firmware");
            Directory.CreateDirectory(firmware);
            File.WriteAllBytes(Path.Combine(firmware, "T1_0.8.2.isf"), new byte[] { 9 });
            // options.ini in the app folder names the server folder as the update location.
            File.WriteAllText("options.ini", "[Update]\nLocation=" + Path.Combine(_dir, "server") + "\n");
            string notes = null;
            _answerWith = f =>
            {
                if (f is FormReleaseNotes)
                    notes = Get<TextBox>(f, "textNotes").Text;
                // MessageBoxForm, Mono's message box type, is answered Yes so its offers are
                // accepted.
                f.DialogResult = f.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
            };

            StartAndRead();
            // Waits for the new firmware to be copied into the local Firmware folder.
            Pump(() => File.Exists(Path.Combine(firmware, "T1_0.8.5.isf")));
            CtlFirmware view = Get<CtlFirmware>(_form, "firmwareControl");
            bool shown = false;
            // Records that the view became visible at any moment during Select.
            view.VisibleChanged += (s, e) => shown |= view.Visible;
            Select("Firmware");
            Assert.True(shown);
            Assert.Contains("0.8.5", Get<TextBox>(view, "tbNewFirmware").Text);
            // The firmware menu lists both stored versions in ascending order.
            Assert.Equal(new[] { "0.8.2", "0.8.5" }, Get<ToolStripMenuItem>(view, "firmwareStripMenu").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));

            Get<Button>(view, "btnReleaseNotes").PerformClick();
            Assert.Equal("Faster pump start", notes);

            Get<Button>(view, "buttonSend").PerformClick();
            Pump(() => Tree.Enabled && File.Exists(Path.Combine(_device, "firmware.isf")));
            // The device's firmware.isf must hold the server file's four bytes.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(_device, "firmware.isf")));
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Failed_to_send_firmware_to_instrument));

            // Setup inhibited: nothing can be sent.
            File.AppendAllText(Path.Combine(_device, "status.txt"), "InhibitSetup=1\n");
            Read("Instrument,T100123", "Read");
            Select("Firmware");
            Assert.False(Get<Button>(view, "buttonSend").Enabled);
        }

        [Fact]
        public void FeatureLicenceIsSentAndAFailedConfigReadKeepsTheSavedConfig()
        {
            StartAndRead();
            Select("Features");
            CtlFeature view = Get<CtlFeature>(_form, "featureControl");
            // Manage stays hidden after reading the sample.
            Assert.False(Get<Button>(view, "buttonManage").Visible);

            // S16: with no configuration on the instrument the saved copy is kept.
            string saved = Configuration.Folders.ConfigFile("T100123");
            byte[] before = { 1, 2, 3 };
            // Known bytes are written over the saved config, so any overwrite by a later config
            // read shows.
            File.WriteAllBytes(saved, before);
            // Removing config.ini from the device makes the configuration read fail.
            File.Delete(Path.Combine(_device, "config.ini"));
            _answerWith = f =>
            {
                if (f is FormFeatureUpdate && Get<TextBox>(f, "textLicence").Text.Length == 0)
                {
                    // Clicked after this tick, so the timer can answer the message box Send shows.
                    Get<TextBox>(f, "textLicence").Text = "<licence serial=\"T100123\"/>";
                    // BeginInvoke posts the click so it runs after this tick's handler returns; on
                    // later ticks the licence box is no longer empty, so the form is left alone.
                    f.BeginInvoke((Action)(() => Get<Button>(f, "buttonSend").PerformClick()));
                }
                else if (f is FormFeatureUpdate)
                {
                    // Send closes it.
                }
                else
                {
                    f.DialogResult = DialogResult.OK;
                }
            };
            Get<Button>(view, "buttonUpdate").PerformClick();

            // The licence text reaches the device's feature.isu unchanged.
            Assert.Equal("<licence serial=\"T100123\"/>", File.ReadAllText(Path.Combine(_device, "feature.isu")));
            Assert.Contains(_shown, s => s.Contains(Language.Feature_Licence_Sent_OK));
            // The saved config keeps its three bytes although the device had none to give.
            Assert.Equal(before, File.ReadAllBytes(saved));
        }

        [Fact]
        public void LogoIsBehindTheLicenceAndShownWithoutHoldingTheFile()
        {
            StartAndRead();
            // There is no Logo node after reading the sample instrument.
            Assert.Null(Node("Logo"));

            CtlLogo view = Get<CtlLogo>(_form, "logoControl");
            string file = Configuration.Folders.LogoFile("T100123");
            new Bitmap(3, 2).Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            view.LoadFromFile(true, file);
            // Overwrites the file the view has just loaded; the 5 by 4 size after the second load
            // shows the new image, not one kept from the first load.
            new Bitmap(5, 4).Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            view.LoadFromFile(true, file);
            Assert.Equal(new Size(5, 4), Get<PictureBox>(view, "pictureLogo").Image.Size);
        }
    }
}
