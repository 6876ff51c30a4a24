using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// The program's message box: a plain wrapper around MessageBox.Show. The callers' bool
    /// (false only from Instrument.IsBusy) changes nothing in the box.
    /// </summary>
    public static class CubMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool option)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, bool option)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }
    }
}
