/*
 * Wires up the configuration panel for an instrument: it converts gas-table cells to numbers,
 * keeps the calibration, logging, units and selective-mode controls in step with the user's
 * choices, and sends the settings to the device. Each radio, checkbox and field handler calls a
 * small set of helpers that recompute enabled or visible states. These are
 * UpdateCalibrationDetails, SetLogModeControls, SetUnitsLabels and SetSoftMenuEnable.
 * ApplyFeatureMask hides or disables controls by licence features and firmware version, and
 * EnableControls turns most inputs on or off together. Sending goes from ApplyGUIToConfig to
 * CheckCalibrationLimit to an asynchronous config write, and the GUI stays locked until the
 * completion callback runs on the UI thread.
 */
using Configuration;
using System;
using System.Data;
using System.Windows.Forms;
using log4net;
using System.Text;

namespace Tiger
{
    public partial class CtlConfig : UserControl
    {
        #region CONVERSION METHODS

        /// <summary>
        /// Turns a gas-table cell into a double. Only double, float, int and string are converted;
        /// any other type, including null, gives 0. A string that fails Double.TryParse (which uses
        /// the current culture) also gives 0, so "abc" and "" both come back as 0 rather than
        /// throwing.
        /// </summary>
        private double GetObjectAsDouble(object val)
        {
            double ret = 0;
            if (val is Double)
            {
                ret = (double)val;
            }
            else if (val is System.Single)
            {
                ret = (System.Single)val;
            }
            else if (val is int)
            {
                ret = (int)val;
            }
            else if (val is string)
            {
                if (!Double.TryParse((string)val, out ret))
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Looks up the response factor for a gas under the selected lamp radio. It reads the first
        /// row whose gas-name column equals the given name. The result is 0 when the table is
        /// missing, invalid or empty, when no row matches, when no lamp radio is checked, or when
        /// reading the cell throws. Callers treat 0 as "no factor".
        /// </summary>
        private double GetResponseFactor(string gasname)
        {
            double retval = 0;
            if (_Gastable != null && _Gastable.DataTable != null && _Gastable.Valid && _Gastable.DataTable.Rows.Count > 0)
            {
                // DataTable.Select filter syntax escapes a single quote by doubling it, so a name
                // such as O'Brien becomes O''Brien inside the quoted literal.
                string quotedGasname = gasname.Replace("'", "''");
                DataRow[] rows = _Gastable.DataTable.Select("[" + Language.GT_COL_Gas_name + "] = '" + quotedGasname + "'");
                if (rows.Length > 0)
                {
                    try
                    {
                        // When the table reports itself as an 8.4 table, the 8.4 and 9.8 radios
                        // read their own columns. Otherwise the two columns are read crosswise:
                        // 8.4 reads the 9.8 column and 9.8 reads the 8.4 column. The 10.6 and 11.7
                        // radios always read their own columns.
                        if (rbLamp8p4.Checked)
                        {
                            if (_Gastable.is8point4Table())
                            {
                                retval = GetObjectAsDouble(rows[0][Language.GT_COL_8_4_lamp]);
                            }
                            else
                            {
                                retval = GetObjectAsDouble(rows[0][Language.GT_COL_9_8_lamp]);
                            }
                        }
                        else if (rbLamp9p8.Checked)
                        {
                            if (_Gastable.is8point4Table())
                            {
                                retval = GetObjectAsDouble(rows[0][Language.GT_COL_9_8_lamp]);
                            }
                            else
                            {
                                retval = GetObjectAsDouble(rows[0][Language.GT_COL_8_4_lamp]);
                            }
                        }
                        else if (rbLamp10p6.Checked)
                        {
                            retval = GetObjectAsDouble(rows[0][Language.GT_COL_10_6_lamp]);
                        }
                        else if (rbLamp11p7.Checked)
                        {
                            retval = GetObjectAsDouble(rows[0][Language.GT_COL_11_7_lamp]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any lookup failure, such as a missing column, is logged and turned into
                        // a 0 factor instead of propagating to the UI handler.
                        log.Error("Lamp response ", ex);
                        retval = 0;
                    }
                }
            }

            return retval;
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Refreshes the calibration section after the gas or lamp changes. A positive response
        /// factor for the chosen gas is what makes twoSpans true, and that flag is passed to
        /// UpdateCalibrationControls. The SPAN ranges are re-applied each time. NumericUpDown
        /// clamps its Value into a new Minimum/Maximum, so a SPAN1 of 3000 drops to 1100 on
        /// firmware up to 0.4.20.
        /// </summary>
        private void UpdateCalibrationDetails()
        {
            labelCalibrationGasId.Text = cbCalibrationGasId.Text;
            bool twoSpans = false;
            twoSpans = GetResponseFactor(cbCalibrationGasId.Text) > 0;

            decimal max = 0;
            decimal min = 0;
            decimal span2max = 0;
            decimal span2min = 0;
            // Version comparison is component-wise. 0.4.21 and 0.5.0 get the 5500 ceiling, while
            // 0.4.20 itself still gets 1100.
            if (_Instrument.Firmware > new Version(0, 4, 20))
            {
                max = 5500;
            }
            else
            {
                max = 1100;
            }
            min = 1;
            span2min = 900;
            span2max = 11000;
            udCalibrationSPAN1.Maximum = max;
            udCalibrationSPAN1.Minimum = min;
            udCalibrationSPAN2.Maximum = span2max;
            udCalibrationSPAN2.Minimum = span2min;
            UpdateCalibrationControls(twoSpans);
        }

        private void cbCalibrationGasId_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        /// <summary>
        /// Returns true when sending may proceed. Each enabled span is divided by the response
        /// factor, and a quotient above 10000 triggers a warning. For example, SPAN1 5500 with
        /// factor 0.5 gives 11000 and warns, while factor 1.0 gives 5500 and passes. With a factor
        /// of 0 no check is made; a negative factor can never exceed the limit.
        /// </summary>
        private bool CheckCalibrationLimit()
        {
            bool retval = true;
            log.Debug("CheckCalibrationLimit gas:" + config.CalibrationGasId);
            double rf = GetResponseFactor(config.CalibrationGasId);
            if (rf != 0)
            {
                if ((double)udCalibrationSPAN1.Value / rf > 10000)
                {
                    retval = false;
                }
                if (cbCalibrationSPAN2Enabled.Checked)
                {
                    if ((double)udCalibrationSPAN2.Value / rf > 10000)
                    {
                        retval = false;
                    }
                }
            }
            // The user can still accept the over-range warning: OK lets the send go ahead, and
            // Cancel aborts it.
            if (!retval)
            {
                retval = (DialogResult.OK == CubMessageBox.Show(this, "This may result in the PID sensor over ranging within the custom calibration resulting in an invalid calibration",
                    "WARNING: The gas concentrations entered in SPAN 1 and/or SPAN 2 are too high", MessageBoxButtons.OKCancel,true));
            }
            return retval;
        }

        /// <summary>
        /// ApplyGUIToConfig runs first because CheckCalibrationLimit reads the gas id from config
        /// rather than from the combo box. If the limit check is declined, nothing is subscribed or
        /// sent and the GUI stays unlocked.
        /// </summary>
        private void SendToInstrument()
        {
            log.Debug("SendToInstrument");
            ApplyGUIToConfig();
            log.Debug("GUI read back OK");
            if (!CheckCalibrationLimit())
            {
                return;
            }
            log.Debug("Calibration check done OK");
            // The handler is attached before the write starts so that the completion is caught
            // even if it is raised during ConfigWriteBegin. The completion handler detaches it
            // again, so repeated sends do not stack handlers.
            _Instrument.ConfigWriteCompleted += new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);
                _Instrument.ConfigWriteBegin();
            Global.FormMain.LockGUI();
        }

        /// <summary>
        /// The completion may arrive on a non-UI thread. In that case the handler re-invokes itself
        /// on the control's thread and does nothing more on the original thread, so the unlock,
        /// unsubscribe and message box all run on the UI thread.
        /// </summary>
        void _Instrument_ConfigWriteCompleted(object sender, CommandCompletedArgs args)
        {
            log.Debug("ConfigWriteCompleted callback");
            if (this.InvokeRequired)
            {
                this.Invoke(new CommandCompletedHandler(_Instrument_ConfigWriteCompleted), new object[] { sender, args });
            }
            else
            {
                Global.FormMain.UnlockGUI();
                // A new delegate over the same target and method compares equal, so this removes
                // the instance that SendToInstrument added.
                _Instrument.ConfigWriteCompleted -= new CommandCompletedHandler(_Instrument_ConfigWriteCompleted);
                // Only a negative result code counts as failure; zero or positive completes
                // silently.
                if (args.ResultCode < 0)
                {
                    CubMessageBox.Show(Language.Failed_to_send_config_to_instrument);
                }
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            SendToInstrument();
        }

        private void rbLamp8p4_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp9p8_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp10p6_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbLamp11p7_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void cbCalibrationSPAN2Enabled_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCalibrationDetails();
        }

        private void rbNormalLog_CheckedChanged(object sender, EventArgs e)
        {
            SetLogModeControls();
        }

        private void rbEventLog_CheckedChanged(object sender, EventArgs e)
        {
            SetLogModeControls();
        }

        /// <summary>
        /// Enables the inputs that belong to the checked logging mode: interval for normal,
        /// threshold for event, and average/period for datalog plus. If none of the three radios is
        /// checked, no control changes.
        /// </summary>
        private void SetLogModeControls()
        {
            if (rbNormalLog.Checked)
            {
                udReadingIntervalMinutes.Enabled = true;
                udReadingIntervalSeconds.Enabled = true;
                // ValidateReadingInterval is called only in normal mode, after the interval fields
                // are enabled.
                ValidateReadingInterval();
                udEventThreshold.Enabled = false;
                udDataLogPlusAvg.Enabled = false;
                udDataLogPlusPeriod.Enabled = false;
            }
            else if (rbEventLog.Checked)
            {
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                udEventThreshold.Enabled = true;
                udDataLogPlusAvg.Enabled = false;
                udDataLogPlusPeriod.Enabled = false;
            }
            else if (rbDataLogPlus.Checked)
            {
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;
                cbSleepBetweenReadings.Enabled = false;
                udEventThreshold.Enabled = false;
                udDataLogPlusAvg.Enabled = true;
                udDataLogPlusPeriod.Enabled = true;
            }
        }

        private void rbUnitsPPM_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitsLabels();
        }

        private void rbUnitsPPB_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitsLabels();
        }

        private void rbUnitsMGPM3_CheckedChanged(object sender, EventArgs e)
        {
            SetUnitsLabels();
        }

        /// <summary>
        /// Sets the unit suffix on the event threshold label from the checked units radio. If no
        /// units radio is checked, the label keeps its previous text.
        /// </summary>
        private void SetUnitsLabels()
        {
            if (rbUnitsPPM.Checked)
            {
                lblEventLogUnits.Text = "ppm";
            }
            else if (rbUnitsPPB.Checked)
            {
                lblEventLogUnits.Text = "ppb";
            }
            else if (rbUnitsMGPM3.Checked)
            {
                lblEventLogUnits.Text = "mg/cu m";
            }
            else if (rbUnitsUGPM3.Checked)
            {
                lblEventLogUnits.Text = "µg/cu m";
            }
        }

        /// <summary>
        /// Only the checking of user clock sync acts here: it clears automatic sync and lets the
        /// user edit date and time. Unchecking leaves the other controls as they were.
        /// </summary>
        void cbClockSyncUser_CheckedChanged(object sender, EventArgs e)
        {
            if (cbClockSyncUser.Checked)
            {
                cbClockSync.Checked = false;
                dtpDate.Enabled = true;
                dtpTime.Enabled = true;
            }
        }

        #endregion 


        /// <summary>
        /// Applies licence features and firmware version to the visibility and enabled state of
        /// menu sections. Soft menus are repopulated first. Each later block sets both branches
        /// explicitly, so calling this again after a licence change brings the controls back to a
        /// consistent state.
        /// </summary>
        public void ApplyFeatureMask()
        {
            PopulateSoftMenus();

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.DatabaseLogPlus))
            {
                ShowDatalogPlus(true);
            }
            else
            {
                ShowDatalogPlus(false);
            }

            // Start of THIS MENU ->UNITS
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.CalibrationWithMultipleGases))
            {
                rbUnitsPPB.Visible = true;
                pictureBox10.Visible = true;
                rbUnitsUGPM3.Visible = true;
                pictureBox43.Visible = true;
            }
            else
            {
                // Before the ppb and µg/m³ options are hidden, a selection of either is moved to
                // its ppm or mg/m³ counterpart. The label is then refreshed, so a hidden radio is
                // never the active unit.
                if (rbUnitsPPB.Checked)
                {
                    rbUnitsPPM.Checked = true;
                    SetUnitsLabels();
                }
                if (rbUnitsUGPM3.Checked)
                {
                    rbUnitsMGPM3.Checked = true;
                    SetUnitsLabels();
                }
                rbUnitsPPB.Visible = false;
                rbUnitsUGPM3.Visible = false;
                pictureBox10.Visible = false;
                pictureBox43.Visible = false;
            }	// Start of THIS MENU-> SELECTIVE MODE

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
            {
                cbTigerSelectGas.Enabled = true;
                udTigerSelectSpan.Enabled = true;
                cbTigerSelectSTEL.Enabled = true;
                // Firmware from 0.8.0 on enables these radios; older firmware shows the items that
                // depend on "< 0.8.0" instead.
                rbSelAdv.Enabled = _Instrument.Firmware >= new Version(0, 8, 0);
                rbSelAsk.Enabled = _Instrument.Firmware >= new Version(0, 8, 0);
                rbSelBasic.Enabled = _Instrument.Firmware >= new Version(0, 8, 0);

                pictureBox42.Visible = _Instrument.Firmware < new Version(0, 8, 0);
                cbTigerSelectSTEL.Visible = _Instrument.Firmware < new Version(0, 8, 0);
                rbDegC.Enabled = true;
                rbDegF.Enabled = true;
                pictureBox30.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                pictureBox31.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                rbLamp10p6.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
                rbLamp11p7.Visible = (_Instrument.Firmware < new Version(0, 8, 0));
            }
            else
            {
                cbTigerSelectGas.Enabled = false;
                udTigerSelectSpan.Enabled = false;
                // Without selective mode, the STEL box is unchecked as well as disabled, so a
                // stale checked value is not applied later.
                cbTigerSelectSTEL.Checked = false;
                cbTigerSelectSTEL.Enabled = false;
                rbSelAdv.Enabled = false;
                rbSelAsk.Enabled = false;
                rbSelBasic.Enabled = false;
                rbDegC.Enabled = false;
                rbDegF.Enabled = false;
                pictureBox30.Visible = true;
                pictureBox31.Visible = true;
                rbLamp10p6.Visible = true;
                rbLamp11p7.Visible = true;
            }

