using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Takes only the arguments, so handlers cannot tell which TEvent raised them.
    /// </summary>
    public delegate void TEventHandler(TEventArgs args);

    /// <summary>
    /// Worker threads call these on the form, so implementations must marshal to the UI thread
    /// themselves.
    /// </summary>
    public interface ILockableForm
    {
        ///<Summary>
        ///To lock the GUI before a thread takes control and access connections or ios.
        ///</Summary>
        void LockGUI();

        ///<Summary>
        ///To unlock the GUI after a thread finished.
        ///</Summary>
        void UnlockGUI();

        ///<Summary>
        ///Shows a progress as a portion, without dialog. It is the window controlling the GUI lock.
        ///</Summary>
        ///<param name="max">Total value for final.</param>
        ///<param name="step">Added step for progress.</param>
        ///<returns>User action, value 0=normal termination</returns>
        int MyProgress(int max, int step);

        ///<Summary>
        ///Visually displays communication status, e.g. RX, TX, ACK or error.
        ///</Summary>
        ///<param name="msg">The shown status.</param>
        ///<param name="code">Value to translate the status.</param>
        ///<code>0</code> No error.
        ///<returns>User action e.g. abort, value 0=normal termination</returns>
        int StatusCallback(string msg, int code);

        ///<Summary>
        ///Called whenever a new gas table is ready, e.g. via instrument file.
        ///</Summary>
        void GasTableUpdated();

        ///<Summary>
        ///To hit User action button to show correct value, e.g. during log file selection.
        ///</Summary>
        void LockChanged();

    }
}
