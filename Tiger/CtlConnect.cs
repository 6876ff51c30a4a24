/*
 * A user control that drives the connect step: the user presses Read or Skip, reads a progress
 * log, and can delete stored instruments from a grid. Read and Skip both empty the progress box,
 * show it and raise connectEvent with the action's name. The host then calls UpdateProgress,
 * ClearInstruments, AddInstrument and ShowGrid. Each grid row has a delete button whose
 * InstrumentDeleteButton controller removes that instrument's folder and raises its own
 * deleteEvent. CtlConnect handles that event by dropping the matching row and passing the same
 * arguments on through its deleteEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SourceGrid.Cells;
using SourceGrid;
using Configuration;
using System.IO;
using SourceGrid.Cells.Controllers;

namespace Tiger
{
    public partial class CtlConnect : UserControl
    {
        /// <summary>
        /// Counts the filled grid rows, and is also the row index that the next AddInstrument
        /// writes to.
        /// </summary>
        int _instrument_count = 0;

        public event ConnectEventHandler connectEvent;
       
        protected virtual void OnConnectEvent(ConnectEventArgs e)
        {
            if (connectEvent != null)
            {
                connectEvent(this, e);
            }
        }
        public event DeleteEventHandler deleteEvent;

        protected virtual void OnDeleteEvent(ConnectEventArgs e)
        {
            if (deleteEvent != null)
            {
                deleteEvent(this, e);
            }
        }

        public CtlConnect()
        {
            InitializeComponent();
            buttonRead.Text = Language.Read;
            labelInstructions.Text = Language.Connect_Instructions;
            // Starts the control with an empty progress box.
            Clear();
        }

        public void ShowGrid()
        {
            // The text box and the grid sit at the same spot in panelBody, so only one of them is
            // shown at a time.
            textBoxProgress.Hide();
            grid1.Show();
        }
        public void ShowProgress()
        {
            textBoxProgress.Show();
            grid1.Hide();
        }

        public void AllowOffline(bool allowOffline)
        {
            if (allowOffline)
            {
                buttonSkip.Visible = true;
                labelSkipInstructions.Visible = true;
            }
            else
            {
                buttonSkip.Visible = false;
                labelSkipInstructions.Visible = false;
            }
          }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            Clear();
            // The box is cleared and shown before the event is raised, so messages the handler
            // writes during that call appear in an empty box.
            ShowProgress();
            OnConnectEvent(new ConnectEventArgs("Read"));
        }

        private void buttonSkip_Click(object sender, EventArgs e)
        {
            Clear();
            ShowProgress();
            OnConnectEvent(new ConnectEventArgs("Skip"));
        }

        private void Clear()
        {
            textBoxProgress.Clear();    
        }

        public void UpdateProgress(string stage, string msg)
        {
            textBoxProgress.AppendText(stage + " - " + msg + Environment.NewLine);
            // Repaints at once, so lines appended during a long handler running on the UI thread
            // show up right away.
            this.Update();
        }

        public void ClearInstruments(int count)
        {
            // Drops every row but keeps the two columns, so the next AddInstrument writes row 0.
            // The count argument is not read.
            grid1.Redim(0, 2);
            _instrument_count = 0;
        
        }
        public void AddInstrument(string instrument)
        {
            //is there space in this grid?
            if (_instrument_count + 1 > grid1.RowsCount)
            {
                // Grows the grid by exactly one row when the next index lies past the end. For
                // example, with a count of 2 and 2 rows, Redim to 3 rows and write row 2.
                grid1.Redim(_instrument_count + 1, 2);
            }

            grid1[_instrument_count, 0] = new Cell(instrument);
            SourceGrid.Cells.Button b = new SourceGrid.Cells.Button(Language.Delete);
            // The controller keeps instrument, which names both the folder to delete and the row to remove
            // later.
            InstrumentDeleteButton ctrller = new InstrumentDeleteButton(this.grid1, instrument);
            ctrller.deleteEvent += new DeleteEventHandler(ctrller_deleteEvent);
            b.AddController(ctrller);
            grid1[_instrument_count, 1] = b;
      
            for (int i = 0; i < 2; ++i)
            {
                grid1.Columns[i].AutoSizeMode = SourceGrid.AutoSizeMode.EnableAutoSize | SourceGrid.AutoSizeMode.EnableStretch;
            }
            for (int i = 0; i < _instrument_count; ++i)
            {
                grid1.Rows[i].AutoSizeMode = SourceGrid.AutoSizeMode.EnableStretch | SourceGrid.AutoSizeMode.Default | SourceGrid.AutoSizeMode.MinimumSize;
            }

            grid1.MinimumHeight = 30;
            grid1.MinimumWidth = 50; 
            grid1.AutoSizeCells();

            grid1.AutoStretchColumnsToFitWidth = true;
            grid1.Columns.StretchToFit();
             // The counter is incremented last, so every cell write above used the old value as
             // the row index.
             _instrument_count++;
        }

        void ctrller_deleteEvent(object sender, ConnectEventArgs e)
        {
            //we've deleted this folder - let's remove this row.
            for (int i = 0; i < _instrument_count; ++i)
            {
                // e.action carries the instrument name here, so the first row whose name cell
                // matches is removed, and the rows below it move up.
                if (grid1[i, 0].Value.Equals(e.action))
                {
                    grid1.Rows.Remove(i);
                    _instrument_count--;
                    break;
                }
            }

            // With no rows left, the grid is hidden instead of being shown empty.
            if (_instrument_count == 0)
            {
                grid1.Hide();
            }
            // Passes on the same arguments, so the host also receives the deleted instrument's
            // name.
            OnDeleteEvent(e);
        }

        internal void DeviceArrived()
        {
            buttonRead.Enabled = true;
        }
        internal void DeviceRemoved()
        {
            buttonRead.Enabled = false;
        }
    }
    public delegate void ConnectEventHandler(object sender, ConnectEventArgs e);
    public class ConnectEventArgs : EventArgs
    {
        /// <summary>
        /// Holds "Read" or "Skip" for connectEvent, or an instrument name for deleteEvent.
        /// </summary>
        public string action;
        public ConnectEventArgs(string action)
        {
            this.action = action;
        }
    }

    public class InstrumentDeleteButton : SourceGrid.Cells.Controllers.Button
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(InstrumentDeleteButton));
        Grid _grid;
        string _instrument;
        public InstrumentDeleteButton(Grid grid, string instrument) : base()
        {
            _grid = grid; 
            _instrument = instrument;
        }

        public event DeleteEventHandler deleteEvent;

        protected virtual void OnDeleteEvent(ConnectEventArgs e)
        {
            if (deleteEvent != null)
            {
                deleteEvent(this, e);
            }
        }

        public override void OnClick(SourceGrid.CellContext sender, EventArgs e)
        {
            //explicitly remove
            try
            {
                // Deletes the whole folder recursively, including any files and subfolders inside
                // it.
                System.IO.Directory.Delete(Path.Combine(Folders._InstrumentsRoot, _instrument), true);
            }
            catch (Exception ex)
            {
                // A folder already gone, or one holding a locked file: the event below still fires,
                // and the list is then built again from the folders that remain.
                log.Error("Deleting instrument " + _instrument, ex);
            }
            OnDeleteEvent(new ConnectEventArgs (_instrument));
            base.OnClick(sender, e);
        }
        public override void OnExecuted(SourceGrid.CellContext sender, EventArgs e)
        { }
    }
    
    public delegate void DeleteEventHandler(object sender, ConnectEventArgs e);

}
