/*
 * Shows one instrument's status as a two-column list of field names and values. Clear resets the
 * header to no serial number and empties the list. SetSummary clears first, so a second call
 * replaces the rows rather than appending to them. It then puts the serial number in the header
 * and adds one row per status field in a fixed order.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Lists the status fields of the instrument last read.
    /// </summary>
    public class CtlSummary : UserControl
    {
        private CtlHeader ctlHeader;
        private ListView listViewStatus;

        public CtlSummary()
        {
            InitializeComponent();
            // The view stays empty until SetSummary is called.
            Clear();
        }

        public void Clear()
        {
            ctlHeader.Init(Language.Summary, "");
            listViewStatus.Items.Clear();
        }

        public void SetSummary(Instrument instrument)
        {
            Status s = instrument.Status;
            Clear();
            ctlHeader.Init(Language.Summary, s.SerialNo);
            // Each row pairs the label for the first column with the value for the second; the
            // table has 45 rows, so adding or removing a field takes one pair here.
            string[,] rows = {
                { "Instrument", s.InstrumentDesc }, { "Serial number", s.SerialNo }, { "Name", s.InstrumentName },
                { "Firmware version", s.FirmwareVersion }, { "Run time", s.RunTime }, { "Battery", s.BatteryStatus },
                { "Lamp type", s.LampType }, { "Lamp", s.LampStatus }, { "Filter", s.FilterStatus }, { "Pump", s.PumpStatus },
                { "Gas", s.GasName }, { "Current reading", s.CurrentReading }, { "Clock", s.Clock },
                { "Datalog capacity", s.DatalogCapacity }, { "Datalog size", s.DatalogSize }, { "H&S size", s.HandSSize },
                { "File system capacity", s.FileSystemCapacity }, { "File system free", s.FileSystemFree },
                { "Factory calibration date", s.FactCalDate }, { "Factory cal at 0 low", s.FactCalAt0Low },
                { "Factory cal at 0 high", s.FactCalAt0High }, { "Factory cal at 100 low", s.FactCalAt100Low },
                { "Factory cal at 100 high", s.FactCalAt100High }, { "Factory cal at 5000", s.FactCalAt5000 },
                { "Factory cal span 1", s.FactCalSpan1 }, { "Factory cal span 2", s.FactCalSpan2 },
                { "User calibration date", s.UserCalDate }, { "User cal gas", s.UserCalGas },
                { "User cal span 1", s.UserCalSpan1 }, { "User cal span 2", s.UserCalSpan2 },
                { "User cal at 0 low", s.UserCalAt0Low }, { "User cal at 0 high", s.UserCalAt0High },
                { "User cal at span 1 low", s.UserCalAtSpan1Low }, { "User cal at span 1 high", s.UserCalAtSpan1High },
                { "User cal at span 2", s.UserCalAtSpan2 }, { "User cal RH", s.UserCalRH },
                { "User cal temperature", s.UserCalTemp }, { "User cal pressure", s.UserCalPressure },
                { "Select calibration date", s.SelectCalDate }, { "Select cal gas", s.SelectCalGas },
                { "Select cal span 1", s.SelectCalSpan1 }, { "Select cal at 0", s.SelectCalAt0 },
                { "Select cal at span 1", s.SelectCalAtSpan1 }, { "Select cal at 0 low", s.SelectCalAt0Low },
                { "Select cal at span 1 low", s.SelectCalAtSpan1Low } };
            // GetLength(0) is the row count of the two-dimensional array (45), not its total of 90
            // cells.
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                listViewStatus.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
            }
        }

        /// <summary>
        /// The list is added before the header because WinForms docks controls from the back of the
        /// z-order. The top-docked header therefore takes its strip first, and the filled list gets
        /// only the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlHeader = new CtlHeader();
            this.listViewStatus = new ListView();
            this.SuspendLayout();
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Name = "ctlHeader";
            // 
            // listViewStatus
            // 
            this.listViewStatus.Columns.Add(Language.Name, 220);
            this.listViewStatus.Columns.Add(Language.Status, 300);
            this.listViewStatus.Dock = DockStyle.Fill;
            this.listViewStatus.FullRowSelect = true;
            this.listViewStatus.Name = "listViewStatus";
            this.listViewStatus.View = View.Details;
            // 
            // CtlSummary
            // 
            this.Controls.Add(this.listViewStatus);
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlSummary";
            this.Size = new System.Drawing.Size(533, 383);
            this.ResumeLayout(false);
        }
    }
}
