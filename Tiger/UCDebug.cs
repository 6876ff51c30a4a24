/*
 * Keeps a running log of Global._TEvent notifications in a read-only text box that fills the
 * control, with the local long time before each message. The handler is subscribed in the
 * constructor and removed in Dispose, so the static event keeps no reference to a disposed
 * control.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Lists the notifications raised through Global._TEvent, one line each with its time.
    /// </summary>
    public class UCDebug : UserControl
    {
        private TextBox textBoxEvents;

        public UCDebug()
        {
            this.textBoxEvents = new TextBox();
            this.textBoxEvents.Dock = DockStyle.Fill;
            this.textBoxEvents.Multiline = true;
            this.textBoxEvents.ReadOnly = true;
            this.textBoxEvents.ScrollBars = ScrollBars.Both;
            this.textBoxEvents.Name = "textBoxEvents";
            this.Controls.Add(this.textBoxEvents);
            this.Name = "UCDebug";

            Global._TEvent.Notify += new TEventHandler(TEvent_Notify);
        }

        protected override void Dispose(bool disposing)
        {
            Global._TEvent.Notify -= TEvent_Notify;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Notifications may be raised on any thread.
        /// </summary>
        void TEvent_Notify(TEventArgs args)
        {
            // A call from another thread is posted with BeginInvoke, which does not wait, and the
            // handler runs again on the UI thread to append.
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new TEventHandler(TEvent_Notify), new object[] { args });
                return;
            }
            textBoxEvents.AppendText(DateTime.Now.ToLongTimeString() + " " + args.Message + Environment.NewLine);
        }
    }
}
