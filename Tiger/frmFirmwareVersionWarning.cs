using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Warns before an upgrade to firmware 0.8.0 or later from an older version: that firmware
    /// needs the new gas table. OK goes on with the upgrade, Cancel stops it.
    /// </summary>
    public class frmFirmwareVersionWarning : Form
    {
        private Label labelWarning;
        private Button buttonOK;
        private Button buttonCancel;

        public frmFirmwareVersionWarning()
        {
            InitializeComponent();
        }

        public FirmwareUpgradeDetail Detail
        {
            set
            {
                labelWarning.Text = Language.Firmware + " " + value.FirmwareVersion.ToString(3) +
                    " needs the new gas table in the instrument." + System.Environment.NewLine +
                    "Gas tables for older firmware cannot be used with it.";
            }
        }

        private void InitializeComponent()
        {
            this.labelWarning = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelWarning.Location = new Point(12, 12);
            this.labelWarning.Size = new Size(360, 60);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(216, 82);
            this.buttonOK.Text = Language.OK;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(297, 82);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 117);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.WARNING;
            this.ResumeLayout(false);
        }
    }
}
