/*
 * Stacks a snapshot list panel and eight read-only views in one control and shows one of them at a
 * time. Init lists each snapshot folder in both the list view and the tree branch. Each Show
 * method except ShowSnapshots, ShowNone and ShowDatalog first makes sure the selected tree node's
 * snapshot is open, then swaps the visible view. OpenSnapshot rebuilds the shared Instrument from
 * that folder's files and refills every view. Deleting a folder raises deleteEvent, and the
 * default button hands the folder to Instrument.CreateDefault.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Configuration;
using log4net;

namespace Tiger
{
    /// <summary>
    /// The snapshots of one instrument: a dated copy of everything read from it, kept under
    /// Instruments/serial/Snapshots/dd MMM yyyy HHmmss. Init builds the tree branch; the node
    /// handlers of FormMain then open a snapshot and show one of its parts read-only, through
    /// the same views as the live instrument in their snapshot modes.
    /// </summary>
    public class UCSnapshots : UserControl
    {
        static readonly ILog log = LogManager.GetLogger(typeof(UCSnapshots));

        public event DeleteSnapshotEventHandler deleteEvent;

        /// <summary>
        /// Init and OpenSnapshot replace this object rather than change it, so a reference taken
        /// earlier through Instrument points to an older snapshot.
        /// </summary>
        Instrument _Instrument = new Instrument();
        string _SnapshotsRoot;
        /// <summary>
        /// Holds the name of the open snapshot folder. It is null before any snapshot is opened and
        /// after that folder is deleted, so OpenSelected opens the next one asked for.
        /// </summary>
        string _Folder;
        string _AttachedSerialNo;
        /// <summary>
        /// Holds the tree branch that Init filled. OpenSelected returns early while it is null, and
        /// FindNode searches under it.
        /// </summary>
        TreeNode _Node;

        CtlHeader ctlHeader = new CtlHeader();
        ListView listViewSnapshots = new ListView();
        Button buttonDelete = new Button();
        Button buttonDefault = new Button();
        Panel panelList = new Panel();
        CtlSummary summaryControl = new CtlSummary();
        CtlConfig configControl = new CtlConfig();
        CtlGasTable gasTableControl = new CtlGasTable();
        UCSessions sessionsControl = new UCSessions();
        CtlDatalog datalogControl = new CtlDatalog();
        CtlHandS handsControl = new CtlHandS();
        CtlLogo logoControl = new CtlLogo();
        CtlFeature featureControl = new CtlFeature();

        public UCSnapshots()
        {
            listViewSnapshots.View = View.List;
            listViewSnapshots.MultiSelect = false;
            listViewSnapshots.HideSelection = false;
            listViewSnapshots.Dock = DockStyle.Fill;
            buttonDelete.Text = Language.Delete;
            buttonDelete.Dock = DockStyle.Bottom;
            buttonDelete.Click += new EventHandler(buttonDelete_Click);
            buttonDefault.Text = Language.Set_Default_Settings;
            buttonDefault.Dock = DockStyle.Bottom;
            buttonDefault.Click += new EventHandler(buttonDefault_Click);
            ctlHeader.Dock = DockStyle.Top;
            // The Fill list view is added before the docked buttons and header. WinForms lays out
            // docked controls starting from the last one added, so the list takes only the space
            // they leave.
            panelList.Controls.Add(listViewSnapshots);
            panelList.Controls.Add(buttonDefault);
            panelList.Controls.Add(buttonDelete);
            panelList.Controls.Add(ctlHeader);

            // All nine views fill the same area and start hidden. ShowView later makes exactly one
            // of them visible.
            foreach (Control view in new Control[] { panelList, summaryControl, configControl, gasTableControl,
                sessionsControl, datalogControl, handsControl, logoControl, featureControl })
            {
                view.Parent = this;
                view.Dock = DockStyle.Fill;
                view.Hide();
            }
        }

        public Instrument Instrument
        {
            get { return _Instrument; }
        }

        /// <summary>
        /// Lists the snapshot folders under snapshotsRoot as "Snapshot,serial,folder" nodes, each
        /// with a child for every part the snapshot holds. The sessions of a datalog are named
        /// "SnapshotDatalog,serial,folder,index".
        /// </summary>
        public void Init(string serialNo, string snapshotsRoot, TreeNode node, string keyPrefix)
        {
            // A fresh instrument and a null folder mean nothing from a snapshot opened under
            // another serial is kept.
            _Instrument = new Instrument();
            _Instrument.SerialNo = serialNo;
            _SnapshotsRoot = snapshotsRoot;
            _Node = node;
            _Folder = null;
            ctlHeader.Init(Language.Snapshots, serialNo);
            listViewSnapshots.Items.Clear();
            // With no snapshot root, the list stays empty and no tree nodes are added, but the
            // header still names the serial.
            if (!Directory.Exists(snapshotsRoot))
            {
                return;
            }

            // Sorted by name as Windows lists them; Mono returns them in no order.
            string[] dirs = Directory.GetDirectories(snapshotsRoot);
            // Ordinal order compares the names character by character, so with day-first names it
            // groups by day number rather than by the time the snapshot was taken.
            Array.Sort(dirs, StringComparer.Ordinal);
            foreach (string dir in dirs)
            {
                string folder = Path.GetFileName(dir);
                // Node names take the form "Kind,serial,folder" and OpenSelected splits them on
                // commas. It reads the serial from the second part and the folder from the third,
                // so neither may contain a comma.
                string key = serialNo + "," + folder;
                listViewSnapshots.Items.Add(folder, folder, null);
                TreeNode tn = node.Nodes.Add("Snapshot," + key, folder);
                // A part gets a node only when its file exists, and the order of these calls fixes
                // the order of the children under each snapshot.
                AddPart(tn, dir, "status.txt", "SnapshotSummary," + key, Language.Summary);
                AddPart(tn, dir, "features.isu", "SnapshotFeatures," + key, Language.Features);
                AddPart(tn, dir, "config.iss", "SnapshotConfiguration," + key, Language.Configuration);
                AddPart(tn, dir, "logo.bmp", "SnapshotLogo," + key, Language.Logo);
                AddPart(tn, dir, "gastable.isg", "SnapshotGastable," + key, Language.Gas_Table);
                // AddPart returns the new node so sessions can hang beneath it. It returns null
                // when there is no datalog.isd, which also skips reading the file.
                TreeNode sessions = AddPart(tn, dir, "datalog.isd", "SnapshotSessions," + key, Language.Datalog);
                if (sessions != null)
                {
                    foreach (Session s in Session.GetSessions(File.ReadAllText(Path.Combine(dir, "datalog.isd"), Encoding.ASCII), true))
                    {
                        // The node name carries s.index while the text shows s.sessionNo, so the
                        // two numbers can differ.
                        sessions.Nodes.Add("SnapshotDatalog," + key + "," + s.index, Language.Session + " " + s.sessionNo);
                    }
                }
                AddPart(tn, dir, "hand.csv", "SnapshotHandS," + key, Language.Health_and_Safety);
            }
        }

        /// <summary>
        /// Adds a child named key under tn when file exists in dir, and returns that child. It
        /// returns null otherwise, adding nothing.
        /// </summary>
        TreeNode AddPart(TreeNode tn, string dir, string file, string key, string text)
        {
            if (File.Exists(Path.Combine(dir, file)))
            {
                return tn.Nodes.Add(key, text);
            }
            return null;
        }

        /// <summary>
        /// Loads the snapshot's files into a new Instrument of this serial, so nothing is kept
        /// from a snapshot opened before, and fills the views from it.
        /// </summary>
        public void OpenSnapshot(string serialNo, string folder)
        {
            _Folder = folder;
            string dir = Path.Combine(_SnapshotsRoot, folder);
            _Instrument = new Instrument();
            _Instrument.SerialNo = serialNo;
            // Every load is given its path whether or not the file exists. AddGas.asg is loaded
            // although Init gives it no tree node.
            _Instrument.LoadStatus(Path.Combine(dir, "status.txt"));
            _Instrument.LoadFeatures(Path.Combine(dir, "features.isu"));
            _Instrument.LoadConfig(Path.Combine(dir, "config.iss"));
            _Instrument.LoadGastable(Path.Combine(dir, "gastable.isg"));
            _Instrument.LoadAdditionalGastable(Path.Combine(dir, "AddGas.asg"));
            _Instrument.LoadDatalog(Path.Combine(dir, "datalog.isd"));
            _Instrument.LoadHandS(Path.Combine(dir, "hand.csv"));

            // Selecting the matching list item, and clearing the others, makes SelectedFolder
            // follow a choice made in the tree.
            foreach (ListViewItem item in listViewSnapshots.Items)
            {
                item.Selected = item.Text == folder;
            }

            summaryControl.SetSummary(_Instrument);
            featureControl.Init(_Instrument);
            featureControl.LoadFeatures();
            featureControl.SetSnapShot();
            configControl.Init(_Instrument);
            string gastable = Path.Combine(dir, "gastable.isg");
            if (File.Exists(gastable))
            {
                configControl.LoadGastable(gastable);
            }
            configControl.SetSnapShot();
            gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, _Instrument);
            gasTableControl.SetSnapShot();
            TreeNode sessions = FindNode("SnapshotSessions," + serialNo + "," + folder);
            if (sessions != null)
            {
                // The session nodes are removed here and rebuilt by sessionsControl.Init under the
                // prefix below. This is why OpenSelected may have to select its node again.
                sessions.Nodes.Clear();
            }
            sessionsControl.Init(_Instrument, _Instrument.DatalogData, false, sessions, "SnapshotDatalog," + serialNo + "," + folder);
            sessionsControl.SetSnapshot(true, folder);
            datalogControl.SetInstrumentSerial(serialNo);
            handsControl.Init(_Instrument);
            handsControl.SetData(false, _Instrument.HandSData, null, null);
            handsControl.SetInstrumentSerial(serialNo);
            logoControl.Init(serialNo);
            string logo = Path.Combine(dir, "logo.bmp");
            if (File.Exists(logo))
            {
                logoControl.LoadFromFile(true, logo);
            }
        }

        /// <summary>
        /// Searches all descendants of _Node, not only its direct children, and returns the first
        /// node whose name matches, or null.
        /// </summary>
        TreeNode FindNode(string key)
        {
            TreeNode[] found = _Node.Nodes.Find(key, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The child nodes do not name their snapshot to the Show calls: the selected node does.
        /// A snapshot other than the open one is opened first.
        /// </summary>
        void OpenSelected()
        {
            if (_Node == null || _Node.TreeView == null || _Node.TreeView.SelectedNode == null)
            {
                return;
            }
            TreeView tv = _Node.TreeView;
            string name = tv.SelectedNode.Name;
            // For example, "SnapshotDatalog,1234,A,2" splits into parts[1]="1234" and
            // parts[2]="A". If A is not the open folder, it is opened for serial 1234. Names with
            // fewer than three parts open nothing.
            string[] parts = name.Split(',');
            if (parts.Length >= 3 && parts[2] != _Folder)
            {
                OpenSnapshot(parts[1], parts[2]);
                // Opening rebuilds the session nodes: a selected session node is selected again.
                if (tv.SelectedNode == null || tv.SelectedNode.TreeView != tv)
                {
                    // The name was read before opening, so the rebuilt node with that same name
                    // can be found again.
                    tv.SelectedNode = FindNode(name);
                }
            }
        }

        /// <summary>
        /// Hides every other child control, whichever view was showing, then shows the one given.
        /// </summary>
        void ShowView(Control view)
        {
            foreach (Control c in Controls)
            {
                if (c != view)
                {
                    c.Hide();
                }
            }
            view.Show();
        }

        /// <summary>
        /// ShowSnapshots and ShowNone both return to the list panel and open nothing.
        /// </summary>
        public void ShowSnapshots()
        {
            ShowView(panelList);
        }

        public void ShowNone()
        {
            ShowView(panelList);
        }

        public void ShowConfig()
        {
            OpenSelected();
            ShowView(configControl);
        }

        public void ShowSummary()
        {
            OpenSelected();
            ShowView(summaryControl);
        }

        public void ShowGastable()
        {
            OpenSelected();
            ShowView(gasTableControl);
        }

        public void ShowSessions()
        {
            OpenSelected();
            ShowView(sessionsControl);
        }

        /// <summary>
        /// This only loads the session into the datalog view and does not change which view is
        /// visible.
        /// </summary>
        public void LoadSession(int index)
        {
            OpenSelected();
            // The sessions view reloads the datalog after a session is deleted: show what it holds now.
            datalogControl.SetDatalog(false, _Instrument.DatalogData, sessionsControl.Sessions);
            datalogControl.LoadSession(index);
        }

        public void ShowDatalog()
        {
            // This does not call OpenSelected: it shows whatever LoadSession last put into the
            // datalog view.
            datalogControl.GotoSessionStartPoint();
            ShowView(datalogControl);
        }

        public void ShowHandS()
        {
            OpenSelected();
            ShowView(handsControl);
        }

        public void ShowLogo()
        {
            OpenSelected();
            ShowView(logoControl);
        }

        public void ShowFeatures()
        {
            OpenSelected();
            ShowView(featureControl);
        }

        public void DeviceArrived(string serialNo)
        {
            _AttachedSerialNo = serialNo;
        }

        public void DeviceRemoved()
        {
            _AttachedSerialNo = null;
        }

        /// <summary>
        /// The list selection comes first, then the open folder. The result is null when there is
        /// neither, and the buttons then do nothing.
        /// </summary>
        string SelectedFolder()
        {
            if (listViewSnapshots.SelectedItems.Count > 0)
            {
                return listViewSnapshots.SelectedItems[0].Text;
            }
            return _Folder;
        }

        void buttonDelete_Click(object sender, EventArgs e)
        {
            string folder = SelectedFolder();
            if (folder == null)
            {
                return;
            }
            // The folder is deleted only after the user answers Yes.
            if (CubMessageBox.Show(this, Language.Confirm_delete_from_snapshot, Language.Confirm_Delete,
                                   MessageBoxButtons.YesNo, true) == DialogResult.Yes)
            {
                Delete(folder);
            }
        }

        internal void Delete(string folder)
        {
            try
            {
                // Removes the folder and everything in it. On any failure, the error is logged, a
                // message is shown and no event is raised.
                Directory.Delete(Path.Combine(_SnapshotsRoot, folder), true);
            }
            catch (Exception ex)
            {
                log.Error("Exception deleting snapshot " + folder, ex);
                CubMessageBox.Show(Language.Failed_Delete);
                return;
            }
            if (folder == _Folder)
            {
                _Folder = null;
            }
            if (deleteEvent != null)
            {
                // The event carries the serial of the current instrument and the deleted folder's
                // name, and it is raised only when a handler is attached.
                deleteEvent(this, new DeleteSnapshotEventArgs(new SnapshotItem(_Instrument.SerialNo, folder)));
            }
        }

        /// <summary>
        /// The snapshot's settings become the defaults that the service view sends.
        /// </summary>
        void buttonDefault_Click(object sender, EventArgs e)
        {
            string folder = SelectedFolder();
            if (folder == null)
            {
                return;
            }
            if (CubMessageBox.Show(this, Language.Do_you_want_to_proceed, Language.Set_Default_Settings,
                                   MessageBoxButtons.YesNo, true) == DialogResult.Yes)
            {
                // This runs on the current _Instrument with the selected folder's full path,
                // without opening that folder first.
                _Instrument.CreateDefault(Path.Combine(_SnapshotsRoot, folder));
            }
        }
    }
}
