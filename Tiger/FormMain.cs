/*
 * Main window of the program: it builds one hidden view per feature inside panelBody and shows one
 * at a time, chosen by the navigator node whose Name holds a kind and often a serial number,
 * separated by commas. Reading an instrument is a chain driven by Controller. ReadAll locks the
 * GUI and sets a static next state. Each step starts an asynchronous read on Global.MyInstrument,
 * and its completion handler, run on the UI thread, saves data, adds a tree node and calls
 * Controller again. A DeviceDetector fed from WndProc keeps _device_present current, and any step
 * ends the chain once the instrument is gone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using Configuration;
using SourceGrid;
using log4net;
using log4net.Util;

namespace Tiger
{
    /// <summary>
    /// Summary description for FormMain.
    /// </summary>
    public partial class FormMain : System.Windows.Forms.Form, ILockableForm
    {
        /// <summary>
        /// Shared log4net logger for this form; exceptions caught during the read chain are logged
        /// here before a message box is shown to the user.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(FormMain)); 

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelBody;
        private System.Windows.Forms.Panel panelTitle;
        private Panel panel2;
        private Button buttonExit;
        private Button button1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatus;
        private TreeView treeViewNavigator;

        /// <summary>
        /// The four callback delegates handed to T1Dll.InitWithCallback in the constructor; keeping
        /// them in fields keeps the delegate objects referenced by the form for its whole lifetime
        /// rather than only while the constructor runs.
        /// </summary>
        T1Dll.LogCommandDelegate OnLogCommand;
        T1Dll.LogAppendDelegate OnLogAppend;
        T1Dll.StatusDelegate OnStatus;
        T1Dll.ProgressDelegate OnProgress;

        /// <summary>
        /// Steps of the instrument read chain. Controller stores the next step in
        /// _NextControllerState before starting the current one, so the completion handler's call
        /// to Controller runs the step after it. The order in which steps run is fixed by the
        /// switch in Controller, not by the order here, and the work each case starts is what
        /// counts: the case for InstrumentTreeViewFirmware calls ReadFactoryCal, and the case for
        /// InstrumentTreeLoadFlow calls ViewFirmware.
        /// </summary>
        enum ControllerState
        {
            None,
            InstrumentTreeOpen,
            InstrumentTreeLoadFeatures,
            InstrumentTreeLoadConfig,
            InstrumentTreeLoadLogo,
            InstrumentTreeLoadGastable,
            InstrumentTreeViewFirmware,
            InstrumentTreeLoadDatalog,
            InstrumentTreeLoadFactory,
            InstrumentTreeLoadUser,
            InstrumentTreeLoadSelect,
            InstrumentTreeLoadFlow,
            InstrumentTreeViewService,
            InstrumentTreeViewSnapshots,
            InstrumentTreeAskSnapshot,
            InstrumentTreeFirmwareSnapped,
            InstrumentTreeReViewSnapshots,
            InstrumentTreeViewSummary,
            InstrumentTreeLoadHandS
        }

        private delegate void mydelegate(string stage, string msg);
        /// <summary>
        /// Parameterless delegate used with BeginInvoke to queue Controller on the message loop
        /// when a step has no asynchronous read of its own to wait for.
        /// </summary>
        private delegate void nulldelegate();

        /// <summary>
        /// Static, so the chain position is shared by every FormMain instance. None means no read
        /// chain is running, and Controller does nothing in that state except its device check.
        /// </summary>
        private static ControllerState _NextControllerState = ControllerState.None;
        /// <summary>
        /// Serial number and online flag recorded by ReadAll and passed to OpenInstrument in the
        /// first step. The serial is null when the read is started from the top Connect node;
        /// _SelectedOnline also decides later whether the snapshot question is asked.
        /// </summary>
        private static string _SelectedSerialNo = null;
        private static bool _SelectedOnline = true;

        /// <summary>
        /// Snapshot folder of the open instrument and the time-stamped subfolder a new snapshot
        /// would use; both are set only in the InstrumentTreeAskSnapshot step and used there to
        /// decide whether to ask the user.
        /// </summary>
        private static string snapshotsRoot;
        private static string snapshotRoot;

        private string _OpenInstrumentSerialNo;

        #region Controls, Views and other members

        /// <summary>
        /// Each view below is created once in the constructor, parented to panelBody with Dock Fill
        /// and hidden; ChangeView hides them all and then shows the one wanted.
        /// </summary>
        private CtlHome homeControl = null;
        private CtlConnect connectControl = null;
        private CtlInstrument instrumentControl = null;
        private CtlSummary summaryControl = null;
        private CtlConfig configControl = null;
        private CtlDatalog datalogControl = null;
        private CtlHandS handsControl = null;
        private CtlGasTable gasTableControl = null;
        private CtlHelp helpControl = null;
        private CtlFirmware firmwareControl = null;
        private CtlLogo logoControl = null;
        private CtlFeature featureControl = null;
        UCSessions _SessionsView = null;
        UCDebug _DebugView = null;

        UCSnapshots _Snapshot = null;
        UCService _ServiceView = null;

        /// <summary>
        /// One UCSnapshots per instrument serial, created on demand by LoadSnapshots and looked up
        /// by GetSnapshot; HideViews and the device handlers walk this list as well.
        /// </summary>
        ArrayList _Snapshots = null;    // array of UCSnapshots
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        

        /// <summary>
        /// Gates the snapshot feature: LoadSnapshots does nothing when it is false, and the chain
        /// then goes from the service step straight to the summary.
        /// </summary>
        private bool _AllowSnapshots = true;

        #endregion
    
        #region Constructors, window events, initialisation, overloads and destructors

        /// <summary>
        /// Order matters here: the Instruments folder must exist before NavigatorLoad enumerates
        /// it, connectControl must exist before NavigatorLoad fills its list, and the device
        /// detector is created last, so WndProc skips it while _detector is still null.
        /// </summary>
        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Global.FormMain is set now, while Global.Main and Global.MainWindow are only set
            // when the Load event fires.
            Load += FormMain_Load;
            Global.FormMain = this;

            _Snapshots = new ArrayList();

            try
            {
                // Restores the window geometry stored by SaveSettings; a NullReferenceException
                // while doing so is swallowed and the form keeps its default placement.
                Point p = Tiger.Properties.Settings.Default.WindowLocation;
                Size s = Tiger.Properties.Settings.Default.WindowSize;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = p;
                this.Size = s;
            }
            catch (System.NullReferenceException)
            {
            }

            // The debug view is built first and stays hidden; it is shown only when a node whose
            // kind is Debug is selected.
            _DebugView = new UCDebug();
            _DebugView.Parent = this.panelBody;
            _DebugView.Hide();
            _DebugView.Dock = DockStyle.Fill;

            // Global._TEvent receives short text events at milestones such as this one, the start
            // of an instrument read and the arrival of datalog data.
            Global._TEvent.Raise(new TEventArgs("Initializing"));

            // Loads the software licence for the stored user id from licence.isu; its Logo and
            // Service features later decide whether the read chain reads the logo and whether it
            // adds the Service node.
            Global.SoftwareLicence = new SoftwareLicence();
            Global.SoftwareLicence.LoadFromFile(Tiger.Properties.Settings.Default.UserId, "licence.isu");

            // The title panel and the designer's test button are hidden from the start.
            panelTitle.Visible = false;
            button1.Visible = false;

            // Instrument data lives in an Instruments folder under the current working directory,
            // while logs go beside the executable; the two differ when the program is started from
            // another folder.
            Folders._InstrumentsRoot = Path.Combine(Environment.CurrentDirectory, "Instruments");
            Folders.LogRoot = Path.GetDirectoryName(Application.ExecutablePath);

            // CreateDirectory does nothing if the folder already exists; it must exist before
            // NavigatorLoad calls GetDirectories on it, which would otherwise throw.
            Directory.CreateDirectory(Folders._InstrumentsRoot);

            // Home
            homeControl = new CtlHome();
            homeControl.Parent = panelBody;
            homeControl.Dock = DockStyle.Fill;
            homeControl.Hide();

            // Connect
            connectControl = new CtlConnect();
            connectControl.Parent = panelBody;
            connectControl.Dock = DockStyle.Fill;
            connectControl.Hide();
            // Both the connect page and the instrument page raise connect events carrying Read or
            // Skip; they share one handler, which starts the read chain.
            connectControl.connectEvent += new ConnectEventHandler(connectControl_connectEvent);
            connectControl.deleteEvent += new DeleteEventHandler(connectControl_deleteEvent);

            // Instrument (Online/offline)
            instrumentControl = new CtlInstrument();
            instrumentControl.Parent = panelBody;
            instrumentControl.Dock = DockStyle.Fill;
            instrumentControl.Hide();
            // Take Snapshot on the instrument page rebuilds the snapshot branch through
            // NewSnapshot.
            instrumentControl.SnapshotEvent += new SnapShotEventHandler(instrumentControl_SnapshotEvent);
            instrumentControl.connectEvent += new ConnectEventHandler(connectControl_connectEvent);

            // Summary
            summaryControl = new CtlSummary();
            summaryControl.Parent = panelBody;
            summaryControl.Dock = DockStyle.Fill;
            summaryControl.Hide();

            // Config
            configControl = new CtlConfig();
            configControl.Parent = panelBody;
            configControl.Dock = DockStyle.Fill;
            configControl.Hide();

            // Datalog
            datalogControl = new CtlDatalog();
            datalogControl.Parent = panelBody;
            datalogControl.Hide();
            datalogControl.Dock = DockStyle.Fill;

            // Hands & Safety
            handsControl = new CtlHandS();
            handsControl.Parent = panelBody;
            handsControl.Hide();
            handsControl.Dock = DockStyle.Fill;

            // GasTable
            gasTableControl = new CtlGasTable();
            gasTableControl.Parent = panelBody;
            gasTableControl.Hide();
            gasTableControl.Dock = DockStyle.Fill;

            // Help
            helpControl = new CtlHelp();
            helpControl.Parent = panelBody;
            helpControl.Dock = DockStyle.Fill;
            helpControl.Hide();

            // Firmware
            firmwareControl = new CtlFirmware();
            firmwareControl.Parent = panelBody;
            firmwareControl.Hide();
            firmwareControl.Dock = DockStyle.Fill;

            // Logo
            logoControl = new CtlLogo();
            logoControl.Parent = panelBody;
            logoControl.Hide();
            logoControl.Dock = DockStyle.Fill;

            // Feature
            featureControl = new CtlFeature();
            featureControl.Parent = panelBody;
            featureControl.Hide();
            featureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // A change made on the features page re-applies the feature mask to the configuration
            // view.
            featureControl.FeatureEvent += new CtlFeature.FeatureEventHandler(featureControl_FeatureEvent);

            // Service
            _ServiceView = new UCService();
            _ServiceView.Parent = panelBody;
            _ServiceView.Hide();
            _ServiceView.Dock = System.Windows.Forms.DockStyle.Fill;



            _SessionsView = new UCSessions();
            _SessionsView.Parent = panelBody;
            _SessionsView.Hide();
            _SessionsView.Dock = System.Windows.Forms.DockStyle.Fill;

            // Builds the navigator tree and the connect page's instrument list from the subfolders
            // of the Instruments folder.
            NavigatorLoad();

            // Load custom dlls
            try
            {
                // If T1Dll initialisation throws, the error is logged and shown and construction
                // carries on, so the form still opens without the library's callbacks.
                OnLogCommand = new T1Dll.LogCommandDelegate(LogCommandCallback);
                OnLogAppend = new T1Dll.LogAppendDelegate(LogAppendCallback);
                OnStatus = new T1Dll.StatusDelegate(StatusCallback);
                OnProgress = new T1Dll.ProgressDelegate(MyProgress);

                // Registers the callbacks and the usblog.txt log name with the library; SetIdle
                // then puts the Ready text in the status strip and empties the progress bar.
                T1Dll.InitWithCallback("usblog.txt", false, OnLogCommand, OnLogAppend, OnStatus, OnProgress);
                SetIdle();
            }
            catch (System.Exception ex)
            {
                log.Error("Exception initialising", ex);
                CubMessageBox.Show(ex.Message);
            }

            // Startup device check: a negative ping is taken as no instrument and runs
            // HandleDeviceRemoved, which clears _device_present; any other result runs
            // HandleDeviceArrived, which sets it. The assignment before each call is overwritten
            // by the handler it precedes.
            if (Instrument.Ping() < 0)
            {
                _device_present = true;
                HandleDeviceRemoved();
            }
            else
            {
                _device_present = false;
                HandleDeviceArrived();
            }

            // From here on, messages forwarded by WndProc reach the detector, whose DeviceArrived
            // and DeviceRemoved events drive the handlers below.
            _detector = new DeviceDetector(this);
            _detector.DeviceArrived += new DriveDetectorEventHandler(OnDeviceArrived);
            _detector.DeviceRemoved += new DriveDetectorEventHandler(OnDeviceRemoved);
        }

        /// <summary>
        /// Global.Main is the owner window passed to dialogs from this form, such as the gas table
        /// selection dialog and the feature management dialog.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            Global.Main = this;
            Global.MainWindow = this;
        }

        /// <summary>
        /// The event arguments are not used; any snapshot request from the instrument page only
        /// rebuilds the snapshot branch of the open instrument.
        /// </summary>
        void instrumentControl_SnapshotEvent(object sender, ConnectEventArgs e)
        {
            NewSnapshot();
        }

        void featureControl_FeatureEvent(object sender, FeatureEventArgs e)
        {
            // Only the configupdate action reloads the configuration binary from the instrument's
            // ConfigData; every action re-applies the feature mask afterwards.
            if (e.action == "configupdate")
            {
                configControl.SetConfigBin( Global.MyInstrument.ConfigData );
            }

            configControl.ApplyFeatureMask();
        }
#endregion

        #region Device Detector

        /// <summary>
        /// Created at the end of the constructor; WndProc skips it while it is null.
        /// </summary>
        private DeviceDetector _detector = null;
        /// <summary>
        /// Whether a Tiger instrument is taken to be connected. Only the constructor,
        /// HandleDeviceArrived and HandleDeviceRemoved set it; Controller and the completion steps
        /// check it together with a live IsTigerPresent query.
        /// </summary>
        private bool _device_present;

        /// <summary>
        /// Runs for any device removal the detector reports. After moving onto the UI thread with a
        /// blocking Invoke, it tears the instrument down only if one was present and the detector
        /// no longer finds a Tiger, so removing some other device changes nothing.
        /// </summary>
        void OnDeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(delegate { OnDeviceRemoved(sender, e); }));
                return;
            }

            if (_device_present)
            {
                if (!_detector.IsTigerPresent())
                {
                    HandleDeviceRemoved();
                }
            }
        }

        /// <summary>
        /// Mirror of OnDeviceRemoved: on the UI thread, a Tiger that the detector now sees and that
        /// was not already present triggers HandleDeviceArrived. A MissingMethodException from the
        /// detector is shown in a message box instead of leaving the handler.
        /// </summary>
        void OnDeviceArrived(object sender, DriveDetectorEventArgs e)
        {
            try
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new MethodInvoker(delegate { OnDeviceArrived(sender, e); }));
                    return;
                }

                if (_detector.IsTigerPresent())
                {
                    if (!_device_present)
                    {
                        HandleDeviceArrived();
                    }
                }
            }
            catch (MissingMethodException ex)
            {
                CubMessageBox.Show("Missing method " + ex.Message);
            }
        }

        /// <summary>
        /// Only marks the device present and tells the connect page; the instrument is not opened
        /// until the user asks for a read.
        /// </summary>
        private void HandleDeviceArrived()
        {
            _device_present = true;
            connectControl.DeviceArrived();
        }

        /// <summary>
        /// Marks the device absent and notifies the connect page, the instrument page and every
        /// snapshot view, then prunes the open instrument's branch of its live-data nodes: Summary,
        /// Features, Config, Logo, GasTable, Firmware, HandS, Datalog and Service. The Snapshots
        /// node is not in that list and stays.
        /// </summary>
        private void HandleDeviceRemoved()
        {
            _device_present = false;
            connectControl.DeviceRemoved();
            instrumentControl.DeviceRemoved();
            foreach (UCSnapshots snap in _Snapshots)
            {
                snap.DeviceRemoved();
            }

            // Set when the selected node is one of those removed; the selection then moves to the
            // instrument node so the tree is not left pointing at a deleted node.
            bool shouldShowConnectControl = false;

            // Nothing is pruned or closed when no instrument has been opened or its node cannot be
            // found in the tree.
            if (Global.MyInstrument.SerialNo != null)
            {
                TreeNode instrumentNode = FindInstrumentNode(Global.MyInstrument.SerialNo);

                if (instrumentNode != null)
                {
                    //
                    // Remove Summary
                    //

                    TreeNode node = instrumentNode.Nodes["Summary," + Global.MyInstrument.SerialNo];
                    // Summary is the only child whose key carries the serial number; the other
                    // keys are bare kind names.
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    //
                    // Remove Features
                    //

                    node = instrumentNode.Nodes["Features"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    //
                    // Remove Config
                    //

                    node = instrumentNode.Nodes["Config"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    //
                    // Remove Logo
                    //

                    node = instrumentNode.Nodes["Logo"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    //
                    // Remove Gastable
                    //

                    node = instrumentNode.Nodes["GasTable"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }


                    //
                    // Remove Firmware
                    //

                    node = instrumentNode.Nodes["Firmware"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    //
                    // Remove Hands and Safety
                    //

                    node = instrumentNode.Nodes["HandS"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }


                    //
                    // Remove Datalog

                    //

                    node = instrumentNode.Nodes["Datalog"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }


                    //
                    // Remove Service
                    //

                    node = instrumentNode.Nodes["Service"];
                    if (node != null)
                    {
                        if (treeViewNavigator.SelectedNode == node)
                        {
                            shouldShowConnectControl = true;
                        }
                        instrumentNode.Nodes.Remove(node);
                    }

                    // Selecting the instrument node fires AfterSelect, whose Instrument case
                    // reloads the snapshots and shows the instrument page.
                    if (shouldShowConnectControl == true)
                    {
                        treeViewNavigator.SelectedNode = instrumentNode;
                        treeViewNavigator.Select();
                        treeViewNavigator.Focus();
                    }

                    // The instrument is closed only after its nodes are gone, and only when its
                    // node was found.
                    Global.MyInstrument.Close();
                }
            }
        }

        /// <summary>
        /// Every message is handled by the form first and then passed to the detector, which picks
        /// the device-change notifications out of them.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (_detector != null)
            {
                _detector.WndProc(ref m);
            }
        }
#endregion

        /// <summary>
        /// After an instrument's saved data is deleted, the whole tree is rebuilt from the folder
        /// list, which also drops every loaded instrument branch. The top Connect node, which
        /// NavigatorLoad always adds, is then selected so the connect page shows.
        /// </summary>
        private void connectControl_deleteEvent(object sender, ConnectEventArgs e)
        {
            NavigatorLoad();
            treeViewNavigator.SelectedNode = treeViewNavigator.Nodes.Find("Connect", false)[0];
            treeViewNavigator.Select();
            treeViewNavigator.Focus();
            UpdateInstrumentList();
        }

        /// <summary>
        /// Linear search of _Snapshots by exact, case-sensitive serial match; returns null when no
        /// view exists yet for that serial, which LoadSnapshots creates the first time the
        /// instrument's snapshots are loaded.
        /// </summary>
        private UCSnapshots GetSnapshot( string serialno )
        {
            foreach (UCSnapshots snap in _Snapshots)
            {
                if (snap.Instrument.SerialNo.Equals(serialno))
                {
                    return snap;
                }
            }

            return null;
        }

        #region Tiger1Dll callbacks

        /// <summary>
        /// Called by T1Dll, possibly from another thread. Off the UI thread it re-posts itself with
        /// BeginInvoke and returns 0 at once without waiting; on the UI thread it shows the trimmed
        /// message and repaints the strip so the text appears even while the UI thread is busy.
        /// </summary>
        int LogCommandCallback(string msg)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new T1Dll.LogCommandDelegate(LogCommandCallback), new object[] { msg });
            }
            else
            {
                toolStripStatusLabel1.Text = msg.Trim();
                statusStrip1.Refresh();
            }

            return 0;
        }

        /// <summary>
        /// Appended log text from the library is accepted and discarded; the result is always 0.
        /// </summary>
        int LogAppendCallback(string msg)
        {
            return 0;

        }

        /// <summary>
        /// Same thread handling as LogCommandCallback; the status code is passed along but only the
        /// trimmed message is shown.
        /// </summary>
        public int StatusCallback(string msg, int code)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new T1Dll.StatusDelegate(StatusCallback), new object[] { msg, code });
            }
            else
            {
                toolStripStatusLabel1.Text = msg.Trim();
                statusStrip1.Refresh();
            }

            return 0;
        }

        /// <summary>
        /// Progress from the library, moved onto the UI thread the same way. The bar is rescaled on
        /// every call: total 200 and sofar 50 give a bar a quarter full.
        /// </summary>
        public int MyProgress(int total, int sofar)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new T1Dll.ProgressDelegate(MyProgress), new object[] { total, sofar });
            }
            else
            {
                toolStripProgressBar1.Minimum = 0;
                toolStripProgressBar1.Maximum = total;
                toolStripProgressBar1.Value = sofar;
                statusStrip1.Refresh();
            }

            return 0;
        }
        #endregion

        #region ILockableForm interface methods

        /// <summary>
        /// Disables the view panel and the navigator during a read chain; the Exit button and the
        /// status strip sit outside both and stay usable. Each path that ends the chain unlocks
        /// again, either directly or through Controller.
        /// </summary>
        public void LockGUI()
        {
            panelBody.Enabled = false;
            treeViewNavigator.Enabled = false;
        }

        public void UnlockGUI()
        {
            panelBody.Enabled = true;
            treeViewNavigator.Enabled = true;
        }
        #endregion

        #region Methods to change user interface state
        /// <summary>
        /// Resets the status strip to the Ready text and an empty progress bar.
        /// </summary>
        private void SetIdle()
        {
            toolStripStatusLabel1.Text = Language.Ready;
            toolStripProgressBar1.Value = 0;
        }

        /// <summary>
        /// Puts the local long time before the text and adds the code for negative results: code -3
        /// with text X gives the time, X and (Error -3), while zero or positive codes show no code.
        /// The progress bar is emptied either way.
        /// </summary>
        private void SetDone(int resultCode, string resultText)
        {
            if (resultCode >= 0)
            {
                toolStripStatusLabel1.Text = DateTime.Now.ToLongTimeString() + " " + resultText;
            }
            else
            {
                toolStripStatusLabel1.Text = DateTime.Now.ToLongTimeString() + " " + resultText + " (Error " + resultCode.ToString() + ")";
            }
            toolStripProgressBar1.Value = 0;
        }
        #endregion

        #region Instrument tree state controller

        /// <summary>
        /// Starts a read chain from the connect or instrument page. Read opens online: from the top
        /// Connect node the serial is null, otherwise it is the second comma field, so
        /// Instrument,A1 reads A1. Skip opens the selected instrument offline. A node name without
        /// a second field starts nothing. A node must be selected when this runs.
        /// </summary>
        void connectControl_connectEvent(object sender, ConnectEventArgs e)
        {
            switch (e.action)
            {
                case "Read":
                    {
                        string[] parts = treeViewNavigator.SelectedNode.Name.Split(",".ToCharArray());

                        if (parts[0] == "Connect")
                        {
                            ReadAll(null, true);
                        }
                        else if (parts.Length > 1)
                        {
                            ReadAll(parts[1], true);
                        }
                    }
                    break;

                case "Skip":
                    {
                        string[] parts = treeViewNavigator.SelectedNode.Name.Split(",".ToCharArray());
                        if (parts.Length >= 2)
                        {
                            ReadAll(parts[1], false);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Hides every view, each per-instrument snapshot view included, so the following Show
        /// leaves at most one visible.
        /// </summary>
        private void HideViews()
        {
            _DebugView.Hide();
            homeControl.Hide();
            summaryControl.Hide();
            configControl.Hide();
            logoControl.Hide();
            datalogControl.Hide();
            handsControl.Hide();
            gasTableControl.Hide();
            helpControl.Hide();
            firmwareControl.Hide();
            featureControl.Hide();
            connectControl.Hide();
            instrumentControl.Hide();
            _ServiceView.Hide();
            _SessionsView.Hide();

            foreach (UCSnapshots snap in _Snapshots)
            {
                snap.Hide();
            }
        }

        /// <summary>
        /// Shorthand for views not tied to a serial number; the serial is only read by the
        /// Snapshots case.
        /// </summary>
        private void ChangeView(string newView)
        {
            ChangeView(newView, "");
        }

        /// <summary>
        /// Hides all views, then shows the one named. A name with no case, such as Calibration or
        /// the empty string, leaves every view hidden. Connect also turns off offline use on the
        /// connect page and refreshes its grid; Snapshots shows the view for serialno, so that view
        /// must already exist.
        /// </summary>
        private void ChangeView(string newView, string serialno)
        {
            HideViews();
            switch (newView)
            {
                case "Debug":
                    _DebugView.Show();
                    break;

                case "Home":
                    homeControl.Show();
                    break;

                case "Connect":
                    connectControl.AllowOffline( false );
                    connectControl.ShowGrid();
                    connectControl.Show();
                    break;

                case "ConnectOrOffline":
                    instrumentControl.Show();
                    break;

                case "Summary":
                    summaryControl.Show();
                    break;

                case "Config":
                    configControl.Show();
                    break;

                case "Sessions":
                    _SessionsView.Show();
                    break;

                case "Datalog":
                    datalogControl.Show();
                    break;

                case "HandS":
                    handsControl.Show();
                    break;

                case "GasTable":
                    gasTableControl.Show();
                    break;

                case "Help":
                    helpControl.Show();
                    break;

                case "Firmware":
                    firmwareControl.Show();
                    break;

                case "Logo":
                    logoControl.Show();
                    break;

                case "Features":
                    featureControl.Show();
                    break;

                case "Snapshots":
                    GetSnapshot( serialno ).Show();
                    break;

                case "Service":
                    _ServiceView.Show();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the Snapshots branch under an instrument node: an existing Snapshots,serial
        /// node is emptied, otherwise one is added. The UCSnapshots for the serial is created and
        /// registered on first use, then its Init refills the node from the serial's snapshot
        /// folder. Its device state is set from _device_present, passing the connected instrument's
        /// serial, which can differ from serialNo. Nothing happens for a null node or when
        /// snapshots are off; exceptions are logged and swallowed.
        /// </summary>
        void LoadSnapshots(TreeNode tnInstrument, string serialNo)
        {
            if (_AllowSnapshots == true)
            {
                try
                {
                    TreeNode node = null;
                    if (tnInstrument != null)
                    {
                        node = tnInstrument.Nodes["Snapshots," + serialNo];
                        if (node != null)
                        {
                            node.Nodes.Clear();
                        }
                        else
                        {
                            // The key Snapshots,serial is what AfterSelect later splits back into
                            // kind and serial.
                            node = tnInstrument.Nodes.Add("Snapshots," + serialNo, Language.Snapshots);
                        }

                        UCSnapshots snap = GetSnapshot(serialNo);
                        if (snap == null)
                        {
                            snap = new UCSnapshots();
                            snap.Parent = panelBody;
                            snap.Hide();
                            snap.Dock = DockStyle.Fill;
                            snap.deleteEvent += new DeleteSnapshotEventHandler(snap_deleteEvent);

                            _Snapshots.Add(snap);
                        }

                        // This is the only place that calls the init of each snapshots
                        snap.Init(serialNo, Folders.SnapshotsRoot(serialNo), node, "SnapshotSession");

                        if (_device_present == true)
                        {
                            snap.DeviceArrived( Global.MyInstrument.SerialNo);
                        }
                        else
                        {
                            snap.DeviceRemoved();
                        }

                        // ExpandAll opens the whole instrument branch, not only the Snapshots
                        // node.
                        tnInstrument.ExpandAll();
                    }
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception loading snapshots for " + serialNo, ex);
                }
            }
        }

        /// <summary>
        /// After a snapshot is deleted, the serial's branch is rebuilt and its Snapshots node
        /// selected, or the instrument node if the Snapshots node is not there; the selection fires
        /// AfterSelect and refreshes the view shown.
        /// </summary>
        void snap_deleteEvent(object sender, DeleteSnapshotEventArgs e)
        {
            string serialNo = e.Item.Serial;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);
            if (instrumentNode != null)
            {
                LoadSnapshots(instrumentNode, serialNo);

                TreeNode snapshots = instrumentNode.Nodes["Snapshots," + serialNo];
                if (snapshots != null)
                {
                    treeViewNavigator.SelectedNode = snapshots;
                }
                else
                {
                    treeViewNavigator.SelectedNode = instrumentNode;
                }
                treeViewNavigator.Select();
                treeViewNavigator.Focus();
            }
        }

        private void buttonExit_Click(object sender, System.EventArgs e)
        {
            // Closing runs FormMain_FormClosing, so the window settings are saved on this path
            // too.
            Close();
        }

        /// <summary>
        /// Rebuilds the tree from scratch: Home, Help and the Connect node, with one
        /// Instrument,folder child per subfolder of the Instruments folder except Default and
        /// Firmware, compared ignoring case. ClearInstruments gets the raw folder count, skipped
        /// folders included: folders A, B and Default give ClearInstruments(3) and then two
        /// AddInstrument calls.
        /// </summary>
        private void NavigatorLoad()
        {
            treeViewNavigator.Nodes.Clear();
            treeViewNavigator.Nodes.Add("Home", Language.Home);
            treeViewNavigator.Nodes.Add("Help", Language.Help);
            TreeNode topInstrumentNode = treeViewNavigator.Nodes.Add("Connect", Language.Instrument_s);


            DirectoryInfo di = new DirectoryInfo(Folders._InstrumentsRoot);

            DirectoryInfo[] dirs = di.GetDirectories();
            connectControl.ClearInstruments(dirs.Length);
            foreach (DirectoryInfo dir in dirs)
            {
                if (!(dir.Name.Equals("Default", StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (!dir.Name.Equals("Firmware", StringComparison.CurrentCultureIgnoreCase))
                    {
                        topInstrumentNode.Nodes.Add("Instrument," + dir.Name, dir.Name);
                        connectControl.AddInstrument(dir.Name);
                    }
                }
            }
            topInstrumentNode.Expand();
        }

        /// <summary>
        /// Refreshes the connect page's list the same way as NavigatorLoad without touching the
        /// tree, then, if a device is present, hands the current instrument to the instrument page.
        /// </summary>
        void UpdateInstrumentList()
        {
            DirectoryInfo di = new DirectoryInfo(Folders._InstrumentsRoot);

            DirectoryInfo[] dirs = di.GetDirectories();
            connectControl.ClearInstruments(dirs.Length);
            foreach (DirectoryInfo dir in dirs)
            {
                if (!(dir.Name.Equals("Default", StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (!dir.Name.Equals("Firmware", StringComparison.CurrentCultureIgnoreCase))
                    {
                        connectControl.AddInstrument(dir.Name);
                    }
                }
            }

            if (_device_present == true)
            {
                instrumentControl.DeviceArrived( Global.MyInstrument );
            }
        }

        private void ShowConfigurationFromFile(CtlConfig control, string fileName)
        {
            // Reads the whole file into one buffer, closes it, and only then hands the bytes to
            // the view.
            BinaryReader br = new BinaryReader(File.Open(fileName, FileMode.Open));
            byte[] buffer = br.ReadBytes((int)br.BaseStream.Length);
            br.Close();

            control.SetConfigBin(buffer);
        }

        /// <summary>
        /// Maps the selected node to a view. The Name is split on commas: parts[0] is the kind,
        /// parts[1] usually a serial, and later fields a snapshot folder or a session id. Split
        /// always returns at least one element, so the outer check always passes. Every snapshot
        /// kind needs the UCSnapshots for parts[1], which LoadSnapshots creates.
        /// </summary>
        private void treeViewNavigator_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            string[] parts = tv.SelectedNode.Name.Split(",".ToCharArray());

            if (parts.Length >= 1)
            {
                switch (parts[0])
                {
                    case "Debug":
                        ChangeView("Debug");
                        break;

                    case "Home":
                        ChangeView("Home");
                        break;

                    case "Connect":
                        ChangeView("Connect");
                        break;

                    case "Instrument":
                        // Selecting an instrument rebuilds its Snapshots children and tells the
                        // instrument page which serial it offers for reading.
                        LoadSnapshots(tv.SelectedNode, parts[1]);
                        instrumentControl.SetInstrumentSerial(parts[1]);
                        ChangeView("ConnectOrOffline");
                        break;

                    case "Summary":
                        ChangeView("Summary");
                        break;

                    case "Config":
                        ChangeView("Config");
                        break;

                    case "Datalog":
                        // The Datalog node shows the sessions list; a single session opens in the
                        // datalog view through DatalogSession nodes.
                        ChangeView("Sessions");
                        break;

                    case "GasTable":
                        ChangeView("GasTable");
                        break;

                    case "Calibration":
                        ChangeView("Calibration");
                        break;

                    case "Help":
                        ChangeView("Help");
                        break;

                    case "Firmware":
                        ChangeView("Firmware");
                        break;

                    case "Logo":
                        ChangeView("Logo");
                        break;

                    case "Features":
                        ChangeView("Features");
                        break;

                    case "DatalogSession":
                        // DatalogSession,id opens that session in the datalog view at its start
                        // point; a name without an id opens session 0, and int.Parse throws on an
                        // id that is not a number.
                        int id = 0;
                        if (parts.Length >= 2)
                        {
                            id = int.Parse(parts[1]);
                        }
                        datalogControl.LoadSession( id );
                        datalogControl.GotoSessionStartPoint();
                        ChangeView("Datalog");
                        break;

                    case "HandS":
                        ChangeView("HandS");
                        break;


                    case "Snapshots":
                        GetSnapshot(parts[1]).ShowSnapshots();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "Snapshot":
                        // Snapshot,serial,folder opens that saved snapshot and shows none of its
                        // sub-views yet.
                        GetSnapshot(parts[1]).OpenSnapshot(parts[1],parts[2]);

                        GetSnapshot(parts[1]).ShowNone();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotConfiguration":
                        string fn = Path.Combine(Path.Combine(Folders.SnapshotsRoot(parts[1]), parts[2]), "config.iss");
                        GetSnapshot( parts[1] ).ShowConfig();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotSummary":
                        GetSnapshot(parts[1]).ShowSummary();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotGastable":
                        GetSnapshot(parts[1]).ShowGastable();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotSessions":
                        GetSnapshot(parts[1]).ShowSessions();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotDatalog":
                        // SnapshotDatalog carries the session id as the fourth field, after the
                        // serial and the folder, and falls back to session 0 when it is missing.
                        int snapshotSessionId = 0;
                        if (parts.Length >= 4)
                        {
                            snapshotSessionId = int.Parse(parts[3]);
                        }
                        GetSnapshot(parts[1]).LoadSession( snapshotSessionId );
                        GetSnapshot(parts[1]).ShowDatalog();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotHandS":
                        GetSnapshot(parts[1]).ShowHandS();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotLogo":
                        GetSnapshot(parts[1]).ShowLogo();
                        ChangeView("Snapshots", parts[1]);
                        break;
                    case "SnapshotFeatures":
                        GetSnapshot(parts[1]).ShowFeatures();
                        ChangeView("Snapshots", parts[1]);
                        break;

                    case "Service":
                        ChangeView("Service");
                        break;

                    default:
                        // Unknown kinds hide every view.
                        ChangeView("");
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the feature management dialog for a fixed serial number, owned by the main window;
        /// the button that raises this is hidden in the constructor.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FormFeatureManage f = new FormFeatureManage();
            f.SerialNo = "01410469";
            f.ShowDialog( Global.Main );
        }
        #endregion

        #region Instrument connection processor

        /// <summary>
        /// Stores window geometry, using RestoreBounds when the window is maximised or minimised so
        /// that the normal size and position are what get stored. The gas table view settings are
        /// replaced only when the view returns some; otherwise the stored ones stay.
        /// </summary>
        void SaveSettings()
        {
            if (WindowState == FormWindowState.Normal)
            {
                Tiger.Properties.Settings.Default.WindowLocation = Location;
                Tiger.Properties.Settings.Default.WindowSize = Size;
            }
            else
            {
                Tiger.Properties.Settings.Default.WindowLocation = RestoreBounds.Location;
                Tiger.Properties.Settings.Default.WindowSize = RestoreBounds.Size;
            }

            StringCollection newView = gasTableControl.GetSettings();
            if (newView != null)
            {
                Tiger.Properties.Settings.Default.GasTableView = newView;
            }

            Tiger.Properties.Settings.Default.Save();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Looks up Connect and then Instrument,serial by key and returns null when the instrument
        /// node is missing. If Connect itself is missing, the null result throws on .Nodes and the
        /// catch turns that into a null return as well.
        /// </summary>
        private TreeNode FindInstrumentNode(string serialNo)
        {
            try
            {
                return treeViewNavigator.Nodes["Connect"].Nodes["Instrument," + serialNo];
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// While the instrument is busy it only unlocks the GUI and ends the sequence. Otherwise the
        /// branch of the previously open instrument is emptied and that instrument closed before
        /// the new open starts.
        /// </summary>
        private void OpenInstrument(string serialNo, bool online)
        {
            if (Global.MyInstrument.IsBusy == false)
            {
                // The TEvent text marks the start of a read for any listener on Global._TEvent.
                Global._TEvent.Raise(new TEventArgs("Reading Instrument"));

                TreeNode topInstrumentNode = treeViewNavigator.Nodes["Connect"];
                TreeNode instrumentNode = null;


                if (Global.MyInstrument.SerialNo != null)
                {
                    // Empties the previous instrument's branch, its snapshot nodes included, and
                    // closes it before another is opened; the branch node itself stays in the
                    // tree.
                    instrumentNode = topInstrumentNode.Nodes["Instrument," + Global.MyInstrument.SerialNo];
                    if (instrumentNode != null)
                    {
                        instrumentNode.Nodes.Clear();
                        instrumentNode = null;
                    }
                    Global.MyInstrument.Close();
                }

                // The summary page is cleared so nothing from the previous instrument shows while
                // the open runs.
                summaryControl.Clear();

                // The handler removes itself when it runs, so one subscription per open gives one
                // callback.
                Global.MyInstrument.OpenCompleted += new Tiger.CommandCompletedHandler(MyInstrument_OpenCompleted);
                Global.MyInstrument.OpenBegin(serialNo, online);
            }
            else
            {
                UnlockGUI();
                // Ending with None makes Controller ignore further calls until ReadAll starts a
                // new chain.
                _NextControllerState = ControllerState.None;
            }
        }

        /// <summary>
        /// Runs on the UI thread through a blocking Invoke and removes itself first, so a later
        /// open does not call it twice. A null serial after opening is turned into an exception,
        /// which the catch below reports.
        /// </summary>
        void MyInstrument_OpenCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_OpenCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.OpenCompleted -= MyInstrument_OpenCompleted;

            try
            {
                SetIdle();

                TreeNode topInstrumentNode = treeViewNavigator.Nodes["Connect"];
                TreeNode instrumentNode = null;

                if (Global.MyInstrument.SerialNo == null)
                {
                    UnlockGUI();
                    log.Error("Serial number is null in MyInstrument_OpenCompleted");
                    throw new Exception("Unable to open the specified instrument");
                }

                if (Global.MyInstrument.Status.NeededPCVersion > new Version(Application.ProductVersion))
                {
                    if (Global.MyInstrument.Status.NeededPCVersion >= new Version("1.1.0.0"))
                    {
                        CubMessageBox.Show( this, Language.WrongInstrument, Application.ProductName, MessageBoxButtons.OK, true );
                        UnlockGUI();
                        connectControl.UpdateProgress(Language.Summary, Language.Error);
                        return;
                    }
                    else
                    {
                        CubMessageBox.Show( this,
                                                Language.PCVersionNeeded + Global.MyInstrument.Status.NeededPCVersion + System.Environment.NewLine +
                                                Language.SuggestUpgrade + System.Environment.NewLine +
                                                System.Environment.NewLine + 
                                                Language.VersionIncompatibility,
                                                Application.ProductName, MessageBoxButtons.OK, true);
                    }
                }

                // If the instrument vanished during the open, Controller sees it as well, unlocks
                // the GUI and resets the state.
                if (_device_present == false || !_detector.IsTigerPresent())
                {
                    Controller();
                    return;
                }

                summaryControl.SetSummary(Global.MyInstrument);
                string root = Path.Combine(Folders._InstrumentsRoot, Global.MyInstrument.SerialNo);
                // Online opens drop the last-known files first, and the status is written back
                // only when online.
                if (Global.MyInstrument.online == true)
                {
                    Global.MyInstrument.DeleteLastKnownFiles();
                }

                if (!Directory.Exists(root))
                {
                    Directory.CreateDirectory(root);
                }
                // Offline, status.txt is where the status came from: it is not written back.
                if (Global.MyInstrument.online)
                {
                    Global.MyInstrument.SaveStatus(Folders.StatusFile(Global.MyInstrument.SerialNo));
                }

                connectControl.UpdateProgress(Language.Instrument, Global.MyInstrument.SerialNo);
                connectControl.UpdateProgress(Language.Summary, Language.OK);

                // Each snapshot view is told which serial is now connected.
                foreach (UCSnapshots snap in _Snapshots)
                {
                    snap.DeviceArrived( Global.MyInstrument.SerialNo ); // This will remove the old one if it is needed
                }

                // Add a branch for the newly connected instrument.
                instrumentNode = topInstrumentNode.Nodes["Instrument," + Global.MyInstrument.SerialNo];
                // Reuses an existing branch after emptying it, or adds one, so each serial keeps a
                // single node; Summary is then its first child.
                if (instrumentNode == null)
                {
                    instrumentNode = topInstrumentNode.Nodes.Add("Instrument," + Global.MyInstrument.SerialNo, Global.MyInstrument.SerialNo);
                }
                else
                {
                    instrumentNode.Nodes.Clear();
                }
                instrumentNode.Nodes.Add("Summary," + Global.MyInstrument.SerialNo, Language.Summary);

                // Moves on to the features step, which was set before OpenInstrument was called.
                Controller();
            }
            catch (System.Exception ex)
            {
                // Any failure in the open ends the chain here: the GUI is unlocked, the connect
                // page shows an error and Controller is not called.
                log.Error("Exception open instrument", ex);
                UnlockGUI();
                // Take Snapshot follows the instrument left open: none after a refused open.
                instrumentControl.DeviceArrived(Global.MyInstrument);
                connectControl.UpdateProgress(Language.Summary, Language.Error);
                CubMessageBox.Show( this, Language.Problem_reading_instrument + " - " + ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, true );
            }
        }

        private void ReadFeatures()
        {
            // Prepares the features page for the instrument before starting the asynchronous read;
            // the completion handler continues the chain.
            featureControl.Init(Global.MyInstrument);
            Global.MyInstrument.FeaturesReadCompleted += new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted);
            Global.MyInstrument.FeaturesReadBegin();
        }

        /// <summary>
        /// Removes itself, reports success or failure in the status strip and continues; the read
        /// result does not stop the chain by itself, since ReadFeaturesCompleted decides from
        /// FeatureData.
        /// </summary>
        void MyInstrument_FeaturesReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.FeaturesReadCompleted -= new CommandCompletedHandler(MyInstrument_FeaturesReadCompleted);

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.FeaturesRead_Failed);
            }
            else
            {
                SetDone(args.ResultCode, Language.FeaturesRead_Done);
            }

            ReadFeaturesCompleted();
        }

        /// <summary>
        /// Missing feature data gives the instrument a new, empty licence so later licence checks
        /// have an object to ask. Otherwise the data is saved to the feature file, processed and
        /// loaded into the page. On an exception the user chooses: Cancel unlocks and stops; OK
        /// continues unless the device is gone. The Features node is added in every continuing
        /// case, even without data.
        /// </summary>
        private void ReadFeaturesCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.FeatureData == null)
            {
                connectControl.UpdateProgress(Language.Features, Language.File_not_found);
                Global.MyInstrument.InstrumentLicence = new InstrumentLicence();
            }
            else
            {
                try
                {
                    Global.MyInstrument.SaveFeatures(Folders.FeatureFile(serialNo));
                    Global.MyInstrument.ProcessFeatureData();

                    featureControl.LoadFeatures();
                    connectControl.UpdateProgress(Language.Features, Language.OK);
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception read features", ex);
                    connectControl.UpdateProgress(Language.Features, Language.Error);
                    if (CubMessageBox.Show(this, Language.Problem_reading_features + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        UnlockGUI();
                        return;
                    }
                    else if (_device_present == false || !_detector.IsTigerPresent())
                    {
                        UnlockGUI();
                        Controller();
                        return;
                    }
                }
            }

            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("Features", Language.Features);
            }

            Controller();
        }

        private void ReadConfig()
        {
            // Same pattern as the features step: the view is prepared first, then the read starts
            // and its handler continues the chain.
            configControl.Init(Global.MyInstrument);
            Global.MyInstrument.ConfigReadCompleted += new CommandCompletedHandler(MyInstrument_ConfigReadCompleted);
            Global.MyInstrument.ConfigReadBegin();
        }

        void MyInstrument_ConfigReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_ConfigReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.ConfigReadCompleted -= MyInstrument_ConfigReadCompleted;

            ReadConfigCompleted();
        }

        /// <summary>
        /// The configuration is shown before it is saved, so an exception in SetConfigBin skips the
        /// save as well. Missing data, errors and the Config node are handled as in the features
        /// step.
        /// </summary>
        private void ReadConfigCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.ConfigData == null)
            {
                connectControl.UpdateProgress(Language.Config, Language.File_not_found);
            }
            else
            {
                try
                {
                    configControl.SetConfigBin(Global.MyInstrument.ConfigData);
                    Global.MyInstrument.SaveConfig(Folders.ConfigFile(serialNo));
                    connectControl.UpdateProgress(Language.Config, Language.OK);
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception read config", ex);
                    connectControl.UpdateProgress(Language.Config, Language.Error);
                    if (CubMessageBox.Show(this, Language.Problem_reading_configuration + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        UnlockGUI();
                        return;
                    }
                    else if (_device_present == false || !_detector.IsTigerPresent())
                    {
                        UnlockGUI();
                        Controller();
                        return;
                    }

                }
            }
            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("Config", Language.Configuration);
            }

            Controller();
        }

        private void ReadLogo()
        {
            // The logo view is told the serial before the read so it knows which instrument's logo
            // file it will load.
            logoControl.Init( Global.MyInstrument.SerialNo );
            Global.MyInstrument.LogoReadCompleted += new CommandCompletedHandler(MyInstrument_LogoReadCompleted);
            Global.MyInstrument.LogoReadBegin();
        }

        void MyInstrument_LogoReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_LogoReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.LogoReadCompleted -= MyInstrument_LogoReadCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.LogoRead_Failed);
            }
            else
            {
                SetDone(args.ResultCode, Language.LogoRead_Done);
            }

            ReadLogoCompleted();
        }

        /// <summary>
        /// The logo is saved to its file and the view loads it back from that file, so the view
        /// shows what was written to disk. Errors and the Logo node follow the features step.
        /// </summary>
        private void ReadLogoCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.LogoData == null)
            {
                connectControl.UpdateProgress(Language.Logo, Language.File_not_found);
            }
            else
            {
                try
                {
                    Global.MyInstrument.SaveLogo(Folders.LogoFile(serialNo));
                    logoControl.LoadFromFile(true, Folders.LogoFile(serialNo));
                    connectControl.UpdateProgress(Language.Logo, Language.OK);
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception read logo", ex);
                    connectControl.UpdateProgress(Language.Logo, Language.Error);
                    if (CubMessageBox.Show(this, Language.Problem_reading_logo + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        UnlockGUI();
                        return;
                    }
                    else if (_device_present == false || !_detector.IsTigerPresent())
                    {
                        UnlockGUI();
                        Controller();
                        return;
                    }
                }
            }
            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("Logo", Language.Logo);
            }

            Controller();
        }

        /// <summary>
        /// Unlike the other reads, no view is prepared first; the gas table view is set up only
        /// after the read and any automatic update.
        /// </summary>
        private void ReadGastable()
        {
            Global.MyInstrument.GastableReadCompleted += new CommandCompletedHandler(MyInstrument_GastableReadCompleted);
            Global.MyInstrument.GastableReadBegin();
        }

        void MyInstrument_GastableReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.GastableReadCompleted -= MyInstrument_GastableReadCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.GasTableRead_Failed);
            }
            else
            {
                SetDone(args.ResultCode, Language.GasTableRead_Done);
            }

            ReadGastableCompleted();
        }

        /// <summary>
        /// Handles the read gas table in three ways. An invalid table asks whether to continue and,
        /// if so, goes on without saving. A valid table is saved and may then be replaced and
        /// written back: before firmware 0.4.03 a table that is not the 8.4 table is replaced by
        /// it; from 0.4.03 an 8.4 table is replaced by the 10.0 table; otherwise a newer local
        /// table may be offered. Any write returns at once and MyInstrument_GastableWriteCompleted
        /// finishes the step instead of the code below.
        /// </summary>
        private void ReadGastableCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.Gastable.Valid == false)
            {
                connectControl.UpdateProgress(Language.Gas_Table, Language.File_not_found_or_corrupt);
                if (CubMessageBox.Show(this, 
                                            Language.Problem_reading_gastable + System.Environment.NewLine +
                                            Language.Do_you_want_to_continue, 
                                            System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) 
                                            != System.Windows.Forms.DialogResult.OK)
                {
                    UnlockGUI();
                    return;
                }
                else if (_device_present == false || !_detector.IsTigerPresent())
                {
                    UnlockGUI();
                    Controller();
                    return;
                }
            }
            else
            {
                Global.MyInstrument.SaveGastable(Folders.GasTableFile(serialNo));
                Global.MyInstrument.SaveAdditionalGastable(Folders.AdditionalGasTableFile(serialNo));

                connectControl.UpdateProgress(Language.Gas_Table, Language.OK);

                // If this is a pre 0.4.03 instrument without an 8.4 gas table - then load the 8.4 gas table.
                if (Global.MyInstrument.Firmware < new Version("0.4.03"))
                {
                    // Firmware 0.4.02 with a table that is not the 8.4 one gets the 8.4 table;
                    // 0.4.03 itself is not below the limit and takes the other branch.
                    if (!Global.MyInstrument.Gastable.is8point4Table())
                    {
                        if ( Global.MyInstrument.Gastable.Load8point4Table() == false )
                        {
                            log.Error("Unable to auto-load 8.4 table");
                            CubMessageBox.Show( Language.WrongGasTable );
                        }
                        else
                        {
                            log.Debug( "Auto-loading 8.4 table into instrument " + Global.MyInstrument.Firmware);
                            Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
                            Global.MyInstrument.GastableWriteBegin();
                            return;
                        }
                    }
                }
                else
                {
                    // If this is a 0.4.03 or later instrument with an 8.4 gas table - then load the 10.0 gas table.
                    if (Global.MyInstrument.Gastable.is8point4Table() )
                    {
                        // If the 10.0 table cannot be loaded the user is told, and the check for a
                        // newer table below still runs.
                        if (Global.MyInstrument.Gastable.Load10point0Table() == false)
                        {
                            log.Error("Unable to auto-load 10.0 table");
                            CubMessageBox.Show(Language.WrongGasTable);
                        }
                        else
                        {
                            log.Debug("Auto-loading 10.0 table into instrument " + Global.MyInstrument.Firmware);
                            Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
                            Global.MyInstrument.GastableWriteBegin();
                            return;
                        }
                    }

                    //
                    // Check for a newer gas table and ask the user if they wish to update
                    GasTableInfo info = GasTableUtils.FindLatestGasTable();
                    // An update is offered only when the newest local table's time stamp is later
                    // than the instrument's; when no local table is found there is no prompt.
                    if (info != null && info.TimeStamp > Global.MyInstrument.Gastable.TimeStamp)
                    {
                        if (DialogResult.Yes == frmGasTablePrompt.UpdateGasTable())
                        {
                            bool updated = false;

                            // Check for multiple gas tables with the same timestamp
                            GasTableInfo[] tables = GasTableUtils.FindGasTablesByDate(info.TimeStamp);
                            // Several files can share a time stamp. None found is only logged and
                            // nothing is written; two or more let the user pick, and cancelling
                            // the pick writes nothing; exactly one is loaded directly. FixTACStel
                            // is applied to the loaded table before it is written.
                            if( tables.Length == 0 )
                            {
                                log.Error( "No gas tables found for " + info.TimeStamp );
                            }
                            if (tables.Length > 1)
                            {
                                // Multiple gas table found - ask user which one to select
                                frmSelectGasTable f = new frmSelectGasTable();
                                f.Tables = tables;
                                if (DialogResult.OK == f.ShowDialog( Global.Main ))
                                {
                                    Global.MyInstrument.Gastable.LoadISG( f.Selected.FileName );
                                    Global.MyInstrument.Gastable.FixTACStel();
                                    updated = true;
                                }
                            }
                            else if (tables.Length == 1)
                            {
                                updated = true;
                                Global.MyInstrument.Gastable.LoadISG(tables[0].FileName);
                                Global.MyInstrument.Gastable.FixTACStel();
                            }

                            if( updated == true )
                            {
                                Global.MyInstrument.GastableWriteCompleted += new CommandCompletedHandler(MyInstrument_GastableWriteCompleted);
                                Global.MyInstrument.GastableWriteBegin();
                                return;
                            }
                        }
                    }
                }

            }

            // The device is checked again here, after any prompts above, before the views are set
            // up.
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            // The view gets the column settings kept by SaveSettings together with the
            // instrument's table.
            gasTableControl.Init( Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
            configControl.LoadGastable();

            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("GasTable", Language.Gas_Table);
            }

            Controller();
        }

        /// <summary>
        /// Public entry that re-saves both gas table files for the current instrument and refreshes
        /// the gas table in the configuration view.
        /// </summary>
        public void GasTableUpdated()
        {
            Global.MyInstrument.SaveGastable(Folders.GasTableFile(Global.MyInstrument.SerialNo));
            Global.MyInstrument.SaveAdditionalGastable(Folders.AdditionalGasTableFile(Global.MyInstrument.SerialNo));
            configControl.LoadGastable();
        }

        /// <summary>
        /// Finishes the gas table step after an automatic or user-chosen write. Either way the
        /// views are set up, the GasTable node is added, the UI thread pauses two seconds and the
        /// chain continues. Result -1000 shows the no-space message and any other negative result a
        /// general failure; only a successful write re-saves the local files.
        /// </summary>
        void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.GastableWriteCompleted -= MyInstrument_GastableWriteCompleted;

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (args.ResultCode < 0)
            {
                if (args.ResultCode == -1000)
                {
                    CubMessageBox.Show(Language.No_Space_delete_logs, System.Windows.Forms.Application.ProductName);
                }
                else
                {
                    CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, System.Windows.Forms.Application.ProductName);
                }
                gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
                configControl.LoadGastable();

                if (instrumentNode != null)
                {
                    instrumentNode.Nodes.Add("GasTable", Language.Gas_Table);
                }

                // Thread.Sleep runs on the UI thread, so the window neither repaints nor responds
                // for these two seconds.
                System.Threading.Thread.Sleep(2000);

                Controller();
                return;
            }
            else
            {
                Global.MyInstrument.SaveGastable(Folders.GasTableFile(serialNo));
                Global.MyInstrument.SaveAdditionalGastable(Folders.AdditionalGasTableFile(serialNo));

                gasTableControl.Init(Tiger.Properties.Settings.Default.GasTableView, Global.MyInstrument);
                configControl.LoadGastable();

                if (instrumentNode != null)
                {
                    instrumentNode.Nodes.Add("GasTable", Language.Gas_Table);
                }

                System.Threading.Thread.Sleep(2000);
                Controller();
            }
        }

        /// <summary>
        /// Runs synchronously: the firmware view is set up from the open instrument and the chain
        /// continues straight away, with a choice to stop if Init throws.
        /// </summary>
        private void ViewFirmware()
        {
            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            try
            {
                firmwareControl.Init( Global.MyInstrument );
                connectControl.UpdateProgress(Language.Firmware, Language.OK);
            }
            catch (System.Exception ex)
            {
                log.Error("Exception view firmware", ex);
                connectControl.UpdateProgress(Language.Firmware, Language.Error);
                if (CubMessageBox.Show(this, Language.Problem_reading_firmware + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                {
                    UnlockGUI();
                    return;
                }
            }

            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("Firmware", Language.Firmware);
            }
            Controller();
        }

        private void ReadHandS()
        {
            // The view is set up and emptied before the read so nothing from a previous instrument
            // shows while data arrives.
            handsControl.Init( Global.MyInstrument );
            handsControl.Clear();

            //
            // Add the empty node so that we know where to drop the snapshots
            //

            TreeNode instrumentNode = FindInstrumentNode(Global.MyInstrument.SerialNo);
            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("HandS", Language.Health_and_Safety);
                instrumentNode.ExpandAll();
            }

            Global.MyInstrument.HandSReadCompleted += new CommandCompletedHandler(MyInstrument_HandSReadCompleted);
            Global.MyInstrument.HandSReadBegin();
        }

        /// <summary>
        /// Result -1 is reported as no Health and Safety data with code 0, so the status line shows
        /// no error code; other negative results show the failure text with the code.
        /// </summary>
        void MyInstrument_HandSReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_HandSReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.HandSReadCompleted -= MyInstrument_HandSReadCompleted;

            if (args.ResultCode < 0)
            {
                if (args.ResultCode == -1)
                {
                    SetDone(0, Language.No_Health_and_Safety);
                }
                else
                {
                    SetDone(args.ResultCode, Language.HealthSafetyRead_Failed);
                }
            }
            else
            {
                SetDone(args.ResultCode, Language.HealthSafetyRead_Done);
            }

            ReadHandSCompleted();
        }

        /// <summary>
        /// Without data the view gets the null data, online forced true and no node. With data, the
        /// raw bytes are decoded as UTF-8 for a text event, the view gets the data and the HandS
        /// node added in ReadHandS, and the data is saved. A failure offers to stop; continuing
        /// with the device gone calls Controller, which then unlocks.
        /// </summary>
        private void ReadHandSCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.HandSData == null)
            {
                Global._TEvent.Raise(new TEventArgs("Health and Safety not found"));

                connectControl.UpdateProgress(Language.Health_and_Safety, Language.none);

                handsControl.SetData( true, Global.MyInstrument.HandSData, null, "HandSSession" );
            }
            else
            {

                try
                {
                    Global._TEvent.Raise(new TEventArgs("Health and Safety" + System.Text.Encoding.GetEncoding("utf-8").GetString( Global.MyInstrument.HandSData )));
                    TreeNode node = instrumentNode.Nodes["HandS"];
                    handsControl.SetData( Global.MyInstrument.online, Global.MyInstrument.HandSData, node, "HandSSession" );
                    handsControl.SetInstrumentSerial(Global.MyInstrument.SerialNo);
                    Global.MyInstrument.SaveHandS(Folders.HandSFile(serialNo));
                    connectControl.UpdateProgress(Language.Health_and_Safety, Language.OK);
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception read h and s", ex);
                    connectControl.UpdateProgress(Language.Health_and_Safety, Language.none);
                    if (CubMessageBox.Show(this, Language.Problem_reading_hs + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        UnlockGUI();
                        return;
                    }
                    else if (_device_present == false || !_detector.IsTigerPresent())
                    {
                        Controller();
                        return;
                    }
                }

            }

            Controller();
        }

        /// <summary>
        /// The four calibration reads share one pattern: start the read, and on completion report
        /// the result in the status strip and on the connect page, then continue. A failed
        /// calibration read does not stop the chain and adds no tree node; the device check is left
        /// to Controller.
        /// </summary>
        private void ReadFactoryCal()
        {
            Global.MyInstrument.ReadFactoryCalCompleted += new CommandCompletedHandler(MyInstrument_ReadFactoryCalCompleted);
            Global.MyInstrument.ReadFactoryCalBegin();
        }

        void MyInstrument_ReadFactoryCalCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_ReadFactoryCalCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.ReadFactoryCalCompleted -= MyInstrument_ReadFactoryCalCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.FactoryCalRead_Failed);
                connectControl.UpdateProgress(Language.Factory_Cal, Language.Error);
            }
            else
            {
                SetDone(args.ResultCode, Language.FactoryCalRead_Done);
                connectControl.UpdateProgress(Language.Factory_Cal, Language.OK);
            }

            ReadFactoryCalCompleted();
        }

        private void ReadFactoryCalCompleted()
        {
            Controller();
        }


        private void ReadUserCal()
        {
            Global.MyInstrument.ReadUserCalCompleted += new CommandCompletedHandler(MyInstrument_ReadUserCalCompleted);
            Global.MyInstrument.ReadUserCalBegin();
        }

        void MyInstrument_ReadUserCalCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_ReadUserCalCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.ReadUserCalCompleted -= MyInstrument_ReadUserCalCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.UserCalRead_Failed);
                connectControl.UpdateProgress(Language.User_Cal, Language.none);
            }
            else
            {
                SetDone(args.ResultCode, Language.UserCalRead_Done);
                connectControl.UpdateProgress(Language.User_Cal, Language.OK);
            }

            ReadUserCalCompleted();
        }

        private void ReadUserCalCompleted()
        {
            Controller();
        }

        private void ReadSelectCal()
        {
            Global.MyInstrument.ReadSelectCalCompleted += new CommandCompletedHandler(MyInstrument_ReadSelectCalCompleted);
            Global.MyInstrument.ReadSelectCalBegin();
        }

        void MyInstrument_ReadSelectCalCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_ReadSelectCalCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.ReadSelectCalCompleted -= MyInstrument_ReadSelectCalCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.TigerSelectCalRead_Failed);
                connectControl.UpdateProgress(Language.TigerSelect_Cal, Language.none);
            }
            else
            {
                SetDone(args.ResultCode, Language.TigerSelectCalRead_Done);
                connectControl.UpdateProgress(Language.TigerSelect_Cal, Language.OK);
            }

            ReadSelectCalCompleted();
        }

        private void ReadSelectCalCompleted()
        {
            Controller();
        }

        private void ReadFlowCal()
        {
            Global.MyInstrument.ReadFlowCalCompleted += new CommandCompletedHandler(MyInstrument_ReadFlowCalCompleted);
            Global.MyInstrument.ReadFlowCalBegin();
        }

        void MyInstrument_ReadFlowCalCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_ReadFlowCalCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.ReadFlowCalCompleted -= MyInstrument_ReadFlowCalCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.FlowCalRead_Failed);
                connectControl.UpdateProgress(Language.Flow_Cal, Language.Error);
            }
            else
            {
                SetDone(args.ResultCode, Language.FlowCalRead_Done);
                connectControl.UpdateProgress(Language.Flow_Cal, Language.OK);
            }

            ReadFlowCalCompleted();
        }

        private void ReadFlowCalCompleted()
        {
            Controller();
        }

        private void ReadDatalog()
        {
            // Emptied before the read so an earlier instrument's datalog is not shown while the
            // new one loads.
            datalogControl.Clear();

            //
            // Add the empty node so that we know where to drop the snapshots
            //
            TreeNode instrumentNode = FindInstrumentNode(Global.MyInstrument.SerialNo);
            if (instrumentNode != null)
            {
                instrumentNode.Nodes.Add("Datalog", Language.Datalog);
                instrumentNode.ExpandAll();
            }

            Global.MyInstrument.DatalogReadCompleted += new CommandCompletedHandler(MyInstrument_DatalogReadCompleted);
            Global.MyInstrument.DatalogReadBegin();
        }

        void MyInstrument_DatalogReadCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_DatalogReadCompleted), new object[] { sender, args });
                return;
            }

            Global.MyInstrument.DatalogReadCompleted -= MyInstrument_DatalogReadCompleted;

            if (args.ResultCode < 0)
            {
                SetDone(args.ResultCode, Language.DatalogRead_Failed);
            }
            else
            {
                SetDone(args.ResultCode, Language.DatalogRead_Done);
            }

            ReadDatalogCompleted();
        }

        /// <summary>
        /// The sessions view is set up first and its Sessions list is then handed to the datalog
        /// view, so the two calls must stay in this order. Without data the sessions view gets no
        /// node; with data it gets the Datalog node added in ReadDatalog, the data is saved, and
        /// the status strip reports processing done with code 1, which shows no error code.
        /// </summary>
        private void ReadDatalogCompleted()
        {
            if (_device_present == false || !_detector.IsTigerPresent())
            {
                Controller();
                return;
            }

            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            if (Global.MyInstrument.DatalogData == null)
            {
                Global._TEvent.Raise(new TEventArgs("Datalog not found"));

                connectControl.UpdateProgress(Language.Datalog, Language.none);


                _SessionsView.Init( Global.MyInstrument, Global.MyInstrument.DatalogData, Global.MyInstrument.online, null, "DatalogSession" );
                datalogControl.SetDatalog(Global.MyInstrument.online, Global.MyInstrument.DatalogData, _SessionsView.Sessions);
            }
            else
            {
                try
                {
                    Global._TEvent.Raise(new TEventArgs("Datalog" + System.Text.Encoding.GetEncoding("utf-8").GetString(Global.MyInstrument.DatalogData)));
                    TreeNode node = instrumentNode.Nodes["Datalog"];
                    _SessionsView.Init(Global.MyInstrument, Global.MyInstrument.DatalogData, Global.MyInstrument.online, node, "DatalogSession");
                    datalogControl.SetDatalog( Global.MyInstrument.online, Global.MyInstrument.DatalogData, _SessionsView.Sessions );
                    datalogControl.SetInstrumentSerial(Global.MyInstrument.SerialNo);
                    Global.MyInstrument.SaveDatalog(Folders.DatalogFile(serialNo));
                    connectControl.UpdateProgress(Language.Datalog, Language.OK);
                    SetDone(1, Language.Processing_datalog_done);
                }
                catch (System.Exception ex)
                {
                    log.Error("Exception read datalog", ex);
                    connectControl.UpdateProgress(Language.Datalog, Language.none);
                    if (CubMessageBox.Show(this, Language.Problem_reading_datalog + " - " + ex.Message + System.Environment.NewLine + Language.Do_you_want_to_continue, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, true) != System.Windows.Forms.DialogResult.OK)
                    {
                        UnlockGUI();
                        return;
                    }
                }
            }

            Controller();
        }

        /// <summary>
        /// Refreshes the Snapshots branch of the open instrument and continues synchronously; it
        /// relies on the instrument node that the open step added.
        /// </summary>
        private void ViewSnapshots()
        {
            string serialNo = Global.MyInstrument.SerialNo;
            TreeNode instrumentNode = FindInstrumentNode(serialNo);

            LoadSnapshots( instrumentNode, serialNo );
            instrumentNode.ExpandAll();

            Controller();
        }

        /// <summary>
        /// Collapses the tree, selects the instrument's Summary node, which fires AfterSelect and
        /// shows the summary page, and expands only that instrument. Controller is called last, but
        /// the state is already None, so it only rechecks the device.
        /// </summary>
        private void ViewSummary()
        {
            string serialNo = Global.MyInstrument.SerialNo;

            treeViewNavigator.CollapseAll();
            TreeNode instrumentNode = FindInstrumentNode(serialNo);
            if (instrumentNode != null)
            {
                string[] nav = new string[] { "Summary," + serialNo };
                TreeNode[] nodes = instrumentNode.Nodes.Find(nav[0], false);
                if (nodes != null)
                {
                    if (nodes.Length > 0)
                    {
                        treeViewNavigator.SelectedNode = nodes[0];
                        treeViewNavigator.Select();
                        treeViewNavigator.Focus();
                    }
                }
            }

            instrumentNode.Expand();

            Controller();
        }

        /// <summary>
        /// Entry point of the read chain: records what to open, locks the GUI and runs the open
        /// step. serialNo may be null when the read was started from the Connect node.
        /// </summary>
        private void ReadAll(string serialNo, bool online)
        {
            _SelectedSerialNo = serialNo;
            _SelectedOnline = online;

            _NextControllerState = ControllerState.InstrumentTreeOpen;
            LockGUI();
            Controller();

        }

        /// <summary>
        /// Runs one step per call. Each case sets the following state first and then starts its
        /// work; asynchronous steps come back here from their completion handlers, while steps with
        /// nothing to wait for post Controller with BeginInvoke so the current call returns before
        /// the next step starts. A missing device at any call unlocks the GUI and ends the chain.
        /// </summary>
        private void Controller()
        {
            // Check to see if the instrument is still there
            if (_device_present == false || !_detector.IsTigerPresent() )
            {
                UnlockGUI();
                _NextControllerState = ControllerState.None;
                return;
            }

            switch (_NextControllerState)
            {
                case ControllerState.None: 
                    break;

                case ControllerState.InstrumentTreeOpen:
                    _NextControllerState = ControllerState.InstrumentTreeLoadFeatures;
                    OpenInstrument(_SelectedSerialNo, _SelectedOnline);
                    break;

                case ControllerState.InstrumentTreeLoadFeatures:
                    _NextControllerState = ControllerState.InstrumentTreeLoadConfig;
                    ReadFeatures();
                    break;

                case ControllerState.InstrumentTreeLoadConfig:
                    _NextControllerState = ControllerState.InstrumentTreeLoadLogo;
                    ReadConfig();
                    break;

                case ControllerState.InstrumentTreeLoadLogo:
                    _NextControllerState = ControllerState.InstrumentTreeLoadGastable;
                    // Without the software Logo feature the logo step is skipped and the chain
                    // moves on to the gas table.
                    if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.Logo) == true)
                    {
                        ReadLogo();
                    }
                    else
                    {
                        // BeginInvoke queues Controller instead of calling it, so this call
                        // returns first and the next step does not run nested inside it.
                        BeginInvoke( new nulldelegate( Controller ));
                    }
                    break;

                case ControllerState.InstrumentTreeLoadGastable:
                    _NextControllerState = ControllerState.InstrumentTreeViewFirmware;
                    ReadGastable();
                    break;

                case ControllerState.InstrumentTreeViewFirmware:
                    _NextControllerState = ControllerState.InstrumentTreeLoadFactory;
                    ReadFactoryCal();
                    break;

                case ControllerState.InstrumentTreeLoadFactory:
                    _NextControllerState = ControllerState.InstrumentTreeLoadUser;
                    ReadUserCal();
                    break;

                case ControllerState.InstrumentTreeLoadUser:
                    _NextControllerState = ControllerState.InstrumentTreeLoadSelect;
                    ReadSelectCal();
                    break;

                case ControllerState.InstrumentTreeLoadSelect:
                    _NextControllerState = ControllerState.InstrumentTreeLoadFlow;
                    ReadFlowCal();
                    break;

                case ControllerState.InstrumentTreeLoadFlow:
                    _NextControllerState = ControllerState.InstrumentTreeLoadDatalog;
                    ViewFirmware();
                    break;

                // The step after the datalog is chosen before the datalog read starts: with either
                // licence feature the chain runs Datalog, HandS, Service; otherwise Datalog,
                // Service.
                case ControllerState.InstrumentTreeLoadDatalog:

                    // Load Hands and safety only if feature #3 or #8 is selected
                    if (Global.MyInstrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.HealthAndSafety) == true ||
                        Global.MyInstrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.HealthAndSafetyPlus) == true)
                    {
                        _NextControllerState = ControllerState.InstrumentTreeLoadHandS;
                    }
                    else
                    {
                        _NextControllerState = ControllerState.InstrumentTreeViewService;
                    }
                    ReadDatalog();
                    break;

                case ControllerState.InstrumentTreeLoadHandS:
                    _NextControllerState = ControllerState.InstrumentTreeViewService;
                    ReadHandS();
                    break;

                // The Service node and view are set up only with the software Service feature; the
                // next step is snapshots when they are allowed, otherwise the summary.
                case ControllerState.InstrumentTreeViewService:
                    if (_AllowSnapshots == true)
                    {
                        _NextControllerState = ControllerState.InstrumentTreeViewSnapshots;
                    }
                    else
                    {
                        _NextControllerState = ControllerState.InstrumentTreeViewSummary;
                    }
                    if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.Service) == true)
                    {
                        TreeNode instrumentNode = FindInstrumentNode(Global.MyInstrument.SerialNo);
                        _ServiceView.Init( Global.MyInstrument );
                        instrumentNode.Nodes.Add("Service", Language.Service);
                        instrumentNode.ExpandAll();
                    }
                    BeginInvoke(new nulldelegate(Controller));
                    break;

                // Offline opens refresh the Snapshots branch and then go to the summary without
                // asking about a new snapshot.
                case ControllerState.InstrumentTreeViewSnapshots:
                    if (_SelectedOnline == true)
                    {
                        _NextControllerState = ControllerState.InstrumentTreeAskSnapshot;
                    }
                    else
                    {
                        _NextControllerState = ControllerState.InstrumentTreeViewSummary;
                    }
                    ViewSnapshots();
                    break;

                // Decides whether to snapshot the instrument just read; unless that leads to a
                // yes, the chain goes to the summary. The first snapshot for a serial, when its
                // snapshot folder does not exist yet, is taken without asking. The subfolder name
                // is the current day, abbreviated month, year and 24-hour time to the second, and
                // the question is asked only if no folder of that name exists. Nothing is done
                // while the instrument is busy.
                case ControllerState.InstrumentTreeAskSnapshot:
                    _NextControllerState = ControllerState.InstrumentTreeViewSummary;
                    if (Global.MyInstrument.IsBusy == false)
                    {
                        string serialNo = Global.MyInstrument.SerialNo;
                        TreeNode instrumentNode = FindInstrumentNode(serialNo);
                        snapshotsRoot = Folders.SnapshotsRoot(serialNo);
                        bool isNew = false;
                        if (!Directory.Exists(snapshotsRoot))
                        {
                            isNew = true;
                        }
                        snapshotRoot = Path.Combine(snapshotsRoot, DateTime.Now.ToString("dd MMM yyyy HHmmss"));
                        if (!Directory.Exists(snapshotRoot))
                        {
                            if (isNew == true || CubMessageBox.Show(this, Language.Create_Snapshot_Question + System.Environment.NewLine + Language.Create_Snapshot_Reason, Application.ProductName, MessageBoxButtons.YesNo, true) == DialogResult.Yes)
                            {
                                _NextControllerState = ControllerState.InstrumentTreeFirmwareSnapped;
                            }
                        }
                    }
                    BeginInvoke(new nulldelegate(Controller));
                    break;

                // Saves a snapshot through the instrument, then rebuilds the Snapshots branch so
                // the new one appears in the tree.
                case ControllerState.InstrumentTreeFirmwareSnapped:
                    Global.MyInstrument.CreateSnapshot();
                    NewSnapshot();
                    _NextControllerState = ControllerState.InstrumentTreeViewSummary;
                    BeginInvoke(new nulldelegate(Controller));
                    break;

                // Final step: unlocks, resets to None before ViewSummary so its Controller call
                // does nothing, selects the summary and refreshes the connect page list. An
                // instrument with InhibitSetup set brings up a notice that its settings cannot be
                // changed.
                case ControllerState.InstrumentTreeViewSummary:
                    UnlockGUI();
                    _NextControllerState = ControllerState.None;
                    ViewSummary();

                    // Refresh the list of instruments on connect page
                    UpdateInstrumentList();

                    // If the instrument has the InhibitSetup flag set then tell the user
                    if (Global.MyInstrument.Status.InhibitSetup == true)
                    {
                        CubMessageBox.Show(Language.Settings_cannot_adjust + System.Environment.NewLine +
                                             Language.Disconnect_and_reconnect, Language.Setup_Inhibited);
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the Snapshots branch of the open instrument; used after a snapshot is taken by
        /// the chain or requested from the instrument page.
        /// </summary>
        void NewSnapshot()
        {
            TreeNode instrumentNode = FindInstrumentNode(Global.MyInstrument.SerialNo);
            LoadSnapshots(instrumentNode, Global.MyInstrument.SerialNo);   
        }


        #endregion
    }
}
