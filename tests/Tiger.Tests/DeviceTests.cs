/*
 * Exercises Instrument, Session, T1Dll and DeviceDetector directly, with no main form, against a
 * per-test copy of the sample instrument folder. xUnit builds a new instance for each test, so the
 * constructor gives every test fresh sample files and points T1IF_DEVICE at them. Dispose clears
 * the variable and deletes the folder. Tests edit files in the copy to change what the device
 * reports. Pump waits on the message loop for the detector's events.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Tiger;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tests that point T1IF_DEVICE (process-wide) at an instrument folder run alone.
    /// </summary>
    [CollectionDefinition("T1IF_DEVICE", DisableParallelization = true)]
    public class T1IFDeviceCollection { }

    /// <summary>
    /// The instrument jobs through Instrument and the built stand-in (libT1IF.so), on a temporary
    /// copy of stubs/T1IF/sample.
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class DeviceTests : IDisposable
    {
        readonly string _device;

        public DeviceTests()
        {
            // A new Guid in "N" format (32 hex digits) gives each test its own folder.
            _device = Path.Combine(Path.GetTempPath(), "t1if-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_device);
            string sample = Path.Combine(RepoRoot(), "stubs", "T1IF", "sample");
            foreach (string file in Directory.GetFiles(sample))
            {
                File.Copy(file, Path.Combine(_device, Path.GetFileName(file)));
            }
            // Must be set before any Instrument is opened, since the device folder is taken from
            // it.
            Environment.SetEnvironmentVariable("T1IF_DEVICE", _device);
            Configuration.Folders.LogRoot = AppDomain.CurrentDomain.BaseDirectory;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("T1IF_DEVICE", null);
            if (Directory.Exists(_device))
            {
                Directory.Delete(_device, true);
            }
        }

        /// <summary>
        /// Walks up from the output folder and returns the first folder that holds Tiger.csproj.
        /// </summary>
        static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Tiger.csproj")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        static Instrument OpenOnline()
        {
            Instrument instrument = new Instrument();
            // Open returns 1 on success; any other result fails the test here.
            Assert.Equal(1, instrument.Open(null, true, false));
            return instrument;
        }

        /// <summary>
        /// Progress and status calls made while sessions are decoded.
        /// </summary>
        class QuietForm : ILockableForm
        {
            /// <summary>
            /// Every member is a no-op returning 0.
            /// </summary>
            public void LockGUI() { }
            public void UnlockGUI() { }
            public int MyProgress(int max, int step) { return 0; }
            public int StatusCallback(string msg, int code) { return 0; }
            public void GasTableUpdated() { }
            public void LockChanged() { }
        }

        [Fact]
        public void OpenOnlineTakesSerialFromStatusAndReadsConfigAndDatalog()
        {
            File.WriteAllText(Path.Combine(_device, "status.txt"),
                File.ReadAllText(Path.Combine(_device, "status.txt")).Replace("SerialNo=T100123", "SerialNo=T100999"));
            Instrument instrument = OpenOnline();
            Assert.Equal("T100999", instrument.SerialNo);
            Assert.Equal(new Version(0, 8, 3), instrument.Status.Firmware);

            Assert.Equal(1, instrument.ConfigRead());
            Assert.Equal(10, instrument.Config.FileVersion);
            Assert.Equal("Zone A", instrument.Config.ZoneName[0]);

            Assert.Equal(1, instrument.DatalogRead());
            // Set before GetSessions because decoding reports progress and status through
            // Global.FormMain.
            Global.FormMain = new QuietForm();
            var sessions = Session.GetSessions(Encoding.ASCII.GetString(instrument.DatalogData), true);
            Assert.Equal(new[] { "1", "2" }, sessions.ConvertAll(s => s.sessionNo).ToArray());
        }

        [Fact]
        public void GasTableWriteChangesTheNextRead()
        {
            Instrument instrument = OpenOnline();
            Assert.Equal(1, instrument.GastableRead());
            string name = Language.GT_COL_Gas_name;
            int rows = instrument.Gastable.DataTable.Rows.Count;
            // Changes the first row's high alarm and unselects the last row before writing.
            instrument.Gastable.DataTable.Rows[0][Language.GT_COL_high_alarm_ppm] = 123.5f;
            instrument.Gastable.DataTable.Rows[rows - 1][Language.GT_COL_Select] = false;

            Assert.True(instrument.GastableWrite() >= 0);

            Instrument again = OpenOnline();
            Assert.Equal(1, again.GastableRead());
            // After the write and a fresh open, the unselected row is gone and the first row keeps
            // its name and new alarm.
            Assert.Equal(rows - 1, again.Gastable.DataTable.Rows.Count);
            Assert.Equal(instrument.Gastable.DataTable.Rows[0][name], again.Gastable.DataTable.Rows[0][name]);
            Assert.Equal(123.5f, again.Gastable.DataTable.Rows[0][Language.GT_COL_high_alarm_ppm]);
        }

        [Fact]
        public void DetachedInstrumentFailsReadsAndDetectorFollowsIt()
        {
            Instrument instrument = OpenOnline();
            using (Form form = new Form())
            {
                DeviceDetector detector = new DeviceDetector(form);
                int arrived = 0, removed = 0;
                detector.DeviceArrived += delegate { arrived++; };
                detector.DeviceRemoved += delegate { removed++; };
                Assert.True(detector.IsTigerPresent());

                // Moving the folder away acts as unplugging: the reads return -1 and the status
                // read returns null.
                Directory.Move(_device, _device + ".away");
                Assert.Equal(-1, instrument.ConfigRead());
                Assert.Equal(-1, instrument.GastableRead());
                Assert.Null(T1Dll.StatusRead());
                Assert.False(detector.IsTigerPresent());
                // The removal event arrives through the message loop, so the test pumps until it
                // has been raised once.
                Pump(() => removed == 1);

                Directory.Move(_device + ".away", _device);
                Pump(() => arrived == 1);
                Assert.True(detector.IsTigerPresent());
                Assert.Equal(1, instrument.ConfigRead());
            }
        }

        /// <summary>
        /// Polls every 50 ms for up to 5 s, handling window messages in between. It then asserts
        /// once more, so a timeout fails with the final state.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done());
        }
    }
}
