/*
 * Read-only text viewer: the caller passes text to SetText and then shows the form. OK closes it
 * on both Enter and Escape.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Shows release notes as read-only text.
    /// </summary>
    public class FormReleaseNotes : Form
    {
        private TextBox textNotes;
        private Button buttonOK;

        public FormReleaseNotes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Line ends of any kind are shown as line breaks.
        /// </summary>
        public void SetText(string text)
        {
            // CRLF is first reduced to LF so it is not doubled: "a\r\nb\nc" becomes "a\r\nb\r\nc".
            // Null shows as empty.
            textNotes.Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            textNotes.Select(0, 0);
        }

        private void InitializeComponent()
        {
            this.textNotes = new TextBox();
            this.buttonOK = new Button();
            this.SuspendLayout();
            this.textNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textNotes.Location = new Point(12, 12);
            this.textNotes.Multiline = true;
            this.textNotes.ReadOnly = true;
            this.textNotes.ScrollBars = ScrollBars.Both;
            this.textNotes.Size = new Size(460, 300);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(397, 322);
            this.buttonOK.Text = Language.OK;
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(484, 357);
            this.Controls.Add(this.textNotes);
            this.Controls.Add(this.buttonOK);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.View_Release_Notes;
            this.ResumeLayout(false);
        }
    }
}
