/*
 * Fixed-size modal sign-in dialog. The caller sets SerialNo before showing it and reads Login and
 * Password after it closes. OK and Cancel set DialogResult, and Enter and Escape press them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Administrator sign-in for managing an instrument's features (offered only with the
    /// AddFeatures licence feature): shows the serial number and takes a login and password,
    /// which the caller keeps.
    /// </summary>
    public class FormFeatureManage : Form
    {
        private Label labelSerialNo;
        private Label labelLogin;
        private Label labelPassword;
        private TextBox textLogin;
        private TextBox textPassword;
        private Button buttonOK;
        private Button buttonCancel;

        public FormFeatureManage()
        {
            InitializeComponent();
        }

        public string SerialNo
        {
            set { labelSerialNo.Text = value; }
        }

        public string Login
        {
            // These read the text boxes as they are now, so they return whatever was typed even
            // after Cancel; the caller must check DialogResult itself.
            get { return textLogin.Text; }
        }

        public string Password
        {
            get { return textPassword.Text; }
        }

        private void InitializeComponent()
        {
            this.labelSerialNo = new Label();
            this.labelLogin = new Label();
            this.labelPassword = new Label();
            this.textLogin = new TextBox();
            this.textPassword = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.labelSerialNo.Location = new Point(12, 12);
            this.labelSerialNo.Size = new Size(260, 20);
            this.labelLogin.Location = new Point(12, 44);
            this.labelLogin.Size = new Size(80, 20);
            this.labelLogin.Text = "Login";
            this.textLogin.Location = new Point(96, 42);
            this.textLogin.Size = new Size(176, 20);
            this.labelPassword.Location = new Point(12, 74);
            this.labelPassword.Size = new Size(80, 20);
            this.labelPassword.Text = "Password";
            this.textPassword.Location = new Point(96, 72);
            this.textPassword.Size = new Size(176, 20);
            this.textPassword.UseSystemPasswordChar = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(116, 106);
            this.buttonOK.Text = Language.OK;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(197, 106);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 141);
            this.Controls.Add(this.labelSerialNo);
            this.Controls.Add(this.labelLogin);
            this.Controls.Add(this.textLogin);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.Manage;
            this.ResumeLayout(false);
        }
    }
}
