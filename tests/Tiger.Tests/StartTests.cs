/*
 * Checks FormMain's own jobs from a fresh start. These cover the navigator built from the
 * Instruments folders; a read that fills the instrument branch, the saved files and the summary; a
 * re-read and an offline skip; snapshots; deleting from the connect grid; the window's saved
 * place; the debug log; and unlocking after a busy read. Helpers select the instrument node so
 * CtlInstrument is the visible view, press one of its buttons and wait for the read to end at the
 * Summary node. SummaryValue then reads a field from the summary list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 4: the start and the main window's own jobs, through FormMain and its handlers, with the device stand-in
    /// serving a copy of stubs/T1IF/sample (ProgramTest). Message boxes are answered OK; their texts are kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class StartTests : ProgramTest
    {
        public StartTests()
        {
            Directory.CreateDirectory("Instruments");
        }

        private void ClickInstrumentButton(string button)
        {
            Select("Instrument," + Serial);
            CtlInstrument view = Get<CtlInstrument>(_form, "instrumentControl");
            Assert.True(view.Visible);
            Get<Button>(view, button).PerformClick();
            // Skip ends at the Summary node just as Read does, so both are awaited the same way.
            WaitRead();
        }

        private string SummaryValue(string field)
        {
            ListView list = Get<ListView>(Get<CtlSummary>(_form, "summaryControl"), "listViewStatus");
            // First throws if no row has the field's name in its first column; the value comes
            // from the second column.
            return list.Items.Cast<ListViewItem>().First(i => i.Text == field).SubItems[1].Text;
        }

        [Fact]
        public void StartShowsNavigatorWithStoredInstrumentsAndReady()
        {
            foreach (string d in new[] { "A1", "B2", "Default", "Firmware" })
            {
                // Default and Firmware are folders the navigator leaves out; only A1 and B2 become
                // instrument nodes.
                Directory.CreateDirectory(Path.Combine("Instruments", d));
            }
            Start();

            Assert.Equal(new[] { "Home", "Help", "Connect" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Name));
            // Sorted before comparing, since the node order follows the folder listing.
            Assert.Equal(new[] { "Instrument,A1", "Instrument,B2" }, Node("Connect").Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(n => n));
            Assert.Equal(Language.Ready, Get<ToolStripStatusLabel>(_form, "toolStripStatusLabel1").Text);
        }

        [Fact]
        public void ReadBuildsTheInstrumentBranchFilesAndSummary()
        {
            Read();

            string[] nodes = Node("Instrument," + Serial).Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
            foreach (string n in new[] { "Summary," + Serial, "Features", "Config", "GasTable", "Firmware", "Datalog", "Snapshots," + Serial })
            {
                Assert.Contains(n, nodes);
            }
            // The sample instrument's branch has no Logo, HandS or Service node.
            Assert.DoesNotContain("Logo", nodes);
            Assert.DoesNotContain("HandS", nodes);
            Assert.DoesNotContain("Service", nodes);
            Assert.True(File.Exists(Path.Combine("Instruments", Serial, "status.txt")));
            Assert.True(Get<CtlSummary>(_form, "summaryControl").Visible);
            Assert.Equal(Serial, SummaryValue("Serial number"));
            Assert.Equal("V0.8.3", SummaryValue("Firmware version"));
        }

        [Fact]
        public void ReadAgainFromTheInstrumentNode()
        {
            Read();
            // Changes the run time on the device so the second read can be told from the first.
            File.WriteAllText(Path.Combine(_device, "status.txt"),
                File.ReadAllText(Path.Combine(_device, "status.txt")).Replace("RunTime=0123:45:00", "RunTime=0200:00:00"));

            ClickInstrumentButton("buttonRead");

            Assert.Equal("0200:00:00", SummaryValue("Run time"));
            Assert.True(Global.MyInstrument.online);
        }

        [Fact]
        public void SnapshotFromTheInstrumentNodeAddsOne()
        {
            Read();
            // Snapshot folders are named to the second; the wait keeps the button's folder apart
            // from the one the read made, giving two.
            Thread.Sleep(1100);
            Select("Instrument," + Serial);
            Get<Button>(Get<CtlInstrument>(_form, "instrumentControl"), "buttonSnapshot").PerformClick();

            Assert.Equal(2, Directory.GetDirectories(Path.Combine("Instruments", Serial, "Snapshots")).Length);
            Assert.Equal(2, Node("Snapshots," + Serial).Nodes.Count);
        }

        [Fact]
        public void SkipOpensTheLastSavedFilesOffline()
        {
            Read();
            string saved = Path.Combine("Instruments", Serial, "status.txt");
            // The bytes saved by the online read, compared again after Skip.
            byte[] before = File.ReadAllBytes(saved);

            ClickInstrumentButton("buttonSkip");

            // S8: the offline open neither fails nor empties status.txt.
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Problem_reading_instrument));
            Assert.False(Global.MyInstrument.online);
            Assert.Equal(before, File.ReadAllBytes(saved));
            Assert.Equal(Serial, SummaryValue("Serial number"));

            // A snapshot of the offline open is written whole, without a status of its own.
            Thread.Sleep(1100);
            // CreateSnapshot must report success with the offline data.
            Assert.True(Global.MyInstrument.CreateSnapshot());
        }

        [Fact]
        public void DeleteFromTheGridRemovesFolderAndNode()
        {
            foreach (string old in new[] { "OLD1", "OLD2" })
            {
                Directory.CreateDirectory(Path.Combine("Instruments", old));
                // Each stored instrument gets a status.txt naming its serial.
                File.WriteAllText(Path.Combine("Instruments", old, "status.txt"), "SerialNo=" + old + "\r\n");
            }
            Start();
            Select("Connect");

            // A click on row 0's Delete button cell, the right-hand column.
            Control grid = Get<Control>(Get<CtlConnect>(_form, "connectControl"), "grid1");
            // OnMouseClick is protected, so it is invoked by reflection; x = width − 5 and y = 5
            // land on the first row's right-hand cell.
            MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width - 5, 5, 0) });

            // The folders are listed in the file system's order: one of the two is gone, with its node.
            string left = new[] { "OLD1", "OLD2" }.Single(old => Directory.Exists(Path.Combine("Instruments", old)));
            // Any confirmation is answered OK by the inherited default, so one of the two folders
            // and its node are removed.
            Assert.Single(Node("Connect").Nodes.Cast<TreeNode>(), n => n.Name.StartsWith("Instrument,OLD"));
            Assert.Equal("Connect", Tree.SelectedNode.Name);

            // An instrument whose folder has already gone is taken off the list as well.
            Directory.Delete(Path.Combine("Instruments", left), true);
            click.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, grid.ClientSize.Width - 5, 5, 0) });
            Assert.Null(Node("Instrument," + left));
        }

        [Fact]
        public void ExitSavesTheWindowPlaceAndTheNextStartRestoresIt()
        {
            Start();
            // After Exit saves these, a new FormMain from the second Start must open at the same
            // place and size.
            _form.Location = new Point(37, 41);
            _form.Size = new Size(900, 650);
            Get<Button>(_form, "buttonExit").PerformClick();
            Application.DoEvents();

            Start();
            Assert.Equal(new Point(37, 41), _form.Location);
            Assert.Equal(new Size(900, 650), _form.Size);
        }

        [Fact]
        public void DebugViewListsTheNotificationsRaisedWhileReading()
        {
            Read();

            string text = Get<TextBox>(Get<UCDebug>(_form, "_DebugView"), "textBoxEvents").Text;
            Assert.Contains("Initializing", text);
            Assert.Contains("Reading Instrument", text);
        }

        [Fact]
        public void ReadWhileBusyUnlocksTheWindow()
        {
            Start();
            // With a Thread object placed in the instrument's private _CommandThread, ReadAll
            // meets the operation-in-progress case asserted below; the finally clears it because
            // Global.MyInstrument is shared with the other tests.
            FieldInfo thread = typeof(Instrument).GetField("_CommandThread", BindingFlags.NonPublic | BindingFlags.Instance);
            thread.SetValue(Global.MyInstrument, new Thread(() => { }));
            try
            {
                // ReadAll is private and is called here with null and true.
                Call(_form, "ReadAll", null, true);
            }
            finally
            {
                thread.SetValue(Global.MyInstrument, null);
            }

            // S11: after the "operation in progress" box the window is usable again.
            Assert.Contains(_shown, s => s.Contains(Language.Operation_in_Progress));
            Assert.True(Tree.Enabled);
            Assert.True(Get<Panel>(_form, "panelBody").Enabled);
        }
    }
}
