/*
 * Checks the Help page of the main form: licence and version labels, the buttons that open the
 * manual, web pages and mail, the support panel, the update check and the copy of the program
 * folder. Settings go into options.ini in the current directory before StartHelp, which disposes
 * any earlier form and starts a new one, so the page reads them again. _answerWith answers the
 * modal forms the page opens. Opened points $BROWSER at a script, so whatever gets opened is
 * written, one line each, to a file the test reads. Cleanup clears BROWSER and deletes the folder
 * made by the copy test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using T1Lib;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Issue 9: the Help page (CtlHelp) as FormMain shows it, one test per job (ProgramTest: temp app folder with its
    /// options.ini, dialogs answered by the timer).
    /// </summary>
    [Collection("T1IF_DEVICE")]
    public class HelpTests : ProgramTest
    {
        /// <summary>
        /// Set only by the copy test; Cleanup deletes it.
        /// </summary>
        private string _copyTarget;

        private static string Ini { get { return Path.Combine(Environment.CurrentDirectory, "options.ini"); } }

        protected override void Cleanup()
        {
            Environment.SetEnvironmentVariable("BROWSER", null);
            if (_copyTarget != null && Directory.Exists(_copyTarget))
                Directory.Delete(_copyTarget, true);
        }

        // Starts the program with the Help node selected in its navigator.
        private CtlHelp StartHelp()
        {
            // The upgrade test starts twice; the new form reads the changed options.ini.
            if (_form != null)
                _form.Dispose();
            Start();
            Select("Help");
            return Get<CtlHelp>(_form, "helpControl");
        }

        // xdg-open hands what it opens to $BROWSER when the desktop has no program for it: a script that appends its
        // argument to opened.txt.
        private string Opened()
        {
            string script = Path.Combine(_dir, "browser.sh");
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"" + Path.Combine(_dir, "opened.txt") + "\"\n");
            // Waits for chmod so the script is executable before any button is clicked.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER", script);
            return Path.Combine(_dir, "opened.txt");
        }

        [Fact]
        public void HelpShowsProgramVersionAndInvalidLicence()
        {
            // A well-formed licence cannot be verified here: it is refused.
            File.WriteAllText("licence.isu", "<SoftwareLicence holder=\"\" name=\"Test\" created=\"2024-01-01\">"
                + "<feature id=\"Logo\" name=\"Logo\" expiry=\"2099-12-31\" /></SoftwareLicence>");
            CtlHelp help = StartHelp();

            // The licence is well-formed but cannot be verified, so the label reports it as
            // invalid and no features are listed.
            Assert.Equal(Language.Invalid_licence_file, Get<Label>(help, "labelRegisteredTo").Text);
            Assert.Equal(Language.Version + " 1.0.0.0", Get<Label>(help, "labelApplicationVersion").Text);
            Assert.Equal(Language.Copyright, Get<Label>(help, "labelCopyright").Text);
            Assert.Empty(Get<ListView>(help, "listViewFeatures").Items);
        }

        [Fact]
        public void ManualWebSupportAndAdobeOpenWhatOptionsIniNames()
        {
            string manual = Path.Combine(_dir, "Tiger Manual.pdf");
            File.WriteAllText(manual, "%PDF-1.4\n");
            IniFile.IniWriteString(Ini, "Help", "Manual", manual);
            IniFile.IniWriteString(Ini, "Help", "Service Centre", "http://service.example.test/centres");
            IniFile.IniWriteString(Ini, "Help", "Adobe", "http://reader.example.test/");
            string opened = Opened();
            CtlHelp help = StartHelp();

            Get<Button>(help, "buttonManual").PerformClick();
            Get<Button>(help, "buttonWebSupport").PerformClick();
            Get<Button>(help, "buttonAdobe").PerformClick();

            // The three opens finish in no fixed order, so the test waits for three lines and
            // sorts them. Ordinal sorting puts the manual's path, which starts with '/', before
            // the two http addresses.
            Pump(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 3);
            Assert.Equal(new[] { manual, "http://reader.example.test/", "http://service.example.test/centres" }, File.ReadAllLines(opened).OrderBy(s => s, StringComparer.Ordinal));
        }

        [Fact]
        public void SupportOpensForTheOptionsIniAddressSendsAndCloseReturns()
        {
            IniFile.IniWriteString(Ini, "Help", "SupportEmail", "support@example.test");
            string opened = Opened();
            CtlHelp help = StartHelp();
            TechSupport.ctlSupport support = Get<TechSupport.ctlSupport>(help, "ctlSupport1");

            Get<Button>(help, "btnSupport").PerformClick();
            // The support button swaps the Help panel for the support panel, and the support
            // control takes its address from options.ini.
            Assert.True(Get<Panel>(help, "panel2").Visible);
            Assert.False(Get<Panel>(help, "panel1").Visible);
            Assert.Equal("support@example.test", support.SendTo);

            // Send hands the request to the mail program as a mailto: link and returns to Help.
            Get<Button>(support, "btnSend").PerformClick();
            Pump(() => File.Exists(opened));
            Assert.StartsWith("mailto:support@example.test?subject=", File.ReadAllText(opened));
            Assert.True(Get<Panel>(help, "panel1").Visible);
            Assert.False(Get<Panel>(help, "panel2").Visible);

            // Close also returns to Help, without sending.
            Get<Button>(help, "btnSupport").PerformClick();
            Get<Button>(support, "btnClose").PerformClick();
            Assert.True(Get<Panel>(help, "panel1").Visible);
            Assert.False(Get<Panel>(help, "panel2").Visible);
        }

        [Fact]
        public void UpgradeUnreachableSaysSoThenANewerVersionIsOfferedWithNotes()
        {
            // An update location that does not exist gives "cannot be reached" and keeps Upgrade
            // disabled.
            IniFile.IniWriteString(Ini, "Update", "Location", Path.Combine(_dir, "missing"));
            CtlHelp help = StartHelp();
            Pump(() => Get<Label>(help, "lblWebResult").Text.Contains("cannot be reached"));
            Assert.False(Get<Button>(help, "btnUpgrade").Enabled);

            string program = Path.Combine(_dir, "server", "Program");
            Directory.CreateDirectory(program);
            File.WriteAllText(Path.Combine(program, "version.txt"), "99.0.0.0");
            File.WriteAllText(Path.Combine(program, "releasenotes.txt"), "Notes 99");
            File.WriteAllText(Path.Combine(program, "setup.sh"), "#!/bin/sh\n");
            IniFile.IniWriteString(Ini, "Update", "Location", Path.Combine(_dir, "server"));
            string notes = null;
            _answerWith = f =>
            {
                // Keeps the release notes text; every form is then answered OK.
                if (f is FormReleaseNotes)
                    notes = Get<TextBox>(f, "textNotes").Text;
                f.DialogResult = DialogResult.OK;
            };
            // Restarts so the page checks the new location.
            help = StartHelp();

            Pump(() => Get<Button>(help, "btnUpgrade").Enabled);
            Assert.Contains("99.0.0.0", Get<TextBox>(help, "tbUpgradeDetail").Text);
            Get<Button>(help, "btnReleaseNotes").PerformClick();
            Assert.Equal("Notes 99", notes);
        }

        [Fact]
        public void LanguageOverrideStaysShutWithoutTheLicence()
        {
            CtlHelp help = StartHelp();

            Assert.False(Get<GroupBox>(help, "groupBox1").Visible);
            // "unset" comes back only if the page wrote no Override key.
            Assert.Equal("unset", IniFile.IniReadString(Ini, "Language", "Override", "unset"));
        }

        [Fact]
        public void WriteToMemoryStickCopiesTheProgramFolderToTheChosenFolder()
        {
            // Mono's folder dialog reaches folders under the home folder.
            _copyTarget = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TigerHelpTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_copyTarget);
            string result = null;
            _answerWith = f =>
            {
                // Finds the folder dialog's tree by its type name, sets SelectedPath through
                // reflection, which reaches a non-public property as well, and then clicks OK.
                Control tree = All(f).FirstOrDefault(c => c.GetType().Name == "FolderBrowserTreeView");
                if (tree != null)
                {
                    tree.GetType().GetProperty("SelectedPath", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree, _copyTarget);
                    All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else if (f is frmCopyInstallDisk && Get<Button>(f, "btnOK").Enabled)
                {
                    // Reads the result only once the copy dialog's OK is enabled.
                    result = Get<Label>(f, "labelResult").Text;
                    f.DialogResult = DialogResult.OK;
                }
            };
            CtlHelp help = StartHelp();

            Get<Button>(help, "btnWriteTigerPC").PerformClick();

            string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            Assert.Contains("copied to " + _copyTarget, result);
            // Only the top-level file names are compared, in sorted order.
            Assert.Equal(Directory.GetFiles(exeFolder).Select(Path.GetFileName).OrderBy(s => s),
                         Directory.GetFiles(_copyTarget).Select(Path.GetFileName).OrderBy(s => s));
        }
    }
}
