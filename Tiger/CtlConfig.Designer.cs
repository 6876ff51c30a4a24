using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using SourceGrid.Cells;


namespace Tiger
{
    public partial class CtlConfig : System.Windows.Forms.UserControl
    {
       /// <summary>
       /// Top-docked panels stack in reverse add order, so pnlBasic shows first.
       /// </summary>
       private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlConfig));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Sleep", 7);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Zero", 8);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Datalog", 3);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Options", 1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("On/Off", 6);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Info", 5);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Zone", 0);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Health & Safety", 2);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Gas", 4);
            this.gbBacklight = new System.Windows.Forms.GroupBox();
            this.udBacklightTimer = new System.Windows.Forms.NumericUpDown();
            this.rbBacklightTimed = new System.Windows.Forms.RadioButton();
            this.rbBacklightAmbient = new System.Windows.Forms.RadioButton();
            this.rbBacklightOff = new System.Windows.Forms.RadioButton();
            this.rbBacklightOn = new System.Windows.Forms.RadioButton();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pbBacklight = new System.Windows.Forms.PictureBox();
            this.gbSoftMenu = new System.Windows.Forms.GroupBox();
            this.lvSoftMenyPark = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageListSmallIcons = new System.Windows.Forms.ImageList(this.components);
            this.lvSoftMenuB = new System.Windows.Forms.ListView();
            this.columnHeaderB = new System.Windows.Forms.ColumnHeader();
            this.lvSoftMenuA = new System.Windows.Forms.ListView();
            this.columnHeaderA = new System.Windows.Forms.ColumnHeader();
            this.imageListLargeIcons = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbSpeaker = new System.Windows.Forms.GroupBox();
            this.cbAlarmLatch = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbSoundOnThreshold = new System.Windows.Forms.CheckBox();
            this.cbSoundOnAlarm = new System.Windows.Forms.CheckBox();
            this.cbSoundOnKey = new System.Windows.Forms.CheckBox();
            this.lblSpeakerThresholdMax = new System.Windows.Forms.Label();
            this.lblSpeakerThresholdMin = new System.Windows.Forms.Label();
            this.trackBarSoundVolume = new System.Windows.Forms.TrackBar();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbUOM = new System.Windows.Forms.GroupBox();
            this.rbUnitsUGPM3 = new System.Windows.Forms.RadioButton();
            this.pictureBox43 = new System.Windows.Forms.PictureBox();
            this.rbUnitsMGPM3 = new System.Windows.Forms.RadioButton();
            this.rbUnitsPPB = new System.Windows.Forms.RadioButton();
            this.rbUnitsPPM = new System.Windows.Forms.RadioButton();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pbUOM = new System.Windows.Forms.PictureBox();
            this.gbLock = new System.Windows.Forms.GroupBox();
            this.pictureBox58 = new System.Windows.Forms.PictureBox();
            this.cbSleepOnComms = new System.Windows.Forms.CheckBox();
            this.pictureBox45 = new System.Windows.Forms.PictureBox();
            this.cbLock = new System.Windows.Forms.CheckBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.gbClock = new System.Windows.Forms.GroupBox();
            this.pictureBox39 = new System.Windows.Forms.PictureBox();
            this.cbClockSyncUser = new System.Windows.Forms.CheckBox();
            this.cbClockSync = new System.Windows.Forms.CheckBox();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.rbTimeFormat12h = new System.Windows.Forms.RadioButton();
            this.rbTimeFormat24h = new System.Windows.Forms.RadioButton();
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.gbDatalog = new System.Windows.Forms.GroupBox();
            this.udDataLogPlusAvg = new System.Windows.Forms.NumericUpDown();
            this.udDataLogPlusPeriod = new System.Windows.Forms.NumericUpDown();
            this.lblDLPAverage = new System.Windows.Forms.Label();
            this.lblDLPReadings = new System.Windows.Forms.Label();
            this.rbDataLogPlus = new System.Windows.Forms.RadioButton();
            this.cbAutoStartLog = new System.Windows.Forms.CheckBox();
            this.pictureBox48 = new System.Windows.Forms.PictureBox();
            this.lblEventLogUnits = new System.Windows.Forms.Label();
            this.udEventThreshold = new System.Windows.Forms.NumericUpDown();
            this.rbEventLog = new System.Windows.Forms.RadioButton();
            this.rbNormalLog = new System.Windows.Forms.RadioButton();
            this.udReadingIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.udReadingIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.cbSleepBetweenReadings = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.gbZones = new System.Windows.Forms.GroupBox();
            this.gvZones = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.gbCalibration = new System.Windows.Forms.GroupBox();
            this.cbZeroOnCanister = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cbCalibrationSPAN2Enabled = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.labelCalibrationGasId = new System.Windows.Forms.Label();
            this.udCalibrationPRES = new System.Windows.Forms.NumericUpDown();
            this.udCalibrationTEMP = new System.Windows.Forms.NumericUpDown();
            this.udCalibrationRH = new System.Windows.Forms.NumericUpDown();
            this.udCalibrationSPAN2 = new System.Windows.Forms.NumericUpDown();
            this.udCalibrationSPAN1 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox22 = new System.Windows.Forms.PictureBox();
            this.cbCalibrationGasId = new System.Windows.Forms.ComboBox();
            this.buttonGasBrowse = new System.Windows.Forms.Button();
            this.pictureBox21 = new System.Windows.Forms.PictureBox();
            this.gbZeroing = new System.Windows.Forms.GroupBox();
            this.udZeroTrackingValue = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.rbZeroTracking = new System.Windows.Forms.RadioButton();
            this.rbZeroOff = new System.Windows.Forms.RadioButton();
            this.pictureBox26 = new System.Windows.Forms.PictureBox();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.cbZeroOnPower = new System.Windows.Forms.CheckBox();
            this.pictureBox24 = new System.Windows.Forms.PictureBox();
            this.pictureBox23 = new System.Windows.Forms.PictureBox();
            this.gbLamp = new System.Windows.Forms.GroupBox();
            this.pictureBox47 = new System.Windows.Forms.PictureBox();
            this.pictureBox46 = new System.Windows.Forms.PictureBox();
            this.rbLamp11p7 = new System.Windows.Forms.RadioButton();
            this.rbLamp10p6 = new System.Windows.Forms.RadioButton();
            this.rbLamp9p8 = new System.Windows.Forms.RadioButton();
            this.rbLamp8p4 = new System.Windows.Forms.RadioButton();
            this.pictureBox31 = new System.Windows.Forms.PictureBox();
            this.pictureBox30 = new System.Windows.Forms.PictureBox();
            this.pictureBox29 = new System.Windows.Forms.PictureBox();
            this.pictureBox28 = new System.Windows.Forms.PictureBox();
            this.pictureBox27 = new System.Windows.Forms.PictureBox();
            this.gbLogFull = new System.Windows.Forms.GroupBox();
            this.rbLogFullOverwrite = new System.Windows.Forms.RadioButton();
            this.rbLogFullAlarm = new System.Windows.Forms.RadioButton();
            this.pictureBox34 = new System.Windows.Forms.PictureBox();
            this.pictureBox33 = new System.Windows.Forms.PictureBox();
            this.pictureBox32 = new System.Windows.Forms.PictureBox();
            this.gbVibrate = new System.Windows.Forms.GroupBox();
            this.rbVibrateOn = new System.Windows.Forms.RadioButton();
            this.rbVibrateOff = new System.Windows.Forms.RadioButton();
            this.pictureBox37 = new System.Windows.Forms.PictureBox();
            this.pictureBox36 = new System.Windows.Forms.PictureBox();
            this.pictureBox35 = new System.Windows.Forms.PictureBox();
            this.gbStartupText = new System.Windows.Forms.GroupBox();
            this.pictureBox38 = new System.Windows.Forms.PictureBox();
            this.tbStartupText = new System.Windows.Forms.TextBox();
            this.gbSendButton = new System.Windows.Forms.GroupBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbTWASTEL = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.udSTELTime = new System.Windows.Forms.NumericUpDown();
            this.udTWATime = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.rbAGW = new System.Windows.Forms.RadioButton();
            this.rbVME = new System.Windows.Forms.RadioButton();
            this.rbNIOSH = new System.Windows.Forms.RadioButton();
            this.rbOSHA = new System.Windows.Forms.RadioButton();
            this.rbEH40 = new System.Windows.Forms.RadioButton();
            this.pictureBox44 = new System.Windows.Forms.PictureBox();
            this.grpTigerSelect = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbSelAsk = new System.Windows.Forms.RadioButton();
            this.rbSelAdv = new System.Windows.Forms.RadioButton();
            this.rbSelBasic = new System.Windows.Forms.RadioButton();
            this.pictureBox59 = new System.Windows.Forms.PictureBox();
            this.rbDegF = new System.Windows.Forms.RadioButton();
            this.cbTigerSelectSTEL = new System.Windows.Forms.CheckBox();
            this.rbDegC = new System.Windows.Forms.RadioButton();
            this.pictureBox42 = new System.Windows.Forms.PictureBox();
            this.pictureBox49 = new System.Windows.Forms.PictureBox();
            this.pictureBox50 = new System.Windows.Forms.PictureBox();
            this.pictureBox41 = new System.Windows.Forms.PictureBox();
            this.udTigerSelectSpan = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.pictureBox40 = new System.Windows.Forms.PictureBox();
            this.cbTigerSelectGas = new System.Windows.Forms.ComboBox();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.pnlBasic = new System.Windows.Forms.Panel();
            this.gbSendButtonBasic = new System.Windows.Forms.GroupBox();
            this.buttonsend2 = new System.Windows.Forms.Button();
            this.btnAdvToggle = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlScreen = new System.Windows.Forms.Panel();
            this.ctlHeader = new CtlHeader();
            this.gbBacklight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBacklightTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBacklight)).BeginInit();
            this.gbSoftMenu.SuspendLayout();
            this.gbSpeaker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSoundVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUOM)).BeginInit();
            this.gbLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.gbClock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.gbDatalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDataLogPlusAvg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDataLogPlusPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEventThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReadingIntervalSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReadingIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            this.gbZones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvZones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            this.gbCalibration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationPRES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationTEMP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationRH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationSPAN2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationSPAN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).BeginInit();
            this.gbZeroing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udZeroTrackingValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).BeginInit();
            this.gbLamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).BeginInit();
            this.gbLogFull.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).BeginInit();
            this.gbVibrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).BeginInit();
            this.gbStartupText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).BeginInit();
            this.gbSendButton.SuspendLayout();
            this.gbTWASTEL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSTELTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTWATime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).BeginInit();
            this.grpTigerSelect.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox59)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTigerSelectSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).BeginInit();
            this.pnlAdvanced.SuspendLayout();
            this.pnlBasic.SuspendLayout();
            this.gbSendButtonBasic.SuspendLayout();
            this.pnlScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbBacklight
            // 
            this.gbBacklight.Controls.Add(this.udBacklightTimer);
            this.gbBacklight.Controls.Add(this.rbBacklightTimed);
            this.gbBacklight.Controls.Add(this.rbBacklightAmbient);
            this.gbBacklight.Controls.Add(this.rbBacklightOff);
            this.gbBacklight.Controls.Add(this.rbBacklightOn);
            this.gbBacklight.Controls.Add(this.pictureBox5);
            this.gbBacklight.Controls.Add(this.pictureBox4);
            this.gbBacklight.Controls.Add(this.pictureBox3);
            this.gbBacklight.Controls.Add(this.pictureBox2);
            this.gbBacklight.Controls.Add(this.pbBacklight);
            this.gbBacklight.Location = new System.Drawing.Point(9, 3);
            this.gbBacklight.Name = "gbBacklight";
            this.gbBacklight.Size = new System.Drawing.Size(418, 79);
            this.gbBacklight.TabIndex = 10;
            this.gbBacklight.TabStop = false;
            this.gbBacklight.Text = "Backlight";
            // 
            // udBacklightTimer
            // 
            this.udBacklightTimer.Location = new System.Drawing.Point(217, 31);
            this.udBacklightTimer.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.udBacklightTimer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udBacklightTimer.Name = "udBacklightTimer";
            this.udBacklightTimer.Size = new System.Drawing.Size(73, 20);
            this.udBacklightTimer.TabIndex = 39;
            this.udBacklightTimer.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.udBacklightTimer.Leave += new System.EventHandler(this.udBacklightTimer_Leave);
            // 
            // rbBacklightTimed
            // 
            this.rbBacklightTimed.AutoSize = true;
            this.rbBacklightTimed.Location = new System.Drawing.Point(171, 57);
            this.rbBacklightTimed.Name = "rbBacklightTimed";
            this.rbBacklightTimed.Size = new System.Drawing.Size(14, 13);
            this.rbBacklightTimed.TabIndex = 19;
            this.rbBacklightTimed.TabStop = true;
            this.rbBacklightTimed.UseVisualStyleBackColor = true;
            // 
            // rbBacklightAmbient
            // 
            this.rbBacklightAmbient.AutoSize = true;
            this.rbBacklightAmbient.Location = new System.Drawing.Point(133, 57);
            this.rbBacklightAmbient.Name = "rbBacklightAmbient";
            this.rbBacklightAmbient.Size = new System.Drawing.Size(14, 13);
            this.rbBacklightAmbient.TabIndex = 18;
            this.rbBacklightAmbient.TabStop = true;
            this.rbBacklightAmbient.UseVisualStyleBackColor = true;
            // 
            // rbBacklightOff
            // 
            this.rbBacklightOff.AutoSize = true;
            this.rbBacklightOff.Location = new System.Drawing.Point(58, 57);
            this.rbBacklightOff.Name = "rbBacklightOff";
            this.rbBacklightOff.Size = new System.Drawing.Size(14, 13);
            this.rbBacklightOff.TabIndex = 17;
            this.rbBacklightOff.TabStop = true;
            this.rbBacklightOff.UseVisualStyleBackColor = true;
            // 
            // rbBacklightOn
            // 
            this.rbBacklightOn.AutoSize = true;
            this.rbBacklightOn.Location = new System.Drawing.Point(94, 57);
            this.rbBacklightOn.Name = "rbBacklightOn";
            this.rbBacklightOn.Size = new System.Drawing.Size(14, 13);
            this.rbBacklightOn.TabIndex = 16;
            this.rbBacklightOn.TabStop = true;
            this.rbBacklightOn.UseVisualStyleBackColor = true;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(124, 19);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 14;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(162, 19);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 13;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(86, 19);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 12;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(49, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // pbBacklight
            // 
            this.pbBacklight.Image = ((System.Drawing.Image)(resources.GetObject("pbBacklight.Image")));
            this.pbBacklight.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbBacklight.InitialImage")));
            this.pbBacklight.Location = new System.Drawing.Point(10, 19);
            this.pbBacklight.Name = "pbBacklight";
            this.pbBacklight.Size = new System.Drawing.Size(32, 32);
            this.pbBacklight.TabIndex = 10;
            this.pbBacklight.TabStop = false;
            // 
            // gbSoftMenu
            // 
            this.gbSoftMenu.Controls.Add(this.lvSoftMenyPark);
            this.gbSoftMenu.Controls.Add(this.lvSoftMenuB);
            this.gbSoftMenu.Controls.Add(this.lvSoftMenuA);
            this.gbSoftMenu.Location = new System.Drawing.Point(451, 14);
            this.gbSoftMenu.Name = "gbSoftMenu";
            this.gbSoftMenu.Size = new System.Drawing.Size(475, 256);
            this.gbSoftMenu.TabIndex = 11;
            this.gbSoftMenu.TabStop = false;
            this.gbSoftMenu.Text = "Soft Menu";
            // 
            // lvSoftMenyPark
            // 
            this.lvSoftMenyPark.AllowDrop = true;
            this.lvSoftMenyPark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSoftMenyPark.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvSoftMenyPark.GridLines = true;
            this.lvSoftMenyPark.Location = new System.Drawing.Point(316, 19);
            this.lvSoftMenyPark.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.lvSoftMenyPark.MultiSelect = false;
            this.lvSoftMenyPark.Name = "lvSoftMenyPark";
            this.lvSoftMenyPark.Size = new System.Drawing.Size(148, 227);
            this.lvSoftMenyPark.SmallImageList = this.imageListSmallIcons;
            this.lvSoftMenyPark.TabIndex = 23;
            this.lvSoftMenyPark.UseCompatibleStateImageBehavior = false;
            this.lvSoftMenyPark.View = System.Windows.Forms.View.Details;
            this.lvSoftMenyPark.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SoftMenu_ItemDrag);
            this.lvSoftMenyPark.DragDrop += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragDrop);
            this.lvSoftMenyPark.DragEnter += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragEnter);
            this.lvSoftMenyPark.DragOver += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragOver);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Neither";
            this.columnHeader1.Width = 147;
            // 
            // imageListSmallIcons
            // 
            this.imageListSmallIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmallIcons.ImageStream")));
            this.imageListSmallIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmallIcons.Images.SetKeyName(0, "Zones.png");
            this.imageListSmallIcons.Images.SetKeyName(1, "Adjust.png");
            this.imageListSmallIcons.Images.SetKeyName(2, "App.png");
            this.imageListSmallIcons.Images.SetKeyName(3, "Gas.png");
            this.imageListSmallIcons.Images.SetKeyName(4, "Info.png");
            this.imageListSmallIcons.Images.SetKeyName(5, "OnOff.png");
            this.imageListSmallIcons.Images.SetKeyName(6, "Sleep.png");
            this.imageListSmallIcons.Images.SetKeyName(7, "Zero.png");
            this.imageListSmallIcons.Images.SetKeyName(8, "Datalog.png");
            this.imageListSmallIcons.Images.SetKeyName(9, "Multilog.png");
            this.imageListSmallIcons.Images.SetKeyName(10, "PeakHold.png");
            this.imageListSmallIcons.Images.SetKeyName(11, "Average.png");
            this.imageListSmallIcons.Images.SetKeyName(12, "Small_draeger.PNG");
            this.imageListSmallIcons.Images.SetKeyName(13, "stealth.png");
            this.imageListSmallIcons.Images.SetKeyName(14, "Small_TAC.png");
            this.imageListSmallIcons.Images.SetKeyName(15, "Small_CAL.png");
            // 
            // lvSoftMenuB
            // 
            this.lvSoftMenuB.AllowDrop = true;
            this.lvSoftMenuB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSoftMenuB.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderB});
            this.lvSoftMenuB.GridLines = true;
            this.lvSoftMenuB.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lvSoftMenuB.Location = new System.Drawing.Point(163, 19);
            this.lvSoftMenuB.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.lvSoftMenuB.MultiSelect = false;
            this.lvSoftMenuB.Name = "lvSoftMenuB";
            this.lvSoftMenuB.Size = new System.Drawing.Size(148, 227);
            this.lvSoftMenuB.SmallImageList = this.imageListSmallIcons;
            this.lvSoftMenuB.TabIndex = 22;
            this.lvSoftMenuB.UseCompatibleStateImageBehavior = false;
            this.lvSoftMenuB.View = System.Windows.Forms.View.Details;
            this.lvSoftMenuB.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SoftMenu_ItemDrag);
            this.lvSoftMenuB.DragDrop += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragDrop);
            this.lvSoftMenuB.DragEnter += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragEnter);
            this.lvSoftMenuB.DragOver += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragOver);
            // 
            // columnHeaderB
            // 
            this.columnHeaderB.Text = "Button B";
            this.columnHeaderB.Width = 147;
            // 
            // lvSoftMenuA
            // 
            this.lvSoftMenuA.AllowDrop = true;
            this.lvSoftMenuA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSoftMenuA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderA});
            this.lvSoftMenuA.GridLines = true;
            this.lvSoftMenuA.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9});
            this.lvSoftMenuA.Location = new System.Drawing.Point(11, 19);
            this.lvSoftMenuA.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.lvSoftMenuA.MultiSelect = false;
            this.lvSoftMenuA.Name = "lvSoftMenuA";
            this.lvSoftMenuA.Size = new System.Drawing.Size(148, 227);
            this.lvSoftMenuA.SmallImageList = this.imageListSmallIcons;
            this.lvSoftMenuA.TabIndex = 0;
            this.lvSoftMenuA.UseCompatibleStateImageBehavior = false;
            this.lvSoftMenuA.View = System.Windows.Forms.View.Details;
            this.lvSoftMenuA.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SoftMenu_ItemDrag);
            this.lvSoftMenuA.DragDrop += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragDrop);
            this.lvSoftMenuA.DragEnter += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragEnter);
            this.lvSoftMenuA.DragOver += new System.Windows.Forms.DragEventHandler(this.SoftMenu_DragOver);
            // 
            // columnHeaderA
            // 
            this.columnHeaderA.Text = "Button A";
            this.columnHeaderA.Width = 147;
            // 
            // imageListLargeIcons
            // 
            this.imageListLargeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLargeIcons.ImageStream")));
            this.imageListLargeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLargeIcons.Images.SetKeyName(0, "Backlight.png");
            this.imageListLargeIcons.Images.SetKeyName(1, "Backlight_Off.png");
            this.imageListLargeIcons.Images.SetKeyName(2, "Backlight_On.png");
            this.imageListLargeIcons.Images.SetKeyName(3, "Backlight_Timed.png");
            this.imageListLargeIcons.Images.SetKeyName(4, "Backlight_Unknown.png");
            this.imageListLargeIcons.Images.SetKeyName(5, "Speaker_OnThreshold.png");
            this.imageListLargeIcons.Images.SetKeyName(6, "Speaker.png");
            this.imageListLargeIcons.Images.SetKeyName(7, "Speaker_OnAlarm.png");
            this.imageListLargeIcons.Images.SetKeyName(8, "Speaker_OnKey.png");
            // 
            // gbSpeaker
            // 
            this.gbSpeaker.Controls.Add(this.cbAlarmLatch);
            this.gbSpeaker.Controls.Add(this.label14);
            this.gbSpeaker.Controls.Add(this.cbSoundOnThreshold);
            this.gbSpeaker.Controls.Add(this.cbSoundOnAlarm);
            this.gbSpeaker.Controls.Add(this.cbSoundOnKey);
            this.gbSpeaker.Controls.Add(this.lblSpeakerThresholdMax);
            this.gbSpeaker.Controls.Add(this.lblSpeakerThresholdMin);
            this.gbSpeaker.Controls.Add(this.trackBarSoundVolume);
            this.gbSpeaker.Controls.Add(this.pictureBox8);
            this.gbSpeaker.Controls.Add(this.pictureBox7);
            this.gbSpeaker.Controls.Add(this.pictureBox6);
            this.gbSpeaker.Controls.Add(this.pictureBox1);
            this.gbSpeaker.Location = new System.Drawing.Point(9, 88);
            this.gbSpeaker.Name = "gbSpeaker";
            this.gbSpeaker.Size = new System.Drawing.Size(418, 85);
            this.gbSpeaker.TabIndex = 13;
            this.gbSpeaker.TabStop = false;
            this.gbSpeaker.Text = "Sound";
            // 
            // cbAlarmLatch
            // 
            this.cbAlarmLatch.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cbAlarmLatch.Location = new System.Drawing.Point(306, 19);
            this.cbAlarmLatch.Name = "cbAlarmLatch";
            this.cbAlarmLatch.Size = new System.Drawing.Size(95, 52);
            this.cbAlarmLatch.TabIndex = 23;
            this.cbAlarmLatch.Text = "Alarm Latch";
            this.cbAlarmLatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbAlarmLatch.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(223, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 13);
            this.label14.TabIndex = 22;
            this.label14.Text = "volume";
            // 
            // cbSoundOnThreshold
            // 
            this.cbSoundOnThreshold.AutoSize = true;
            this.cbSoundOnThreshold.Location = new System.Drawing.Point(133, 57);
            this.cbSoundOnThreshold.Name = "cbSoundOnThreshold";
            this.cbSoundOnThreshold.Size = new System.Drawing.Size(15, 14);
            this.cbSoundOnThreshold.TabIndex = 21;
            this.cbSoundOnThreshold.UseVisualStyleBackColor = true;
            // 
            // cbSoundOnAlarm
            // 
            this.cbSoundOnAlarm.AutoSize = true;
            this.cbSoundOnAlarm.Location = new System.Drawing.Point(95, 57);
            this.cbSoundOnAlarm.Name = "cbSoundOnAlarm";
            this.cbSoundOnAlarm.Size = new System.Drawing.Size(15, 14);
            this.cbSoundOnAlarm.TabIndex = 20;
            this.cbSoundOnAlarm.UseVisualStyleBackColor = true;
            // 
            // cbSoundOnKey
            // 
            this.cbSoundOnKey.AutoSize = true;
            this.cbSoundOnKey.Location = new System.Drawing.Point(56, 57);
            this.cbSoundOnKey.Name = "cbSoundOnKey";
            this.cbSoundOnKey.Size = new System.Drawing.Size(15, 14);
            this.cbSoundOnKey.TabIndex = 19;
            this.cbSoundOnKey.UseVisualStyleBackColor = true;
            // 
            // lblSpeakerThresholdMax
            // 
            this.lblSpeakerThresholdMax.AutoSize = true;
            this.lblSpeakerThresholdMax.Location = new System.Drawing.Point(273, 24);
            this.lblSpeakerThresholdMax.Name = "lblSpeakerThresholdMax";
            this.lblSpeakerThresholdMax.Size = new System.Drawing.Size(27, 13);
            this.lblSpeakerThresholdMax.TabIndex = 18;
            this.lblSpeakerThresholdMax.Text = "Max";
            // 
            // lblSpeakerThresholdMin
            // 
            this.lblSpeakerThresholdMin.AutoSize = true;
            this.lblSpeakerThresholdMin.Location = new System.Drawing.Point(184, 24);
            this.lblSpeakerThresholdMin.Name = "lblSpeakerThresholdMin";
            this.lblSpeakerThresholdMin.Size = new System.Drawing.Size(24, 13);
            this.lblSpeakerThresholdMin.TabIndex = 17;
            this.lblSpeakerThresholdMin.Text = "Min";
            // 
            // trackBarSoundVolume
            // 
            this.trackBarSoundVolume.Location = new System.Drawing.Point(209, 20);
            this.trackBarSoundVolume.Maximum = 100;
            this.trackBarSoundVolume.Name = "trackBarSoundVolume";
            this.trackBarSoundVolume.Size = new System.Drawing.Size(65, 45);
            this.trackBarSoundVolume.TabIndex = 16;
            this.trackBarSoundVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(124, 19);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 32);
            this.pictureBox8.TabIndex = 15;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(86, 19);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabIndex = 14;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(48, 19);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 13;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // gbUOM
            // 
            this.gbUOM.Controls.Add(this.rbUnitsUGPM3);
            this.gbUOM.Controls.Add(this.pictureBox43);
            this.gbUOM.Controls.Add(this.rbUnitsMGPM3);
            this.gbUOM.Controls.Add(this.rbUnitsPPB);
            this.gbUOM.Controls.Add(this.rbUnitsPPM);
            this.gbUOM.Controls.Add(this.pictureBox11);
            this.gbUOM.Controls.Add(this.pictureBox10);
            this.gbUOM.Controls.Add(this.pictureBox9);
            this.gbUOM.Controls.Add(this.pbUOM);
            this.gbUOM.Location = new System.Drawing.Point(9, 261);
            this.gbUOM.Name = "gbUOM";
            this.gbUOM.Size = new System.Drawing.Size(208, 80);
            this.gbUOM.TabIndex = 14;
            this.gbUOM.TabStop = false;
            this.gbUOM.Text = "Units";
            // 
            // rbUnitsUGPM3
            // 
            this.rbUnitsUGPM3.AutoSize = true;
            this.rbUnitsUGPM3.Location = new System.Drawing.Point(171, 56);
            this.rbUnitsUGPM3.Name = "rbUnitsUGPM3";
            this.rbUnitsUGPM3.Size = new System.Drawing.Size(14, 13);
            this.rbUnitsUGPM3.TabIndex = 21;
            this.rbUnitsUGPM3.TabStop = true;
            this.rbUnitsUGPM3.UseVisualStyleBackColor = true;
            // 
            // pictureBox43
            // 
            this.pictureBox43.Image = global::Tiger.Resource1.UOM_UGPM3;
            this.pictureBox43.Location = new System.Drawing.Point(162, 18);
            this.pictureBox43.Name = "pictureBox43";
            this.pictureBox43.Size = new System.Drawing.Size(32, 32);
            this.pictureBox43.TabIndex = 20;
            this.pictureBox43.TabStop = false;
            // 
            // rbUnitsMGPM3
            // 
            this.rbUnitsMGPM3.AutoSize = true;
            this.rbUnitsMGPM3.Location = new System.Drawing.Point(133, 57);
            this.rbUnitsMGPM3.Name = "rbUnitsMGPM3";
            this.rbUnitsMGPM3.Size = new System.Drawing.Size(14, 13);
            this.rbUnitsMGPM3.TabIndex = 19;
            this.rbUnitsMGPM3.TabStop = true;
            this.rbUnitsMGPM3.UseVisualStyleBackColor = true;
            this.rbUnitsMGPM3.CheckedChanged += new System.EventHandler(this.rbUnitsMGPM3_CheckedChanged);
            // 
            // rbUnitsPPB
            // 
            this.rbUnitsPPB.AutoSize = true;
            this.rbUnitsPPB.Location = new System.Drawing.Point(95, 57);
            this.rbUnitsPPB.Name = "rbUnitsPPB";
            this.rbUnitsPPB.Size = new System.Drawing.Size(14, 13);
            this.rbUnitsPPB.TabIndex = 18;
            this.rbUnitsPPB.TabStop = true;
            this.rbUnitsPPB.UseVisualStyleBackColor = true;
            this.rbUnitsPPB.CheckedChanged += new System.EventHandler(this.rbUnitsPPB_CheckedChanged);
            // 
            // rbUnitsPPM
            // 
            this.rbUnitsPPM.AutoSize = true;
            this.rbUnitsPPM.Location = new System.Drawing.Point(57, 57);
            this.rbUnitsPPM.Name = "rbUnitsPPM";
            this.rbUnitsPPM.Size = new System.Drawing.Size(14, 13);
            this.rbUnitsPPM.TabIndex = 17;
            this.rbUnitsPPM.TabStop = true;
            this.rbUnitsPPM.UseVisualStyleBackColor = true;
            this.rbUnitsPPM.CheckedChanged += new System.EventHandler(this.rbUnitsPPM_CheckedChanged);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::Tiger.Resource1.UOM_MGPM3;
            this.pictureBox11.Location = new System.Drawing.Point(124, 19);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(32, 32);
            this.pictureBox11.TabIndex = 16;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = global::Tiger.Resource1.UOM_PPB;
            this.pictureBox10.Location = new System.Drawing.Point(86, 19);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 32);
            this.pictureBox10.TabIndex = 15;
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Tiger.Resource1.UOM_PPM;
            this.pictureBox9.Location = new System.Drawing.Point(48, 19);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 32);
            this.pictureBox9.TabIndex = 14;
            this.pictureBox9.TabStop = false;
            // 
            // pbUOM
            // 
            this.pbUOM.Image = ((System.Drawing.Image)(resources.GetObject("pbUOM.Image")));
            this.pbUOM.Location = new System.Drawing.Point(10, 19);
            this.pbUOM.Name = "pbUOM";
            this.pbUOM.Size = new System.Drawing.Size(32, 32);
            this.pbUOM.TabIndex = 12;
            this.pbUOM.TabStop = false;
            // 
            // gbLock
            // 
            this.gbLock.Controls.Add(this.pictureBox58);
            this.gbLock.Controls.Add(this.cbSleepOnComms);
            this.gbLock.Controls.Add(this.pictureBox45);
            this.gbLock.Controls.Add(this.cbLock);
            this.gbLock.Controls.Add(this.pictureBox13);
            this.gbLock.Controls.Add(this.pictureBox12);
            this.gbLock.Location = new System.Drawing.Point(13, 14);
            this.gbLock.Name = "gbLock";
            this.gbLock.Size = new System.Drawing.Size(418, 82);
            this.gbLock.TabIndex = 15;
            this.gbLock.TabStop = false;
            this.gbLock.Text = "Lock";
            // 
            // pictureBox58
            // 
            this.pictureBox58.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox58.Image")));
            this.pictureBox58.Location = new System.Drawing.Point(141, 19);
            this.pictureBox58.Name = "pictureBox58";
            this.pictureBox58.Size = new System.Drawing.Size(32, 32);
            this.pictureBox58.TabIndex = 25;
            this.pictureBox58.TabStop = false;
            // 
            // cbSleepOnComms
            // 
            this.cbSleepOnComms.AutoSize = true;
            this.cbSleepOnComms.Location = new System.Drawing.Point(145, 62);
            this.cbSleepOnComms.Name = "cbSleepOnComms";
            this.cbSleepOnComms.Size = new System.Drawing.Size(15, 14);
            this.cbSleepOnComms.TabIndex = 24;
            this.cbSleepOnComms.UseVisualStyleBackColor = true;
            // 
            // pictureBox45
            // 
            this.pictureBox45.BackColor = System.Drawing.Color.White;
            this.pictureBox45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox45.Image = global::Tiger.Resource1.Large_Sleep;
            this.pictureBox45.Location = new System.Drawing.Point(97, 19);
            this.pictureBox45.Name = "pictureBox45";
            this.pictureBox45.Size = new System.Drawing.Size(32, 32);
            this.pictureBox45.TabIndex = 23;
            this.pictureBox45.TabStop = false;
            // 
            // cbLock
            // 
            this.cbLock.AutoSize = true;
            this.cbLock.Location = new System.Drawing.Point(56, 62);
            this.cbLock.Name = "cbLock";
            this.cbLock.Size = new System.Drawing.Size(15, 14);
            this.cbLock.TabIndex = 20;
            this.cbLock.UseVisualStyleBackColor = true;
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = global::Tiger.Resource1.Lock_Locked;
            this.pictureBox13.Location = new System.Drawing.Point(48, 19);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(32, 32);
            this.pictureBox13.TabIndex = 15;
            this.pictureBox13.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = global::Tiger.Resource1.Lock;
            this.pictureBox12.Location = new System.Drawing.Point(9, 19);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(32, 32);
            this.pictureBox12.TabIndex = 13;
            this.pictureBox12.TabStop = false;
            // 
            // gbClock
            // 
            this.gbClock.Controls.Add(this.pictureBox39);
            this.gbClock.Controls.Add(this.cbClockSyncUser);
            this.gbClock.Controls.Add(this.cbClockSync);
            this.gbClock.Controls.Add(this.pictureBox17);
            this.gbClock.Controls.Add(this.dtpTime);
            this.gbClock.Controls.Add(this.dtpDate);
            this.gbClock.Controls.Add(this.rbTimeFormat12h);
            this.gbClock.Controls.Add(this.rbTimeFormat24h);
            this.gbClock.Controls.Add(this.pictureBox16);
            this.gbClock.Controls.Add(this.pictureBox15);
            this.gbClock.Controls.Add(this.pictureBox14);
            this.gbClock.Location = new System.Drawing.Point(12, 432);
            this.gbClock.Name = "gbClock";
            this.gbClock.Size = new System.Drawing.Size(418, 82);
            this.gbClock.TabIndex = 16;
            this.gbClock.TabStop = false;
            this.gbClock.Text = "Clock";
            // 
            // pictureBox39
            // 
            this.pictureBox39.Image = global::Tiger.Resource1.UserToDevice;
            this.pictureBox39.Location = new System.Drawing.Point(379, 7);
            this.pictureBox39.Name = "pictureBox39";
            this.pictureBox39.Size = new System.Drawing.Size(32, 32);
            this.pictureBox39.TabIndex = 30;
            this.pictureBox39.TabStop = false;
            // 
            // cbClockSyncUser
            // 
            this.cbClockSyncUser.AutoSize = true;
            this.cbClockSyncUser.Location = new System.Drawing.Point(358, 23);
            this.cbClockSyncUser.Name = "cbClockSyncUser";
            this.cbClockSyncUser.Size = new System.Drawing.Size(15, 14);
            this.cbClockSyncUser.TabIndex = 29;
            this.cbClockSyncUser.UseVisualStyleBackColor = true;
            this.cbClockSyncUser.CheckedChanged += new System.EventHandler(this.cbClockSyncUser_CheckedChanged);
            // 
            // cbClockSync
            // 
            this.cbClockSync.AutoSize = true;
            this.cbClockSync.Location = new System.Drawing.Point(358, 56);
            this.cbClockSync.Name = "cbClockSync";
            this.cbClockSync.Size = new System.Drawing.Size(15, 14);
            this.cbClockSync.TabIndex = 28;
            this.cbClockSync.UseVisualStyleBackColor = true;
            this.cbClockSync.CheckedChanged += new System.EventHandler(this.cbClockSync_CheckedChanged);
            // 
            // pictureBox17
            // 
            this.pictureBox17.Image = global::Tiger.Resource1.ToDevice;
            this.pictureBox17.Location = new System.Drawing.Point(379, 44);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new System.Drawing.Size(32, 32);
            this.pictureBox17.TabIndex = 27;
            this.pictureBox17.TabStop = false;
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.Location = new System.Drawing.Point(122, 19);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(85, 20);
            this.dtpTime.TabIndex = 26;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(213, 19);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(141, 20);
            this.dtpDate.TabIndex = 25;
            // 
            // rbTimeFormat12h
            // 
            this.rbTimeFormat12h.AutoSize = true;
            this.rbTimeFormat12h.Location = new System.Drawing.Point(94, 57);
            this.rbTimeFormat12h.Name = "rbTimeFormat12h";
            this.rbTimeFormat12h.Size = new System.Drawing.Size(14, 13);
            this.rbTimeFormat12h.TabIndex = 19;
            this.rbTimeFormat12h.TabStop = true;
            this.rbTimeFormat12h.UseVisualStyleBackColor = true;
            // 
            // rbTimeFormat24h
            // 
            this.rbTimeFormat24h.AutoSize = true;
            this.rbTimeFormat24h.Location = new System.Drawing.Point(56, 57);
            this.rbTimeFormat24h.Name = "rbTimeFormat24h";
            this.rbTimeFormat24h.Size = new System.Drawing.Size(14, 13);
            this.rbTimeFormat24h.TabIndex = 18;
            this.rbTimeFormat24h.TabStop = true;
            this.rbTimeFormat24h.UseVisualStyleBackColor = true;
            // 
            // pictureBox16
            // 
            this.pictureBox16.Image = global::Tiger.Resource1.Clock_12hr;
            this.pictureBox16.Location = new System.Drawing.Point(85, 19);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new System.Drawing.Size(32, 32);
            this.pictureBox16.TabIndex = 17;
            this.pictureBox16.TabStop = false;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Image = global::Tiger.Resource1.Clock_24hr;
            this.pictureBox15.Location = new System.Drawing.Point(47, 19);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(32, 32);
            this.pictureBox15.TabIndex = 16;
            this.pictureBox15.TabStop = false;
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = global::Tiger.Resource1.Clock;
            this.pictureBox14.Location = new System.Drawing.Point(9, 19);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(32, 32);
            this.pictureBox14.TabIndex = 14;
            this.pictureBox14.TabStop = false;
            // 
            // gbDatalog
            // 
            this.gbDatalog.Controls.Add(this.udDataLogPlusAvg);
            this.gbDatalog.Controls.Add(this.udDataLogPlusPeriod);
            this.gbDatalog.Controls.Add(this.lblDLPAverage);
            this.gbDatalog.Controls.Add(this.lblDLPReadings);
            this.gbDatalog.Controls.Add(this.rbDataLogPlus);
            this.gbDatalog.Controls.Add(this.cbAutoStartLog);
            this.gbDatalog.Controls.Add(this.pictureBox48);
            this.gbDatalog.Controls.Add(this.lblEventLogUnits);
            this.gbDatalog.Controls.Add(this.udEventThreshold);
            this.gbDatalog.Controls.Add(this.rbEventLog);
            this.gbDatalog.Controls.Add(this.rbNormalLog);
            this.gbDatalog.Controls.Add(this.udReadingIntervalSeconds);
            this.gbDatalog.Controls.Add(this.udReadingIntervalMinutes);
            this.gbDatalog.Controls.Add(this.pictureBox19);
            this.gbDatalog.Controls.Add(this.cbSleepBetweenReadings);
            this.gbDatalog.Controls.Add(this.label2);
            this.gbDatalog.Controls.Add(this.label1);
            this.gbDatalog.Controls.Add(this.pictureBox18);
            this.gbDatalog.Location = new System.Drawing.Point(450, 233);
            this.gbDatalog.Name = "gbDatalog";
            this.gbDatalog.Size = new System.Drawing.Size(475, 119);
            this.gbDatalog.TabIndex = 17;
            this.gbDatalog.TabStop = false;
            this.gbDatalog.Text = "Datalog";
            // 
            // udDataLogPlusAvg
            // 
            this.udDataLogPlusAvg.Location = new System.Drawing.Point(211, 83);
            this.udDataLogPlusAvg.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.udDataLogPlusAvg.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDataLogPlusAvg.Name = "udDataLogPlusAvg";
            this.udDataLogPlusAvg.Size = new System.Drawing.Size(53, 20);
            this.udDataLogPlusAvg.TabIndex = 35;
            this.udDataLogPlusAvg.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDataLogPlusAvg.Leave += new System.EventHandler(this.udDataLogPlusAvg_Leave);
            // 
            // udDataLogPlusPeriod
            // 
            this.udDataLogPlusPeriod.Location = new System.Drawing.Point(85, 83);
            this.udDataLogPlusPeriod.Maximum = new decimal(new int[] {
            1999,
            0,
            0,
            0});
            this.udDataLogPlusPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDataLogPlusPeriod.Name = "udDataLogPlusPeriod";
            this.udDataLogPlusPeriod.Size = new System.Drawing.Size(46, 20);
            this.udDataLogPlusPeriod.TabIndex = 34;
            this.udDataLogPlusPeriod.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDataLogPlusPeriod.Leave += new System.EventHandler(this.udDataLogPlusPeriod_Leave);
            // 
            // lblDLPAverage
            // 
            this.lblDLPAverage.AutoSize = true;
            this.lblDLPAverage.Location = new System.Drawing.Point(263, 85);
            this.lblDLPAverage.Name = "lblDLPAverage";
            this.lblDLPAverage.Size = new System.Drawing.Size(122, 13);
            this.lblDLPAverage.TabIndex = 33;
            this.lblDLPAverage.Text = "sec average per reading";
            // 
            // lblDLPReadings
            // 
            this.lblDLPReadings.AutoSize = true;
            this.lblDLPReadings.Location = new System.Drawing.Point(131, 85);
            this.lblDLPReadings.Name = "lblDLPReadings";
            this.lblDLPReadings.Size = new System.Drawing.Size(47, 13);
            this.lblDLPReadings.TabIndex = 32;
            this.lblDLPReadings.Text = "readings";
            // 
            // rbDataLogPlus
            // 
            this.rbDataLogPlus.AutoSize = true;
            this.rbDataLogPlus.Location = new System.Drawing.Point(55, 83);
            this.rbDataLogPlus.Name = "rbDataLogPlus";
            this.rbDataLogPlus.Size = new System.Drawing.Size(14, 13);
            this.rbDataLogPlus.TabIndex = 31;
            this.rbDataLogPlus.TabStop = true;
            this.rbDataLogPlus.UseVisualStyleBackColor = true;
            this.rbDataLogPlus.CheckedChanged += new System.EventHandler(this.rbDataLogPlus_CheckedChanged);
            // 
            // cbAutoStartLog
            // 
            this.cbAutoStartLog.AutoSize = true;
            this.cbAutoStartLog.Location = new System.Drawing.Point(349, 50);
            this.cbAutoStartLog.Name = "cbAutoStartLog";
            this.cbAutoStartLog.Size = new System.Drawing.Size(15, 14);
            this.cbAutoStartLog.TabIndex = 30;
            this.cbAutoStartLog.UseVisualStyleBackColor = true;
            // 
            // pictureBox48
            // 
            this.pictureBox48.Image = global::Tiger.Resource1.OnOff;
            this.pictureBox48.Location = new System.Drawing.Point(370, 43);
            this.pictureBox48.Name = "pictureBox48";
            this.pictureBox48.Size = new System.Drawing.Size(18, 27);
            this.pictureBox48.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox48.TabIndex = 29;
            this.pictureBox48.TabStop = false;
            // 
            // lblEventLogUnits
            // 
            this.lblEventLogUnits.AutoSize = true;
            this.lblEventLogUnits.Location = new System.Drawing.Point(165, 52);
            this.lblEventLogUnits.Name = "lblEventLogUnits";
            this.lblEventLogUnits.Size = new System.Drawing.Size(27, 13);
            this.lblEventLogUnits.TabIndex = 28;
            this.lblEventLogUnits.Text = "ppm";
            // 
            // udEventThreshold
            // 
            this.udEventThreshold.Location = new System.Drawing.Point(85, 50);
            this.udEventThreshold.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.udEventThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEventThreshold.Name = "udEventThreshold";
            this.udEventThreshold.Size = new System.Drawing.Size(73, 20);
            this.udEventThreshold.TabIndex = 27;
            this.udEventThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udEventThreshold.Leave += new System.EventHandler(this.udEventThreshold_Leave);
            // 
            // rbEventLog
            // 
            this.rbEventLog.AutoSize = true;
            this.rbEventLog.Location = new System.Drawing.Point(55, 52);
            this.rbEventLog.Name = "rbEventLog";
            this.rbEventLog.Size = new System.Drawing.Size(14, 13);
            this.rbEventLog.TabIndex = 26;
            this.rbEventLog.TabStop = true;
            this.rbEventLog.UseVisualStyleBackColor = true;
            this.rbEventLog.CheckedChanged += new System.EventHandler(this.rbEventLog_CheckedChanged);
            // 
            // rbNormalLog
            // 
            this.rbNormalLog.AutoSize = true;
            this.rbNormalLog.Location = new System.Drawing.Point(55, 21);
            this.rbNormalLog.Name = "rbNormalLog";
            this.rbNormalLog.Size = new System.Drawing.Size(14, 13);
            this.rbNormalLog.TabIndex = 25;
            this.rbNormalLog.TabStop = true;
            this.rbNormalLog.UseVisualStyleBackColor = true;
            this.rbNormalLog.CheckedChanged += new System.EventHandler(this.rbNormalLog_CheckedChanged);
            // 
            // udReadingIntervalSeconds
            // 
            this.udReadingIntervalSeconds.Location = new System.Drawing.Point(208, 19);
            this.udReadingIntervalSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.udReadingIntervalSeconds.Name = "udReadingIntervalSeconds";
            this.udReadingIntervalSeconds.Size = new System.Drawing.Size(73, 20);
            this.udReadingIntervalSeconds.TabIndex = 24;
            this.udReadingIntervalSeconds.ValueChanged += new System.EventHandler(this.udReadingIntervalSeconds_ValueChanged);
            this.udReadingIntervalSeconds.Leave += new System.EventHandler(this.udReadingIntervalSeconds_Leave);
            // 
            // udReadingIntervalMinutes
            // 
            this.udReadingIntervalMinutes.Location = new System.Drawing.Point(85, 19);
            this.udReadingIntervalMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.udReadingIntervalMinutes.Name = "udReadingIntervalMinutes";
            this.udReadingIntervalMinutes.Size = new System.Drawing.Size(73, 20);
            this.udReadingIntervalMinutes.TabIndex = 23;
            this.udReadingIntervalMinutes.ValueChanged += new System.EventHandler(this.udReadingIntervalMinutes_ValueChanged);
            this.udReadingIntervalMinutes.Leave += new System.EventHandler(this.udReadingIntervalMinutes_Leave);
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = global::Tiger.Resource1.Small_Sleep;
            this.pictureBox19.Location = new System.Drawing.Point(370, 19);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(16, 16);
            this.pictureBox19.TabIndex = 22;
            this.pictureBox19.TabStop = false;
            // 
            // cbSleepBetweenReadings
            // 
            this.cbSleepBetweenReadings.AutoSize = true;
            this.cbSleepBetweenReadings.Location = new System.Drawing.Point(349, 21);
            this.cbSleepBetweenReadings.Name = "cbSleepBetweenReadings";
            this.cbSleepBetweenReadings.Size = new System.Drawing.Size(15, 14);
            this.cbSleepBetweenReadings.TabIndex = 21;
            this.cbSleepBetweenReadings.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(282, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "sec";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(165, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "min";
            // 
            // pictureBox18
            // 
            this.pictureBox18.Image = global::Tiger.Resource1.Datalog;
            this.pictureBox18.Location = new System.Drawing.Point(10, 19);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new System.Drawing.Size(32, 32);
            this.pictureBox18.TabIndex = 15;
            this.pictureBox18.TabStop = false;
            // 
            // gbZones
            // 
            this.gbZones.Controls.Add(this.gvZones);
            this.gbZones.Controls.Add(this.pictureBox20);
            this.gbZones.Location = new System.Drawing.Point(13, 191);
            this.gbZones.Name = "gbZones";
            this.gbZones.Size = new System.Drawing.Size(417, 148);
            this.gbZones.TabIndex = 18;
            this.gbZones.TabStop = false;
            this.gbZones.Text = "Zones";
            // 
            // gvZones
            // 
            this.gvZones.AllowUserToAddRows = false;
            this.gvZones.AllowUserToDeleteRows = false;
            this.gvZones.AllowUserToResizeColumns = false;
            this.gvZones.AllowUserToResizeRows = false;
            this.gvZones.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.gvZones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvZones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.gvZones.Location = new System.Drawing.Point(85, 15);
            this.gvZones.MultiSelect = false;
            this.gvZones.Name = "gvZones";
            this.gvZones.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.gvZones.RowHeadersVisible = false;
            this.gvZones.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gvZones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gvZones.Size = new System.Drawing.Size(317, 127);
            this.gvZones.TabIndex = 18;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 50;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Name";
            this.Column2.MaxInputLength = 8;
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = global::Tiger.Resource1.Zones;
            this.pictureBox20.Location = new System.Drawing.Point(9, 19);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(32, 32);
            this.pictureBox20.TabIndex = 16;
            this.pictureBox20.TabStop = false;
            // 
            // gbCalibration
            // 
            this.gbCalibration.Controls.Add(this.cbZeroOnCanister);
            this.gbCalibration.Controls.Add(this.label13);
            this.gbCalibration.Controls.Add(this.cbCalibrationSPAN2Enabled);
            this.gbCalibration.Controls.Add(this.label15);
            this.gbCalibration.Controls.Add(this.labelCalibrationGasId);
            this.gbCalibration.Controls.Add(this.udCalibrationPRES);
            this.gbCalibration.Controls.Add(this.udCalibrationTEMP);
            this.gbCalibration.Controls.Add(this.udCalibrationRH);
            this.gbCalibration.Controls.Add(this.udCalibrationSPAN2);
            this.gbCalibration.Controls.Add(this.udCalibrationSPAN1);
            this.gbCalibration.Controls.Add(this.label11);
            this.gbCalibration.Controls.Add(this.label10);
            this.gbCalibration.Controls.Add(this.label9);
            this.gbCalibration.Controls.Add(this.label8);
            this.gbCalibration.Controls.Add(this.label7);
            this.gbCalibration.Controls.Add(this.label6);
            this.gbCalibration.Controls.Add(this.label5);
            this.gbCalibration.Controls.Add(this.label4);
            this.gbCalibration.Controls.Add(this.label3);
            this.gbCalibration.Controls.Add(this.pictureBox22);
            this.gbCalibration.Controls.Add(this.cbCalibrationGasId);
            this.gbCalibration.Controls.Add(this.buttonGasBrowse);
            this.gbCalibration.Controls.Add(this.pictureBox21);
            this.gbCalibration.Location = new System.Drawing.Point(450, 3);
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Size = new System.Drawing.Size(475, 224);
            this.gbCalibration.TabIndex = 19;
            this.gbCalibration.TabStop = false;
            this.gbCalibration.Text = "Calibration";
            // 
            // cbZeroOnCanister
            // 
            this.cbZeroOnCanister.AutoSize = true;
            this.cbZeroOnCanister.Location = new System.Drawing.Point(85, 93);
            this.cbZeroOnCanister.Name = "cbZeroOnCanister";
            this.cbZeroOnCanister.Size = new System.Drawing.Size(141, 17);
            this.cbZeroOnCanister.TabIndex = 46;
            this.cbZeroOnCanister.Text = "Zero on Carbon Canister";
            this.cbZeroOnCanister.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(327, 123);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(27, 13);
            this.label13.TabIndex = 45;
            this.label13.Text = "ppm";
            // 
            // cbCalibrationSPAN2Enabled
            // 
            this.cbCalibrationSPAN2Enabled.AutoSize = true;
            this.cbCalibrationSPAN2Enabled.Location = new System.Drawing.Point(229, 125);
            this.cbCalibrationSPAN2Enabled.Name = "cbCalibrationSPAN2Enabled";
            this.cbCalibrationSPAN2Enabled.Size = new System.Drawing.Size(15, 14);
            this.cbCalibrationSPAN2Enabled.TabIndex = 44;
            this.cbCalibrationSPAN2Enabled.UseVisualStyleBackColor = true;
            this.cbCalibrationSPAN2Enabled.CheckedChanged += new System.EventHandler(this.cbCalibrationSPAN2Enabled_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(60, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(84, 13);
            this.label15.TabIndex = 43;
            this.label15.Text = "Calibrated for ... ";
            // 
            // labelCalibrationGasId
            // 
            this.labelCalibrationGasId.AutoSize = true;
            this.labelCalibrationGasId.Location = new System.Drawing.Point(168, 19);
            this.labelCalibrationGasId.Name = "labelCalibrationGasId";
            this.labelCalibrationGasId.Size = new System.Drawing.Size(114, 13);
            this.labelCalibrationGasId.TabIndex = 42;
            this.labelCalibrationGasId.Text = "{labelCalibrationGasId}";
            // 
            // udCalibrationPRES
            // 
            this.udCalibrationPRES.Location = new System.Drawing.Point(251, 177);
            this.udCalibrationPRES.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            0});
            this.udCalibrationPRES.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            this.udCalibrationPRES.Name = "udCalibrationPRES";
            this.udCalibrationPRES.Size = new System.Drawing.Size(73, 20);
            this.udCalibrationPRES.TabIndex = 39;
            this.udCalibrationPRES.Value = new decimal(new int[] {
            1013,
            0,
            0,
            0});
            // 
            // udCalibrationTEMP
            // 
            this.udCalibrationTEMP.Location = new System.Drawing.Point(144, 177);
            this.udCalibrationTEMP.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.udCalibrationTEMP.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udCalibrationTEMP.Name = "udCalibrationTEMP";
            this.udCalibrationTEMP.Size = new System.Drawing.Size(73, 20);
            this.udCalibrationTEMP.TabIndex = 38;
            this.udCalibrationTEMP.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // udCalibrationRH
            // 
            this.udCalibrationRH.Location = new System.Drawing.Point(47, 178);
            this.udCalibrationRH.Name = "udCalibrationRH";
            this.udCalibrationRH.Size = new System.Drawing.Size(73, 20);
            this.udCalibrationRH.TabIndex = 37;
            // 
            // udCalibrationSPAN2
            // 
            this.udCalibrationSPAN2.Location = new System.Drawing.Point(250, 121);
            this.udCalibrationSPAN2.Maximum = new decimal(new int[] {
            11000,
            0,
            0,
            0});
            this.udCalibrationSPAN2.Minimum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            this.udCalibrationSPAN2.Name = "udCalibrationSPAN2";
            this.udCalibrationSPAN2.Size = new System.Drawing.Size(73, 20);
            this.udCalibrationSPAN2.TabIndex = 36;
            this.udCalibrationSPAN2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udCalibrationSPAN2.Leave += new System.EventHandler(this.udCalibrationSPAN2_Leave);
            // 
            // udCalibrationSPAN1
            // 
            this.udCalibrationSPAN1.Location = new System.Drawing.Point(82, 120);
            this.udCalibrationSPAN1.Maximum = new decimal(new int[] {
            1100,
            0,
            0,
            0});
            this.udCalibrationSPAN1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udCalibrationSPAN1.Name = "udCalibrationSPAN1";
            this.udCalibrationSPAN1.Size = new System.Drawing.Size(73, 20);
            this.udCalibrationSPAN1.TabIndex = 35;
            this.udCalibrationSPAN1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udCalibrationSPAN1.Leave += new System.EventHandler(this.udCalibrationSPAN1_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(270, 201);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(36, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "PRES";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(167, 201);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "TEMP";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(69, 201);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 13);
            this.label9.TabIndex = 32;
            this.label9.Text = "RH";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(327, 180);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "mbar";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(218, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "°C";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(120, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "%";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(161, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "ppm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(263, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "SPAN 2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(95, 148);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "SPAN 1";
            // 
            // pictureBox22
            // 
            this.pictureBox22.Image = global::Tiger.Resource1.Small_Gas;
            this.pictureBox22.Location = new System.Drawing.Point(63, 66);
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.Size = new System.Drawing.Size(16, 18);
            this.pictureBox22.TabIndex = 20;
            this.pictureBox22.TabStop = false;
            // 
            // cbCalibrationGasId
            // 
            this.cbCalibrationGasId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCalibrationGasId.FormattingEnabled = true;
            this.cbCalibrationGasId.Location = new System.Drawing.Point(82, 66);
            this.cbCalibrationGasId.Name = "cbCalibrationGasId";
            this.cbCalibrationGasId.Size = new System.Drawing.Size(189, 21);
            this.cbCalibrationGasId.TabIndex = 19;
            this.cbCalibrationGasId.SelectedIndexChanged += new System.EventHandler(this.cbCalibrationGasId_SelectedIndexChanged);
            // 
            // buttonGasBrowse
            // 
            this.buttonGasBrowse.Location = new System.Drawing.Point(279, 64);
            this.buttonGasBrowse.Name = "buttonGasBrowse";
            this.buttonGasBrowse.Size = new System.Drawing.Size(75, 25);
            this.buttonGasBrowse.TabIndex = 18;
            this.buttonGasBrowse.Text = "Browse";
            this.buttonGasBrowse.UseVisualStyleBackColor = true;
            this.buttonGasBrowse.Click += new System.EventHandler(this.buttonGasBrowse_Click);
            // 
            // pictureBox21
            // 
            this.pictureBox21.Image = global::Tiger.Resource1.Calibration;
            this.pictureBox21.Location = new System.Drawing.Point(9, 19);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new System.Drawing.Size(32, 32);
            this.pictureBox21.TabIndex = 17;
            this.pictureBox21.TabStop = false;
            // 
            // gbZeroing
            // 
            this.gbZeroing.Controls.Add(this.udZeroTrackingValue);
            this.gbZeroing.Controls.Add(this.label12);
            this.gbZeroing.Controls.Add(this.rbZeroTracking);
            this.gbZeroing.Controls.Add(this.rbZeroOff);
            this.gbZeroing.Controls.Add(this.pictureBox26);
            this.gbZeroing.Controls.Add(this.pictureBox25);
            this.gbZeroing.Controls.Add(this.cbZeroOnPower);
            this.gbZeroing.Controls.Add(this.pictureBox24);
            this.gbZeroing.Controls.Add(this.pictureBox23);
            this.gbZeroing.Location = new System.Drawing.Point(13, 102);
            this.gbZeroing.Name = "gbZeroing";
            this.gbZeroing.Size = new System.Drawing.Size(418, 83);
            this.gbZeroing.TabIndex = 20;
            this.gbZeroing.TabStop = false;
            this.gbZeroing.Text = "Zeroing";
            // 
            // udZeroTrackingValue
            // 
            this.udZeroTrackingValue.DecimalPlaces = 1;
            this.udZeroTrackingValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.udZeroTrackingValue.Location = new System.Drawing.Point(217, 20);
            this.udZeroTrackingValue.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udZeroTrackingValue.Name = "udZeroTrackingValue";
            this.udZeroTrackingValue.Size = new System.Drawing.Size(73, 20);
            this.udZeroTrackingValue.TabIndex = 39;
            this.udZeroTrackingValue.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(235, 43);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 13);
            this.label12.TabIndex = 27;
            this.label12.Text = "ppm";
            // 
            // rbZeroTracking
            // 
            this.rbZeroTracking.AutoSize = true;
            this.rbZeroTracking.Location = new System.Drawing.Point(173, 57);
            this.rbZeroTracking.Name = "rbZeroTracking";
            this.rbZeroTracking.Size = new System.Drawing.Size(14, 13);
            this.rbZeroTracking.TabIndex = 25;
            this.rbZeroTracking.TabStop = true;
            this.rbZeroTracking.UseVisualStyleBackColor = true;
            // 
            // rbZeroOff
            // 
            this.rbZeroOff.AutoSize = true;
            this.rbZeroOff.Location = new System.Drawing.Point(134, 57);
            this.rbZeroOff.Name = "rbZeroOff";
            this.rbZeroOff.Size = new System.Drawing.Size(14, 13);
            this.rbZeroOff.TabIndex = 24;
            this.rbZeroOff.TabStop = true;
            this.rbZeroOff.UseVisualStyleBackColor = true;
            // 
            // pictureBox26
            // 
            this.pictureBox26.Image = global::Tiger.Resource1.Relative;
            this.pictureBox26.Location = new System.Drawing.Point(163, 19);
            this.pictureBox26.Name = "pictureBox26";
            this.pictureBox26.Size = new System.Drawing.Size(32, 32);
            this.pictureBox26.TabIndex = 23;
            this.pictureBox26.TabStop = false;
            // 
            // pictureBox25
            // 
            this.pictureBox25.Image = global::Tiger.Resource1.Absolute;
            this.pictureBox25.Location = new System.Drawing.Point(125, 19);
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.Size = new System.Drawing.Size(32, 32);
            this.pictureBox25.TabIndex = 22;
            this.pictureBox25.TabStop = false;
            // 
            // cbZeroOnPower
            // 
            this.cbZeroOnPower.AutoSize = true;
            this.cbZeroOnPower.Location = new System.Drawing.Point(58, 55);
            this.cbZeroOnPower.Name = "cbZeroOnPower";
            this.cbZeroOnPower.Size = new System.Drawing.Size(15, 14);
            this.cbZeroOnPower.TabIndex = 21;
            this.cbZeroOnPower.UseVisualStyleBackColor = true;
            // 
            // pictureBox24
            // 
            this.pictureBox24.Image = global::Tiger.Resource1.OnOff;
            this.pictureBox24.Location = new System.Drawing.Point(49, 19);
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.Size = new System.Drawing.Size(32, 32);
            this.pictureBox24.TabIndex = 15;
            this.pictureBox24.TabStop = false;
            // 
            // pictureBox23
            // 
            this.pictureBox23.Image = global::Tiger.Resource1.Zero;
            this.pictureBox23.Location = new System.Drawing.Point(11, 19);
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.Size = new System.Drawing.Size(32, 32);
            this.pictureBox23.TabIndex = 14;
            this.pictureBox23.TabStop = false;
            // 
            // gbLamp
            // 
            this.gbLamp.Controls.Add(this.pictureBox47);
            this.gbLamp.Controls.Add(this.pictureBox46);
            this.gbLamp.Controls.Add(this.rbLamp11p7);
            this.gbLamp.Controls.Add(this.rbLamp10p6);
            this.gbLamp.Controls.Add(this.rbLamp9p8);
            this.gbLamp.Controls.Add(this.rbLamp8p4);
            this.gbLamp.Controls.Add(this.pictureBox31);
            this.gbLamp.Controls.Add(this.pictureBox30);
            this.gbLamp.Controls.Add(this.pictureBox29);
            this.gbLamp.Controls.Add(this.pictureBox28);
            this.gbLamp.Controls.Add(this.pictureBox27);
            this.gbLamp.Location = new System.Drawing.Point(225, 261);
            this.gbLamp.Name = "gbLamp";
            this.gbLamp.Size = new System.Drawing.Size(202, 81);
            this.gbLamp.TabIndex = 21;
            this.gbLamp.TabStop = false;
            this.gbLamp.Text = "Lamp";
            // 
            // pictureBox47
            // 
            this.pictureBox47.Image = global::Tiger.Resource1.Lamp_8p4;
            this.pictureBox47.Location = new System.Drawing.Point(49, 18);
            this.pictureBox47.Name = "pictureBox47";
            this.pictureBox47.Size = new System.Drawing.Size(32, 32);
            this.pictureBox47.TabIndex = 25;
            this.pictureBox47.TabStop = false;
            // 
            // pictureBox46
            // 
            this.pictureBox46.Image = global::Tiger.Resource1.Lamp_9p8;
            this.pictureBox46.Location = new System.Drawing.Point(87, 18);
            this.pictureBox46.Name = "pictureBox46";
            this.pictureBox46.Size = new System.Drawing.Size(32, 32);
            this.pictureBox46.TabIndex = 24;
            this.pictureBox46.TabStop = false;
            // 
            // rbLamp11p7
            // 
            this.rbLamp11p7.AutoSize = true;
            this.rbLamp11p7.Location = new System.Drawing.Point(173, 56);
            this.rbLamp11p7.Name = "rbLamp11p7";
            this.rbLamp11p7.Size = new System.Drawing.Size(14, 13);
            this.rbLamp11p7.TabIndex = 23;
            this.rbLamp11p7.TabStop = true;
            this.rbLamp11p7.UseVisualStyleBackColor = true;
            this.rbLamp11p7.CheckedChanged += new System.EventHandler(this.rbLamp11p7_CheckedChanged);
            // 
            // rbLamp10p6
            // 
            this.rbLamp10p6.AutoSize = true;
            this.rbLamp10p6.Location = new System.Drawing.Point(134, 56);
            this.rbLamp10p6.Name = "rbLamp10p6";
            this.rbLamp10p6.Size = new System.Drawing.Size(14, 13);
            this.rbLamp10p6.TabIndex = 22;
            this.rbLamp10p6.TabStop = true;
            this.rbLamp10p6.UseVisualStyleBackColor = true;
            this.rbLamp10p6.CheckedChanged += new System.EventHandler(this.rbLamp10p6_CheckedChanged);
            // 
            // rbLamp9p8
            // 
            this.rbLamp9p8.AutoSize = true;
            this.rbLamp9p8.Location = new System.Drawing.Point(96, 56);
            this.rbLamp9p8.Name = "rbLamp9p8";
            this.rbLamp9p8.Size = new System.Drawing.Size(14, 13);
            this.rbLamp9p8.TabIndex = 21;
            this.rbLamp9p8.TabStop = true;
            this.rbLamp9p8.UseVisualStyleBackColor = true;
            this.rbLamp9p8.CheckedChanged += new System.EventHandler(this.rbLamp9p8_CheckedChanged);
            // 
            // rbLamp8p4
            // 
            this.rbLamp8p4.AutoSize = true;
            this.rbLamp8p4.Location = new System.Drawing.Point(58, 56);
            this.rbLamp8p4.Name = "rbLamp8p4";
            this.rbLamp8p4.Size = new System.Drawing.Size(14, 13);
            this.rbLamp8p4.TabIndex = 20;
            this.rbLamp8p4.TabStop = true;
            this.rbLamp8p4.UseVisualStyleBackColor = true;
            this.rbLamp8p4.CheckedChanged += new System.EventHandler(this.rbLamp8p4_CheckedChanged);
            // 
            // pictureBox31
            // 
            this.pictureBox31.Image = global::Tiger.Resource1.Lamp_11p7;
            this.pictureBox31.Location = new System.Drawing.Point(163, 18);
            this.pictureBox31.Name = "pictureBox31";
            this.pictureBox31.Size = new System.Drawing.Size(32, 32);
            this.pictureBox31.TabIndex = 19;
            this.pictureBox31.TabStop = false;
            // 
            // pictureBox30
            // 
            this.pictureBox30.Image = global::Tiger.Resource1.Lamp_10p6;
            this.pictureBox30.Location = new System.Drawing.Point(125, 18);
            this.pictureBox30.Name = "pictureBox30";
            this.pictureBox30.Size = new System.Drawing.Size(32, 32);
            this.pictureBox30.TabIndex = 18;
            this.pictureBox30.TabStop = false;
            // 
            // pictureBox29
            // 
            this.pictureBox29.Image = global::Tiger.Resource1.Lamp_9p8;
            this.pictureBox29.Location = new System.Drawing.Point(49, 18);
            this.pictureBox29.Name = "pictureBox29";
            this.pictureBox29.Size = new System.Drawing.Size(32, 32);
            this.pictureBox29.TabIndex = 17;
            this.pictureBox29.TabStop = false;
            // 
            // pictureBox28
            // 
            this.pictureBox28.Image = global::Tiger.Resource1.Lamp_10p2;
            this.pictureBox28.Location = new System.Drawing.Point(87, 18);
            this.pictureBox28.Name = "pictureBox28";
            this.pictureBox28.Size = new System.Drawing.Size(32, 32);
            this.pictureBox28.TabIndex = 16;
            this.pictureBox28.TabStop = false;
            // 
            // pictureBox27
            // 
            this.pictureBox27.Image = global::Tiger.Resource1.Lamp;
            this.pictureBox27.Location = new System.Drawing.Point(11, 18);
            this.pictureBox27.Name = "pictureBox27";
            this.pictureBox27.Size = new System.Drawing.Size(32, 32);
            this.pictureBox27.TabIndex = 15;
            this.pictureBox27.TabStop = false;
            // 
            // gbLogFull
            // 
            this.gbLogFull.Controls.Add(this.rbLogFullOverwrite);
            this.gbLogFull.Controls.Add(this.rbLogFullAlarm);
            this.gbLogFull.Controls.Add(this.pictureBox34);
            this.gbLogFull.Controls.Add(this.pictureBox33);
            this.gbLogFull.Controls.Add(this.pictureBox32);
            this.gbLogFull.Location = new System.Drawing.Point(13, 349);
            this.gbLogFull.Name = "gbLogFull";
            this.gbLogFull.Size = new System.Drawing.Size(417, 76);
            this.gbLogFull.TabIndex = 22;
            this.gbLogFull.TabStop = false;
            this.gbLogFull.Text = "Log Full";
            // 
            // rbLogFullOverwrite
            // 
            this.rbLogFullOverwrite.AutoSize = true;
            this.rbLogFullOverwrite.Location = new System.Drawing.Point(96, 57);
            this.rbLogFullOverwrite.Name = "rbLogFullOverwrite";
            this.rbLogFullOverwrite.Size = new System.Drawing.Size(14, 13);
            this.rbLogFullOverwrite.TabIndex = 22;
            this.rbLogFullOverwrite.TabStop = true;
            this.rbLogFullOverwrite.UseVisualStyleBackColor = true;
            // 
            // rbLogFullAlarm
            // 
            this.rbLogFullAlarm.AutoSize = true;
            this.rbLogFullAlarm.Location = new System.Drawing.Point(58, 57);
            this.rbLogFullAlarm.Name = "rbLogFullAlarm";
            this.rbLogFullAlarm.Size = new System.Drawing.Size(14, 13);
            this.rbLogFullAlarm.TabIndex = 21;
            this.rbLogFullAlarm.TabStop = true;
            this.rbLogFullAlarm.UseVisualStyleBackColor = true;
            // 
            // pictureBox34
            // 
            this.pictureBox34.Image = global::Tiger.Resource1.Cycle;
            this.pictureBox34.Location = new System.Drawing.Point(87, 19);
            this.pictureBox34.Name = "pictureBox34";
            this.pictureBox34.Size = new System.Drawing.Size(32, 32);
            this.pictureBox34.TabIndex = 18;
            this.pictureBox34.TabStop = false;
            // 
            // pictureBox33
            // 
            this.pictureBox33.Image = global::Tiger.Resource1.Alarm;
            this.pictureBox33.Location = new System.Drawing.Point(49, 19);
            this.pictureBox33.Name = "pictureBox33";
            this.pictureBox33.Size = new System.Drawing.Size(32, 32);
            this.pictureBox33.TabIndex = 17;
            this.pictureBox33.TabStop = false;
            // 
            // pictureBox32
            // 
            this.pictureBox32.Image = global::Tiger.Resource1.Datalog_Memory;
            this.pictureBox32.Location = new System.Drawing.Point(11, 19);
            this.pictureBox32.Name = "pictureBox32";
            this.pictureBox32.Size = new System.Drawing.Size(32, 32);
            this.pictureBox32.TabIndex = 16;
            this.pictureBox32.TabStop = false;
            // 
            // gbVibrate
            // 
            this.gbVibrate.Controls.Add(this.rbVibrateOn);
            this.gbVibrate.Controls.Add(this.rbVibrateOff);
            this.gbVibrate.Controls.Add(this.pictureBox37);
            this.gbVibrate.Controls.Add(this.pictureBox36);
            this.gbVibrate.Controls.Add(this.pictureBox35);
            this.gbVibrate.Location = new System.Drawing.Point(8, 179);
            this.gbVibrate.Name = "gbVibrate";
            this.gbVibrate.Size = new System.Drawing.Size(419, 76);
            this.gbVibrate.TabIndex = 23;
            this.gbVibrate.TabStop = false;
            this.gbVibrate.Text = "Vibrate";
            // 
            // rbVibrateOn
            // 
            this.rbVibrateOn.AutoSize = true;
            this.rbVibrateOn.Location = new System.Drawing.Point(95, 57);
            this.rbVibrateOn.Name = "rbVibrateOn";
            this.rbVibrateOn.Size = new System.Drawing.Size(14, 13);
            this.rbVibrateOn.TabIndex = 23;
            this.rbVibrateOn.TabStop = true;
            this.rbVibrateOn.UseVisualStyleBackColor = true;
            // 
            // rbVibrateOff
            // 
            this.rbVibrateOff.AutoSize = true;
            this.rbVibrateOff.Location = new System.Drawing.Point(57, 57);
            this.rbVibrateOff.Name = "rbVibrateOff";
            this.rbVibrateOff.Size = new System.Drawing.Size(14, 13);
            this.rbVibrateOff.TabIndex = 22;
            this.rbVibrateOff.TabStop = true;
            this.rbVibrateOff.UseVisualStyleBackColor = true;
            // 
            // pictureBox37
            // 
            this.pictureBox37.Image = global::Tiger.Resource1.Vibrate_On;
            this.pictureBox37.Location = new System.Drawing.Point(86, 19);
            this.pictureBox37.Name = "pictureBox37";
            this.pictureBox37.Size = new System.Drawing.Size(32, 32);
            this.pictureBox37.TabIndex = 19;
            this.pictureBox37.TabStop = false;
            // 
            // pictureBox36
            // 
            this.pictureBox36.Image = global::Tiger.Resource1.Vibrate_Off;
            this.pictureBox36.Location = new System.Drawing.Point(48, 19);
            this.pictureBox36.Name = "pictureBox36";
            this.pictureBox36.Size = new System.Drawing.Size(32, 32);
            this.pictureBox36.TabIndex = 18;
            this.pictureBox36.TabStop = false;
            // 
            // pictureBox35
            // 
            this.pictureBox35.Image = global::Tiger.Resource1.Vibrate;
            this.pictureBox35.Location = new System.Drawing.Point(10, 19);
            this.pictureBox35.Name = "pictureBox35";
            this.pictureBox35.Size = new System.Drawing.Size(32, 32);
            this.pictureBox35.TabIndex = 17;
            this.pictureBox35.TabStop = false;
            // 
            // gbStartupText
            // 
            this.gbStartupText.Controls.Add(this.pictureBox38);
            this.gbStartupText.Controls.Add(this.tbStartupText);
            this.gbStartupText.Location = new System.Drawing.Point(451, 377);
            this.gbStartupText.Name = "gbStartupText";
            this.gbStartupText.Size = new System.Drawing.Size(475, 65);
            this.gbStartupText.TabIndex = 24;
            this.gbStartupText.TabStop = false;
            this.gbStartupText.Text = "Startup Text";
            // 
            // pictureBox38
            // 
            this.pictureBox38.Image = global::Tiger.Resource1.DeviceName;
            this.pictureBox38.Location = new System.Drawing.Point(10, 20);
            this.pictureBox38.Name = "pictureBox38";
            this.pictureBox38.Size = new System.Drawing.Size(32, 32);
            this.pictureBox38.TabIndex = 18;
            this.pictureBox38.TabStop = false;
            // 
            // tbStartupText
            // 
            this.tbStartupText.Location = new System.Drawing.Point(48, 20);
            this.tbStartupText.MaxLength = 20;
            this.tbStartupText.Name = "tbStartupText";
            this.tbStartupText.Size = new System.Drawing.Size(277, 20);
            this.tbStartupText.TabIndex = 0;
            this.tbStartupText.TextChanged += new System.EventHandler(this.tbStartupText_TextChanged);
            // 
            // gbSendButton
            // 
            this.gbSendButton.Controls.Add(this.buttonSend);
            this.gbSendButton.Location = new System.Drawing.Point(451, 467);
            this.gbSendButton.Name = "gbSendButton";
            this.gbSendButton.Size = new System.Drawing.Size(475, 47);
            this.gbSendButton.TabIndex = 24;
            this.gbSendButton.TabStop = false;
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(6, 18);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(138, 23);
            this.buttonSend.TabIndex = 37;
            this.buttonSend.Text = "Send to Instrument";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.DarkOrange;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Location = new System.Drawing.Point(1504, 337);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(145, 24);
            this.menuStrip1.TabIndex = 34;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.menuToolStripMenuItem.Text = "Menu";
            // 
            // sendStripMenuItem
            // 
            this.sendStripMenuItem.Name = "sendStripMenuItem";
            this.sendStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.sendStripMenuItem.Text = "Send to Instrument";
            this.sendStripMenuItem.Click += new System.EventHandler(this.sendStripMenuItem_Click);
            // 
            // gbTWASTEL
            // 
            this.gbTWASTEL.Controls.Add(this.label21);
            this.gbTWASTEL.Controls.Add(this.label20);
            this.gbTWASTEL.Controls.Add(this.udSTELTime);
            this.gbTWASTEL.Controls.Add(this.udTWATime);
            this.gbTWASTEL.Controls.Add(this.label19);
            this.gbTWASTEL.Controls.Add(this.label18);
            this.gbTWASTEL.Controls.Add(this.rbAGW);
            this.gbTWASTEL.Controls.Add(this.rbVME);
            this.gbTWASTEL.Controls.Add(this.rbNIOSH);
            this.gbTWASTEL.Controls.Add(this.rbOSHA);
            this.gbTWASTEL.Controls.Add(this.rbEH40);
            this.gbTWASTEL.Controls.Add(this.pictureBox44);
            this.gbTWASTEL.Location = new System.Drawing.Point(450, 276);
            this.gbTWASTEL.Name = "gbTWASTEL";
            this.gbTWASTEL.Size = new System.Drawing.Size(475, 95);
            this.gbTWASTEL.TabIndex = 36;
            this.gbTWASTEL.TabStop = false;
            this.gbTWASTEL.Text = "TWA & STEL";
            this.gbTWASTEL.Enter += new System.EventHandler(this.gbTWASTEL_Enter);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(389, 47);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 13);
            this.label21.TabIndex = 38;
            this.label21.Text = "Minutes";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(389, 21);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(35, 13);
            this.label20.TabIndex = 37;
            this.label20.Text = "Hours";
            // 
            // udSTELTime
            // 
            this.udSTELTime.Location = new System.Drawing.Point(339, 45);
            this.udSTELTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.udSTELTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udSTELTime.Name = "udSTELTime";
            this.udSTELTime.Size = new System.Drawing.Size(44, 20);
            this.udSTELTime.TabIndex = 36;
            this.udSTELTime.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.udSTELTime.Leave += new System.EventHandler(this.udSTELTime_Leave);
            // 
            // udTWATime
            // 
            this.udTWATime.Location = new System.Drawing.Point(339, 19);
            this.udTWATime.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.udTWATime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udTWATime.Name = "udTWATime";
            this.udTWATime.Size = new System.Drawing.Size(44, 20);
            this.udTWATime.TabIndex = 35;
            this.udTWATime.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.udTWATime.Leave += new System.EventHandler(this.udTWATime_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(301, 21);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(32, 13);
            this.label19.TabIndex = 34;
            this.label19.Text = "TWA";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(301, 47);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(34, 13);
            this.label18.TabIndex = 33;
            this.label18.Text = "STEL";
            // 
            // rbAGW
            // 
            this.rbAGW.AutoSize = true;
            this.rbAGW.Location = new System.Drawing.Point(207, 41);
            this.rbAGW.Name = "rbAGW";
            this.rbAGW.Size = new System.Drawing.Size(51, 17);
            this.rbAGW.TabIndex = 32;
            this.rbAGW.TabStop = true;
            this.rbAGW.Text = "AGW";
            this.rbAGW.UseVisualStyleBackColor = true;
            // 
            // rbVME
            // 
            this.rbVME.AutoSize = true;
            this.rbVME.Location = new System.Drawing.Point(207, 19);
            this.rbVME.Name = "rbVME";
            this.rbVME.Size = new System.Drawing.Size(48, 17);
            this.rbVME.TabIndex = 31;
            this.rbVME.TabStop = true;
            this.rbVME.Text = "VME";
            this.rbVME.UseVisualStyleBackColor = true;
            // 
            // rbNIOSH
            // 
            this.rbNIOSH.AutoSize = true;
            this.rbNIOSH.Location = new System.Drawing.Point(81, 61);
            this.rbNIOSH.Name = "rbNIOSH";
            this.rbNIOSH.Size = new System.Drawing.Size(59, 17);
            this.rbNIOSH.TabIndex = 30;
            this.rbNIOSH.TabStop = true;
            this.rbNIOSH.Text = "NIOSH";
            this.rbNIOSH.UseVisualStyleBackColor = true;
            // 
            // rbOSHA
            // 
            this.rbOSHA.AutoSize = true;
            this.rbOSHA.Location = new System.Drawing.Point(81, 39);
            this.rbOSHA.Name = "rbOSHA";
            this.rbOSHA.Size = new System.Drawing.Size(55, 17);
            this.rbOSHA.TabIndex = 29;
            this.rbOSHA.TabStop = true;
            this.rbOSHA.Text = "OSHA";
            this.rbOSHA.UseVisualStyleBackColor = true;
            // 
            // rbEH40
            // 
            this.rbEH40.AutoSize = true;
            this.rbEH40.Location = new System.Drawing.Point(81, 19);
            this.rbEH40.Name = "rbEH40";
            this.rbEH40.Size = new System.Drawing.Size(52, 17);
            this.rbEH40.TabIndex = 28;
            this.rbEH40.TabStop = true;
            this.rbEH40.Text = "EH40";
            this.rbEH40.UseVisualStyleBackColor = true;
            // 
            // pictureBox44
            // 
            this.pictureBox44.Image = global::Tiger.Resource1.Small_App;
            this.pictureBox44.Location = new System.Drawing.Point(10, 20);
            this.pictureBox44.Name = "pictureBox44";
            this.pictureBox44.Size = new System.Drawing.Size(32, 32);
            this.pictureBox44.TabIndex = 18;
            this.pictureBox44.TabStop = false;
            // 
            // grpTigerSelect
            // 
            this.grpTigerSelect.Controls.Add(this.panel1);
            this.grpTigerSelect.Controls.Add(this.rbDegF);
            this.grpTigerSelect.Controls.Add(this.cbTigerSelectSTEL);
            this.grpTigerSelect.Controls.Add(this.rbDegC);
            this.grpTigerSelect.Controls.Add(this.pictureBox42);
            this.grpTigerSelect.Controls.Add(this.pictureBox49);
            this.grpTigerSelect.Controls.Add(this.pictureBox50);
            this.grpTigerSelect.Controls.Add(this.pictureBox41);
            this.grpTigerSelect.Controls.Add(this.udTigerSelectSpan);
            this.grpTigerSelect.Controls.Add(this.label16);
            this.grpTigerSelect.Controls.Add(this.label17);
            this.grpTigerSelect.Controls.Add(this.pictureBox40);
            this.grpTigerSelect.Controls.Add(this.cbTigerSelectGas);
            this.grpTigerSelect.Location = new System.Drawing.Point(8, 347);
            this.grpTigerSelect.Name = "grpTigerSelect";
            this.grpTigerSelect.Size = new System.Drawing.Size(419, 103);
            this.grpTigerSelect.TabIndex = 37;
            this.grpTigerSelect.TabStop = false;
            this.grpTigerSelect.Text = "Tiger Select";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rbSelAsk);
            this.panel1.Controls.Add(this.rbSelAdv);
            this.panel1.Controls.Add(this.rbSelBasic);
            this.panel1.Controls.Add(this.pictureBox59);
            this.panel1.Location = new System.Drawing.Point(10, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 37);
            this.panel1.TabIndex = 44;
            // 
            // rbSelAsk
            // 
            this.rbSelAsk.AutoSize = true;
            this.rbSelAsk.Location = new System.Drawing.Point(155, 12);
            this.rbSelAsk.Name = "rbSelAsk";
            this.rbSelAsk.Size = new System.Drawing.Size(43, 17);
            this.rbSelAsk.TabIndex = 46;
            this.rbSelAsk.TabStop = true;
            this.rbSelAsk.Text = "Ask";
            this.rbSelAsk.UseVisualStyleBackColor = true;
            this.rbSelAsk.CheckedChanged += new System.EventHandler(this.rbSelAsk_CheckedChanged);
            // 
            // rbSelAdv
            // 
            this.rbSelAdv.AutoSize = true;
            this.rbSelAdv.Location = new System.Drawing.Point(98, 12);
            this.rbSelAdv.Name = "rbSelAdv";
            this.rbSelAdv.Size = new System.Drawing.Size(44, 17);
            this.rbSelAdv.TabIndex = 45;
            this.rbSelAdv.TabStop = true;
            this.rbSelAdv.Text = "Adv";
            this.rbSelAdv.UseVisualStyleBackColor = true;
            this.rbSelAdv.CheckedChanged += new System.EventHandler(this.rbSelAdv_CheckedChanged);
            // 
            // rbSelBasic
            // 
            this.rbSelBasic.AutoSize = true;
            this.rbSelBasic.Location = new System.Drawing.Point(41, 11);
            this.rbSelBasic.Name = "rbSelBasic";
            this.rbSelBasic.Size = new System.Drawing.Size(51, 17);
            this.rbSelBasic.TabIndex = 44;
            this.rbSelBasic.TabStop = true;
            this.rbSelBasic.Text = "Basic";
            this.rbSelBasic.UseVisualStyleBackColor = true;
            this.rbSelBasic.CheckedChanged += new System.EventHandler(this.rbSelBasic_CheckedChanged);
            // 
            // pictureBox59
            // 
            this.pictureBox59.Image = global::Tiger.Resource1.OnOff;
            this.pictureBox59.Location = new System.Drawing.Point(3, 3);
            this.pictureBox59.Name = "pictureBox59";
            this.pictureBox59.Size = new System.Drawing.Size(32, 32);
            this.pictureBox59.TabIndex = 43;
            this.pictureBox59.TabStop = false;
            // 
            // rbDegF
            // 
            this.rbDegF.AutoSize = true;
            this.rbDegF.Location = new System.Drawing.Point(123, 46);
            this.rbDegF.Name = "rbDegF";
            this.rbDegF.Size = new System.Drawing.Size(14, 13);
            this.rbDegF.TabIndex = 25;
            this.rbDegF.TabStop = true;
            this.rbDegF.UseVisualStyleBackColor = true;
            // 
            // cbTigerSelectSTEL
            // 
            this.cbTigerSelectSTEL.AutoSize = true;
            this.cbTigerSelectSTEL.Location = new System.Drawing.Point(160, 42);
            this.cbTigerSelectSTEL.Name = "cbTigerSelectSTEL";
            this.cbTigerSelectSTEL.Size = new System.Drawing.Size(15, 14);
            this.cbTigerSelectSTEL.TabIndex = 42;
            this.cbTigerSelectSTEL.UseVisualStyleBackColor = true;
            // 
            // rbDegC
            // 
            this.rbDegC.AutoSize = true;
            this.rbDegC.Location = new System.Drawing.Point(85, 46);
            this.rbDegC.Name = "rbDegC";
            this.rbDegC.Size = new System.Drawing.Size(14, 13);
            this.rbDegC.TabIndex = 24;
            this.rbDegC.TabStop = true;
            this.rbDegC.UseVisualStyleBackColor = true;
            this.rbDegC.CheckedChanged += new System.EventHandler(this.rbDegC_CheckedChanged);
            // 
            // pictureBox42
            // 
            this.pictureBox42.Image = global::Tiger.Resource1.Small_App;
            this.pictureBox42.Location = new System.Drawing.Point(155, 14);
            this.pictureBox42.Name = "pictureBox42";
            this.pictureBox42.Size = new System.Drawing.Size(24, 24);
            this.pictureBox42.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox42.TabIndex = 41;
            this.pictureBox42.TabStop = false;
            // 
            // pictureBox49
            // 
            this.pictureBox49.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox49.Image")));
            this.pictureBox49.Location = new System.Drawing.Point(114, 8);
            this.pictureBox49.Name = "pictureBox49";
            this.pictureBox49.Size = new System.Drawing.Size(32, 32);
            this.pictureBox49.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox49.TabIndex = 23;
            this.pictureBox49.TabStop = false;
            // 
            // pictureBox50
            // 
            this.pictureBox50.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox50.Image")));
            this.pictureBox50.Location = new System.Drawing.Point(76, 8);
            this.pictureBox50.Name = "pictureBox50";
            this.pictureBox50.Size = new System.Drawing.Size(32, 32);
            this.pictureBox50.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox50.TabIndex = 22;
            this.pictureBox50.TabStop = false;
            // 
            // pictureBox41
            // 
            this.pictureBox41.Image = global::Tiger.Resource1.TigerSelect;
            this.pictureBox41.Location = new System.Drawing.Point(11, 24);
            this.pictureBox41.Name = "pictureBox41";
            this.pictureBox41.Size = new System.Drawing.Size(32, 32);
            this.pictureBox41.TabIndex = 39;
            this.pictureBox41.TabStop = false;
            // 
            // udTigerSelectSpan
            // 
            this.udTigerSelectSpan.Location = new System.Drawing.Point(299, 52);
            this.udTigerSelectSpan.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.udTigerSelectSpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udTigerSelectSpan.Name = "udTigerSelectSpan";
            this.udTigerSelectSpan.Size = new System.Drawing.Size(73, 20);
            this.udTigerSelectSpan.TabIndex = 38;
            this.udTigerSelectSpan.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udTigerSelectSpan.ValueChanged += new System.EventHandler(this.udTigerSelectSpan_ValueChanged);
            this.udTigerSelectSpan.Leave += new System.EventHandler(this.udTigerSelectSpan_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(378, 55);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(27, 13);
            this.label16.TabIndex = 37;
            this.label16.Text = "ppm";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(245, 55);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(45, 13);
            this.label17.TabIndex = 36;
            this.label17.Text = "SPAN 1";
            // 
            // pictureBox40
            // 
            this.pictureBox40.Image = global::Tiger.Resource1.Small_Gas;
            this.pictureBox40.Location = new System.Drawing.Point(193, 19);
            this.pictureBox40.Name = "pictureBox40";
            this.pictureBox40.Size = new System.Drawing.Size(16, 18);
            this.pictureBox40.TabIndex = 22;
            this.pictureBox40.TabStop = false;
            // 
            // cbTigerSelectGas
            // 
            this.cbTigerSelectGas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTigerSelectGas.FormattingEnabled = true;
            this.cbTigerSelectGas.Location = new System.Drawing.Point(212, 19);
            this.cbTigerSelectGas.Name = "cbTigerSelectGas";
            this.cbTigerSelectGas.Size = new System.Drawing.Size(189, 21);
            this.cbTigerSelectGas.TabIndex = 21;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.gbSendButton);
            this.pnlAdvanced.Controls.Add(this.gbStartupText);
            this.pnlAdvanced.Controls.Add(this.gbClock);
            this.pnlAdvanced.Controls.Add(this.gbTWASTEL);
            this.pnlAdvanced.Controls.Add(this.gbLogFull);
            this.pnlAdvanced.Controls.Add(this.gbZeroing);
            this.pnlAdvanced.Controls.Add(this.gbZones);
            this.pnlAdvanced.Controls.Add(this.gbSoftMenu);
            this.pnlAdvanced.Controls.Add(this.gbLock);
            this.pnlAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvanced.Location = new System.Drawing.Point(0, 487);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(1022, 522);
            this.pnlAdvanced.TabIndex = 41;
            // 
            // pnlBasic
            // 
            this.pnlBasic.Controls.Add(this.gbSendButtonBasic);
            this.pnlBasic.Controls.Add(this.btnAdvToggle);
            this.pnlBasic.Controls.Add(this.gbDatalog);
            this.pnlBasic.Controls.Add(this.gbCalibration);
            this.pnlBasic.Controls.Add(this.gbLamp);
            this.pnlBasic.Controls.Add(this.grpTigerSelect);
            this.pnlBasic.Controls.Add(this.gbBacklight);
            this.pnlBasic.Controls.Add(this.gbSpeaker);
            this.pnlBasic.Controls.Add(this.gbVibrate);
            this.pnlBasic.Controls.Add(this.gbUOM);
            this.pnlBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBasic.Location = new System.Drawing.Point(0, 0);
            this.pnlBasic.Name = "pnlBasic";
            this.pnlBasic.Size = new System.Drawing.Size(1022, 487);
            this.pnlBasic.TabIndex = 42;
            // 
            // gbSendButtonBasic
            // 
            this.gbSendButtonBasic.Controls.Add(this.buttonsend2);
            this.gbSendButtonBasic.Location = new System.Drawing.Point(450, 403);
            this.gbSendButtonBasic.Name = "gbSendButtonBasic";
            this.gbSendButtonBasic.Size = new System.Drawing.Size(475, 47);
            this.gbSendButtonBasic.TabIndex = 39;
            this.gbSendButtonBasic.TabStop = false;
            // 
            // buttonsend2
            // 
            this.buttonsend2.Location = new System.Drawing.Point(6, 18);
            this.buttonsend2.Name = "buttonsend2";
            this.buttonsend2.Size = new System.Drawing.Size(138, 23);
            this.buttonsend2.TabIndex = 37;
            this.buttonsend2.Text = "Send to Instrument";
            this.buttonsend2.UseVisualStyleBackColor = true;
            this.buttonsend2.Click += new System.EventHandler(this.buttonsend2_Click);
            // 
            // btnAdvToggle
            // 
            this.btnAdvToggle.BackColor = System.Drawing.Color.White;
            this.btnAdvToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvToggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvToggle.Location = new System.Drawing.Point(8, 458);
            this.btnAdvToggle.Name = "btnAdvToggle";
            this.btnAdvToggle.Size = new System.Drawing.Size(29, 23);
            this.btnAdvToggle.TabIndex = 38;
            this.btnAdvToggle.Text = "+";
            this.btnAdvToggle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAdvToggle.UseVisualStyleBackColor = false;
            this.btnAdvToggle.Click += new System.EventHandler(this.btnAdvToggle_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 1009);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1022, 62);
            this.panel3.TabIndex = 43;
            // 
            // pnlScreen
            // 
            this.pnlScreen.AutoScroll = true;
            this.pnlScreen.Controls.Add(this.panel3);
            this.pnlScreen.Controls.Add(this.pnlAdvanced);
            this.pnlScreen.Controls.Add(this.pnlBasic);
            this.pnlScreen.Location = new System.Drawing.Point(0, 48);
            this.pnlScreen.Name = "pnlScreen";
            this.pnlScreen.Size = new System.Drawing.Size(1022, 1099);
            this.pnlScreen.TabIndex = 43;
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new System.Drawing.Size(1022, 48);
            this.ctlHeader.TabIndex = 32;
            // 
            // CtlConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlScreen);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlConfig";
            this.Size = new System.Drawing.Size(1022, 1147);
            this.Load += new System.EventHandler(this.CtlConfig_Load);
            this.gbBacklight.ResumeLayout(false);
            this.gbBacklight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udBacklightTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBacklight)).EndInit();
            this.gbSoftMenu.ResumeLayout(false);
            this.gbSpeaker.ResumeLayout(false);
            this.gbSpeaker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSoundVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbUOM.ResumeLayout(false);
            this.gbUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUOM)).EndInit();
            this.gbLock.ResumeLayout(false);
            this.gbLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.gbClock.ResumeLayout(false);
            this.gbClock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.gbDatalog.ResumeLayout(false);
            this.gbDatalog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDataLogPlusAvg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDataLogPlusPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udEventThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReadingIntervalSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udReadingIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            this.gbZones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvZones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            this.gbCalibration.ResumeLayout(false);
            this.gbCalibration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationPRES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationTEMP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationRH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationSPAN2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udCalibrationSPAN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox21)).EndInit();
            this.gbZeroing.ResumeLayout(false);
            this.gbZeroing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udZeroTrackingValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox23)).EndInit();
            this.gbLamp.ResumeLayout(false);
            this.gbLamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox27)).EndInit();
            this.gbLogFull.ResumeLayout(false);
            this.gbLogFull.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox32)).EndInit();
            this.gbVibrate.ResumeLayout(false);
            this.gbVibrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox36)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox35)).EndInit();
            this.gbStartupText.ResumeLayout(false);
            this.gbStartupText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox38)).EndInit();
            this.gbSendButton.ResumeLayout(false);
            this.gbTWASTEL.ResumeLayout(false);
            this.gbTWASTEL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSTELTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTWATime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox44)).EndInit();
            this.grpTigerSelect.ResumeLayout(false);
            this.grpTigerSelect.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTigerSelectSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox40)).EndInit();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlBasic.ResumeLayout(false);
            this.gbSendButtonBasic.ResumeLayout(false);
            this.pnlScreen.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
