/*
 * Shows one stored instrument's node with three buttons. Read and Skip raise connectEvent carrying
 * "Read" or "Skip". Snapshot first makes the open instrument create a snapshot, then raises
 * SnapshotEvent. The snapshot button is enabled only when SetInstrumentSerial has named the node's
 * instrument and Global.MyInstrument is online with that serial number; DeviceRemoved disables it
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// The view of a stored instrument's node: read it again (Read), open its last saved files
    /// (Skip), or take a snapshot of the instrument that is open and online.
    /// </summary>
    public class CtlInstrument : UserControl
    {
        public event ConnectEventHandler connectEvent;
        public event SnapShotEventHandler SnapshotEvent;

        private CtlHeader ctlHeader;
        private Label labelInstructions;
        private Label labelSkipInstructions;
        private Button buttonRead;
        private Button buttonSkip;
        private Button buttonSnapshot;
        private string _SerialNo;

        public CtlInstrument()
        {
            InitializeComponent();
            ctlHeader.Init(Language.Instrument, "");
            buttonRead.Text = Language.Read;
            // Starts with the snapshot button off, since no serial number is known yet.
            DeviceRemoved();
        }

        protected virtual void OnConnectEvent(ConnectEventArgs e)
        {
            if (connectEvent != null)
            {
                connectEvent(this, e);
            }
        }

        protected virtual void OnSnapshotEvent(ConnectEventArgs e)
        {
            if (SnapshotEvent != null)
            {
                SnapshotEvent(this, e);
            }
        }

        /// <summary>
        /// The instrument of the node shown.
        /// </summary>
        public void SetInstrumentSerial(string serialNo)
        {
            _SerialNo = serialNo;
            DeviceArrived(Global.MyInstrument);
        }

        /// <summary>
        /// A snapshot is offered only on the node of the instrument that is open online.
        /// </summary>
        public void DeviceArrived(Instrument instrument)
        {
            // E.g. node "A1" and instrument "A1" online: enabled; instrument "B2", or "A1"
            // offline: disabled.
            buttonSnapshot.Enabled = instrument.online && instrument.SerialNo == _SerialNo;
        }

        public void DeviceRemoved()
        {
            buttonSnapshot.Enabled = false;
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            OnConnectEvent(new ConnectEventArgs("Read"));
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            OnConnectEvent(new ConnectEventArgs("Skip"));
        }

        private void buttonSnapshot_Click(object sender, EventArgs e)
        {
            // The snapshot is created before the event is raised, so listeners can already find
            // it.
            Global.MyInstrument.CreateSnapshot();
            OnSnapshotEvent(new ConnectEventArgs("Snapshot"));
        }

        private void InitializeComponent()
        {
            this.ctlHeader = new CtlHeader();
            this.labelInstructions = new Label();
            this.labelSkipInstructions = new Label();
            this.buttonRead = new Button();
            this.buttonSkip = new Button();
            this.buttonSnapshot = new Button();
            this.SuspendLayout();
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Name = "ctlHeader";
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Location = new Point(26, 58);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Text = "Press 'Read' to read the instrument again.";
            // 
            // labelSkipInstructions
            // 
            this.labelSkipInstructions.AutoSize = true;
            this.labelSkipInstructions.Location = new Point(26, 81);
            this.labelSkipInstructions.Name = "labelSkipInstructions";
            this.labelSkipInstructions.Text = "Press 'Skip' to load last saved files.";
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new Point(29, 120);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new Size(75, 23);
            this.buttonRead.Text = "Read";
            this.buttonRead.Click += new EventHandler(this.buttonRead_Click);
            // 
            // buttonSkip
            // 
            this.buttonSkip.Location = new Point(151, 120);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new Size(75, 23);
            this.buttonSkip.Text = "Skip";
            this.buttonSkip.Click += new EventHandler(this.buttonSkip_Click);
            // 
            // buttonSnapshot
            // 
            this.buttonSnapshot.Location = new Point(273, 120);
            this.buttonSnapshot.Name = "buttonSnapshot";
            this.buttonSnapshot.Size = new Size(110, 23);
            this.buttonSnapshot.Text = "Take Snapshot";
            this.buttonSnapshot.Click += new EventHandler(this.buttonSnapshot_Click);
            // 
            // CtlInstrument
            // 
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.labelSkipInstructions);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.buttonSkip);
            this.Controls.Add(this.buttonSnapshot);
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlInstrument";
            this.Size = new Size(533, 383);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Snapshot listeners receive the same ConnectEventArgs type as connect listeners.
    /// </summary>
    public delegate void SnapShotEventHandler(object sender, ConnectEventArgs e);
}
