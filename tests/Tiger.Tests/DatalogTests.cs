using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 7 jobs through FormMain as the program joins them, with the device stand-in (stubs/T1IF) serving a copy
    /// of the sample instrument. Message boxes are answered by a timer; their texts are kept in _shown.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class DatalogTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "TigerDatalogTests" + Guid.NewGuid().ToString("N"));
        private readonly string _device;
        private readonly string _oldDir = Environment.CurrentDirectory;
        private readonly List<string> _shown = new List<string>();
        private readonly Timer _answer = new Timer { Interval = 50 };
        private DialogResult _reply = DialogResult.OK;
        private FormMain _form;

        public DatalogTests()
        {
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(sample, "stubs/T1IF/sample")))
            {
                sample = Path.GetDirectoryName(sample.TrimEnd('/'));
            }
            _device = Path.Combine(_dir, "device");
            Directory.CreateDirectory(_device);
            foreach (string f in Directory.GetFiles(Path.Combine(sample, "stubs/T1IF/sample")))
            {
                File.Copy(f, Path.Combine(_device, Path.GetFileName(f)));
            }
            Directory.CreateDirectory(Path.Combine(_dir, "app"));
            Environment.CurrentDirectory = Path.Combine(_dir, "app");
            Environment.SetEnvironmentVariable("T1IF_DEVICE", _device);

            _answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Modal).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    _shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.DialogResult = _reply;
                }
            };
            _answer.Start();
        }


        public void Dispose()
        {
            _answer.Stop();
            if (_form != null)
            {
                _form.Dispose();
            }
            Environment.CurrentDirectory = _oldDir;
            Environment.SetEnvironmentVariable("T1IF_DEVICE", null);
            Directory.Delete(_dir, true);
        }

        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 60000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done(), "timed out; dialogs: " + string.Join(" | ", _shown));
        }

        private TreeView Tree { get { return Get<TreeView>(_form, "treeViewNavigator"); } }

        private TreeNode Node(string name)
        {
            return Tree.Nodes.Find(name, true).FirstOrDefault();
        }

        private void Select(string name)
        {
            Tree.SelectedNode = Node(name);
            Application.DoEvents();
        }

        /// <summary>Starts the program and reads the instrument online (Read on the Instrument(s) node).</summary>
        private void StartAndRead()
        {
            _form = new FormMain();
            _form.Show();
            Select("Connect");
            Call(_form, "connectControl_connectEvent", null, new ConnectEventArgs("Read"));
            Pump(() => Node("Summary,T100123") != null || Tree.Enabled && Node("Datalog") != null && Node("Instrument,T100123").Nodes.Count > 3);
            Pump(() => Tree.Enabled);
        }

        [Fact]
        public void DatalogSessionsShowHeaderGridChartAndZoom()
        {
            StartAndRead();
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Problem_reading_datalog));

            Select("Datalog");
            UCSessions sessions = Get<UCSessions>(_form, "_SessionsView");
            Assert.True(sessions.Visible);
            Assert.Equal(2, Get<ListView>(sessions, "listViewSessions").Items.Count);
            Assert.Equal(new[] { "DatalogSession,0", "DatalogSession,1" }, Node("Datalog").Nodes.Cast<TreeNode>().Select(n => n.Name));

            // Mono traps M1 (Width = 0) and M2 (AllCells before binding) lie on this path.
            Select("DatalogSession,1");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");
            Assert.True(view.Visible);
            Assert.Equal("2", Get<Label>(view, "labelSessionId").Text);
            Assert.Equal("Zone B", Get<Label>(view, "labelZoneName").Text);
            DataGridView grid = Get<DataGridView>(view, "dgvDatalog");
            Assert.Equal(5, grid.Rows.Count);
            Assert.False(grid.Columns["DateTime"].Visible || grid.Columns["Reading"].Visible);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.AllCells, grid.AutoSizeColumnsMode);

            // 55.2 is over the upper alarm (50): red.
            var format = new DataGridViewCellFormattingEventArgs(1, 2, "55.2", typeof(string), grid.DefaultCellStyle);
            Call(view, "dgvDatalog_CellFormatting", grid, format);
            Assert.Equal(Color.Red, format.CellStyle.ForeColor);

            // A click on the chart at 15 s (of 0-20 s) selects row 3 of the grid.
            ctlChart.CtlChart chart = Get<ctlChart.CtlChart>(view, "ctlChart1");
            int width = chart.ClientSize.Width - 75;
            Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60 + width * 3 / 4, chart.ClientSize.Height / 2, 0));
            Assert.Equal(3, grid.SelectedCells[0].RowIndex);

            ToolStripMenuItem area = Get<ToolStripMenuItem>(view, "zoomAreaToolStripMenuItem");
            ToolStripMenuItem centre = Get<ToolStripMenuItem>(view, "zoomCentreToolStripMenuItem");
            area.PerformClick();
            Assert.True(area.Checked);
            centre.PerformClick();
            Assert.True(centre.Checked && !area.Checked);
            Get<ToolStripMenuItem>(view, "zoomToFitToolStripMenuItem").PerformClick();
            Assert.False(centre.Checked || area.Checked);
        }

        [Fact]
        public void DatalogExportsCsvAndJpg()
        {
            StartAndRead();
            Select("DatalogSession,0");
            CtlDatalog view = Get<CtlDatalog>(_form, "datalogControl");

            string csv = Path.Combine(_dir, "s.csv");
            Call(view, "SaveDataTableAsCSV", csv);
            string[] lines = File.ReadAllLines(csv);
            Assert.Contains(lines, l => l.EndsWith("T100123"));
            Assert.Equal(5, lines.Count(l => l.StartsWith(new DateTime(2024, 2, 20).ToShortDateString())));

            string jpg = Path.Combine(_dir, "chart.jpg");
            Get<ctlChart.CtlChart>(view, "ctlChart1").SaveImage(jpg);
            using (Image image = Image.FromFile(jpg))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
            }
        }

        [Fact]
        public void DeleteAllDatalogsEmptiesInstrumentAndList()
        {
            StartAndRead();
            Select("Datalog");
            UCSessions sessions = Get<UCSessions>(_form, "_SessionsView");
            _reply = DialogResult.Yes;
            Get<ToolStripMenuItem>(sessions, "deleteToolStripMenuItem").PerformClick();
            Pump(() => Node("Datalog").Nodes.Count == 0 && Tree.Enabled);

            Assert.Empty(Get<ListView>(sessions, "listViewSessions").Items);
            Assert.True(!File.Exists(Path.Combine(_device, "datalog.csv")) || new FileInfo(Path.Combine(_device, "datalog.csv")).Length == 0);
            Assert.DoesNotContain(_shown, s => s.Contains(Language.Failed_Delete));
        }

        [Fact]
        public void HealthAndSafetyStaysBehindLicenceAndShowsSessions()
        {
            StartAndRead();
            // The sample's features carry no valid key: no H&S read, no node.
            Assert.Null(Node("HandS"));

            // The step the licence guards, as the controller runs it.
            Call(_form, "ReadHandS");
            CtlHandS view = Get<CtlHandS>(_form, "handsControl");
            ListView list = Get<ListView>(view, "listViewSessions");
            Pump(() => list.Items.Count > 0);
            Select("HandS");
            Assert.True(view.Visible);
            Assert.Empty(Node("HandS").Nodes);
            Assert.Equal("Zone A", list.Items[0].SubItems[1].Text);
            string header = Get<Label>(view, "labelSession").Text;
            Assert.Contains("100", header);
            Assert.Contains("2.3", header.Replace(',', '.'));
            DataGridView grid = Get<DataGridView>(view, "dgvHandS");
            Assert.Equal(4, grid.Rows.Count);
            Assert.False(grid.Columns["DateTime"].Visible);

            string csv = Path.Combine(_dir, "hands.csv");
            Call(view, "Export", csv);
            Assert.Contains(File.ReadAllLines(csv), l => l.Contains("Zone A"));
            string xlsx = Path.Combine(_dir, "hands.xlsx");
            Call(view, "Export", xlsx);
            Assert.True(new FileInfo(xlsx).Length > 0);
        }

        [Fact]
        public void ServiceCommandsAndDefaults()
        {
            StartAndRead();
            // No software licence is shipped: no Service node.
            Assert.Null(Node("Service"));

            UCService view = Get<UCService>(_form, "_ServiceView");
            view.Init(Global.MyInstrument);
            view.Show();
            TextBox result = Get<TextBox>(view, "textBoxResult");

            Get<Button>(view, "buttonReadDirectory").PerformClick();
            Assert.Contains("HAND.CSV", result.Text);
            Get<Button>(view, "buttonAllowFactoryCalibration").PerformClick();
            Assert.StartsWith(Language.Allow_Factory_Calibration + ": ", result.Text);
            Get<Button>(view, "buttonReadFlow").PerformClick();
            Assert.Contains("Flow=218", result.Text);

            string def = Path.Combine(Configuration.Folders._InstrumentsRoot, "Default");
            Directory.CreateDirectory(def);
            File.WriteAllBytes(Path.Combine(def, "logo.bmp"), new byte[] { 66, 77, 1, 2, 3 });
            _reply = DialogResult.Yes;
            Get<Button>(view, "btnDefault").PerformClick();
            Pump(() => _shown.Any(s => s.Contains(Language.Default_sent)));
            Assert.StartsWith("Writing Logo file  OK", result.Text);
            Assert.Equal(new byte[] { 66, 77, 1, 2, 3 }, File.ReadAllBytes(Path.Combine(_device, "logo.bmp")));

            Get<Button>(view, "buttonHighLevelFormat").PerformClick();
            Pump(() => result.Text.StartsWith(Language.Format_File_Store + ": "));
            Assert.False(File.Exists(Path.Combine(_device, "HAND.CSV")));
        }
    }
}
