/*
 * Lists an instrument's datalog sessions and can also add them as child nodes of a tree node. Logs
 * can be deleted from the instrument or from a saved snapshot. Init parses ASCII datalog bytes
 * into Session objects and fills the list and tree, and SetSnapshot, called after Init, turns on
 * snapshot mode and builds a per-session delete submenu. Online, delete-all runs an asynchronous
 * instrument command whose handler clears the views. In a snapshot, datalog.isd is deleted
 * outright or rewritten without one session and then reloaded through Init and SetSnapshot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Tiger;
using System.IO;
using log4net;


namespace Tiger
{
    public partial class UCSessions : UserControl
    {
        static readonly ILog log = LogManager.GetLogger(typeof(UCSessions));
        Instrument _Instrument;
        bool _Online;
        /// <summary>
        /// Receives one child node per session; it may be null, in which case Init and the online
        /// delete handler skip the tree.
        /// </summary>
        TreeNode _tn;
        List<Session> _sessions = new List<Session>();
        /// <summary>
        /// Prefix for tree node keys, which take the form "prefix,index".
        /// </summary>
        string _keyPrefix;
        /// <summary>
        /// Init resets this to false, so SetSnapshot must follow every Init for snapshot mode to
        /// hold.
        /// </summary>
        bool _snapshot;
        /// <summary>
        /// Name of the snapshot folder, under the instrument's snapshots root, that holds
        /// datalog.isd.
        /// </summary>
        string _snapshot_id;

        public UCSessions()
        {
            InitializeComponent();
            chSessionNo.Text = Language.Session_No;
            chStartDate.Text = Language.Start_Date;
            chGas.Text = Language.Gas;
            chZone.Text = Language.Zone;
            menuToolStripMenuItem.Text = Language.Menu;
            deleteToolStripMenuItem.Text = Language.Delete_all_Datalogs;
            deleteSessionToolStripMenuItem.Text = Language.Delete_Session;
        }

        /// <summary>
        /// With setup inhibited, delete-all is disabled and per-session delete hidden. Otherwise
        /// delete-all is enabled only when online, and per-session delete is visible only when
        /// offline.
        /// </summary>
        public void Init(Instrument instrument, byte[] bdata, bool online, TreeNode tn, string keyPrefix)
        {
            _snapshot = false;
            _Instrument = instrument;
            ctlHeader.Init(Language.Datalog_Sessions, _Instrument.SerialNo);
            listViewSessions.Items.Clear();
            _sessions.Clear();
            _keyPrefix = keyPrefix;

            _tn = tn;
            _Online = online;

            if (instrument.Status.InhibitSetup)
            {
                deleteToolStripMenuItem.Enabled = false;
                deleteSessionToolStripMenuItem.Visible = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = _Online; 
                deleteSessionToolStripMenuItem.Visible = !_Online;
            }

            if (bdata != null)
            {
                string sdata = Encoding.ASCII.GetString(bdata);
                _sessions.Clear();
                // GetSessions returns a new list, which replaces the cleared one; the Sessions
                // property exposes whichever list is current.
                _sessions = Session.GetSessions(sdata, false);
                foreach (Session s in _sessions)
                {
                    log.Debug("Now: " + s.valid.ToString() + s.minReading + s.maxReading);
                    // The session number serves as both the key and the text of the list item.
                    ListViewItem li = listViewSessions.Items.Add(s.sessionNo, s.sessionNo, null);
                    li.SubItems.Add(s.zoneName);
                    li.SubItems.Add(s.startTime.ToString());
                    li.SubItems.Add(s.gases);

                    if (tn != null)
                        tn.Nodes.Add(keyPrefix + "," + s.index, Language.Session + " " + s.sessionNo);
                }
            }
        }

        public List<Session> Sessions { get { return _sessions; } }

        /// <summary>
        /// The confirmation text depends on the mode. In a snapshot, datalog.isd is deleted and the
        /// views are cleared at once. Online, an asynchronous delete starts on the global
        /// instrument, and the GUI stays locked until the handler runs.
        /// </summary>
        private void DeleteFromInstrument()
        {
            DialogResult res;
            if (_snapshot)
            {
                res = CubMessageBox.Show(this, Language.Confirm_delete_from_snapshot, Language.Confirm_Delete,
                                                      MessageBoxButtons.YesNo, true);
            }
            else
            {
                res = CubMessageBox.Show(this, Language.Confirm_delete_from_instrument, Language.Confirm_Delete,
                                     MessageBoxButtons.YesNo, true);
            }

            if (res == DialogResult.Yes)
            {
                if(_snapshot)
                {
                    string root = Configuration.Folders.SnapshotsRoot(_Instrument.SerialNo);
                    root = Path.Combine(root, _snapshot_id);
                    string fn = Path.Combine(root, "datalog.isd");
                    if (System.IO.File.Exists(fn))
                    {
                        System.IO.File.Delete(fn);
                    }
                    listViewSessions.Items.Clear();
                    _sessions.Clear();
                    _tn.Nodes.Clear();
                }
                else
                {
                    Global.MyInstrument.DatalogDeleteCompleted += new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
                    Global.MyInstrument.DatalogDeleteBegin();
                    Global.FormMain.LockGUI();
                }
            }
        }

        /// <summary>
        /// The GUI is unlocked before the result is checked, so a failed delete does not leave the
        /// form locked.
        /// </summary>
        private void MyInstrument_DatalogDeleteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                Invoke(new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.DatalogDeleteCompleted -= new CommandCompletedHandler(MyInstrument_DatalogDeleteCompleted);
            Global.FormMain.UnlockGUI();

            if (args.ResultCode < 0)
            {
                CubMessageBox.Show(Language.Failed_Delete, Application.ProductName);
                return;
            }

            // Runs only on success, so local datalogs and views are kept whenever the instrument
            // reports an error.
            Global.MyInstrument.DeleteDatalogs(); 
            
            listViewSessions.Items.Clear();
            _sessions.Clear();
            if (_tn != null)
                _tn.Nodes.Clear();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
           DeleteFromInstrument();
        }

        /// <summary>
        /// With snapshot set, rebuilds the per-session delete submenu from the current _sessions,
        /// giving one item per session with text such as "Session 5". With it false, only the flag
        /// changes.
        /// </summary>
        internal void SetSnapshot(bool snapshot, string id)
        {
            _snapshot = snapshot;
            if (_snapshot)
            {
                deleteSessionToolStripMenuItem.DropDownItems.Clear();
                deleteSessionToolStripMenuItem.Enabled = true;
                deleteSessionToolStripMenuItem.Visible = true;

                deleteToolStripMenuItem.Enabled = true;
                _snapshot_id = id;
                foreach(Session s in _sessions)
                {
                    ToolStripMenuItem sessionItem = new ToolStripMenuItem();
                    sessionItem.Name = Language.Session + s.sessionNo;
                    sessionItem.Size = new System.Drawing.Size(152, 22);
                    sessionItem.Text = Language.Session + " " + s.sessionNo;
                    sessionItem.Click += new EventHandler(this.menuItem_Click);
                    deleteSessionToolStripMenuItem.DropDownItems.Add(sessionItem);
                }
            }
         }

        /// <summary>
        /// Finds the session by the clicked item's text, which ToolStripItem.ToString returns; with
        /// duplicate session numbers, the first match is deleted.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            foreach(Session s in _sessions)
            {
                if((Language.Session + " " + s.sessionNo).Equals(sender.ToString()))
                {
                    DeleteSession(s);
                    break;
                }
            }
        }

        /// <summary>
        /// Copies datalog.isd line by line to a .tmp file. From a "Session," line whose third field
        /// equals this session number, lines are dropped up to the next "Session," header with
        /// another number. Lines before the first header are always kept. A header with fewer than
        /// three fields keeps the previous skip state. For example, deleting 5 from "Session,x,5",
        /// "data", "Session,x,6" drops the first two lines.
        /// </summary>
        private void DeleteSession(Session session)
        {
            string root = Configuration.Folders.SnapshotsRoot(_Instrument.SerialNo);
            root = Path.Combine(root, _snapshot_id);
            string fn = Path.Combine(root, "datalog.isd");
            bool skip = false;
            try
            {
                StreamReader sr = new StreamReader(fn);
                if (File.Exists(fn + ".tmp"))
                    File.Delete(fn + ".tmp");
                StreamWriter sw = new StreamWriter(fn + ".tmp");
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    if (s.StartsWith("Session,"))
                    {
                        string[] fields = s.Split(',');
                        if (fields.Length > 2)
                        {
                            if (session.sessionNo.Equals(fields[2]))
                                skip = true;
                            else
                                skip = false;
                        }
                    }
                    if (!skip)
                    {
                        sw.WriteLine(s);
                    }
                }
                sr.Close();
                sw.Close();
                // The original is replaced by deleting it, copying the temp file over its name and
                // then removing the temp file.
                File.Delete(fn);
                File.Copy(fn + ".tmp", fn);
                File.Delete(fn + ".tmp");

            }
            catch (Exception ex)
            {
                // Errors are only logged; the views below are rebuilt from whatever datalog.isd
                // holds afterwards.
                log.Error("Exception deleting session " + session.sessionNo, ex);
            }
            listViewSessions.Items.Clear();
            _sessions.Clear();
            _tn.Nodes.Clear();
            // Reloads the file and rebuilds through Init, which clears snapshot mode, so
            // SetSnapshot restores it and rebuilds the submenu for the remaining sessions.
            _Instrument.LoadDatalog(fn);
            Init(_Instrument, _Instrument.DatalogData, false, _tn, _keyPrefix);
            SetSnapshot(true, _snapshot_id);
        }
    }
}
