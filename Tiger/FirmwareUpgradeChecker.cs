using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Configuration;
using log4net;

namespace Tiger
{
    /// <summary>
    /// Finds the firmware images an instrument can be upgraded to.
    ///
    /// Firmware folder layout (Folders.FirmwareUpgradeFolder(), i.e. Instruments/Firmware, and the
    /// same under the update location's Firmware folder):
    ///   &lt;name&gt;.isf  one firmware image; its version is the last group of three or four
    ///               dot-separated numbers in the file name, e.g. T1_0.8.1.isf or V0.8.1.7.isf.
    ///               Images with no such group in their name are ignored.
    ///   &lt;name&gt;.txt  the release notes of &lt;name&gt;.isf (optional; none gives empty notes).
    ///
    /// The web check copies every image (and its notes) that the firmware folder does not hold yet
    /// from options.ini [Update] Location/Firmware, on a background thread.
    /// </summary>
    public class FirmwareUpgradeChecker
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FirmwareUpgradeChecker));
        private static readonly FirmwareUpgradeChecker checker = new FirmwareUpgradeChecker();
        private static readonly Regex versionPattern = new Regex(@"\d+\.\d+\.\d+(\.\d+)?");

        public delegate void NewVersionFailedEventHandler(string message);

        /// <summary>
        /// Raised, possibly on a background thread, when the web check fails.
        /// </summary>
        public event NewVersionFailedEventHandler NewVersionDownloadFailedEvent;

        private FirmwareUpgradeChecker()
        {
        }

        public static FirmwareUpgradeChecker GetChecker()
        {
            return checker;
        }

        /// <summary>
        /// Every image in the firmware folder, oldest first.
        /// </summary>
        public List<FirmwareUpgradeDetail> ListAvailableUpgrades()
        {
            List<FirmwareUpgradeDetail> list = new List<FirmwareUpgradeDetail>();
            string folder = Folders.FirmwareUpgradeFolder();
            if (!Directory.Exists(folder))
                return list;

            foreach (string file in Directory.GetFiles(folder, "*.isf"))
            {
                MatchCollection matches = versionPattern.Matches(Path.GetFileNameWithoutExtension(file));
                if (matches.Count == 0)
                    continue;

                string notes = Path.ChangeExtension(file, ".txt");
                list.Add(new FirmwareUpgradeDetail()
                {
                    FilePath = file,
                    FirmwareVersion = new Version(matches[matches.Count - 1].Value),
                    ReleaseNotes = File.Exists(notes) ? File.ReadAllText(notes) : ""
                });
            }
            list.Sort((a, b) => a.FirmwareVersion.CompareTo(b.FirmwareVersion));
            return list;
        }

        /// <summary>
        /// The newest image above the instrument's firmware (compared on three parts), or null.
        /// instrumentVersion is the instrument's text, e.g. "V0.8.1", read as the Status does.
        /// </summary>
        public FirmwareUpgradeDetail CheckForNewFirmware(string instrumentVersion)
        {
            Version current = ParseInstrumentVersion(instrumentVersion);
            FirmwareUpgradeDetail newest = null;
            foreach (FirmwareUpgradeDetail detail in ListAvailableUpgrades())
            {
                if (new Version(detail.FirmwareVersion.ToString(3)) > current)
                    newest = detail;
            }
            return newest;
        }

        /// <summary>
        /// Copies new images from the update location into the firmware folder without blocking;
        /// failures are reported through NewVersionDownloadFailedEvent.
        /// </summary>
        public void CheckNewFirmwareAvailableOnWeb()
        {
            Thread t = new Thread(Check);
            t.IsBackground = true;
            t.Start();
        }

        private void Check()
        {
            try
            {
                string source = Path.Combine(UpgradeChecker.UpdateLocation(), "Firmware");
                if (!Directory.Exists(source))
                    throw new DirectoryNotFoundException("No firmware folder at " + source);

                string folder = Folders.FirmwareUpgradeFolder();
                Directory.CreateDirectory(folder);
                foreach (string file in Directory.GetFiles(source, "*.isf"))
                {
                    string target = Path.Combine(folder, Path.GetFileName(file));
                    if (File.Exists(target))
                        continue;

                    string notes = Path.ChangeExtension(file, ".txt");
                    if (File.Exists(notes))
                        File.Copy(notes, Path.ChangeExtension(target, ".txt"), true);
                    File.Copy(file, target);
                    log.Info("New firmware copied to " + target);
                }
            }
            catch (Exception ex)
            {
                log.Warn("Firmware check failed", ex);
                NewVersionFailedEventHandler failed = NewVersionDownloadFailedEvent;
                if (failed != null)
                    failed("Firmware check failed: " + ex.Message);
            }
        }

        /// <summary>
        /// A leading "V" is dropped; one part is the build, two are minor and build, three are
        /// major, minor and build; anything else gives 0.0.0.
        /// </summary>
        private static Version ParseInstrumentVersion(string text)
        {
            if (text == null)
                return new Version(0, 0, 0);
            if (text.StartsWith("V"))
                text = text.Substring(1);

            string[] parts = text.Split('.');
            int[] numbers = new int[3];
            if (parts.Length <= 3)
            {
                for (int i = 0; i < parts.Length; i++)
                {
                    if (!int.TryParse(parts[i], out numbers[3 - parts.Length + i]))
                        return new Version(0, 0, 0);
                }
            }
            return new Version(numbers[0], numbers[1], numbers[2]);
        }
    }

    /// <summary>
    /// One firmware image of the firmware folder.
    /// </summary>
    public class FirmwareUpgradeDetail
    {
        public string FilePath { get; set; }
        public Version FirmwareVersion { get; set; }
        public string ReleaseNotes { get; set; }
    }
}
