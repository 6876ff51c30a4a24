using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

using log4net;
using T1Lib;

namespace Tiger
{
    /// <summary>
    /// Looks for a newer program at the update location that options.ini names ([Update] Location:
    /// a folder or file:// URI holding Program/version.txt, Program/releasenotes.txt and the
    /// installer). The check runs on a background thread; its result comes back through the
    /// events, which may be raised on that thread.
    /// </summary>
    public class UpgradeChecker
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UpgradeChecker));
        private static readonly UpgradeChecker checker = new UpgradeChecker();

        public delegate void NewVersionFailedEventHandler(string message);
        public delegate void NewVersionDownloadedEventHandler();

        public event NewVersionFailedEventHandler NewVersionDownloadFailedEvent;
        public event NewVersionDownloadedEventHandler NewVersionDownloadedEvent;

        /// <summary>
        /// The downloaded newer program, or null when none was found.
        /// </summary>
        public NewVersion NewVersion { get; private set; }

        private UpgradeChecker()
        {
        }

        public static UpgradeChecker GetChecker()
        {
            return checker;
        }

        public bool isNewVersionDownloaded()
        {
            return NewVersion != null;
        }

        public void CheckNewVersionAvailableOnWeb()
        {
            Thread t = new Thread(Check);
            t.IsBackground = true;
            t.Start();
        }

        private void Check()
        {
            string failure;
            try
            {
                string program = Path.Combine(UpdateLocation(), "Program");
                Version version = Version.Parse(File.ReadAllText(Path.Combine(program, "version.txt")).Trim());
                // The program's own version (Application.ProductVersion when Tiger.exe runs).
                Version current = typeof(UpgradeChecker).Assembly.GetName().Version;
                if (version <= current)
                {
                    failure = "No new version available (" + current + " is the latest)";
                }
                else
                {
                    string notes = Path.Combine(program, "releasenotes.txt");
                    string installer = null;
                    foreach (string f in Directory.GetFiles(program))
                    {
                        string name = Path.GetFileName(f);
                        if (name != "version.txt" && name != "releasenotes.txt")
                            installer = f;
                    }
                    if (installer == null)
                        throw new FileNotFoundException("No installer in " + program);

                    string folder = Path.Combine(Path.GetTempPath(), "TigerUpgrade");
                    Directory.CreateDirectory(folder);
                    string local = Path.Combine(folder, Path.GetFileName(installer));
                    File.Copy(installer, local, true);

                    NewVersion = new NewVersion()
                    {
                        FileVersion = version,
                        ReleaseNotes = File.Exists(notes) ? File.ReadAllText(notes) : "",
                        FilePath = local
                    };
                    log.Info("New version " + version + " downloaded to " + local);
                    NewVersionDownloadedEventHandler downloaded = NewVersionDownloadedEvent;
                    if (downloaded != null)
                        foreach (NewVersionDownloadedEventHandler handler in downloaded.GetInvocationList())
                            Raise(() => handler());
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Warn("Upgrade check failed", ex);
                failure = "Upgrade check failed: " + ex.Message;
            }

            NewVersionFailedEventHandler failed = NewVersionDownloadFailedEvent;
            if (failed != null)
                foreach (NewVersionFailedEventHandler handler in failed.GetInvocationList())
                    Raise(() => handler(failure));
        }

        // One listener that fails (e.g. a closed window) does not keep the others from hearing.
        private static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception ex)
            {
                log.Error("Upgrade check listener failed", ex);
            }
        }

        /// <summary>
        /// The folder options.ini [Update] Location names; throws when it is unset or missing.
        /// </summary>
        internal static string UpdateLocation()
        {
            string location = IniFile.IniReadString(Path.Combine(Environment.CurrentDirectory, "options.ini"), "Update", "Location", "");
            if (location.Length == 0)
                throw new InvalidOperationException("No update location set in options.ini");

            Uri uri;
            if (Uri.TryCreate(location, UriKind.Absolute, out uri) && uri.IsFile)
                location = uri.LocalPath;
            if (!Directory.Exists(location))
                throw new DirectoryNotFoundException("Update location " + location + " cannot be reached");
            return location;
        }
    }

    /// <summary>
    /// A newer program found by UpgradeChecker, with its installer copied to this machine.
    /// </summary>
    public class NewVersion
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(NewVersion));

        public Version FileVersion { get; set; }
        public string ReleaseNotes { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// Starts the installer; false when it could not be started.
        /// </summary>
        public bool Start()
        {
            try
            {
                return Process.Start(FilePath) != null;
            }
            catch (Exception ex)
            {
                log.Error("Installer " + FilePath + " not started", ex);
                return false;
            }
        }
    }
}