            // The TWA/STEL group is usable with either licence feature, but only while the
            // advanced section is expanded.
            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.TWAandSTEL) ||
                _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.SelectiveMode))
            {

                gbTWASTEL.Enabled = _showingAdvanced;
            }
            else
            {
                gbTWASTEL.Enabled = false;
            }

            // Start of THIS MENU -> AUTOLOGGING

            if (_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.Datalog) || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.EventLog)
                || _Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.AlarmLatching))
            {
                cbAutoStartLog.Enabled = true;
                udReadingIntervalMinutes.Enabled = true;
                udReadingIntervalSeconds.Enabled = true;

                rbEventLog.Enabled = true;
                rbNormalLog.Enabled = true;

                // The interval fields are enabled just above and then SetLogModeControls disables
                // them again for event or datalog-plus mode. This call must stay after those
                // assignments.
                SetLogModeControls();
            }
            else
            {
                cbAutoStartLog.Checked = false;
                cbAutoStartLog.Enabled = false;
                udReadingIntervalMinutes.Enabled = false;
                udReadingIntervalSeconds.Enabled = false;

                rbEventLog.Enabled = false;
                rbNormalLog.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the panel as showing a snapshot and disables the editable controls.
        /// </summary>
        internal void SetSnapShot()
        {
            _isSnaphot = true;
            EnableControls(false);
        }

        /// <summary>
        /// Shows or hides every control of the datalog-plus mode together, including its radio and
        /// labels.
        /// </summary>
        void ShowDatalogPlus(bool show)
        {
            udDataLogPlusAvg.Visible = show;
            udDataLogPlusPeriod.Visible = show;
            rbDataLogPlus.Visible = show;
            lblDLPAverage.Visible = show;
            lblDLPReadings.Visible = show;
        }




        /// <summary>
        /// Switches most inputs on or off as a group. The zone grid stays enabled in both cases,
        /// and only its ReadOnly follows the flag. The zero tracking value field is always disabled
        /// here, and the main send button is also hidden when disabling.
        /// </summary>
        void EnableControls(bool enable)
        {
            udDataLogPlusAvg.Enabled = enable;
            udDataLogPlusPeriod.Enabled = enable;
            rbDataLogPlus.Enabled = enable;

            dtpDate.Enabled = enable;
            dtpTime.Enabled = enable;
            cbCalibrationGasId.Enabled = enable;
            cbCalibrationSPAN2Enabled.Enabled = enable;
            cbZeroOnCanister.Enabled = enable;
            cbClockSync.Enabled = enable;
            cbClockSyncUser.Enabled = enable;
            cbLock.Enabled = enable;
            cbSleepOnComms.Enabled = enable;
            cbSleepBetweenReadings.Enabled = enable;
            cbSoundOnAlarm.Enabled = enable;
            cbSoundOnKey.Enabled = enable;
            cbSoundOnThreshold.Enabled = enable;
            cbZeroOnPower.Enabled = enable;
            buttonGasBrowse.Enabled = enable;
            buttonSend.Enabled = enable;
            buttonsend2.Enabled = enable;
            buttonSend.Visible = enable;
            gvZones.Enabled = true;
            gvZones.ReadOnly = !enable;
            lvSoftMenuA.Enabled = enable;
            lvSoftMenuB.Enabled = enable;
            lvSoftMenyPark.Enabled = enable;
            rbBacklightAmbient.Enabled = enable;
            rbBacklightOff.Enabled = enable;
            rbBacklightOn.Enabled = enable;
            rbBacklightTimed.Enabled = enable;
            rbEH40.Enabled = enable;
            rbEventLog.Enabled = enable;
            rbLamp9p8.Enabled = enable;
            rbLamp10p6.Enabled = enable;
            rbLamp11p7.Enabled = enable;
            rbLamp8p4.Enabled = enable;
            rbLogFullAlarm.Enabled = enable;
            rbLogFullOverwrite.Enabled = enable; ;
            rbNIOSH.Enabled = enable;
            rbNormalLog.Enabled = enable;
            rbOSHA.Enabled = enable;
            rbTimeFormat12h.Enabled = enable;
            rbTimeFormat24h.Enabled = enable;
            rbUnitsMGPM3.Enabled = enable;
            rbUnitsPPB.Enabled = enable;
            rbUnitsPPM.Enabled = enable;
            rbVibrateOff.Enabled = enable;
            rbVibrateOn.Enabled = enable;
            rbZeroOff.Enabled = enable;
            rbZeroTracking.Enabled = enable;
            sendStripMenuItem.Enabled = enable;
            udBacklightTimer.Enabled = enable;
            tbStartupText.Enabled = enable;
            trackBarSoundVolume.Enabled = enable;
            udCalibrationPRES.Enabled = enable;
            udCalibrationRH.Enabled = enable;
            udCalibrationSPAN1.Enabled = enable;
            udCalibrationSPAN2.Enabled = enable;
            udCalibrationTEMP.Enabled = enable;
            udEventThreshold.Enabled = enable;
            udReadingIntervalMinutes.Enabled = enable;
            udReadingIntervalSeconds.Enabled = enable;
            udZeroTrackingValue.Enabled = false;
            cbAlarmLatch.Enabled = enable;
            cbTigerSelectGas.Enabled = enable;
            udTigerSelectSpan.Enabled = enable;
            rbSelAdv.Enabled = enable;
            rbSelAsk.Enabled = enable;
            rbSelBasic.Enabled = enable;
            // This runs after lvSoftMenuB and lvSoftMenyPark were set from the flag a few lines
            // earlier, and it overrides them. With basic selective mode checked, those two lists
            // stay disabled even when enable is true.
            SetSoftMenuEnable(enable && !(rbSelBasic.Checked));
            cbTigerSelectSTEL.Enabled = enable;
            udSTELTime.Enabled = enable;
            udTWATime.Enabled = enable;
            rbAGW.Enabled = enable;
            rbVME.Enabled = enable;
            cbAutoStartLog.Enabled = enable;
        }

        #region case1502
        private void gbTWASTEL_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Strips every character outside the range from space to 'z' (0x20 to 0x7A). This drops
        /// control characters, non-ASCII letters and '{', '|', '}', '~'. For example, "Ab{c"
        /// becomes "Abc".
        /// </summary>
        private void tbStartupText_TextChanged(object sender, EventArgs e)
        {
            // CASE1530
            if (_checkingStartup)
            {
                return;
            }

            _checkingStartup = true;

            StringBuilder sb = new StringBuilder();
            bool changed = false;
            for (int i = 0; i < tbStartupText.Text.Length; i++)
            {
                if (tbStartupText.Text[i] >= ' ' && tbStartupText.Text[i] <= 'z')
                {
                    sb.Append(tbStartupText.Text[i]);
                }
                else
                {
                    changed = true;
                }
            }
            tbStartupText.Text = sb.ToString();

            // The caret is moved to the end only when characters were removed, so that the
            // reassigned text does not leave it somewhere unexpected.
            if (changed)
            {
                tbStartupText.SelectionStart = tbStartupText.Text.Length;
                tbStartupText.SelectionLength = 0;
            }

            _checkingStartup = false;
        }
        #endregion

        #region Selective Mode
        void rbDataLogPlus_CheckedChanged(object sender, EventArgs e)
        {
            SetLogModeControls();
        }

        /// <summary>
        /// The Leave handlers in this block all follow the same pattern. If the user clears a
        /// numeric box, its text is restored from the control's current Value with no decimals, so
        /// a Value of 30 shows "30" again instead of an empty field.
        /// </summary>
        private void udBacklightTimer_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udBacklightTimer.Text))
            {
                udBacklightTimer.Text = udBacklightTimer.Value.ToString("F0");
            }
        }

        private void udTigerSelectSpan_ValueChanged(object sender, EventArgs e)
        {
        }

        private void udTigerSelectSpan_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udTigerSelectSpan.Text))
            {
                udTigerSelectSpan.Text = udTigerSelectSpan.Value.ToString("F0");
            }
        }

        private void udEventThreshold_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udEventThreshold.Text))
            {
                udEventThreshold.Text = udEventThreshold.Value.ToString("F0");
            }
        }

        private void udDataLogPlusPeriod_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udDataLogPlusPeriod.Text))
            {
                udDataLogPlusPeriod.Text = udDataLogPlusPeriod.Value.ToString("F0");
            }
        }

        private void udDataLogPlusAvg_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udDataLogPlusAvg.Text))
            {
                udDataLogPlusAvg.Text = udDataLogPlusAvg.Value.ToString("F0");
            }
        }

        private void udCalibrationSPAN1_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udCalibrationSPAN1.Text))
            {
                udCalibrationSPAN1.Text = udCalibrationSPAN1.Value.ToString("F0");
            }
        }
        private void udCalibrationSPAN2_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udCalibrationSPAN2.Text))
            {
                udCalibrationSPAN2.Text = udCalibrationSPAN2.Value.ToString("F0");
            }
        }

        private void udTWATime_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udTWATime.Text))
            {
                udTWATime.Text = udTWATime.Value.ToString("F0");
            }
        }
        private void udSTELTime_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(udSTELTime.Text))
            {
                udSTELTime.Text = udSTELTime.Value.ToString("F0");
            }
        }
        #endregion

        private void rbDegC_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The three selective-mode radios share this logic. Every change recomputes from whether
        /// basic is checked, so it does not matter which radio's event fires or in what order.
        /// </summary>
        private void rbSelBasic_CheckedChanged(object sender, EventArgs e)
        {
            SetSoftMenuEnable(!rbSelBasic.Checked);
            EnableAdvanced(!rbSelBasic.Checked);
        }

        private void rbSelAdv_CheckedChanged(object sender, EventArgs e)
        {
            SetSoftMenuEnable(!rbSelBasic.Checked);
            EnableAdvanced(!rbSelBasic.Checked);
        }

        private void rbSelAsk_CheckedChanged(object sender, EventArgs e)
        {
            SetSoftMenuEnable(!rbSelBasic.Checked);
            EnableAdvanced(!rbSelBasic.Checked);
        }

        /// <summary>
        /// Only menu B and the park list follow this flag; menu A is not affected here.
        /// </summary>
        private void SetSoftMenuEnable(bool enable)
        {
            lvSoftMenuB.Enabled = enable;
            lvSoftMenyPark.Enabled = enable;
        }

        /// <summary>
        /// Toggles the advanced section, shows "-" when expanded and "+" when collapsed, and saves
        /// the choice to user settings so it is restored next time.
        /// </summary>
        private void btnAdvToggle_Click(object sender, EventArgs e)
        {
            _showingAdvanced = !_showingAdvanced;
            ShowAdvanced(_showingAdvanced);
            if(_showingAdvanced)
            {
                btnAdvToggle.Text = "-";
            }
            else
            {
                btnAdvToggle.Text = "+";
            }
            Tiger.Properties.Settings.Default.ShowAdvanced = _showingAdvanced;
            Tiger.Properties.Settings.Default.Save();

        }

        /// <summary>
        /// The second send button uses exactly the same path as the first, including the limit
        /// check and GUI lock.
        /// </summary>
        private void buttonsend2_Click(object sender, EventArgs e)
        {
            buttonSend_Click(sender, e);
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base control
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }


}
