/*
 * Resizable dialog that hands the licence text to a listener through an event rather than through
 * DialogResult. Init resets it for a serial number, Open fills the text box from a file, and Send
 * raises the event with the action "Send".
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tiger
{
    public delegate void FormFeatureUpdateEventHandler(object sender, FormFeatureUpdateEventArgs e);

    /// <summary>
    /// Takes a feature licence for the instrument, opened from a file or pasted in. Send raises
    /// FormFeatureUpdateEvent with the form as sender; the listener writes the licence and closes
    /// the form when that worked. Cancel closes it without sending.
    /// </summary>
    public class FormFeatureUpdate : Form
    {
        private Label labelSerialNo;
        private TextBox textLicence;
        private Button buttonOpen;
        private Button buttonSend;
        private Button buttonCancel;

        public event FormFeatureUpdateEventHandler FormFeatureUpdateEvent;

        public FormFeatureUpdate()
        {
            InitializeComponent();
        }

        public void Init(string serialNo)
        {
            labelSerialNo.Text = serialNo;
            // Clears any licence left from an earlier use, so the same form instance can be opened
            // again.
            textLicence.Text = "";
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openfiledlg = new OpenFileDialog();
            openfiledlg.Filter = Language.Features + " (*.isu)|*.isu|" + Language.All_Files + " (*.*)|*.*";
            openfiledlg.Title = Language.Open_File;
            openfiledlg.CheckFileExists = true;
            if (openfiledlg.ShowDialog(this) == DialogResult.OK)
            {
                // The file's whole text replaces anything typed or pasted. It is not checked here;
                // the listener receives it as it is.
                textLicence.Text = File.ReadAllText(openfiledlg.FileName);
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // No event is raised when nothing is subscribed or the text box is empty, so in those
            // cases Send silently does nothing.
            if (FormFeatureUpdateEvent != null && textLicence.Text.Length > 0)
            {
                FormFeatureUpdateEvent(this, new FormFeatureUpdateEventArgs("Send", textLicence.Text));
            }
        }

        private void InitializeComponent()
        {
            this.labelSerialNo = new Label();
            this.textLicence = new TextBox();
            this.buttonOpen = new Button();
            this.buttonSend = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelSerialNo.Location = new Point(12, 12);
            this.labelSerialNo.Size = new Size(300, 20);
            this.textLicence.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textLicence.Location = new Point(12, 38);
            this.textLicence.Multiline = true;
            this.textLicence.ScrollBars = ScrollBars.Both;
            this.textLicence.Size = new Size(460, 240);
            this.buttonOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonOpen.Location = new Point(12, 288);
            this.buttonOpen.Text = Language.Open;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSend.Location = new Point(316, 288);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(397, 288);
            this.buttonCancel.Text = "Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(484, 323);
            this.Controls.Add(this.labelSerialNo);
            this.Controls.Add(this.textLicence);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.Update + " " + Language.Features;
            this.ResumeLayout(false);
        }
    }

    public class FormFeatureUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Every event raised in this code carries "Send" here.
        /// </summary>
        public string action;
        public string LicenceFile;

        public FormFeatureUpdateEventArgs(string action, string licenceFile)
        {
            this.action = action;
            this.LicenceFile = licenceFile;
        }
    }
}
