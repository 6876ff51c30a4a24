/*
 * Shows the instrument's firmware version and sends a firmware upgrade to it. Init asks
 * FirmwareUpgradeChecker for a newer version and fills an "older versions" menu. A version picked
 * either way passes through SelectFirmware, which stores it in _detail, enables the buttons unless
 * setup is inhibited, and pre-loads the file. Sending asks for confirmations, then starts the
 * firmware write directly, or first writes a newer gas table and starts the firmware write from
 * that table's completion handler. The GUI stays locked until the firmware completion handler or a
 * failed gas table write unlocks it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tiger
{
    public partial class CtlFirmware : UserControl
    {
        private Instrument _Instrument;
        /// <summary>
        /// The upgrade chosen for sending, or null when none; buttonSend_Click and
        /// btnReleaseNotes_Click read it.
        /// </summary>
        private FirmwareUpgradeDetail _detail;

        public CtlFirmware()
        {
            InitializeComponent();
            
            buttonSend.Text = Language.Send_to_Instrument;
            label4.Text = Language.Firmware_Version_of_Instrument;
            menuToolStripMenuItem.Text = Language.Menu;
            firmwareStripMenu.Text = Language.Older_Versions;
            btnReleaseNotes.Text = Language.View_Release_Notes;
            tbWarning.Text = Language.WARNING;
        }

        /// <summary>
        /// The buttons start disabled; CheckForNewFirmware enables them only if it finds an
        /// upgrade. Clear runs first so the warning box starts hidden.
        /// </summary>
        public void Init(Instrument instrument)
        {
            _Instrument = instrument;
            ctlHeader.Init(Language.Firmware, _Instrument.SerialNo);
            labelInstrumentFirmwareVersion.Text = _Instrument.FirmwareVersion;
            this.buttonSend.Enabled = false;
            this.btnReleaseNotes.Enabled = false;
            Clear();
            CheckForNewFirmware();
            PopulateMenu();
        }

        /// <summary>
        /// Existing items are cleared first, so repeated calls do not duplicate entries. Each item
        /// keeps the file path in Name and a three-part version such as 1.2.3 in Text.
        /// </summary>
        private void PopulateMenu()
        {
            List<FirmwareUpgradeDetail> list = FirmwareUpgradeChecker.GetChecker().ListAvailableUpgrades();
            firmwareStripMenu.DropDownItems.Clear();
            foreach (FirmwareUpgradeDetail detail in list)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Name = detail.FilePath;
                item.Size = new System.Drawing.Size(152, 22);
                item.Text = detail.FirmwareVersion.ToString(3);
                item.Click += new EventHandler(menuItem_Click);
                firmwareStripMenu.DropDownItems.Add(item);
                
            }
        }

        /// <summary>
        /// A menu item's ToString returns its Text, so the clicked version is matched against a
        /// fresh upgrade list. The first match is selected; if none matches, nothing changes.
        /// </summary>
        private void menuItem_Click(Object sender, EventArgs e)
        {
            List<FirmwareUpgradeDetail> list = FirmwareUpgradeChecker.GetChecker().ListAvailableUpgrades();
            foreach (FirmwareUpgradeDetail detail in list)
            {
                if (detail.FirmwareVersion.ToString(3).Equals(sender.ToString()))
                {
                    tbNewFirmware.Text = Language.Firmware_selected + Environment.NewLine + sender.ToString();
                    
                    SelectFirmware(detail);
                    return;
                }
            }
        }

        /// <summary>
        /// Send and release notes are enabled only while Status.InhibitSetup is false.
        /// </summary>
        private void SelectFirmware(FirmwareUpgradeDetail detail)
        {
            _detail = detail;
            buttonSend.Enabled = !_Instrument.Status.InhibitSetup;
            btnReleaseNotes.Enabled = !_Instrument.Status.InhibitSetup;
            // Pre-load in the firmware in case Gas Table download is required
            _Instrument.FirmwareLoad(_detail.FilePath);
        }

        public void Clear()
        {
            tbWarning.Visible = false;
            tbNewFirmware.Text = "";
        }

        /// <summary>
        /// Runs on every visibility change, both show and hide. Calls made before Init stop at the
        /// null check in CheckForNewFirmware.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            CheckForNewFirmware();
        }

        /// <summary>
        /// Any version picked from the menu is replaced by this result. A newer version is selected
        /// automatically; otherwise the selection is cleared and both buttons are disabled.
        /// </summary>
        public void CheckForNewFirmware()
        {
            if (_Instrument == null) return;
            FirmwareUpgradeDetail detail = FirmwareUpgradeChecker.GetChecker().CheckForNewFirmware(_Instrument.FirmwareVersion);
            if (detail != null)
            {
                tbNewFirmware.Text = Language.New_firmware_is_available + Environment.NewLine + detail.FirmwareVersion.ToString(3);
                
                SelectFirmware(detail);
            }
            else
            {
                _detail = null;
                tbNewFirmware.Text = "";
                btnReleaseNotes.Enabled = false;
                buttonSend.Enabled = false;
            }
        }

        /// <summary>
        /// Example: a selected 0.8.0 against instrument firmware 0.7.5 shows the warning form, and
        /// any result other than OK cancels the send.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (_detail.FirmwareVersion >= new Version(0, 8, 0) && Global.MyInstrument.Firmware < new Version(0, 8, 0))
            {   // This update will require a gas table mod
                using (frmFirmwareVersionWarning form = new frmFirmwareVersionWarning())
                {
                    form.Detail = _detail;
                    if (form.ShowDialog() != DialogResult.OK) return;
                }
            }

            // if this is the code version warn the users that datalogs will be lost
            if (CubMessageBox.Show(this, Language.Upgrading_delete_warning + Environment.NewLine + Environment.NewLine + Language.Do_you_want_to_proceed,
                                   Language.Code_Upgrade, MessageBoxButtons.YesNo, true) != DialogResult.Yes)
                return;

            // Answering No to either confirmation stops the send before anything is written.
            if (CubMessageBox.Show(this, Language.Disconnect_warning + Environment.NewLine + Environment.NewLine + Language.Do_you_want_to_proceed, 
                                   Language.Code_Upgrade, MessageBoxButtons.YesNo, true) != DialogResult.Yes)
                return;

            // Update repaints the warning at once, before the long-running calls that follow.
            tbWarning.Text = Language.WARNING + Environment.NewLine + Environment.NewLine +
                             Language.DO_NOT_DISCONNECT_INSTRUMENT;
            tbWarning.Visible = true;
            tbWarning.Update();

            // Download Gas Table, if required
            if (Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.AddFeatures))
            {   // Only users with this feature (administrators) can change gas table
                // The gas table path runs only when a latest table exists and its TimeStamp is
                // newer than the instrument's. It locks the GUI, deletes datalogs, loads and
                // adjusts the table, subscribes, then begins the write. It returns early, so the
                // firmware write starts from MyInstrument_GastableWriteCompleted.
                GasTableInfo newestGasTable = GasTableUtils.FindLatestEnglishTable();
                // Check to see if an upgrade is possible
                if (newestGasTable != null && newestGasTable.TimeStamp > Global.MyInstrument.Gastable.TimeStamp)
                {    // Load first, incase of instrument error, to avoid loosing changes
                     Global.FormMain.LockGUI();
                    Global.MyInstrument.DatalogDelete();
                    Global.MyInstrument.Gastable.LoadISG(newestGasTable.FileName);
                    Global.MyInstrument.Gastable.FixTACStel();
                    Global.MyInstrument.GastableWriteCompleted += MyInstrument_GastableWriteCompleted;
                    Global.MyInstrument.GastableWriteBegin();
                    return;
                }

            }
            // Otherwise we will proccede to execute firmware on instrument
            _Instrument.FirmwareWriteCompleted += _Instrument_FirmwareWriteCompleted;
            // The handler is attached before the write begins, so the completion is not missed.
            _Instrument.FirmwareWriteBegin();
            Global.FormMain.LockGUI();
        }

        /// <summary>
        /// Calls from another thread are re-sent to the UI thread through Invoke. The handler
        /// detaches itself so a later send gets one callback. A negative ResultCode shows a
        /// message, with a specific one for RES_ERR_NOSPACE. The warning is hidden in every case.
        /// </summary>
        private void _Instrument_FirmwareWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_FirmwareWriteCompleted), new object[] { sender, args });
                return;
            }

            Global.FormMain.UnlockGUI();
            _Instrument.FirmwareWriteCompleted -= _Instrument_FirmwareWriteCompleted;

            if (args.ResultCode < 0)
            {
                if (args.ResultCode == (int)T1Lib.Constants.Result.RES_ERR_NOSPACE)
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                else
                    CubMessageBox.Show(Language.Failed_to_send_firmware_to_instrument, Application.ProductName);
            }
            tbWarning.Visible = false;
        }

        /// <summary>
        /// On failure it hides the warning, unlocks the GUI and reports the error. On success the
        /// GUI stays locked and the warning stays visible while the firmware write starts; its
        /// handler unlocks the GUI.
        /// </summary>
        private void MyInstrument_GastableWriteCompleted(object sender, CommandCompletedArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(MyInstrument_GastableWriteCompleted), new object[] { sender, args });
                return;
            }
            Global.MyInstrument.GastableWriteCompleted -= MyInstrument_GastableWriteCompleted;

            if (args.ResultCode < 0)
            {
                tbWarning.Visible = false;
                Global.FormMain.UnlockGUI();
                if (args.ResultCode == (int)T1Lib.Constants.Result.RES_ERR_NOSPACE)
                    CubMessageBox.Show(Language.No_Space_delete_logs, Application.ProductName);
                else
                    CubMessageBox.Show(Language.Failed_to_send_gas_table_to_instrument, Application.ProductName);
            }
            else // If all worked go on to upgrade firmware
            {
                _Instrument.FirmwareWriteCompleted += _Instrument_FirmwareWriteCompleted;
                _Instrument.FirmwareWriteBegin();
            }
        }

        /// <summary>
        /// Does nothing when no firmware is selected.
        /// </summary>
        private void btnReleaseNotes_Click(object sender, EventArgs e)
        {
            if (_detail != null)
            {
                FormReleaseNotes form = new FormReleaseNotes();
                form.SetText(_detail.ReleaseNotes);
                form.ShowDialog(this);
            }
        }
    }
}
