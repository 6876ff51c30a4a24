using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tiger;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Round trips of the binary configuration file through GetBin and SetBin, plus the refusal of
    /// a configuration that cannot be built.
    /// </summary>
    public class ConfigTests
    {
        /// <summary>
        /// Fills settings from across the file, so a field that GetBin or SetBin loses shows up in
        /// the byte comparison of the round trip.
        /// </summary>
        private static Config Sample(int version, Version firmware)
        {
            var config = new Config { FileVersion = version, FirmwareVersion = firmware };
            config.Units = Config.UnitsSetting.PPB;
            config.Backlight = Config.BacklightSetting.Timed;
            config.TwaStel = Config.TWASTELSetting.NIOSH;
            config.StartupText = "Hello";
            config.ZoneName[3] = "Tank 4";
            config.CalibrationGasId = "Isobutylene";
            config.SoftMenuA[0] = Config.SoftMenuItemSetting.Cal;
            // The sample gives DataLogPlus only from file version 8 and Event below it, so each
            // version is built from values this test uses for it.
            config.LogMode = version >= 8 ? Config.LogModeSetting.DataLogPlus : Config.LogModeSetting.Event;
            config.EventThreshold = 42;
            config.AlarmLatchEnable = false;
            config.TigerSelectGasId = "Benzene";
            config.STELTime = 10;
            config.TWATime = 8;
            config.DLPAverage = 7;
            config.CalReminderTime = 33;
            config.Deadband = 12;
            return config;
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(10)]
        public void GetBinThenSetBinKeepsEverySetting(int version)
        {
            var firmware = new Version(0, 9, 0);
            byte[] written = Sample(version, firmware).GetBin();

            // FirmwareVersion has to be set before SetBin. OldFirmwareGetsNoStealthOrTacKey shows
            // that the firmware changes what comes back.
            var read = new Config { FirmwareVersion = firmware };
            read.SetBin(written);

            Assert.Equal(version, read.FileVersion);
            Assert.Equal(Config.UnitsSetting.PPB, read.Units);
            Assert.Equal("Tank 4", read.ZoneName[3]);
            // A second GetBin has to reproduce the first byte for byte. This catches any setting
            // that the asserts above do not name.
            Assert.Equal(written, read.GetBin());
        }

        [Theory]
        [InlineData(6)]
        [InlineData(8)]
        [InlineData(9)]
        public void OldFirmwareGetsNoStealthOrTacKey(int version)
        {
            // With firmware 0.3.80, StealthMode and TacMode do not survive the round trip; both
            // slots come back as None.
            var config = new Config { FileVersion = version, FirmwareVersion = new Version(0, 3, 80) };
            config.SoftMenuA[0] = Config.SoftMenuItemSetting.StealthMode;
            config.SoftMenuA[1] = Config.SoftMenuItemSetting.TacMode;

            var read = new Config { FirmwareVersion = config.FirmwareVersion };
            read.SetBin(config.GetBin());

            Assert.Equal(Config.SoftMenuItemSetting.None, read.SoftMenuA[0]);
            Assert.Equal(Config.SoftMenuItemSetting.None, read.SoftMenuA[1]);
        }

        [Fact]
        public void SetBin10ScalesAlarmsWithTheUnitsItReads()
        {
            byte[] settings = Sample(10, new Version(0, 9, 0)).GetBin();
            var read = new Config { FirmwareVersion = new Version(0, 9, 0) };
            // AlarmData has to be in place before SetBin. It holds two 4-byte ints in BitConverter
            // order: 50 at offset 0 and 100 at offset 4.
            read.AlarmData = new byte[8];
            Array.Copy(BitConverter.GetBytes(50), 0, read.AlarmData, 0, 4);
            Array.Copy(BitConverter.GetBytes(100), 0, read.AlarmData, 4, 4);

            // SetBin turns AlarmData into alarms using the Units it has just read. With PPB, the
            // raw 100 at offset 4 becomes UpperAlarm 100.0 and the raw 50 at offset 0 becomes
            // LowerAlarm 50.0.
            read.SetBin(settings);

            Assert.Equal(Config.UnitsSetting.PPB, read.Units);
            Assert.Equal(100.0, read.UpperAlarm);
            Assert.Equal(50.0, read.LowerAlarm);
        }

        [Fact]
        public void ConfigWriteRefusesAConfigurationThatCannotBeBuilt()
        {
            var instrument = new Instrument();
            // A null zone name makes the configuration impossible to build. ConfigWrite reports
            // this as -1 instead of throwing.
            instrument.Config.ZoneName[0] = null;

            Assert.Equal(-1, instrument.ConfigWrite());
        }
    }

    /// <summary>
    /// The configuration view as FormMain joins it, over the device stand-in (stubs/T1IF) serving a copy of the
    /// sample instrument (ProgramTest). Message boxes are answered OK; their texts are kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class CtlConfigTests : ProgramTest
    {
        // Tiger.Properties.Settings is internal to the program: reached by reflection.
        private static readonly object Settings = typeof(FormMain).Assembly.GetType("Tiger.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// xUnit builds one instance per test, so this captures the stored value before each test
        /// changes it.
        /// </summary>
        private readonly bool _oldAdvanced = ShowAdvanced;

        protected override void Cleanup()
        {
            ShowAdvanced = _oldAdvanced;
            // Saves the restored value. Without this save, a toggle persisted by a test would
            // carry into later runs.
            Settings.GetType().GetMethod("Save").Invoke(Settings, null);
        }

        private static bool ShowAdvanced
        {
            get { return (bool)Settings.GetType().GetProperty("ShowAdvanced").GetValue(Settings); }
            set { Settings.GetType().GetProperty("ShowAdvanced").SetValue(Settings, value); }
        }

        /// <summary>Starts the program, reads the instrument online and opens its Config node.</summary>
        private CtlConfig ReadAndOpenConfig()
        {
            Start();
            Tree.SelectedNode = Tree.Nodes.Find("Connect", true).First();
            // Runs the Read handler directly, as the Connect view would raise it.
            Call(_form, "connectControl_connectEvent", null, new ConnectEventArgs("Read"));
            // The read runs while the tree is disabled. Wait until the tree is enabled again and
            // holds a Config node.
            Pump(() => Tree.Enabled && Tree.Nodes.Find("Config", true).Any());
            Tree.SelectedNode = Tree.Nodes.Find("Config", true).First();
            // Lets the selection show the view before Visible is checked.
            Application.DoEvents();
            CtlConfig view = Get<CtlConfig>(_form, "configControl");
            Assert.True(view.Visible);
            return view;
        }

        private Config ReadDeviceConfig()
        {
            // Uses the same firmware as the instrument, because SetBin's result depends on it.
            var config = new Config { FirmwareVersion = Global.MyInstrument.Config.FirmwareVersion };
            config.SetBin(File.ReadAllBytes(Path.Combine(_device, "config.ini")));
            return config;
        }

        [Fact]
        public void ViewShowsTheInstrumentsSettings()
        {
            CtlConfig view = ReadAndOpenConfig();
            Config device = ReadDeviceConfig();

            Assert.Equal(device.StartupText, Get<TextBox>(view, "tbStartupText").Text);
            Assert.Equal(device.ZoneName[0], Get<DataGridView>(view, "gvZones").Rows[0].Cells[1].Value);
            Assert.Equal(device.Units == Config.UnitsSetting.PPM, Get<RadioButton>(view, "rbUnitsPPM").Checked);
            Assert.Equal(device.Backlight == Config.BacklightSetting.Timed, Get<RadioButton>(view, "rbBacklightTimed").Checked);
            var menus = new[] { "lvSoftMenuA", "lvSoftMenuB", "lvSoftMenyPark" }
                .Select(name => Get<ListView>(view, name).Items.Cast<ListViewItem>().Select(i => (Config.SoftMenuItemSetting)i.Tag).ToList()).ToList();
            Assert.NotEmpty(menus[0]);
            // The Park list shares no item with A or B: an item sits in one list at a time.
            Assert.Empty(menus[2].Intersect(menus[0].Concat(menus[1])));
        }

        [Fact]
        public void EditedSettingsAreSentToTheInstrument()
        {
            // Startup text and zones are in the advanced view, whose Send is buttonSend.
            ShowAdvanced = true;
            CtlConfig view = ReadAndOpenConfig();
            Get<TextBox>(view, "tbStartupText").Text = "GOOD DAY";
            Get<DataGridView>(view, "gvZones").Rows[1].Cells[1].Value = "DOCK 2";
            Get<RadioButton>(view, "rbBacklightOn").Checked = true;
            // Picking µg/m³ relabels the event log units. PPM is then picked again, so 2.5 below
            // is read in ppm.
            Get<RadioButton>(view, "rbUnitsUGPM3").Checked = true;
            Assert.Equal("µg/cu m", Get<Label>(view, "lblEventLogUnits").Text);
            Get<RadioButton>(view, "rbUnitsPPM").Checked = true;
            Get<NumericUpDown>(view, "udEventThreshold").Value = 2.5M;

            Get<Button>(view, "buttonSend").PerformClick();
            // The send finishes in the background. Wait until the device file shows the new
            // startup text.
            Pump(() => Tree.Enabled && ReadDeviceConfig().StartupText == "GOOD DAY");

            Config device = ReadDeviceConfig();
            Assert.Equal("DOCK 2", device.ZoneName[1]);
            Assert.Equal(Config.BacklightSetting.On, device.Backlight);
            // The 2.5 set in the up-down is stored as 2500 in the file.
            Assert.Equal(2500, device.EventThreshold);
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Failed_to_send_config_to_instrument));
        }

        [Fact]
        public void ASoftMenuItemDroppedBelowTheItemsOfItsListMovesToItsEnd()
        {
            ShowAdvanced = true;
            CtlConfig view = ReadAndOpenConfig();
            ListView menuB = Get<ListView>(view, "lvSoftMenuB");
            object first = menuB.Items[0].Tag;
            menuB.Items[0].Selected = true;
            // Marks menuB as the drag source, as starting a drag would.
            typeof(CtlConfig).GetField("lvDDSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, menuB);
            // A point 5 px above the bottom of the client area, below the listed items.
            // DragEventArgs carries screen coordinates, hence the conversion.
            Point foot = menuB.PointToScreen(new Point(5, menuB.ClientSize.Height - 5));

            Call(view, "SoftMenu_DragDrop", menuB, new DragEventArgs(null, 0, foot.X, foot.Y, DragDropEffects.Move, DragDropEffects.Move));

            Assert.Equal(first, menuB.Items[menuB.Items.Count - 1].Tag);
            // Exactly one item with the tag: the item was moved, not copied.
            Assert.Single(menuB.Items.Cast<ListViewItem>(), i => first.Equals(i.Tag));
        }

        [Fact]
        public void CalibrationGasComesFromTheGasTableAndBrowseLoadsAnother()
        {
            ShowAdvanced = true;
            CtlConfig view = ReadAndOpenConfig();
            ComboBox gases = Get<ComboBox>(view, "cbCalibrationGasId");
            Assert.Equal(Global.MyInstrument.Gastable.DataTable.Rows.Cast<DataRow>().Select(r => r[Language.GT_COL_Gas_name].ToString()),
                         gases.Items.Cast<string>());

            // A gas with a response factor for the lamp opens the spans; out of range, the send asks first.
            gases.SelectedItem = "Toluene";
            Assert.Equal("Toluene", Get<Label>(view, "labelCalibrationGasId").Text);
            NumericUpDown span1 = Get<NumericUpDown>(view, "udCalibrationSPAN1");
            Assert.True(span1.Enabled);
            // Its maximum is out of range for the send.
            span1.Value = span1.Maximum;
            byte[] before = File.ReadAllBytes(Path.Combine(_device, "config.ini"));
            // Cancel answers the "too high" question, so the send is abandoned and config.ini
            // stays byte for byte the same.
            _reply = DialogResult.Cancel;
            Get<Button>(view, "buttonSend").PerformClick();
            Assert.Contains(_shown, s => s.Contains("too high"));
            Assert.Equal(before, File.ReadAllBytes(Path.Combine(_device, "config.ini")));

            // Loading another table replaces the combo's items with that table's 9 gases.
            view.LoadGastable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GasTable_8.4_2011-06-01.isg"));
            Assert.Equal(9, gases.Items.Count);
        }

        [Fact]
        public void AdvancedToggleIsRemembered()
        {
            ShowAdvanced = false;
            CtlConfig view = ReadAndOpenConfig();
            Assert.False(Get<GroupBox>(view, "gbSoftMenu").Visible);
            Assert.True(Get<GroupBox>(view, "gbSendButtonBasic").Visible);

            Get<Button>(view, "btnAdvToggle").PerformClick();
            // Reload drops the in-memory value and re-reads the stored one, so true below proves
            // that the click saved it.
            Settings.GetType().GetMethod("Reload").Invoke(Settings, null);

            Assert.True(ShowAdvanced);
            // Init lays the view out again from the setting.
            view.Init(Global.MyInstrument);
            Assert.True(Get<GroupBox>(view, "gbSoftMenu").Visible);
            Assert.False(Get<GroupBox>(view, "gbSendButtonBasic").Visible);
        }

        [Fact]
        public void InhibitSetupMakesTheViewReadOnly()
        {
            string status = Path.Combine(_device, "status.txt");
            File.WriteAllText(status, File.ReadAllText(status).Replace("InhibitSetup=0", "InhibitSetup=1"));

            CtlConfig view = ReadAndOpenConfig();

            Assert.Contains(_shown, s => s.Contains(Language.Setup_Inhibited));
            Assert.False(Get<TextBox>(view, "tbStartupText").Enabled);
            Assert.True(Get<DataGridView>(view, "gvZones").ReadOnly);
            Assert.False(Get<ToolStripMenuItem>(view, "sendStripMenuItem").Enabled);
            Assert.False(Get<Button>(view, "buttonsend2").Enabled);
        }
    }
}
