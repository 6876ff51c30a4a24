/*
 * Shows one instrument's configuration as WinForms setting groups and turns the user's choices
 * back into the bytes sent to the instrument. Init stores the Instrument and its Config, resets
 * the gas combo boxes, fills the header and calls ApplyConfigToGUI. It then enables or disables
 * the controls from the instrument's InhibitSetup status and restores the basic or advanced view
 * from saved settings. GetConfigBin is the outgoing path: ApplyGUIToConfig copies every control
 * into config, scaling and clamping some values and picking encodings by firmware version, and
 * config.GetBin() serializes the result. Init must run before GetConfigBin, because
 * ApplyGUIToConfig dereferences config and _Instrument.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;

using log4net;
using System.Media;
using Ionic.Zip;

namespace Tiger
{
  public partial class CtlConfig : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Set from _Instrument.Config in Init and written field by field in ApplyGUIToConfig; it is
    /// null until Init has run.
    /// </summary>
    private Config config;
    /// <summary>
    /// Serial number copied from the instrument in Init.
    /// </summary>
    private string _SerialNo;
    /// <summary>
    /// Online flag copied from the instrument in Init.
    /// </summary>
    private bool _Online = false;
    /// <summary>
    /// Instrument passed to Init; ApplyGUIToConfig compares its Firmware version to pick how spans
    /// are scaled, which file version is written and whether the select setting is written at all.
    /// </summary>
    private Instrument _Instrument = null;
    /// <summary>
    /// Created in the constructor; ApplyGUIToConfig asks it is8point4Table to decide which lamp
    /// setting each lamp radio button stands for.
    /// </summary>
    private Gastable _Gastable = null;
    /// <summary>
    /// Holds the Tiger Select gas text last copied by ApplyGUIToConfig, alongside
    /// config.TigerSelectGasId.
    /// </summary>
    private string _TigerSelectGas;
    private System.Windows.Forms.ListView lvDDSource;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox gbBacklight;
    private System.Windows.Forms.RadioButton rbBacklightTimed;
    private System.Windows.Forms.RadioButton rbBacklightAmbient;
    private System.Windows.Forms.RadioButton rbBacklightOff;
    private System.Windows.Forms.RadioButton rbBacklightOn;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pbBacklight;
    private System.Windows.Forms.GroupBox gbSoftMenu;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ListView lvSoftMenuA;
    private System.Windows.Forms.ImageList imageListLargeIcons;
    private System.Windows.Forms.GroupBox gbSpeaker;
    private System.Windows.Forms.PictureBox pictureBox6;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox8;
    private System.Windows.Forms.PictureBox pictureBox7;
    private System.Windows.Forms.TrackBar trackBarSoundVolume;
    private System.Windows.Forms.Label lblSpeakerThresholdMax;
    private System.Windows.Forms.Label lblSpeakerThresholdMin;
    private System.Windows.Forms.GroupBox gbUOM;
    private System.Windows.Forms.PictureBox pictureBox9;
    private System.Windows.Forms.PictureBox pbUOM;
    private System.Windows.Forms.RadioButton rbUnitsMGPM3;
    private System.Windows.Forms.RadioButton rbUnitsPPB;
    private System.Windows.Forms.RadioButton rbUnitsPPM;
    private System.Windows.Forms.PictureBox pictureBox11;
    private System.Windows.Forms.PictureBox pictureBox10;
    private System.Windows.Forms.CheckBox cbSoundOnThreshold;
    private System.Windows.Forms.CheckBox cbSoundOnAlarm;
    private System.Windows.Forms.CheckBox cbSoundOnKey;
    private System.Windows.Forms.ImageList imageListSmallIcons;
    private System.Windows.Forms.ColumnHeader columnHeaderA;
    private System.Windows.Forms.ListView lvSoftMenuB;
    private System.Windows.Forms.ColumnHeader columnHeaderB;
    private System.Windows.Forms.GroupBox gbLock;
    private System.Windows.Forms.CheckBox cbLock;
    private System.Windows.Forms.PictureBox pictureBox12;
    private System.Windows.Forms.GroupBox gbClock;
    private System.Windows.Forms.PictureBox pictureBox14;
    private System.Windows.Forms.RadioButton rbTimeFormat12h;
    private System.Windows.Forms.RadioButton rbTimeFormat24h;
    private System.Windows.Forms.PictureBox pictureBox16;
    private System.Windows.Forms.PictureBox pictureBox15;
    private System.Windows.Forms.GroupBox gbDatalog;
    private System.Windows.Forms.PictureBox pictureBox18;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox cbSleepBetweenReadings;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.PictureBox pictureBox19;
    private System.Windows.Forms.GroupBox gbZones;
    private System.Windows.Forms.PictureBox pictureBox20;
    private System.Windows.Forms.GroupBox gbCalibration;
    private System.Windows.Forms.PictureBox pictureBox22;
    private System.Windows.Forms.ComboBox cbCalibrationGasId;
    private System.Windows.Forms.Button buttonGasBrowse;
    private System.Windows.Forms.PictureBox pictureBox21;
    private System.Windows.Forms.CheckBox cbClockSync;
    private System.Windows.Forms.PictureBox pictureBox17;
    private System.Windows.Forms.DateTimePicker dtpTime;
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.GroupBox gbZeroing;
    private System.Windows.Forms.PictureBox pictureBox23;
    private System.Windows.Forms.PictureBox pictureBox24;
    private System.Windows.Forms.PictureBox pictureBox25;
    private System.Windows.Forms.CheckBox cbZeroOnPower;
    private System.Windows.Forms.RadioButton rbZeroTracking;
    private System.Windows.Forms.RadioButton rbZeroOff;
    private System.Windows.Forms.PictureBox pictureBox26;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.GroupBox gbLamp;
    private System.Windows.Forms.PictureBox pictureBox27;
    private System.Windows.Forms.PictureBox pictureBox29;
    private System.Windows.Forms.PictureBox pictureBox28;
    private System.Windows.Forms.RadioButton rbLamp11p7;
    private System.Windows.Forms.RadioButton rbLamp10p6;
    private System.Windows.Forms.RadioButton rbLamp9p8;
    private System.Windows.Forms.RadioButton rbLamp8p4;
    private System.Windows.Forms.PictureBox pictureBox31;
    private System.Windows.Forms.PictureBox pictureBox30;
    private System.Windows.Forms.GroupBox gbLogFull;
    private System.Windows.Forms.PictureBox pictureBox32;
    private System.Windows.Forms.PictureBox pictureBox33;
    private System.Windows.Forms.PictureBox pictureBox34;
    private System.Windows.Forms.RadioButton rbLogFullOverwrite;
    private System.Windows.Forms.RadioButton rbLogFullAlarm;
    private System.Windows.Forms.GroupBox gbVibrate;
    private System.Windows.Forms.PictureBox pictureBox35;
    private System.Windows.Forms.RadioButton rbVibrateOn;
    private System.Windows.Forms.RadioButton rbVibrateOff;
    private System.Windows.Forms.PictureBox pictureBox37;
    private System.Windows.Forms.PictureBox pictureBox36;
    private System.Windows.Forms.GroupBox gbStartupText;
    private System.Windows.Forms.GroupBox gbSendButton;
    private System.Windows.Forms.PictureBox pictureBox38;
    private System.Windows.Forms.TextBox tbStartupText;
    private System.Windows.Forms.NumericUpDown udReadingIntervalMinutes;
    private System.Windows.Forms.NumericUpDown udReadingIntervalSeconds;
    private System.Windows.Forms.NumericUpDown udCalibrationSPAN2;
    private System.Windows.Forms.NumericUpDown udCalibrationSPAN1;
    private System.Windows.Forms.NumericUpDown udCalibrationTEMP;
    private System.Windows.Forms.NumericUpDown udCalibrationRH;
    private System.Windows.Forms.NumericUpDown udCalibrationPRES;
    private System.Windows.Forms.NumericUpDown udZeroTrackingValue;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.DataGridView gvZones;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private CtlHeader ctlHeader;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sendStripMenuItem;
    private System.Windows.Forms.Label labelCalibrationGasId;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.GroupBox gbTWASTEL;
    private System.Windows.Forms.RadioButton rbNIOSH;
    private System.Windows.Forms.RadioButton rbOSHA;
    private System.Windows.Forms.RadioButton rbEH40;
    private System.Windows.Forms.PictureBox pictureBox44;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.CheckBox cbCalibrationSPAN2Enabled;
    private System.Windows.Forms.Button buttonSend;
    private System.Windows.Forms.Label lblEventLogUnits;
    private System.Windows.Forms.NumericUpDown udEventThreshold;
    private System.Windows.Forms.RadioButton rbEventLog;
    private System.Windows.Forms.RadioButton rbNormalLog;
    private System.Windows.Forms.ListView lvSoftMenyPark;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.PictureBox pictureBox39;
    private System.Windows.Forms.CheckBox cbClockSyncUser;
    private System.Windows.Forms.CheckBox cbAlarmLatch;
    private System.Windows.Forms.GroupBox grpTigerSelect;
    private System.Windows.Forms.NumericUpDown udTigerSelectSpan;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.PictureBox pictureBox40;
    private System.Windows.Forms.ComboBox cbTigerSelectGas;
    private System.Windows.Forms.PictureBox pictureBox41;
    private System.Windows.Forms.CheckBox cbZeroOnCanister;
    private System.Windows.Forms.CheckBox cbSleepOnComms;
    private System.Windows.Forms.PictureBox pictureBox45;
    private System.Windows.Forms.NumericUpDown udBacklightTimer;
    private System.Windows.Forms.CheckBox cbTigerSelectSTEL;
    private System.Windows.Forms.PictureBox pictureBox42;
    private System.Windows.Forms.RadioButton rbUnitsUGPM3;
    private System.Windows.Forms.PictureBox pictureBox43;
    private System.Windows.Forms.RadioButton rbAGW;
    private System.Windows.Forms.RadioButton rbVME;
    private System.Windows.Forms.NumericUpDown udTWATime;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.NumericUpDown udSTELTime;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.PictureBox pictureBox47;
    private System.Windows.Forms.PictureBox pictureBox46;
    private System.Windows.Forms.CheckBox cbAutoStartLog;
    private System.Windows.Forms.PictureBox pictureBox48;
    private System.Windows.Forms.RadioButton rbDegF;
    private System.Windows.Forms.RadioButton rbDegC;
    private System.Windows.Forms.PictureBox pictureBox49;
    private System.Windows.Forms.PictureBox pictureBox50;
    private System.Windows.Forms.PictureBox pictureBox58;
    private System.Windows.Forms.PictureBox pictureBox13;
    private System.Windows.Forms.NumericUpDown udDataLogPlusAvg;
    private System.Windows.Forms.NumericUpDown udDataLogPlusPeriod;
    private System.Windows.Forms.Label lblDLPAverage;
    private System.Windows.Forms.Label lblDLPReadings;
    private System.Windows.Forms.RadioButton rbDataLogPlus;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.RadioButton rbSelAsk;
    private System.Windows.Forms.RadioButton rbSelAdv;
    private System.Windows.Forms.RadioButton rbSelBasic;
    private System.Windows.Forms.PictureBox pictureBox59;
    private System.Windows.Forms.Panel pnlAdvanced;
    private System.Windows.Forms.Panel pnlBasic;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel pnlScreen;
    private System.Windows.Forms.Button btnAdvToggle;
    private System.Windows.Forms.GroupBox gbSendButtonBasic;
    private System.Windows.Forms.Button buttonsend2;

    /// <summary>
    /// Hides the PRES, RH and TEMP editors and labels 6 to 11; the constructor calls it.
    /// ApplyGUIToConfig still reads the hidden editors, so their current Values are written to
    /// config.
    /// </summary>
    private void HideCalibrationParameters()
    {
      label6.Visible = false ;
      label7.Visible = false ;
      label8.Visible = false ;
      label9.Visible = false ;
      label10.Visible = false;
      label11.Visible = false;
      udCalibrationPRES.Visible = false;
      udCalibrationRH.Visible = false;
      udCalibrationTEMP.Visible = false;
      
    }

    /// <summary>
    /// Builds the designer controls, hides the calibration extras, sets captions from Language
    /// resource strings and fills the zone grid. No instrument is attached here, so the control
    /// shows no real settings until Init is called.
    /// </summary>
    public CtlConfig()
    {
      InitializeComponent();
      HideCalibrationParameters();
      gbBacklight.Text = Language.Backlight;
      gbSoftMenu.Text = Language.Soft_Menu;
      columnHeader1.Text = Language.Neither;
      columnHeaderB.Text = Language.Button_B;
      columnHeaderA.Text = Language.Button_A;
      gbSpeaker.Text = Language.Sound;
      cbAlarmLatch.Text = Language.Alarm_Latch;
      label14.Text = Language.volume;
      lblSpeakerThresholdMax.Text = Language.Max;
      lblSpeakerThresholdMin.Text = Language.Min;
      gbUOM.Text = Language.Units;
      gbLock.Text = Language.Lock;
      gbClock.Text = Language.Clock;
      gbDatalog.Text = Language.Datalog;
      label2 .Text = Language.short_second;
      label1 .Text = Language.short_minute;
      gbZones.Text = Language.Zones;
      Column1.HeaderText = Language.ID;
      Column2.HeaderText = Language.Name;
      gbCalibration.Text = Language.Calibration;
      cbZeroOnCanister.Text = Language.Zero_on_Carbon_Canister;
      label15.Text = Language.Calibrated_for;
      label11.Text = Language.PRES;
      label10.Text = Language.TEMP;
      label9.Text = Language.RH;
      label4.Text = Language.SPAN_2;
      label3.Text = Language.SPAN_1;
      buttonGasBrowse .Text = Language.Browse;
      gbZeroing.Text = Language.Zeroing;
      gbLamp.Text = Language.Lamp;
      gbLogFull.Text = Language.Log_Full;
      gbVibrate.Text = Language.Vibrate;
      gbStartupText.Text = Language.Startup_Text;
      buttonSend.Text = Language.Send_to_Instrument;
      buttonsend2.Text = Language.Send_to_Instrument;
      menuToolStripMenuItem.Text = Language.Menu;
      sendStripMenuItem.Text = Language.Send_to_Instrument;
      gbTWASTEL.Text = Language.TWA_AND_STEL;
      grpTigerSelect .Text = Language.Tiger_Select;
      label17.Text = Language.SPAN_1;
      label20.Text = Language.hours;
      label21.Text = Language.minutes;
      // The zero tracking value editor and its label are hidden, but rbZeroTracking stays usable
      // and still maps to ZeroSetting.Tracking in ApplyGUIToConfig.
      udZeroTrackingValue.Visible = false;
      label12.Visible = false;
      //initialize the gridview with the zones 
      for (int i = 0; i < Config.MaxZones; i++)
      {
        // One row per zone up to Config.MaxZones, with a three digit ID and a default name: i = 0
        // gives "001" and "ROOM 1", i = 11 gives "012" and "ROOM 12". ApplyGUIToConfig copies
        // column 1 back into config.ZoneName by row index, so the row count has to fit that array.
        string[] row = new string[] { (i + 1).ToString("000"), "ROOM " + (i + 1).ToString() };
        gvZones.Rows.Add(row);
      }
      lblDLPReadings.Text = Language.readings;
      lblDLPAverage.Text = Language.sec_per_average_reading;
      // The rbLamp8p4 button and two pictures are hidden, so the user cannot pick that option.
      // ApplyGUIToConfig still handles the case where it is Checked.
      this.rbLamp8p4.Visible = false;
      this.pictureBox47.Visible = false;
      this.pictureBox29.Visible = false;
      // The gas table is created once per control and used only for the lamp mapping in
      // ApplyGUIToConfig.
      _Gastable = new Gastable();
      _isSnaphot = false;
    }

    private bool _isSnaphot;

    private void SetUpgradeButton()
    {
      if (UpgradeChecker.GetChecker().NewVersion != null)
      {
      }
    }

    public void Init(Instrument instrument)
    {
      // Fields are taken from the instrument before any GUI work, because the calls below and
      // ApplyGUIToConfig read them.
      _Instrument = instrument;
      _Online = _Instrument .online;
      _SerialNo = _Instrument.SerialNo;
      config = _Instrument.Config;
      // Both gas combo boxes are emptied first, so calling Init again for another instrument
      // starts from empty lists.
      cbCalibrationGasId.Items.Clear();
      cbTigerSelectGas.Items.Clear();
      UpdateCalibrationDetails();
      ctlHeader.Init(Language.Configuration, _Instrument.SerialNo);
      ApplyConfigToGUI();
      // When InhibitSetup is set, every control is disabled and the configuration cannot be edited
      // until Init runs again with a clear status.
      if (instrument.Status.InhibitSetup)
      {
        //We are in the middle of a survey - inhibit changing the configuration
        EnableControls(false);
      }
      else
      {
        EnableControls(true);
      }
      // Basic or advanced view comes from the saved ShowAdvanced application setting; the toggle
      // button shows "-" while the advanced groups are visible and "+" while they are collapsed.
      _showingAdvanced = Tiger.Properties.Settings.Default.ShowAdvanced;
      ShowAdvanced(_showingAdvanced);
      if (_showingAdvanced == true)
      {
        btnAdvToggle.Text = "-";
      }
      else
      {
        btnAdvToggle.Text = "+";
      }
    }

    /// <summary>
    /// Load handler that attaches the backlight tooltip to the backlight picture.
    /// </summary>
    private void CtlConfig_Load(object sender, EventArgs e)
    {
      toolTip1.SetToolTip(pbBacklight, Tiger.Language.Backlight);
    }

    ListViewItem[] hoverItem = new ListViewItem[2];
    int[] savedHoverIndex = new int[2];


    private bool _checkingStartup = false;


    /// <summary>
    /// Reads every control into config in a fixed order. A radio group with no button checked
    /// writes that setting's Unknown value, except LogMode, which falls back to Normal. Most
    /// numeric conversions sit in empty catch blocks, so a failed conversion leaves the value
    /// config already held. The FileVersion and SelectConfiguration steps depend on
    /// _Instrument.Firmware, and Init must have set both config and _Instrument.
    /// </summary>
    private void ApplyGUIToConfig()
    {

      // Logs the file version and firmware at the start of each conversion, to help trace how the
      // version checks below went.
      log.Debug("ApplyGUIToConfig: FileVersion:" + config.FileVersion + 
        " instrument: " + _Instrument .Firmware );

      //fix up any blank entries
      if (string.IsNullOrEmpty(udReadingIntervalMinutes.Text))
      {
        // A NumericUpDown whose text was cleared still keeps its last Value; the text is rebuilt
        // from that Value with no decimals ("F0"), so the display matches what will be read.
        udReadingIntervalMinutes.Text = udReadingIntervalMinutes.Value.ToString("F0");
      }
      if (string.IsNullOrEmpty(udReadingIntervalSeconds.Text))
      {
        udReadingIntervalSeconds.Text = udReadingIntervalSeconds.Value.ToString("F0");
      }
      // Repaints both interval boxes and validates the interval before minutes and seconds are
      // combined into ReadingIntervalValue further down.
      udReadingIntervalSeconds.Refresh();
      udReadingIntervalMinutes.Refresh();
      //first enforce a range of readinginterval values then do it anyway
      ValidateReadingInterval();


      // Firmware below 0.3.95 disables the µg/m³ option. Disabling does not uncheck the button,
      // and the units chain below reads only Checked.
      if (_Instrument.Firmware < new Version(0, 3, 95))
      {
        rbUnitsUGPM3.Enabled = false;

      }
      else
      {
        rbUnitsUGPM3.Enabled = true;
      }

      // STEL setting is a plain on/off copy of the checkbox.
      if (cbTigerSelectSTEL.Checked == true)
      {
        config.TigerSelectSTELSetting = Config.TigerSelectSTEL.On;
      }
      else
      {
        config.TigerSelectSTELSetting = Config.TigerSelectSTEL.Off;
      }
      
      // The first checked button wins. If none is checked, Backlight becomes Unknown.
      if (rbBacklightOff.Checked == true)
      {
        config.Backlight = Config.BacklightSetting.Off;
      }
      else if (rbBacklightOn.Checked == true)
      {
        config.Backlight = Config.BacklightSetting.On;
      }
      else if (rbBacklightTimed.Checked == true)
      {
        config.Backlight = Config.BacklightSetting.Timed;
      }
      else if (rbBacklightAmbient.Checked == true)
      {
        config.Backlight = Config.BacklightSetting.Ambient;
      }
      else
      {
        config.Backlight = Config.BacklightSetting.Unknown;
      }
      
      // NumericUpDown.Value is a decimal; an explicit cast to int throws OverflowException outside
      // the Int32 range, and the empty catch then keeps the previous BacklightTimer.
      try
      {
        config.BacklightTimer = (int)udBacklightTimer.Value;
      }
      catch 
      {
        //clearly the value was not valid so we will use the config file value
      }
      // ElectrodeStack is always written as 0, whatever the GUI shows.
      config.ElectrodeStack = 0;
      if (cbSoundOnKey.Checked == true)
      {
        //keypress tones
        config.SoundOnKey = Config.SoundOnKeySetting.On;
      }
      else
      {
        config.SoundOnKey = Config.SoundOnKeySetting.Off;
      }

      if (cbSoundOnAlarm.Checked == true)
      {
        config.SoundOnAlarm = Config.SoundOnAlarmSetting.On;
      }
      else
      {
        config.SoundOnAlarm = Config.SoundOnAlarmSetting.Off;
      }
      if (cbSoundOnThreshold.Checked == true)
      {
        config.SoundOnThreshold = Config.SoundOnThresholdSetting.On;
      }
      else
      {
        config.SoundOnThreshold = Config.SoundOnThresholdSetting.Off;
      }
      // Maps the track bar position onto 0 to 255 with integer division: 50 gives 12750 / 100 =
      // 127, and 100 gives 255. A position of 1 gives 2, which the next check raises to 3. A
      // position of 0 stays 0, and anything above 255 is capped.
      config.SoundVolume = (trackBarSoundVolume.Value * 255) / 100;
      if (config.SoundVolume > 0 && config.SoundVolume < 3)
      {
        config.SoundVolume = 3;
      }
      if (config.SoundVolume > 255)
      {
        config.SoundVolume = 255;
      }

      // Units are chosen by the first checked button, with Unknown if none is checked.
      // EventThreshold scaling further down depends on this result, so this block must stay before
      // that switch.
      if (rbUnitsPPM.Checked == true)
      {
        config.Units = Config.UnitsSetting.PPM;
      }
      else if (rbUnitsPPB.Checked == true)
      {
        config.Units = Config.UnitsSetting.PPB;
      }
      else if (rbUnitsMGPM3.Checked == true)
      {
        config.Units = Config.UnitsSetting.MGPM3;
      }
      else if (rbUnitsUGPM3.Checked == true)
      {
        config.Units = Config.UnitsSetting.UGPM3;
      }
      else
      {
        config.Units = Config.UnitsSetting.Unknown;
      }
      if (cbLock.Checked == true)
      {
        config.Lock = Config.LockSetting.On;
      }
      else
      {
        config.Lock = Config.LockSetting.Off;
      }

      // SleepOnComms is stored with the LockSetting On and Off values, not with a setting type of
      // its own.
      if (cbSleepOnComms.Checked )
      {
        config.SleepOnComms = Config.LockSetting.On ;
      }
      else 
      {
        config.SleepOnComms = Config.LockSetting.Off;
      }

      if (rbTimeFormat24h.Checked == true)
      {
        config.TimeFormat = Config.TimeFormatSetting.H24;
      }
      else if (rbTimeFormat12h.Checked == true)
      {
        config.TimeFormat = Config.TimeFormatSetting.H12;
      }
      else
      {
        config.TimeFormat = Config.TimeFormatSetting.Unknown;
      }

      // Time and date are copied from the pickers whatever the ClockSync choice.
      config.TimeValue = dtpTime.Value;
      config.DateValue = dtpDate.Value;

      // ClockSync is checked before ClockSyncUser, so if both boxes are ticked the result is On.
      // It is Off only when neither is ticked.
      if (cbClockSync.Checked == true)
      {
        config.ClockSync = Config.ClockSyncSetting.On;
      }
      else if (cbClockSyncUser.Checked == true)
      {
        config.ClockSync = Config.ClockSyncSetting.User;
      }
      else
      {
        config.ClockSync = Config.ClockSyncSetting.Off;
      }

      try
      {
        // Interval in seconds: 2 minutes and 30 seconds gives (int)(2 * 60) + 30 = 150. If a cast
        // throws, the old ReadingIntervalValue stays in place and the sleep test below uses that
        // value.
        config.ReadingIntervalValue = (int)(udReadingIntervalMinutes.Value * 60) + (int)udReadingIntervalSeconds.Value;
      }
      catch
      {
      }
      // Sleep between readings is written as On only when the box is ticked and the interval is at
      // least 120 seconds. A 90 second interval with the box ticked gives Off.
      if (cbSleepBetweenReadings.Checked == true && config.ReadingIntervalValue >= 120)
      {
        config.SleepBetweenReadings = Config.SleepBetweenReadingsSetting.On;
      }
      else
      {
        config.SleepBetweenReadings = Config.SleepBetweenReadingsSetting.Off;
      }
      if (cbAutoStartLog.Checked == true)
      {
        config.AutoLogStart = Config.AutoLogStartSetting.On;
      }
      else
      {
        config.AutoLogStart = Config.AutoLogStartSetting.Off;
      }

      // Temperature units fall back to Unknown when neither button is checked.
      if (rbDegC.Checked == true)
      {
        config.TemperatureUnits = Config.TemperatureUnitsSetting.C;
      }
      else if (rbDegF.Checked == true)
      {
        config.TemperatureUnits = Config.TemperatureUnitsSetting.F;
      }
      else
      {
        config.TemperatureUnits = Config.TemperatureUnitsSetting.Unknown;
      }
      log.Debug("Ready to read zones");
      // Zone names are copied row by row into the same index of config.ZoneName; an empty cell
      // (null Value) becomes an empty string instead of throwing.
      for (int i = 0; i < gvZones.Rows.Count; ++i)
      {
        if (gvZones.Rows[i].Cells[1].Value == null)
        {
          config.ZoneName[i] = "";
        }
        else
        {
          config.ZoneName[i] = gvZones.Rows[i].Cells[1].Value.ToString();
        }
      }
      log.Debug("Read zones");
      try
      {
        // The calibration gas ID is taken from the label text, not from the cbCalibrationGasId
        // combo box.
        config.CalibrationGasId = labelCalibrationGasId.Text ;
      }
      catch
      {
      }
      try
      {
        // Before firmware 0.4.11, SPAN1 is stored in whole units. From 0.4.11 on it is stored in
        // tenths and FileVersion is raised to at least 7. An entry of 12.34 becomes 123.4, which
        // the cast truncates to 123.
        if (_Instrument.Firmware < new Version(0, 4, 11))
        {
          config.CalibrationSPAN1 = (int ) udCalibrationSPAN1.Value;
        }
        else
        {
          if (config.FileVersion < 7)
          {
            config.FileVersion = 7;
          }
          config.CalibrationSPAN1 = (int)((double)udCalibrationSPAN1.Value * 10);
        }
      }
      catch
      {
      }
      if (cbCalibrationSPAN2Enabled.Checked == true)
      {
        config.CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.On;
      }
      else
      {
        config.CalibrationSPAN2Enabled = Config.CalibrationSPAN2EnabledSetting.Off;
      }

      if (cbZeroOnCanister.Checked == true)
      {
        config.ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.On;
      }
      else
      {
        config.ZeroOnCarbonCanister = Config.ZeroOnCarbonCanisterSetting.Off;
      }

      try
        {
          // SPAN2 is stored in tenths only for firmware from 0.4.11 through 0.4.20 inclusive, and
          // in whole units outside that range. An entry of 5.5 gives 55 on 0.4.15 but 5 on 0.5.0.
          // Unlike SPAN1, this branch never changes FileVersion.
          if (_Instrument.Firmware < new Version(0, 4, 11) || 
            _Instrument .Firmware > new Version (0,4,20))
          {
            config.CalibrationSPAN2 = (int)udCalibrationSPAN2.Value;
          }
          else
          {
            config.CalibrationSPAN2 = (int)((double)udCalibrationSPAN2.Value * 10);
          }
        }
        catch
        {
        }
      try
      {
        // RH, TEMP and PRES are truncated to int and written even though the constructor hid their
        // editors.
        config.CalibrationRH = (int)udCalibrationRH.Value;
      }
      catch
      {
      }
      try
      {
        config.CalibrationTEMP = (int)udCalibrationTEMP.Value;
      }
      catch
      {
      }
      try
      {
        config.CalibrationPRES = (int)udCalibrationPRES.Value;
      }
      catch
      {
      }
      log.Debug("setting softmenus");
      // Each soft menu slot takes the Tag of the list item at the same position. The Tag must hold
      // a SoftMenuItemSetting, because the unboxing cast sits outside any try. Slots past the end
      // of the list are filled with None, and items beyond MaxItemsPerSoftMenu are not stored.
      for (int i = 0; i < config.MaxItemsPerSoftMenu; ++i)
      {
        if (i < lvSoftMenuA.Items.Count)
        {
          config.SoftMenuA[i] = (Config.SoftMenuItemSetting)lvSoftMenuA.Items[i].Tag;
        }
        else
        {
          config.SoftMenuA[i] = Config.SoftMenuItemSetting.None;
        }
      }
      log.Debug("softmenus done");
      // Same slot filling for button B. Items left in lvSoftMenyPark are not written anywhere.
      for (int i = 0; i < config.MaxItemsPerSoftMenu; ++i)
      {
        if (i < lvSoftMenuB.Items.Count) 
        {
          config.SoftMenuB[i] = (Config.SoftMenuItemSetting)lvSoftMenuB.Items[i].Tag;
        }
        else
        {
          config.SoftMenuB[i] = Config.SoftMenuItemSetting.None;
        }
      }
      if (cbZeroOnPower.Checked == true)
      {
        config.ZeroOnPower = Config.ZeroOnPowerSetting.On;
      }
      else
      {
        config.ZeroOnPower = Config.ZeroOnPowerSetting.Off;
      }
      if (rbZeroOff.Checked == true)
      {
        //zero tracking off
        config.Zero = Config.ZeroSetting.Off;
      }
      else if (rbZeroTracking.Checked == true)
      {
        // zero tracking on
        config.Zero = Config.ZeroSetting.Tracking;
      }
      else
      {
        config.Zero = Config.ZeroSetting.Unknown;
      }
      // The lamp mapping depends on the gas table. With an 8.4 table, the 8.4 button gives
      // L8p4or10p0 and the 9.8 button gives L9p8. With any other table the two results are
      // swapped: 8.4 gives L9p8 and 9.8 gives L8p4or10p0. The 10.6 and 11.7 buttons map directly.
      if (rbLamp8p4.Checked == true)
      {
        if (_Gastable.is8point4Table() == true)
        {
          config.Lamp = Config.LampSetting.L8p4or10p0;
        }
        else
        {
          config.Lamp = Config.LampSetting.L9p8;
        }
      }
      else if (rbLamp9p8.Checked == true)
      {
        if (_Gastable.is8point4Table() == true)
        {
          config.Lamp = Config.LampSetting.L9p8;
        }
        else
        {
          config.Lamp = Config.LampSetting.L8p4or10p0;
        }
      }
      else if (rbLamp10p6.Checked == true)
      {
        config.Lamp = Config.LampSetting.L10p6;
      }
      else if (rbLamp11p7.Checked == true)
      {
        config.Lamp = Config.LampSetting.L11p7;
      }
      else
      {
        config.Lamp = Config.LampSetting.Unknown;
      }
      // Log full behaviour falls back to Unknown when neither button is checked.
      if (rbLogFullAlarm.Checked == true)
      {
        config.Logfull = Config.LogfullSetting.Alarm;
      }
      else if (rbLogFullOverwrite.Checked == true)
      {
        config.Logfull = Config.LogfullSetting.Overwrite;
      }
      else
      {
        config.Logfull = Config.LogfullSetting.Unknown;
      }

      if (rbVibrateOff.Checked == true)
      {
        config.Vibrate = Config.VibrateSetting.Off;
      }
      else if (rbVibrateOn.Checked == true)
      {
        config.Vibrate = Config.VibrateSetting.On;
      }
      else
      {
        config.Vibrate = Config.VibrateSetting.Unknown;
      }
      // Startup text is copied exactly as typed; this method does not trim it or check its length.
      config.StartupText = tbStartupText.Text;

      // Exposure standard is chosen by the first checked of the five buttons.
      if (rbEH40.Checked)
      {
        config.TwaStel = Config.TWASTELSetting.EH40;
      }
      else if (rbOSHA.Checked)
      {
        config.TwaStel = Config.TWASTELSetting.OSHA;
      }
      else if (rbNIOSH.Checked)
      {
        config.TwaStel = Config.TWASTELSetting.NIOSH;
      }
      else if (rbVME.Checked)
      {
        config.TwaStel = Config.TWASTELSetting.VME;
      }
      else if (rbAGW.Checked)
      {
        config.TwaStel = Config.TWASTELSetting.AGW;
      }
      else
      {
        // should never happen
        config.TwaStel = Config.TWASTELSetting.Unknown;
      }

      // Unlike the other radio groups, a log mode with no button checked falls back to Normal, not
      // Unknown.
      if (rbEventLog.Checked)
      {
        config.LogMode = Config.LogModeSetting.Event;
      }
      else if (rbNormalLog.Checked)
      {
        config.LogMode = Config.LogModeSetting.Normal;
      }
      else if (rbDataLogPlus.Checked)
      {
        config.LogMode = Config.LogModeSetting.DataLogPlus;
      }
      else
      {
        // should never happen
        config.LogMode = Config.LogModeSetting.Normal;
      }


      // EventThreshold is stored on a ppb scale. A PPB entry is truncated as it stands; any other
      // units, including Unknown, are multiplied by 1000 first.
      switch (config.Units)
      {
        case Config.UnitsSetting.PPB:
          config.EventThreshold = (int)udEventThreshold.Value;
          break;
        case Config.UnitsSetting.Unknown:
        case Config.UnitsSetting.PPM:
        case Config.UnitsSetting.MGPM3:
        case Config.UnitsSetting.UGPM3:
          // The multiply runs before the cast, so a fraction is kept: 2.5 gives 2500.
          config.EventThreshold = (int)(udEventThreshold.Value * 1000);
          break;
      }

      // Alarm latch is stored as a plain bool, not as an On/Off setting value.
      config.AlarmLatchEnable = cbAlarmLatch.Checked;

      try
      {
        // Combo text is used, so a typed gas name that is not in the list is stored as well.
        config.TigerSelectGasId = cbTigerSelectGas.Text;
        _TigerSelectGas = cbTigerSelectGas.Text;
      }
      catch
      {
      }
      try
      {
        // Same firmware rule as SPAN1: whole units before 0.4.11 and tenths after that, but
        // without touching FileVersion.
        if (_Instrument.Firmware < new Version(0, 4, 11))
        {
          config.TigerSelectSPAN1 = (int)udTigerSelectSpan.Value;
        }
        else
        {
          config.TigerSelectSPAN1 = (int)((double)udTigerSelectSpan.Value * 10);
        }
      }
      catch
      {
      }
      // These casts sit outside any try, so a value outside the Int32 range raises
      // OverflowException out of this method.
      config.STELTime = (int)udSTELTime.Value;
      config.TWATime = (int)udTWATime.Value;

      // Decimal to short throws OverflowException outside -32768 to 32767; these casts are not
      // caught either.
      config.DLPAverage = (short)udDataLogPlusAvg.Value;
      config.DLPReadings = (short)udDataLogPlusPeriod.Value;

      // Firmware 0.7.0 or newer raises FileVersion to at least 8. The check only raises the
      // version and never lowers it.
      if (_Instrument.Firmware >=
        new Version(0, 7, 0))
         {
          if (config.FileVersion  < 8)
          {
            log.Debug("Forcing fileversion to 8");
            config.FileVersion = 8;
          }
        }

      // SelectConfiguration is written only for firmware 0.8.0 or newer, so older instruments keep
      // whatever value config already held. The values are 0x80 for rbSelAsk, 0x40 for rbSelAdv
      // and 0 otherwise.
      if (_Instrument.Firmware >=
        new Version(0, 8, 0))
      {
        log.Debug ("Setting select config");
          if (rbSelAsk.Checked == true)
          {
            //no select button
            config.SelectConfiguration = 0X80;
          }
          else if (rbSelAdv.Checked == true)
          {
            //select button advanced

            config.SelectConfiguration = 0X40;
          }
          else
          {
            //select button basic
            //default
            config.SelectConfiguration = 0;
          }
      }

   }

    /// <summary>
    /// Runs the full GUI-to-config copy on every call, so the bytes always reflect the current
    /// controls. As a side effect config itself changes, including a possible FileVersion increase.
    /// </summary>
    public byte[] GetConfigBin()
    {
      ApplyGUIToConfig();
      return config.GetBin();
    }


    /// <summary>
    /// Shows or hides the advanced groups and the advanced panel together. Exactly one of the two
    /// send button groups is visible, so a Send button is on screen in both views.
    /// </summary>
    private void ShowAdvanced(bool show)
    {
        gbStartupText.Visible = show;
        gbZones.Visible = show;
        gbLogFull.Visible = show;
        gbClock.Visible = show;
        gbLock.Visible = show;
        gbSoftMenu.Visible = show;
        gbZeroing.Visible = show;
        gbTWASTEL.Visible = show;
        gbStartupText.Visible = show;
        pnlAdvanced.Visible = show;
        if (show==true)
        {
          gbSendButton.Visible = true;
          gbSendButtonBasic.Visible = false;
        }
        else
        {
          gbSendButton.Visible = false;
          gbSendButtonBasic.Visible = true;
        }
      
      
    }

    /// <summary>
    /// Enables or disables the zones, soft menu and TWA/STEL groups without changing their
    /// visibility.
    /// </summary>
    private void EnableAdvanced(bool show)
    {
         gbZones.Enabled  = show;
         gbSoftMenu.Enabled = show;

         gbTWASTEL.Enabled = show; 
  
    }


    /// <summary>
    /// Read from the saved ShowAdvanced setting in Init and used to set the toggle button's "+" or
    /// "-" text there.
    /// </summary>
    private bool _showingAdvanced;
  }
}
