/*
 * Copies a decoded instrument configuration into the configuration screen's controls, and handles
 * the screen's gas-table loading and soft-menu drag and drop. SetConfigBin decodes the binary
 * settings into config and then calls ApplyConfigToGUI, which sets each control from config, from
 * the file version and from the instrument's firmware version and licence. PopulateSoftMenus and
 * SoftMenuAdd turn the config's soft-menu slots into list items tagged with their setting, and the
 * drag handlers move those items between the lists. LoadGastable fills the two gas combo boxes and
 * selects the gas names that ApplyConfigToGUI left in config and in _TigerSelectGas, so it should
 * run after ApplyConfigToGUI for those selections to be current.
 */
namespace Tiger
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class CtlConfig : UserControl
    {
        /// <summary>
        /// Sets every configuration control from config, in a fixed order: version-dependent
        /// visibility, enabled state and decimal places are set before the values that depend on
        /// them. Several values are scaled from stored integers, and some assignments are wrapped
        /// so that an out-of-range value leaves the control unchanged. Setting a NumericUpDown
        /// Value outside its Minimum and Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        public void ApplyConfigToGUI()
        {
            this.SetUpgradeButton();
            // Files older than version 8 carry no data-log-plus settings, so the controls get
            // fixed defaults of 60 and 5 and the stored fields are ignored.
            if (this.config.FileVersion < 8)
            {
                this.udDataLogPlusAvg.Value = 60M;
                this.udDataLogPlusPeriod.Value = 5M;
            }
            else
            {
                this.udDataLogPlusPeriod.Value = (ushort) this.config.DLPReadings;
                this.udDataLogPlusAvg.Value = (ushort) this.config.DLPAverage;
            }
            // Below file version 6 the TWA and STEL period controls are disabled and shown with
            // defaults of 8 and 15. From version 6 on they are enabled and show the stored values.
            if (this.config.FileVersion < 6)
            {
                this.udTWATime.Enabled = false;
                this.udSTELTime.Enabled = false;
                this.udSTELTime.Value = 15M;
                this.udTWATime.Value = 8M;
            }
            else
            {
                this.udTWATime.Enabled = true;
                this.udSTELTime.Enabled = true;
                this.udSTELTime.Value = (ushort) this.config.STELTime;
                this.udTWATime.Value = (ushort) this.config.TWATime;
            }
            // Firmware below 0.4.11 uses whole-number spans, so all three span controls get 0
            // decimal places. The decimal places chosen here must agree with the divide-by-10
            // scaling applied to the span values further down.
            if (this._Instrument.Firmware < new Version(0, 4, 11))
            {
                this.udCalibrationSPAN1.DecimalPlaces = 0;
                this.udCalibrationSPAN2.DecimalPlaces = 0;
                this.udTigerSelectSpan.DecimalPlaces = 0;
            }
            else
            {
                this.udCalibrationSPAN1.DecimalPlaces = 1;
                // Above firmware 0.4.20, SPAN2 goes back to whole numbers while SPAN1 and the
                // select span keep one decimal. The SPAN2 assignment below skips the divide-by-10
                // for the same firmware range.
                if (this._Instrument.Firmware > new Version(0, 4, 20))
                {
                    this.udCalibrationSPAN2.DecimalPlaces = 0;
                }
                else
                {
                    this.udCalibrationSPAN2.DecimalPlaces = 1;
                }
                this.udTigerSelectSpan.DecimalPlaces = 1;
            }
            // Auto-start logging and the temperature-unit choice are hidden entirely on firmware
            // below 0.4.8. Their checked state is still set further down.
            if (this._Instrument.Firmware < new Version(0, 4, 8))
            {
                this.cbAutoStartLog.Visible = false;
                this.pictureBox48.Visible = false;
                this.rbDegC.Visible = false;
                this.rbDegF.Visible = false;
            }
            else
            {
                this.cbAutoStartLog.Visible = true;
                this.pictureBox48.Visible = true;
                this.rbDegC.Visible = true;
                this.rbDegF.Visible = true;
            }
            // The µg/m³ unit and the AGW and VME limit standards are only offered from firmware
            // 0.3.0x5f onward.
            if (this._Instrument.Firmware < new Version(0, 3, 0x5f))
            {
                this.rbUnitsUGPM3.Enabled = false;
                this.rbUnitsUGPM3.Visible = false;
                this.pictureBox43.Visible = false;
                this.rbAGW.Visible = false;
                this.rbVME.Visible = false;
            }
            else
            {
                this.rbUnitsUGPM3.Enabled = true;
                this.rbUnitsUGPM3.Visible = true;
                this.pictureBox43.Visible = true;
                this.rbAGW.Visible = true;
                this.rbVME.Visible = true;
            }
            // The enum member named name is shown the same as C. Any other value leaves both
            // temperature radio buttons as they were.
            switch (this.config.TemperatureUnits)
            {
                case Config.TemperatureUnitsSetting.C:
                case Config.TemperatureUnitsSetting.name:
                    this.rbDegC.Checked = true;
                    this.rbDegF.Checked = false;
                    break;

                case Config.TemperatureUnitsSetting.F:
                    this.rbDegF.Checked = true;
                    this.rbDegC.Checked = false;
                    break;
            }
            if (this.config.TigerSelectSTELSetting == Config.TigerSelectSTEL.On)
            {
                this.cbTigerSelectSTEL.Checked = true;
            }
            else
            {
                this.cbTigerSelectSTEL.Checked = false;
            }
            switch (this.config.Backlight)
            {
                case Config.BacklightSetting.Off:
                    this.rbBacklightOff.Checked = true;
                    break;

                case Config.BacklightSetting.On:
                    this.rbBacklightOn.Checked = true;
                    break;

                case Config.BacklightSetting.Timed:
                    this.rbBacklightTimed.Checked = true;
                    break;

                case Config.BacklightSetting.Ambient:
                    this.rbBacklightAmbient.Checked = true;
                    break;

                // An unrecognised backlight value unchecks all four radio buttons, so none appears
                // selected.
                default:
                    this.rbBacklightOff.Checked = false;
                    this.rbBacklightOn.Checked = false;
                    this.rbBacklightAmbient.Checked = false;
                    this.rbBacklightTimed.Checked = false;
                    break;
            }
            // An out-of-range timer value throws on assignment and is swallowed, so the up-down
            // keeps its previous value.
            try
            {
                this.udBacklightTimer.Value = (ushort) this.config.BacklightTimer;
            }
            catch (Exception)
            {
            }
            this.cbSoundOnKey.Checked = (this.config.SoundOnKey == Config.SoundOnKeySetting.On) ? true : false;
            this.cbSoundOnAlarm.Checked = (this.config.SoundOnAlarm == Config.SoundOnAlarmSetting.On) ? true : false;
            this.cbSoundOnThreshold.Checked = (this.config.SoundOnThreshold == Config.SoundOnThresholdSetting.On) ? true : false;
            // Scales the stored 0–255 volume to the 0–100 track bar using integer division: 255
            // gives 100, and 128 gives 12800 / 255 = 50.
            this.trackBarSoundVolume.Value = (this.config.SoundVolume * 100) / 0xff;
            this.gbUOM.Enabled = true;
            switch (this.config.Units)
            {
                case Config.UnitsSetting.PPM:
                    this.rbUnitsPPM.Checked = true;
                    break;

                case Config.UnitsSetting.PPB:
                    this.rbUnitsPPB.Checked = true;
                    break;

                case Config.UnitsSetting.MGPM3:
                    this.rbUnitsMGPM3.Checked = true;
                    break;

                case Config.UnitsSetting.UGPM3:
                    this.rbUnitsUGPM3.Checked = true;
                    break;

                // As with the backlight, an unknown unit unchecks all four unit radio buttons.
                default:
                    this.rbUnitsPPM.Checked = false;
                    this.rbUnitsPPB.Checked = false;
                    this.rbUnitsMGPM3.Checked = false;
                    this.rbUnitsUGPM3.Checked = false;
                    break;
            }
            this.cbLock.Checked = (this.config.Lock == Config.LockSetting.On) ? true : false;
            this.cbSleepOnComms.Checked = (this.config.SleepOnComms == Config.LockSetting.On) ? true : false;
            switch (this.config.TimeFormat)
            {
                case Config.TimeFormatSetting.H24:
                    this.rbTimeFormat24h.Checked = true;
                    break;

                case Config.TimeFormatSetting.H12:
                    this.rbTimeFormat12h.Checked = true;
                    break;

                default:
                    this.rbTimeFormat24h.Checked = false;
                    this.rbTimeFormat12h.Checked = false;
                    break;
            }
            // The date and time pickers are re-enabled here regardless of the clock-sync checkbox.
            // cbClockSync_CheckedChanged is what disables them again.
            this.dtpTime.Value = this.config.TimeValue;
            this.dtpDate.Value = this.config.DateValue;
            this.dtpDate.Enabled = true;
            this.dtpTime.Enabled = true;
            // The stored interval is in seconds and is split across two controls. For example, 125
            // gives 2 minutes and 5 seconds. Setting these fires ValueChanged, which runs
            // ValidateReadingInterval and may disable the sleep-between-readings checkbox.
            this.udReadingIntervalMinutes.Value = this.config.ReadingIntervalValue / 60;
            this.udReadingIntervalSeconds.Value = this.config.ReadingIntervalValue % 60;
            switch (this.config.SleepBetweenReadings)
            {
                case Config.SleepBetweenReadingsSetting.Off:
                    this.cbSleepBetweenReadings.Checked = false;
                    break;

                case Config.SleepBetweenReadingsSetting.On:
                    this.cbSleepBetweenReadings.Checked = true;
                    break;

                default:
                    this.cbSleepBetweenReadings.Checked = false;
                    break;
            }
            // This only sets the checked state of cbAutoStartLog; the box may still be hidden
            // because of the firmware check above.
            switch (this.config.AutoLogStart)
            {
                case Config.AutoLogStartSetting.Off:
                    this.cbAutoStartLog.Checked = false;
                    break;

                case Config.AutoLogStartSetting.On:
                    this.cbAutoStartLog.Checked = true;
                    break;

                default:
                    this.cbAutoStartLog.Checked = false;
                    break;
            }
            // Row i of the zone grid takes ZoneName[i], so ZoneName must hold at least as many
            // entries as the grid has rows.
            for (int i = 0; i < this.gvZones.Rows.Count; i++)
            {
                this.gvZones.Rows[i].Cells[1].Value = this.config.ZoneName[i];
            }
            // Rebuilds all three soft-menu lists from config. The result depends on the firmware
            // and licence checks inside PopulateSoftMenus and SoftMenuAdd.
            this.PopulateSoftMenus();
            switch (this.config.ZeroOnPower)
            {
                case Config.ZeroOnPowerSetting.Off:
                    this.cbZeroOnPower.Checked = false;
                    break;

                case Config.ZeroOnPowerSetting.On:
                    this.cbZeroOnPower.Checked = true;
                    break;

                default:
                    this.cbZeroOnPower.Checked = false;
                    break;
            }
            // The zero, log-full, vibrate and TWA/STEL switches below have no default branch. An
            // unlisted value leaves the radio buttons as they were.
            switch (this.config.Zero)
            {
                case Config.ZeroSetting.Off:
                    this.rbZeroOff.Checked = true;
                    break;

                case Config.ZeroSetting.Tracking:
                    this.rbZeroTracking.Checked = true;
                    break;
            }
            // Chooses the lamp radio button from config.Lamp together with whichever gas table is
            // currently loaded. LoadGastable calls this again after it loads a new table.
            this.SetLampConfig();
            switch (this.config.Logfull)
            {
                case Config.LogfullSetting.Alarm:
                    this.rbLogFullAlarm.Checked = true;
                    break;

                case Config.LogfullSetting.Overwrite:
                    this.rbLogFullOverwrite.Checked = true;
                    break;
            }
            switch (this.config.Vibrate)
            {
                case Config.VibrateSetting.Off:
                    this.rbVibrateOff.Checked = true;
                    break;

                case Config.VibrateSetting.On:
                    this.rbVibrateOn.Checked = true;
                    break;
            }
            this.tbStartupText.Text = this.config.StartupText;
            switch (this.config.TwaStel)
            {
                case Config.TWASTELSetting.EH40:
                    this.rbEH40.Checked = true;
                    break;

                case Config.TWASTELSetting.OSHA:
                    this.rbOSHA.Checked = true;
                    break;

                case Config.TWASTELSetting.NIOSH:
                    this.rbNIOSH.Checked = true;
                    break;

                case Config.TWASTELSetting.VME:
                    this.rbVME.Checked = true;
                    break;

                case Config.TWASTELSetting.AGW:
                    this.rbAGW.Checked = true;
                    break;
            }
            // The three log-mode radio buttons are set explicitly, each one checked or unchecked.
            // Long-term logging is shown as normal logging.
            switch (this.config.LogMode)
            {
                case Config.LogModeSetting.Event:
                    this.rbEventLog.Checked = true;
                    this.rbNormalLog.Checked = false;
                    this.rbDataLogPlus.Checked = false;
                    break;

                case Config.LogModeSetting.Normal:
                case Config.LogModeSetting.LongtermLog:
                    this.rbEventLog.Checked = false;
                    this.rbNormalLog.Checked = true;
                    this.rbDataLogPlus.Checked = false;
                    break;

                case Config.LogModeSetting.DataLogPlus:
                    // Data log plus is only shown when the licence has that feature.
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DatabaseLogPlus))
                    {
                        this.rbEventLog.Checked = false;
                        this.rbNormalLog.Checked = false;
                        this.rbDataLogPlus.Checked = true;
                    }
                    else
                    {
                        // Without the licence, config.LogMode itself is downgraded to Normal
                        // rather than only the display, so the config no longer holds DataLogPlus.
                        this.config.LogMode = Config.LogModeSetting.Normal;
                        this.rbEventLog.Checked = false;
                        this.rbNormalLog.Checked = true;
                        this.rbDataLogPlus.Checked = false;
                    }
                    break;
            }
            // Runs after the log mode radio buttons are set, because it reads them to enable the
            // matching log controls.
            this.SetLogModeControls();
            try
            {
                // The event threshold is stored in thousandths for every unit except PPB. For
                // example, a stored 2500 shows as 2.5 for PPM and as 2500 for PPB.
                switch (this.config.Units)
                {
                    case Config.UnitsSetting.PPM:
                    case Config.UnitsSetting.MGPM3:
                    case Config.UnitsSetting.UGPM3:
                    default:
                        this.udEventThreshold.Value = ((decimal) this.config.EventThreshold) / 1000M;
                        break;

                    case Config.UnitsSetting.PPB:
                        this.udEventThreshold.Value = this.config.EventThreshold;
                        break;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // A threshold outside the control's range is logged and replaced by 1, so the
                // control always ends up holding a valid value.
                log.Error("Invalid event threshold " + this.config.EventThreshold);
                this.udEventThreshold.Value = 1M;
            }
            // From file version 7 the span values are stored in tenths, so a stored 1000 shows as
            // 100.0. Older files store whole numbers, which are shown as they are.
            if (this.config.FileVersion < 7)
            {
                this.udCalibrationSPAN1.Value = this.config.CalibrationSPAN1;
            }
            else
            {
                this.udCalibrationSPAN1.Value = ((decimal) this.config.CalibrationSPAN1) / 10M;
            }
            switch (this.config.CalibrationSPAN2Enabled)
            {
                case Config.CalibrationSPAN2EnabledSetting.Off:
                    this.cbCalibrationSPAN2Enabled.Checked = false;
                    break;

                case Config.CalibrationSPAN2EnabledSetting.On:
                    this.cbCalibrationSPAN2Enabled.Checked = true;
                    break;
            }
            switch (this.config.ZeroOnCarbonCanister)
            {
                case Config.ZeroOnCarbonCanisterSetting.Off:
                    this.cbZeroOnCanister.Checked = false;
                    break;

                case Config.ZeroOnCarbonCanisterSetting.On:
                    this.cbZeroOnCanister.Checked = true;
                    break;
            }
            try
            {
                // SPAN2 is divided by 10 only for version 7 or later files on firmware up to
                // 0.4.20. This matches the decimal places chosen above. Any assignment error is
                // swallowed and the control keeps its old value.
                if (this.config.FileVersion < 7)
                {
                    this.udCalibrationSPAN2.Value = this.config.CalibrationSPAN2;
                }
                else if (this._Instrument.Firmware > new Version(0, 4, 20))
                {
                    this.udCalibrationSPAN2.Value = this.config.CalibrationSPAN2;
                }
                else
                {
                    this.udCalibrationSPAN2.Value = ((decimal) this.config.CalibrationSPAN2) / 10M;
                }
            }
            catch
            {
            }
            // The RH, temperature and pressure calibration values are copied unscaled. A value
            // outside a control's range is ignored and the control keeps its old value.
            try
            {
                this.udCalibrationRH.Value = this.config.CalibrationRH;
            }
            catch
            {
            }
            try
            {
                this.udCalibrationTEMP.Value = this.config.CalibrationTEMP;
            }
            catch
            {
            }
            try
            {
                this.udCalibrationPRES.Value = this.config.CalibrationPRES;
            }
            catch
            {
            }
            // A null calibration gas id leaves the label unchanged. An empty id shows Isobutylene.
            if (this.config.CalibrationGasId != null)
            {
                this.labelCalibrationGasId.Text = this.config.CalibrationGasId;
                if (this.config.CalibrationGasId.Length == 0)
                {
                    this.labelCalibrationGasId.Text = "Isobutylene";
                }
            }
            this.cbAlarmLatch.Checked = this.config.AlarmLatchEnable;
            // The select gas is only stored in _TigerSelectGas here, not shown. LoadGastable uses
            // it later to pick the combo entry, and a null or empty id falls back to TAC.
            if (this.config.TigerSelectGasId != null)
            {
                this._TigerSelectGas = this.config.TigerSelectGasId;
                if (this.config.TigerSelectGasId.Length == 0)
                {
                    this._TigerSelectGas = "TAC";
                }
            }
            else
            {
                this._TigerSelectGas = "TAC";
            }
            // The select span uses the same tenths rule by file version as SPAN1. Out-of-range
            // values are ignored.
            try
            {
                if (this.config.FileVersion < 7)
                {
                    this.udTigerSelectSpan.Value = this.config.TigerSelectSPAN1;
                }
                else
                {
                    this.udTigerSelectSpan.Value = ((decimal) this.config.TigerSelectSPAN1) / 10M;
                }
            }
            catch
            {
            }
            // The selective-mode radio buttons start with Ask checked. They keep that state when
            // the licence is present but the firmware is below 0.8.0.
            this.rbSelAdv.Checked = false;
            this.rbSelAsk.Checked = true;
            this.rbSelBasic.Checked = false;
            if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
            {
                if (this._Instrument.Firmware >= new Version(0, 8, 0))
                {
                    // Bit 0x80 is tested first, so it selects Ask even when 0x40 is also set. Only
                    // when 0x80 is clear does 0x40 select Advanced; with neither bit set the mode
                    // is Basic.
                    if ((this.config.SelectConfiguration & 0x80) == 0x80)
                    {
                        this.rbSelAsk.Checked = true;
                    }
                    else if ((this.config.SelectConfiguration & 0x40) == 0x40)
                    {
                        this.rbSelAdv.Checked = true;
                    }
                    else
                    {
                        this.rbSelBasic.Checked = true;
                    }
                    // In Basic mode the soft menus and the advanced controls are disabled. Ask and
                    // Advanced enable both.
                    this.SetSoftMenuEnable(!this.rbSelBasic.Checked);
                    this.EnableAdvanced(!this.rbSelBasic.Checked);
                }
            }
            else
            {
                // Without the selective-mode licence, the soft menus and advanced controls are
                // always enabled. With the licence but firmware below 0.8.0, neither call is made,
                // so both keep their previous state.
                this.SetSoftMenuEnable(true);
                this.EnableAdvanced(true);
            }
            // Runs last, so the licence-based feature mask can override any enabled or visible
            // state set above.
            this.ApplyFeatureMask();
        }

        /// <summary>
        /// Turning clock sync on locks the manual date and time pickers and unchecks the user-clock
        /// option. Turning it off unlocks the pickers but does not re-check the user option.
        /// </summary>
        private void cbClockSync_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbClockSync.Checked)
            {
                this.dtpDate.Enabled = false;
                this.dtpTime.Enabled = false;
                this.cbClockSyncUser.Checked = false;
            }
            else
            {
                this.dtpDate.Enabled = true;
                this.dtpTime.Enabled = true;
            }
        }

        /// <summary>
        /// Resets every item in the list to black text on white. It is used to remove the
        /// drag-hover highlight after a drop and before a new hover highlight is drawn.
        /// </summary>
        private void ClearLVHighlight(ListView lv)
        {
            for (int i = 0; i < lv.Items.Count; i++)
            {
                lv.Items[i].ForeColor = Color.Black;
                lv.Items[i].BackColor = Color.White;
            }
        }

        /// <summary>
        /// Loads the gas table file kept in the folder for this instrument's serial number.
        /// </summary>
        public void LoadGastable()
        {
            this.LoadGastable(Configuration.Folders.GasTableFile(this._Instrument.SerialNo));
        }

        /// <summary>
        /// Refills both gas combo boxes from the given .isg file and then restores their
        /// selections. The calibration list takes every gas. The select list takes only gases with
        /// a positive 8.4 lamp value.
        /// </summary>
        public void LoadGastable(string fname)
        {
            this.cbCalibrationGasId.Items.Clear();
            this.cbTigerSelectGas.Items.Clear();
            DataTable table = this._Gastable.LoadISG(fname);
            // The lamp radio buttons depend on is8point4Table, which reflects the table just
            // loaded, so they are refreshed right after loading.
            this.SetLampConfig();
            foreach (DataRow row in table.Rows)
            {
                this.cbCalibrationGasId.Items.Add(row[Language.GT_COL_Gas_name].ToString());
                // A row is offered as a select gas only if its 8.4 lamp cell is boxed as a float
                // greater than zero. Empty cells and cells of other types are skipped.
                if ((row[Language.GT_COL_8_4_lamp] is float) && (((float) row[Language.GT_COL_8_4_lamp]) > 0f))
                {
                    this.cbTigerSelectGas.Items.Add(row[Language.GT_COL_Gas_name].ToString());
                }
            }
            // The calibration gas is selected only when its name is in the new list. Otherwise the
            // combo box is left with no selection after the Clear above.
            if (!string.IsNullOrEmpty(this.config.CalibrationGasId))
            {
                int index = this.cbCalibrationGasId.Items.IndexOf(this.config.CalibrationGasId);
                if (index >= 0)
                {
                    this.cbCalibrationGasId.SelectedIndex = index;
                }
            }
            // Selects the select gas remembered by ApplyConfigToGUI. If that name is not in the
            // list, it falls back to TAC. If TAC is also missing, nothing is selected.
            int selectGasIndex = this.cbTigerSelectGas.Items.IndexOf(this._TigerSelectGas);
            if (selectGasIndex >= 0)
            {
                this.cbTigerSelectGas.SelectedIndex = selectGasIndex;
            }
            else
            {
                selectGasIndex = this.cbTigerSelectGas.Items.IndexOf("TAC");
                if (selectGasIndex >= 0)
                {
                    this.cbTigerSelectGas.SelectedIndex = selectGasIndex;
                }
            }
            // Only one of the four picture boxes is shown: pictureBox46 for an 8.4 table and
            // pictureBox28 for any other table.
            if (this._Gastable.is8point4Table())
            {
                this.pictureBox47.Visible = false;
                this.pictureBox29.Visible = false;
                this.pictureBox46.Visible = true;
                this.pictureBox28.Visible = false;
            }
            else
            {
                this.pictureBox47.Visible = false;
                this.pictureBox29.Visible = false;
                this.pictureBox46.Visible = false;
                this.pictureBox28.Visible = true;
            }
        }

        private void buttonGasBrowse_Click(object sender, EventArgs e)
        {
            this.SpecifyAndLoadGastable();
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with one of the three listed
        /// spellings. Null or empty input gives false.
        /// </summary>
        private bool IsSelectGas(string gas)
        {
            if (!string.IsNullOrEmpty(gas) && (((gas.Equals("Benzene") || gas.Equals("Benzol")) || gas.Equals("Benzène"))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds menu A, menu B and the parked list from the slots in config, each with
        /// MaxItemsPerSoftMenu slots. SoftMenuAdd can skip entries, so a list may have fewer items
        /// than slots.
        /// </summary>
        private void PopulateSoftMenus()
        {
            this.lvSoftMenuA.Items.Clear();
            // From firmware 0.8.0, with the selective-mode licence, menu A is fixed to the select
            // item alone and locked against editing.
            if ((this._Instrument.Firmware >= new Version(0, 8, 0)) && this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
            {
                this.SoftMenuAdd(this.lvSoftMenuA, Config.SoftMenuItemSetting.TigerSelect);
                this.lvSoftMenuA.Enabled = false;
            }
            else
            {
                for (int i = 0; i < this.config.MaxItemsPerSoftMenu; i++)
                {
                    this.SoftMenuAdd(this.lvSoftMenuA, this.config.SoftMenuA[i]);
                }
                this.lvSoftMenuA.Enabled = true;
            }
            this.lvSoftMenuB.Items.Clear();
            for (int j = 0; j < this.config.MaxItemsPerSoftMenu; j++)
            {
                // From firmware 0.8.0 a select entry in menu B is dropped. This happens whether or
                // not menu A was fixed above.
                if (((this._Instrument.Firmware < new Version(0, 8, 0)) || (this.config.SoftMenuB[j] != Config.SoftMenuItemSetting.TigerSelect)))
                {
                    this.SoftMenuAdd(this.lvSoftMenuB, this.config.SoftMenuB[j]);
                }
            }
            this.lvSoftMenyPark.Items.Clear();
            // The parked list is rebuilt in config before its slots are read, so it reflects the
            // current A and B contents.
            this.config.BuildParkedMenu();
            for (int k = 0; k < this.config.MaxItemsPerSoftMenu; k++)
            {
                this.SoftMenuAdd(this.lvSoftMenyPark, this.config.SoftMenuPark[k]);
            }
        }

        /// <summary>
        /// Chooses the lamp radio button. The first two lamp settings map to opposite buttons
        /// depending on the loaded table: L8p4or10p0 shows 8.4 with an 8.4 table and 9.8 otherwise,
        /// and L9p8 is the reverse. Any other value leaves the buttons unchanged.
        /// </summary>
        private void SetLampConfig()
        {
            switch (this.config.Lamp)
            {
                case Config.LampSetting.L8p4or10p0:
                    if (this._Gastable.is8point4Table())
                    {
                        this.rbLamp8p4.Checked = true;
                    }
                    else
                    {
                        this.rbLamp9p8.Checked = true;
                    }
                    break;

                case Config.LampSetting.L9p8:
                    if (this._Gastable.is8point4Table())
                    {
                        this.rbLamp9p8.Checked = true;
                    }
                    else
                    {
                        this.rbLamp8p4.Checked = true;
                    }
                    break;

                case Config.LampSetting.L10p6:
                    this.rbLamp10p6.Checked = true;
                    break;

                case Config.LampSetting.L11p7:
                    this.rbLamp11p7.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Stores the serial number and online flag, then decodes settings into config before
        /// refreshing the screen. The decode must happen first, or ApplyConfigToGUI would show the
        /// previous values. The send controls follow the online flag alone.
        /// </summary>
        public void SetConfigBin(string serialNo, bool online, byte[] settings)
        {
            this._Online = online;
            this._SerialNo = serialNo;
            this.ctlHeader.Init(Language.Configuration, this._SerialNo);
            this.sendStripMenuItem.Enabled = this._Online;
            this.buttonSend.Enabled = this._Online;
            this.buttonsend2.Enabled = this._Online;
            this.config.SetBin(settings);
            this.ApplyConfigToGUI();
        }

        /// <summary>
        /// Reuses the serial number and online flag from the earlier overload.
        /// </summary>
        public void SetConfigBin(byte[] settings)
        {
            this.ctlHeader.Init(Language.Configuration, this._SerialNo);
            // Sending stays locked while Init has setup inhibited.
            this.sendStripMenuItem.Enabled = this._Online && !this._Instrument.Status.InhibitSetup;
            this.buttonSend.Enabled = this._Online && !this._Instrument.Status.InhibitSetup;
            this.buttonsend2.Enabled = this._Online && !this._Instrument.Status.InhibitSetup;
            this.config.SetBin(settings);
            this.ApplyConfigToGUI();
        }

        /// <summary>
        /// Remembers which list the drag started in, so DragDrop can tell a reorder within one list
        /// from a move between lists. The drag data is the source list's selected-item collection.
        /// </summary>
        private void SoftMenu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView view = (ListView) sender;
            this.lvDDSource = view;
            view.DoDragDrop(view.SelectedItems, DragDropEffects.Move);
        }

        /// <summary>
        /// Handles a drop on any soft-menu list. Items dropped on another list are moved there as
        /// clones, and the originals are removed from the source. Items dropped on the same list
        /// are reordered.
        /// </summary>
        private void SoftMenu_DragDrop(object sender, DragEventArgs e)
        {
            if (sender != this.lvDDSource)
            {
                // A target list accepts items only while it has fewer than MaxItemsPerSoftMenu
                // items. The parked list accepts items regardless of its count.
                if (((ListView) sender).Items.Count < this.config.MaxItemsPerSoftMenu || (sender == this.lvSoftMenyPark))
                {
                    ListViewItem[] draggedItems;
                    int index;
                    Point point = ((ListView) sender).PointToClient(new Point(e.X, e.Y));
                    ListViewItem itemAt = ((ListView) sender).GetItemAt(point.X, point.Y);
                    // Dropped onto empty space, the items are appended to the end of the target
                    // list.
                    if (itemAt == null)
                    {
                        for (index = 0; index < this.lvDDSource.SelectedItems.Count; index++)
                        {
                            ListViewItem item = (ListViewItem) this.lvDDSource.SelectedItems[index].Clone();
                            ((ListView) sender).Items.Insert(((ListView) sender).Items.Count, item);
                            this.lvDDSource.Items.Remove(this.lvDDSource.SelectedItems[index]);
                        }
                        this.ClearLVHighlight((ListView) sender);
                    }
                    else
                    {
                        // The dragged items are copied into an array first, because removing items
                        // from the source changes its SelectedItems collection during the loop.
                        int targetIndex = itemAt.Index;
                        draggedItems = new ListViewItem[this.lvDDSource.SelectedItems.Count];
                        for (index = 0; index < this.lvDDSource.SelectedItems.Count; index++)
                        {
                            draggedItems[index] = this.lvDDSource.SelectedItems[index];
                        }
                        for (index = 0; index < this.lvDDSource.SelectedItems.Count; index++)
                        {
                            int insertIndex;
                            ListViewItem draggedItem = draggedItems[index];
                            // The dragged item's index in its own list is compared with the index
                            // of the item under the cursor. If the dragged index is lower, the
                            // clone is inserted after the target; otherwise it is inserted at the
                            // target position.
                            if (draggedItem.Index < targetIndex)
                            {
                                insertIndex = targetIndex + 1;
                            }
                            else
                            {
                                insertIndex = targetIndex;
                            }
                            ListViewItem clone = (ListViewItem) draggedItem.Clone();
                            ((ListView) sender).Items.Insert(insertIndex, clone);
                            this.lvDDSource.Items.Remove(draggedItem);
                        }
                        this.ClearLVHighlight((ListView) sender);
                    }
                }
            }
            else if (((ListView) sender).SelectedItems.Count != 0)
            {
                // Same-list reorder: this is reached only when the drop lands on the list the drag
                // started from and that list has a selection.
                Point point = ((ListView) sender).PointToClient(new Point(e.X, e.Y));
                ListViewItem itemAt = ((ListView) sender).GetItemAt(point.X, point.Y);
                if (itemAt == null)
                {
                    for (int i = 0; i < this.lvDDSource.SelectedItems.Count; i++)
                    {
                        ListViewItem item = (ListViewItem) this.lvDDSource.SelectedItems[i].Clone();
                        // The original goes before its clone comes in: under Mono the clone comes
                        // selected and takes the selection over, so it would be the one removed.
                        this.lvDDSource.Items.Remove(this.lvDDSource.SelectedItems[i]);
                        ((ListView) sender).Items.Insert(((ListView) sender).Items.Count, item);
                    }
                    this.ClearLVHighlight((ListView) sender);
                }
                else
                {
                    // Example of a move within one list: an item at 1 dropped on 3 is cloned in at
                    // 4, the original is then removed, and the clone ends at 3, just after the old
                    // target. An item at 4 dropped on 1 is cloned in at 1 and ends before the
                    // target.
                    int targetIndex = itemAt.Index;
                    ListViewItem[] draggedItems = new ListViewItem[((ListView) sender).SelectedItems.Count];
                    for (int j = 0; j < ((ListView) sender).SelectedItems.Count; j++)
                    {
                        draggedItems[j] = ((ListView) sender).SelectedItems[j];
                    }
                    for (int k = 0; k < ((ListView) sender).SelectedItems.Count; k++)
                    {
                        int insertIndex;
                        ListViewItem draggedItem = draggedItems[k];
                        // Dropping an item on itself returns at once, with no change and without
                        // clearing the hover highlight.
                        if (targetIndex == draggedItem.Index)
                        {
                            return;
                        }
                        if (draggedItem.Index < targetIndex)
                        {
                            insertIndex = targetIndex + 1;
                        }
                        else
                        {
                            insertIndex = targetIndex;
                        }
                        ListViewItem clone = (ListViewItem) draggedItem.Clone();
                        ((ListView) sender).Items.Insert(insertIndex, clone);
                        ((ListView) sender).Items.Remove(draggedItem);
                    }
                    this.ClearLVHighlight((ListView) sender);
                }
            }
        }

        /// <summary>
        /// Allows a move only when the data offers the nested ListView selected-item collection
        /// type by its full name, which is what SoftMenu_ItemDrag passes.
        /// </summary>
        private void SoftMenu_DragEnter(object sender, DragEventArgs e)
        {
            for (int i = 0; i < e.Data.GetFormats().Length; i++)
            {
                if (e.Data.GetFormats()[i].Equals("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// Highlights the item under the cursor while dragging. Slot 0 of hoverItem and
        /// savedHoverIndex belongs to menu A, and slot 1 is shared by every other list.
        /// </summary>
        private void SoftMenu_DragOver(object sender, DragEventArgs e)
        {
            int index = 0;
            ListView view = (ListView) sender;
            if (view.Name != "lvSoftMenuA")
            {
                index = 1;
            }
            Point point = new Point(0, 0);
            point.X = e.X;
            point.Y = e.Y;
            point = view.PointToClient(point);
            this.hoverItem[index] = view.GetItemAt(point.X, point.Y);
            e.Effect = DragDropEffects.Move;
            point.X = e.X;
            point.Y = e.Y;
            point = view.PointToClient(point);
            this.hoverItem[index] = view.GetItemAt(point.X, point.Y);
            // The list is redrawn only when the cursor moves onto a different item than the one
            // last highlighted in that slot. This avoids repainting on every mouse move.
            if ((this.hoverItem[index] != null) && (this.savedHoverIndex[index] != this.hoverItem[index].Index))
            {
                view.BeginUpdate();
                this.ClearLVHighlight(view);
                this.hoverItem[index].BackColor = Color.DarkBlue;
                this.hoverItem[index].ForeColor = Color.White;
                view.EndUpdate();
                this.savedHoverIndex[index] = this.hoverItem[index].Index;
            }
        }

        private void sendStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SendToInstrument();
        }

        /// <summary>
        /// Adds one list item for a soft-menu setting, with its localized text, an image key and
        /// the setting in Tag so the setting can be read back from the item. Licence- or
        /// firmware-gated settings, and values not listed, add nothing.
        /// </summary>
        private void SoftMenuAdd(ListView lv, Config.SoftMenuItemSetting val)
        {
            switch (val)
            {
                case Config.SoftMenuItemSetting.OnOff:
                    lv.Items.Add("On/Off", "OnOff.png").Tag = Config.SoftMenuItemSetting.OnOff;
                    return;

                case Config.SoftMenuItemSetting.Information:
                    lv.Items.Add(Language.SK_Information, "Info.png").Tag = Config.SoftMenuItemSetting.Information;
                    return;

                // Zone is offered when any one of the logging, multiple-logging or auto-log-start
                // features is licensed.
                case Config.SoftMenuItemSetting.Zone:
                    if ((this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.logging) || this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.multiplelogging)) || this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.autologstart))
                    {
                        lv.Items.Add(Language.SK_Zone, "Zones.png").Tag = Config.SoftMenuItemSetting.Zone;
                    }
                    return;

                case Config.SoftMenuItemSetting.HealthSafety:
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.fastsafe))
                    {
                        lv.Items.Add(Language.SK_Health_Safety, "App.png").Tag = Config.SoftMenuItemSetting.HealthSafety;
                    }
                    return;

                case Config.SoftMenuItemSetting.Gas:
                    lv.Items.Add(Language.SK_Gas, "Gas.png").Tag = Config.SoftMenuItemSetting.Gas;
                    return;

                case Config.SoftMenuItemSetting.Sleep:
                    lv.Items.Add(Language.SK_Sleep, "Sleep.png").Tag = Config.SoftMenuItemSetting.Sleep;
                    return;

                case Config.SoftMenuItemSetting.Zero:
                    lv.Items.Add(Language.SK_Zero, "Zero.png").Tag = Config.SoftMenuItemSetting.Zero;
                    return;

                case Config.SoftMenuItemSetting.Datalog:
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.logging) || this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.autologstart))
                    {
                        lv.Items.Add(Language.SK_Datalog, "Datalog.png").Tag = Config.SoftMenuItemSetting.Datalog;
                    }
                    return;

                case Config.SoftMenuItemSetting.Options:
                    lv.Items.Add(Language.SK_Options, "Adjust.png").Tag = Config.SoftMenuItemSetting.Options;
                    return;

                case Config.SoftMenuItemSetting.Multilog:
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.logging) || this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.multiplelogging))
                    {
                        lv.Items.Add(Language.SK_Multilog, "Multilog.png").Tag = Config.SoftMenuItemSetting.Multilog;
                    }
                    return;

                case Config.SoftMenuItemSetting.PeakHold:
                    lv.Items.Add(Language.SK_Peak_Hold, "PeakHold.png").Tag = Config.SoftMenuItemSetting.PeakHold;
                    return;

                case Config.SoftMenuItemSetting.Average:
                    lv.Items.Add(Language.SK_Average, "Average.png").Tag = Config.SoftMenuItemSetting.Average;
                    return;

                case Config.SoftMenuItemSetting.TigerSelect:
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
                    {
                        lv.Items.Add(Language.SK_Tiger_Select, "Small_draeger.PNG").Tag = Config.SoftMenuItemSetting.TigerSelect;
                    }
                    return;

                case Config.SoftMenuItemSetting.StealthMode:
                    lv.Items.Add(Language.SK_Stealth_Mode, "stealth.png").Tag = Config.SoftMenuItemSetting.StealthMode;
                    return;

                case Config.SoftMenuItemSetting.TacMode:
                    if (this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
                    {
                        lv.Items.Add(Language.SK_TAC_Mode, "Small_TAC.png").Tag = Config.SoftMenuItemSetting.TacMode;
                    }
                    return;

                case Config.SoftMenuItemSetting.Cal:
                    // Cal needs both firmware 0.8.3 or later and the selective-mode licence.
                    if ((this._Instrument.Firmware >= new Version(0, 8, 3)) && this._Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
                    {
                        lv.Items.Add(Language.SK_Cal, "Small_CAL.png").Tag = Config.SoftMenuItemSetting.Cal;
                    }
                    return;
            }
        }

        /// <summary>
        /// Enables or disables the calibration inputs together. A snapshot always forces them
        /// disabled.
        /// </summary>
        private void UpdateCalibrationControls(bool enable)
        {
            if (this._isSnaphot)
            {
                enable = false;
            }
            this.udCalibrationSPAN1.Enabled = enable;
            this.udCalibrationSPAN2.Enabled = enable;
            this.udCalibrationRH.Enabled = enable;
            this.udCalibrationTEMP.Enabled = enable;
            this.udCalibrationPRES.Enabled = enable;
            this.cbCalibrationSPAN2Enabled.Enabled = enable;
            this.cbZeroOnCanister.Enabled = enable;
            // When enabled, the SPAN2 up-down also follows its checkbox, so it stays disabled
            // while SPAN2 is switched off.
            if (enable)
            {
                this.udCalibrationSPAN2.Enabled = this.cbCalibrationSPAN2Enabled.Checked;
            }
            else
            {
                this.udCalibrationSPAN2.Enabled = false;
            }
        }

        /// <summary>
        /// If the user clears the text box, the current Value is written back as a whole number.
        /// This runs before validation, so the field is never left blank.
        /// </summary>
        private void udReadingIntervalMinutes_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.udReadingIntervalMinutes.Text))
            {
                this.udReadingIntervalMinutes.Text = this.udReadingIntervalMinutes.Value.ToString("F0");
            }
            this.ValidateReadingInterval();
        }

        private void udReadingIntervalMinutes_ValueChanged(object sender, EventArgs e)
        {
            this.ValidateReadingInterval();
        }

        private void udReadingIntervalSeconds_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.udReadingIntervalSeconds.Text))
            {
                this.udReadingIntervalSeconds.Text = this.udReadingIntervalSeconds.Value.ToString("F0");
            }
            this.ValidateReadingInterval();
        }

        private void udReadingIntervalSeconds_ValueChanged(object sender, EventArgs e)
        {
            this.ValidateReadingInterval();
        }

        /// <summary>
        /// Enforces the reading-interval rules after any change to the minutes or seconds. A total
        /// of zero becomes one second, and sleeping between readings is only allowed from 120
        /// seconds.
        /// </summary>
        private void ValidateReadingInterval()
        {
            int totalSeconds = ((int) (this.udReadingIntervalMinutes.Value * 60M)) + ((int) this.udReadingIntervalSeconds.Value);
            // Setting seconds to 1 raises ValueChanged, which runs this check again with a total
            // of 1.
            if (totalSeconds == 0)
            {
                this.udReadingIntervalSeconds.Value = 1M;
            }
            // For example, 1 minute 30 seconds is 90 seconds, so the sleep checkbox is unchecked
            // and disabled. At 2 minutes 0 seconds it is enabled again, but it stays unchecked.
            if (totalSeconds < 120)
            {
                this.cbSleepBetweenReadings.Checked = false;
                this.cbSleepBetweenReadings.Enabled = false;
            }
            else
            {
                this.cbSleepBetweenReadings.Enabled = true;
            }
        }

        /// <summary>
        /// Lets the user pick a gas table file, starting in the instrument's own folder with .isg
        /// files listed first. The table is loaded only when the dialog returns OK, and the dialog
        /// is disposed either way.
        /// </summary>
        private void SpecifyAndLoadGastable()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Path.Combine(Configuration.Folders._InstrumentsRoot, this._Instrument.SerialNo);
            dialog.Filter = Language.Gas_Table_Files + " (*.isg)|*.isg| " + Language.All_Files + " (*.*)|*.*";
            dialog.Title = Language.Open_File;
            dialog.CheckFileExists = true;
            dialog.Multiselect = false;
            if (dialog.ShowDialog(Global.Main) == DialogResult.OK)
            {
                this.LoadGastable(dialog.FileName);
            }
            dialog.Dispose();
        }
    }
}
