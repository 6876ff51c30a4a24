using System.Windows.Forms;

namespace T1Lib
{
    /// <summary>
    /// Pause and resume a grid's layout while many cells change (the Windows redraw message is
    /// not available under Mono), then repaint it once.
    /// </summary>
    public static class DataGridViewExtensions
    {
        public static void Suspend(this DataGridView grid)
        {
            grid.SuspendLayout();
        }

        public static void Resume(this DataGridView grid)
        {
            grid.ResumeLayout();
            grid.Refresh();
        }
    }
}
