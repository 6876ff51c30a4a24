using System;
using System.IO;
using System.Text;
using Tiger;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>These tests set the static Global.FormMain: run them alone.</summary>
    [CollectionDefinition("CoreGlobal", DisableParallelization = true)]
    public class CoreGlobalCollection { }

    /// <summary>
    /// Shares the serialized collection because Global.FormMain is static.
    /// </summary>
    [Collection("CoreGlobal")]
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance; Dispose removes it with everything in it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "TigerCoreTests" + Guid.NewGuid().ToString("N"));

        public CoreTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>The parsers report progress to the main form: count the calls.</summary>
        private class ProgressForm : ILockableForm
        {
            public int Calls;
            public void LockGUI() { }
            public void UnlockGUI() { }
            public int MyProgress(int max, int step) { Calls++; return 0; }
            public int StatusCallback(string msg, int code) { Calls++; return 0; }
            public void GasTableUpdated() { }
            public void LockChanged() { }
        }

        [Fact]
        public void StatusReadsKeyValueRows()
        {
            var status = new Status();
            // The blank row, the unknown key and the trailing NULs are all accepted. "V0.8.3"
            // reads as 0.8.3 and NeedPCVersion keeps all four parts.
            status.FromInstrumentData(Encoding.ASCII.GetBytes(
                "SerialNo=T-1234\r\nFirmwareVersion=V0.8.3\r\n\r\nFileSystemFree=4096\r\nInhibitSetup=1\r\nNeedPCVersion=1.0.2.0\r\nUnknownKey=x\r\n\0\0"));

            Assert.Equal("T-1234", status.SerialNo);
            Assert.Equal(new Version(0, 8, 3), status.Firmware);
            // FileSystemFree is kept as text, not parsed.
            Assert.Equal("4096", status.FileSystemFree);
            Assert.True(status.InhibitSetup);
            Assert.Equal(new Version(1, 0, 2, 0), status.NeededPCVersion);

            // a row without '=' aborts the parse
            Assert.ThrowsAny<Exception>(() => new Status().FromInstrumentData(Encoding.ASCII.GetBytes("SerialNo=T-1\r\nbroken\r\n")));
        }

        [Fact]
        public void SessionGetSessionsSplitsTheDatalog()
        {
            var form = new ProgressForm();
            // The parsers report progress through Global.FormMain, so it has to be set before
            // GetSessions runs.
            Global.FormMain = form;
            string log =
                "Calibration,Factory\n" +                                   // before any session: ignored
                "Session,3,1,Zone A,2024-01-15 10:30:00,60,Good,ppm,50.0,10.0\n" +
                "Columns,Isobutylene\nUnits,ppm\n" +
                "0,1.5\n60,2.5\n120,> 200\n" +
                "Session,3,1,Zone A,2024-01-15 10:30:00,60,Good\n" +      // same number: same session
                "Session,3,2,Zone B,2024-01-16 09:00:00,-1,Good,?g/m3\n" +
                "Tiger,Select\nSingleShot,30\nColumns,Toluene\nUnits,?g/m3\n0,12\n" +
                "Session,3,3,Zone C,2024-01-17 08:00:00,10,Good\n0,4.0\n10,9.0\n20,3.0\n";

            var sessions = Session.GetSessions(log, true);

            // Three sessions, not four: the repeated "Session,3,1" row joins the first session.
            Assert.Equal(3, sessions.Count);
            Session s1 = sessions[0];
            Assert.Equal("1", s1.sessionNo);
            Assert.Equal(60, s1.interval);
            Assert.Equal(50.0, s1.upperAlarm);
            Assert.Equal(3, s1.Data.Rows.Count);
            // Row 1 time is the start plus 1 × 60 s: 10:30:00 + 60 s = 10:31:00.
            Assert.Equal(new DateTime(2024, 1, 15, 10, 31, 0), s1.GetRowTime(1));
            // The "> 200" row counts as a row but not as a reading: the maximum stays 2.5.
            Assert.Equal(2.5, s1.maxReading);
            Session s2 = sessions[1];
            Assert.True(s2.isSingleShot && s2.isAverage && s2.isTigerSelect);
            Assert.Equal(30, s2.AveragePeriod);
            // The "?" in the logged unit reads back as "µ".
            Assert.Equal("µg/m3", s2.GasUOM);
            Assert.Equal(1, s2.Data.Rows.Count);
            // Session 3 peaks at 9.0 at 10 s, so the time is 08:00:10, not the 20 s of its last
            // row.
            Assert.Equal(new DateTime(2024, 1, 17, 8, 0, 10), sessions[2].maxReadingTime);   // the peak's, not the last
            Assert.True(form.Calls > 0);
        }

        [Fact]
        public void HandSSessionGetSessionsReadsHeaderAndRows()
        {
            Global.FormMain = new ProgressForm();
            // Header: number 7, zone, start, STEL alarm 50.5, TWA alarm 25.0, then 15 and TWA time
            // 480. The next lines give the gas, then "Gas" with the units.
            string hand =
                "HANDLOG,1,7,Zone A,2024-01-15 10:30:00,Good,50.5,25.0,15,480\n" +
                "Isobutylene\nGas,ppm\nnotes\nanything\n" +
                "Columns,Time,STEL,TWA,Value\n" +
                "0,0.1,0.0,1.2\n60,0.4,0.2,1.4\n";

            var sessions = HandSSession.GetSessions(hand, true);

            Assert.Single(sessions);
            HandSSession s = sessions[0];
            Assert.Equal("7", s.sessionNo);
            Assert.Equal("Zone A", s.zoneName);
            Assert.Equal(50.5, s.STELAlarm);
            Assert.Equal(25.0, s.TWAAlarm);
            Assert.Equal(480, s.TWATime);
            Assert.Equal("ppm", s.GasUOM);
            Assert.Equal("Isobutylene", s.gases);
            Assert.Equal(2, s.Data.Rows.Count);
            // The end is the start plus the last row's 60 s: 10:31:00.
            Assert.Equal(new DateTime(2024, 1, 15, 10, 31, 0), s.EndTime);
            // The maximum comes from the second field of each row (0.1, 0.4), not from the 1.2 and
            // 1.4 at the end.
            Assert.Equal(0.4, s.maxReading);
        }

        /// <summary>One 252-byte gas table record: name, abbreviation, formula, then 28 ints.</summary>
        private static void WriteGas(BinaryWriter w, string name, int mw, int factor)
        {
            // Text fields of 80 + 40 + 20 = 140 bytes, then 28 ints of 4 bytes (112 bytes), giving
            // 252 bytes. The name needs at least 3 characters for the abbreviation.
            foreach (var f in new[] { Tuple.Create(name, 80), Tuple.Create(name.Substring(0, 3), 40), Tuple.Create("C4H8", 20) })
            {
                byte[] b = new byte[f.Item2];
                // The rest of each zeroed buffer pads the field. A text longer than its field
                // throws.
                Encoding.ASCII.GetBytes(f.Item1, 0, f.Item1.Length, b, 0);
                w.Write(b);
            }
            // The molecular weight is in thousandths: 58080 reads back as 58.08.
            w.Write(mw);
            // Four factors, factor to factor + 3, also in thousandths: 1100 reads back as F0 1.1.
            for (int i = 0; i < 4; i++) w.Write(factor + i);
            for (int i = 0; i < 23; i++) w.Write(i == 14 ? 1 : 1000 * i);  // alarms, 12 limits, Group (1), ISL ... SEL
        }

        [Fact]
        public void GastableSaveIsgThenLoadIsgKeepsTheGasesSortedByName()
        {
            string src = Path.Combine(_dir, "src.isg");
            using (var w = new BinaryWriter(File.Create(src)))
            {
                // The file version comes first, then six date bytes.
                w.Write(2);
                w.Write(new byte[] { 12, 5, 20, 8, 30, 0 });   // 2012-05-20 08:30:00
                WriteGas(w, "Toluene", 92140, 500);
                WriteGas(w, "Acetone", 58080, 1100);
            }
            var table = new Gastable();
            Assert.NotNull(table.LoadISG(src));
            Assert.True(table.Valid);

            string copy = Path.Combine(_dir, "copy.isg");
            table.SaveISG(copy);
            var again = new Gastable();
            var dt = again.LoadISG(copy);

            Assert.True(again.Valid);
            Assert.Equal(2, again.FileVersion);
            Assert.Equal(new DateTime(2012, 5, 20), again.TimeStamp);
            Assert.Equal(2, dt.Rows.Count);
            // Column 2 holds the name. Acetone was written second but comes first.
            Assert.Equal("Acetone", dt.Rows[0][2]);      // the writer sorts by name
            Assert.Equal("Toluene", dt.Rows[1][2]);
            // Column 5 holds the molecular weight: 58080 / 1000 = 58.08.
            Assert.Equal(58.08f, (float)dt.Rows[0][5], 3);
            Assert.Equal(1.1f, (float)dt.Rows[0]["F0"], 3);
        }

        [Fact]
        public void AGasTableWithAnUnreadableDateIsSavedAsAnOldTable()
        {
            string src = Path.Combine(_dir, "src.isg");
            using (var w = new BinaryWriter(File.Create(src)))
            {
                w.Write(2);
                // Month 0 gives no valid date. The table is then treated as an 8.4 table and saved
                // with that file version.
                w.Write(new byte[] { 12, 0, 20, 8, 30, 0 });   // month 0
                WriteGas(w, "Toluene", 92140, 500);
            }
            var table = new Gastable();
            table.LoadISG(src);
            Assert.True(table.is8point4Table());

            string copy = Path.Combine(_dir, "copy.isg");
            table.SaveISG(copy);
            Assert.True(Gastable.is8point4Table(Gastable.ReadISGFileVersion(copy)));
        }

        [Fact]
        public void LicenceRefusesAWellFormedFile()
        {
            string file = Path.Combine(_dir, "features.isu");
            // Well-formed XML that is still refused: afterwards no feature is enabled, Features is
            // null and WhenCreated is blank.
            File.WriteAllText(file, "<InstrumentLicence holder=\"T-1\" name=\"Test\" created=\"2024-01-01\" signature=\"00\">"
                + "<feature id=\"Datalog\" name=\"Data Logging\" expiry=\"2099-12-31\" /></InstrumentLicence>");
            var licence = new InstrumentLicence();
            licence.LoadFromFile("T-1", file);
            Assert.False(licence.FeatureEnabled(InstrumentLicence.FeatureId.Datalog));
            Assert.Null(licence.Features);
            Assert.Equal("", licence.WhenCreated);
        }
    }
}
