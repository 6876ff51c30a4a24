using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Asks, during a read, whether the newer gas table found beside the program should be
    /// loaded into the instrument.
    /// </summary>
    public class frmGasTablePrompt : Form
    {
        private Label labelPrompt;
        private Button buttonYes;
        private Button buttonNo;

        public frmGasTablePrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yes loads the newer table into the instrument; No keeps the instrument's table.
        /// </summary>
        public static DialogResult UpdateGasTable()
        {
            using (frmGasTablePrompt form = new frmGasTablePrompt())
            {
                return form.ShowDialog(Global.Main) == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
            }
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new Label();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            this.SuspendLayout();
            this.labelPrompt.Location = new Point(12, 12);
            this.labelPrompt.Size = new Size(360, 50);
            this.labelPrompt.Text = "A newer gas table is available." + System.Environment.NewLine +
                                    "Do you want to load it into the instrument?";
            this.buttonYes.DialogResult = DialogResult.Yes;
            this.buttonYes.Location = new Point(216, 72);
            this.buttonYes.Text = "Yes";
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonNo.Location = new Point(297, 72);
            this.buttonNo.Text = "No";
            this.AcceptButton = this.buttonYes;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new Size(384, 107);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.Gas_Table;
            this.ResumeLayout(false);
        }
    }
}
