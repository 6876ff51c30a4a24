using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using T1Lib;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 9: the Help page (CtlHelp) as FormMain shows it, one test per job.
    /// Each test runs in its own working folder (options.ini, no licence.isu).
    /// </summary>
    public class HelpTests : IDisposable
    {
        private readonly string _dir;
        private readonly string _oldDir;
        private FormMain _form;

        public HelpTests()
        {
            _oldDir = Environment.CurrentDirectory;
            _dir = Path.Combine(Path.GetTempPath(), "HelpTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            if (_form != null)
                _form.Dispose();
            Environment.CurrentDirectory = _oldDir;
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private string Ini { get { return Path.Combine(_dir, "options.ini"); } }

        // A new main window with the Help node selected in its navigator.
        private CtlHelp OpenHelp()
        {
            if (_form != null)
                _form.Dispose();
            _form = new FormMain();
            _form.Show();
            TreeView nav = (TreeView)_form.Controls.Find("treeViewNavigator", true)[0];
            nav.SelectedNode = nav.Nodes["Help"];
            Application.DoEvents();
            return Field<CtlHelp>(_form, "helpControl");
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static bool Pump(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        // An executable script that appends its own name to opened.txt.
        private string Script(string name)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, "#!/bin/sh\necho \"$(basename \"$0\")\" >> \"" + Path.Combine(_dir, "opened.txt") + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        [Fact]
        public void Help_ShowsProgramVersionAndInvalidLicence()
        {
            CtlHelp help = OpenHelp();

            Assert.Equal(Language.Invalid_licence_file, Field<Label>(help, "labelRegisteredTo").Text);
            Assert.EndsWith(typeof(FormMain).Assembly.GetName().Version.ToString(), Field<Label>(help, "labelApplicationVersion").Text);
            Assert.Empty(Field<ListView>(help, "listViewFeatures").Items);
        }

        [Fact]
        public void ManualWebSupportAndAdobe_OpenWhatOptionsIniNames()
        {
            IniFile.IniWriteString(Ini, "Help", "Manual", Script("manual.sh"));
            IniFile.IniWriteString(Ini, "Help", "Service Centre", Script("service.sh"));
            IniFile.IniWriteString(Ini, "Help", "Adobe", Script("adobe.sh"));
            CtlHelp help = OpenHelp();

            Field<Button>(help, "buttonManual").PerformClick();
            Field<Button>(help, "buttonWebSupport").PerformClick();
            Field<Button>(help, "buttonAdobe").PerformClick();

            string opened = Path.Combine(_dir, "opened.txt");
            Assert.True(Pump(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 3));
            Assert.Equal(new[] { "adobe.sh", "manual.sh", "service.sh" }, File.ReadAllLines(opened).OrderBy(s => s));
        }

        [Fact]
        public void Support_OpensForOptionsIniAddressAndCloseReturns()
        {
            IniFile.IniWriteString(Ini, "Help", "SupportEmail", "support@example.test");
            CtlHelp help = OpenHelp();
            TechSupport.ctlSupport support = Field<TechSupport.ctlSupport>(help, "ctlSupport1");

            Field<Button>(help, "btnSupport").PerformClick();
            Assert.True(Field<Panel>(help, "panel2").Visible);
            Assert.Equal("support@example.test", support.SendTo);

            // Send hands the request to the mail program (and returns to Help) or, with none here,
            // says where to send it.
            Field<Button>(support, "btnSend").PerformClick();
            Assert.True(Field<Panel>(help, "panel1").Visible || Field<Label>(support, "labelResult").Text.Contains("support@example.test"));

            if (Field<Panel>(help, "panel2").Visible)
                Field<Button>(support, "btnClose").PerformClick();
            Assert.True(Field<Panel>(help, "panel1").Visible);
            Assert.False(Field<Panel>(help, "panel2").Visible);
        }

        [Fact]
        public void Upgrade_UnreachableSaysSoThenNewerVersionIsOffered()
        {
            IniFile.IniWriteString(Ini, "Update", "Location", Path.Combine(_dir, "missing"));
            CtlHelp help = OpenHelp();
            Assert.True(Pump(() => Field<Label>(help, "lblWebResult").Text.Trim().Length > 0));
            Assert.False(Field<Button>(help, "btnUpgrade").Enabled);

            string program = Path.Combine(_dir, "server", "Program");
            Directory.CreateDirectory(program);
            File.WriteAllText(Path.Combine(program, "version.txt"), "99.0.0.0");
            File.WriteAllText(Path.Combine(program, "releasenotes.txt"), "Notes 99");
            File.WriteAllText(Path.Combine(program, "setup.sh"), "#!/bin/sh\n");
            IniFile.IniWriteString(Ini, "Update", "Location", Path.Combine(_dir, "server"));
            help = OpenHelp();

            Assert.True(Pump(() => Field<Button>(help, "btnUpgrade").Enabled));
            Assert.Contains("99.0.0.0", Field<TextBox>(help, "tbUpgradeDetail").Text);
            Assert.True(Field<Button>(help, "btnReleaseNotes").Enabled);
            Assert.Equal("Notes 99", UpgradeChecker.GetChecker().NewVersion.ReleaseNotes);
        }

        [Fact]
        public void LanguageOverride_StaysHiddenAndUnwrittenWithoutLicence()
        {
            CtlHelp help = OpenHelp();

            Assert.False(Field<GroupBox>(help, "groupBox1").Visible);
            Assert.Equal("unset", IniFile.IniReadString(Ini, "Language", "Override", "unset"));
        }
    }
}
