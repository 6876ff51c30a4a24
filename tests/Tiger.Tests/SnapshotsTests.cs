/*
 * Drives FormMain through its navigator tree to check instrument snapshots: folders under
 * Configuration.Folders.SnapshotsRoot(Serial) made on read and by the instrument view's button,
 * the UCSnapshots view showing each part, deleting snapshots or sessions, and making one the
 * defaults. Tree nodes are found by names joined with commas, such as Snapshot,serial,folder, and
 * most tests assert both the files on disk and the nodes that mirror them. The inherited timer
 * answers message boxes with _reply, so a test sets Yes just before an action whose question must
 * be accepted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 8: snapshots taken on read and from the instrument view, browsed, deleted and made the defaults, through
    /// FormMain and the UCSnapshots view it creates, with the device stand-in serving a copy of stubs/T1IF/sample
    /// (ProgramTest). Message boxes are answered with _reply, No unless a test sets it; their texts are kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class SnapshotsTests : ProgramTest
    {
        public SnapshotsTests()
        {
            // This runs after the base constructor, so the current folder is already the temp app
            // folder and Instruments is made there.
            Directory.CreateDirectory("Instruments");
            // No declines the snapshot question a repeated read asks; tests that want a second
            // snapshot or a confirmed delete set Yes first.
            _reply = DialogResult.No;
        }

        /// <summary>
        /// FormMain keeps its snapshot views in an ArrayList; Single fails the test if none or more
        /// than one was created.
        /// </summary>
        private UCSnapshots View { get { return Get<System.Collections.ArrayList>(_form, "_Snapshots").Cast<UCSnapshots>().Single(); } }

        private string[] Folders()
        {
            // Sorted so the list can be compared with the order of the child nodes under
            // Snapshots,serial.
            return Directory.GetDirectories(Configuration.Folders.SnapshotsRoot(Serial)).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        [Fact]
        public void SnapshotTakenOnReadAndFromInstrumentView()
        {
            // The first read takes its snapshot without asking, so one folder and no dialog text
            // are expected.
            Read();
            Assert.Single(Folders());
            Assert.Empty(_shown);

            // Folders are named to the second: the next read asks, and Yes takes a second snapshot.
            Thread.Sleep(1100);
            _reply = DialogResult.Yes;
            Read();
            Assert.Contains(_shown, s => s.Contains(Language.Create_Snapshot_Question));
            Assert.Equal(2, Folders().Length);

            // Waits past the second boundary again so the button's snapshot gets a third folder
            // name.
            Thread.Sleep(1100);
            Select("Instrument," + Serial);
            Get<Button>(Get<CtlInstrument>(_form, "instrumentControl"), "buttonSnapshot").PerformClick();
            Assert.Equal(3, Folders().Length);
            // Each snapshot node is named Snapshot,serial,folder and listed in the same sorted
            // order as the folders.
            Assert.Equal(Folders().Select(f => "Snapshot," + Serial + "," + f), Node("Snapshots," + Serial).Nodes.Cast<TreeNode>().Select(n => n.Name));
        }

        [Fact]
        public void SnapshotPartsShowReadOnly()
        {
            Read();
            string folder = Folders().Single();
            string dir = Path.Combine(Configuration.Folders.SnapshotsRoot(Serial), folder);
            string device = Environment.GetEnvironmentVariable("T1IF_DEVICE");
            // These two files are copied into the snapshot folder after the read so the
            // SnapshotLogo and SnapshotHandS parts have content to show.
            File.Copy(Path.Combine(device, "logo.bmp"), Path.Combine(dir, "logo.bmp"));
            File.Copy(Path.Combine(device, "HAND.CSV"), Path.Combine(dir, "hand.csv"));
            Select("Instrument," + Serial);
            // Every part node of this snapshot is named Part,serial,folder with this key; session
            // nodes add an index after it.
            string key = Serial + "," + folder;

            Select("Snapshots," + Serial);
            UCSnapshots view = View;
            Assert.True(view.Visible);
            Assert.Equal(new[] { folder }, Get<ListView>(view, "listViewSnapshots").Items.Cast<ListViewItem>().Select(i => i.Text));
            Select("Snapshot," + key);
            // Selecting a single snapshot's node also selects its row in the snapshot list.
            Assert.True(Get<ListView>(view, "listViewSnapshots").Items[0].Selected);

            Select("SnapshotSummary," + key);
            Assert.True(Get<CtlSummary>(view, "summaryControl").Visible);
            Select("SnapshotConfiguration," + key);
            CtlConfig config = Get<CtlConfig>(view, "configControl");
            Assert.True(config.Visible);
            // The calibration gas list must match the gas names of Global.MyInstrument's table,
            // row for row and in the same order.
            Assert.Equal(Global.MyInstrument.Gastable.DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r[Language.GT_COL_Gas_name].ToString()),
                         Get<ComboBox>(config, "cbCalibrationGasId").Items.Cast<string>());
            Select("SnapshotGastable," + key);
            CtlGasTable gas = Get<CtlGasTable>(view, "gasTableControl");
            Assert.True(gas.Visible);
            // The snapshot's gas table cannot be sent, though its grid is filled.
            Assert.False(Get<ToolStripMenuItem>(gas, "sendStripMenuItem").Enabled);
            Assert.True(Get<DataGridView>(gas, "dgvGasTable").Rows.Count > 0);
            Select("SnapshotFeatures," + key);
            Assert.True(Get<CtlFeature>(view, "featureControl").Visible);
            Select("SnapshotLogo," + key);
            Assert.True(Get<CtlLogo>(view, "logoControl").Visible);
            Select("SnapshotHandS," + key);
            CtlHandS hands = Get<CtlHandS>(view, "handsControl");
            Assert.True(hands.Visible);
            Assert.NotEmpty(Get<ListView>(hands, "listViewSessions").Items);
            Select("SnapshotSessions," + key);
            // The sample datalog holds two sessions; index 0 in the node name is the first, whose
            // session id label reads 1.
            Assert.Equal(2, Get<ListView>(Get<UCSessions>(view, "sessionsControl"), "listViewSessions").Items.Count);
            Select("SnapshotDatalog," + key + ",0");
            CtlDatalog datalog = Get<CtlDatalog>(view, "datalogControl");
            Assert.True(datalog.Visible);
            Assert.Equal("1", Get<Label>(datalog, "labelSessionId").Text);
        }

        [Fact]
        public void ASessionsInvalidStartTimeIsToldOncePerRead()
        {
            string datalog = Path.Combine(_device, "datalog.csv");
            // Replaces a session's start time in the device's datalog.csv with text that is not a
            // time; OK answers the message this raises.
            File.WriteAllText(datalog, File.ReadAllText(datalog).Replace("2024-02-21 14:30:00", "no time"));
            _reply = DialogResult.OK;
            Read();
            // Single proves the invalid start time is reported exactly once during the one read.
            Assert.Single(_shown, s => s.Contains(Language.Invalid_start_time));
        }

        [Fact]
        public void TakeSnapshotOnlyOnTheNodeOfTheInstrumentOpenOnline()
        {
            // A second stored instrument folder gives an offline Instrument,T100456 node, on which
            // the snapshot button must stay off.
            Directory.CreateDirectory(Path.Combine("Instruments", "T100456"));
            Read();
            CtlInstrument view = Get<CtlInstrument>(_form, "instrumentControl");
            Button snapshot = Get<Button>(view, "buttonSnapshot");
            Select("Instrument,T100456");
            Assert.False(snapshot.Enabled);
            Select("Instrument," + Serial);
            Assert.True(snapshot.Enabled);

            // Another instrument attached: the read again from this node is refused, and no snapshot is offered.
            string status = Path.Combine(_device, "status.txt");
            // The device's status now reports another serial, so a read started from this
            // instrument's view fails with the problem message.
            File.WriteAllText(status, File.ReadAllText(status).Replace(Serial, "T100456"));
            _reply = DialogResult.OK;
            Get<Button>(view, "buttonRead").PerformClick();
            // Waits for both the problem message and the tree being enabled again, the sign that
            // the read sequence has ended.
            Pump(() => _shown.Any(s => s.Contains(Language.Problem_reading_instrument)) && Tree.Enabled);
            Assert.False(snapshot.Enabled);
        }

        [Fact]
        public void SessionKeysJoinTheirSnapshot()
        {
            // S10: the session nodes carry serial, folder and index; selecting one opens its own snapshot first.
            Read();
            string key = Serial + "," + Folders().Single();
            Assert.Equal(new[] { "SnapshotDatalog," + key + ",0", "SnapshotDatalog," + key + ",1" },
                         Node("SnapshotSessions," + key).Nodes.Cast<TreeNode>().Select(n => n.Name));

            // Selecting the second session's node must leave it selected once the view has opened
            // its snapshot, and show session id 2 in Zone B.
            Select("SnapshotDatalog," + key + ",1");
            Assert.Equal("SnapshotDatalog," + key + ",1", Tree.SelectedNode.Name);
            CtlDatalog datalog = Get<CtlDatalog>(View, "datalogControl");
            Assert.True(datalog.Visible);
            Assert.Equal("2", Get<Label>(datalog, "labelSessionId").Text);
            Assert.Equal("Zone B", Get<Label>(datalog, "labelZoneName").Text);
        }

        [Fact]
        public void DeleteSnapshot()
        {
            Read();
            string folder = Folders().Single();
            Select("Snapshot," + Serial + "," + folder);
            _reply = DialogResult.Yes;
            // Yes confirms the delete question that the assert below finds in _shown.
            Get<Button>(View, "buttonDelete").PerformClick();

            Assert.Contains(_shown, s => s.Contains(Language.Confirm_delete_from_snapshot));
            Assert.Empty(Folders());
            Assert.Empty(Node("Snapshots," + Serial).Nodes);
            // With its only child gone, the selection moves to the parent Snapshots node.
            Assert.Equal("Snapshots," + Serial, Tree.SelectedNode.Name);
        }

        [Fact]
        public void DeleteSessionsInsideSnapshot()
        {
            Read();
            string key = Serial + "," + Folders().Single();
            // datalog.isd inside the snapshot folder holds the sessions; its Session lines carry
            // the session id as their third comma-separated field.
            string isd = Path.Combine(Configuration.Folders.SnapshotsRoot(Serial), Folders().Single(), "datalog.isd");
            Select("SnapshotSessions," + key);
            UCSessions sessions = Get<UCSessions>(View, "sessionsControl");
            ToolStripMenuItem deleteSession = Get<ToolStripMenuItem>(sessions, "deleteSessionToolStripMenuItem");
            // The Delete Session menu holds one item per session, two for the sample.
            Assert.Equal(2, deleteSession.DropDownItems.Count);

            deleteSession.DropDownItems[0].PerformClick();
            // The first item removes session id 1: no Session line keeps 1 in its third field, and
            // one session node, now index 0, remains.
            Assert.DoesNotContain(File.ReadAllLines(isd), l => l.StartsWith("Session,") && l.Split(',')[2] == "1");
            Assert.Equal(new[] { "SnapshotDatalog," + key + ",0" }, Node("SnapshotSessions," + key).Nodes.Cast<TreeNode>().Select(n => n.Name));
            // The remaining session is now the first: the datalog view shows it, not the deleted one.
            Select("SnapshotDatalog," + key + ",0");
            Assert.Equal("2", Get<Label>(Get<CtlDatalog>(View, "datalogControl"), "labelSessionId").Text);

            Select("SnapshotSessions," + key);
            _reply = DialogResult.Yes;
            // The plain Delete item, confirmed with Yes, removes the whole datalog.isd and every
            // session node.
            Get<ToolStripMenuItem>(sessions, "deleteToolStripMenuItem").PerformClick();
            Assert.False(File.Exists(isd));
            Assert.Empty(Node("SnapshotSessions," + key).Nodes);
        }

        [Fact]
        public void SnapshotBecomesTheDefaults()
        {
            Read();
            string folder = Folders().Single();
            Select("Snapshot," + Serial + "," + folder);
            _reply = DialogResult.Yes;
            Get<Button>(View, "buttonDefault").PerformClick();

            string def = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            string dir = Path.Combine(Configuration.Folders.SnapshotsRoot(Serial), folder);
            // These four files must reach the Default folder under Instruments byte for byte.
            foreach (string f in new[] { "config.iss", "gastable.isg", "AddGas.asg", "status.txt" })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(dir, f)), File.ReadAllBytes(Path.Combine(def, f)));
            }
        }
    }
}
