/*
 * Builds file and folder paths for instruments from a shared root folder and each instrument's
 * serial number, without touching the disk. Each per-instrument path is the root, then the serial
 * number, then a fixed file or folder name, so changing the root at run time moves all of them at
 * once. Only the firmware upgrade folder sits directly under the root.
 */
using System;
using System.IO;

namespace Configuration
{
    public class Folders
    {
        /// <summary>
        /// Relative, so the built paths resolve against the process's current directory. It is
        /// public and writable, and each method reads it at call time, so reassigning it before use
        /// redirects every path.
        /// </summary>
        public static string _InstrumentsRoot = "Instruments";
        public static string LogRoot = "";

        /// <summary>
        /// Instrument root folder
        /// </summary>
        public static string InstrumentFolder(string serialNo)
        {
            // For serial "A123" this gives Instruments\A123 on Windows. A null serialNo makes
            // Path.Combine throw ArgumentNullException, and a rooted serialNo replaces the root
            // entirely.
            return Path.Combine(Folders._InstrumentsRoot, serialNo);
        }

        /// <summary>
        /// Folder that holds the snapshots
        /// </summary>
        public static string SnapshotsRoot(string serialNo)
        {
            // The inner Combine joins the serial number and the name first, then the outer one
            // prepends the root, giving the same result as one three-part Combine.
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "Snapshots"));
        }

        // File paths within a SN folder tree
        public static string StatusFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "status.txt"));
        }

        public static string ConfigFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "config.iss"));
        }

        public static string HandSFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "hand.csv"));
        }

        public static string HandSLogFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "handlog.isd"));
        }

        public static string FactoryCalFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "factory.isc"));
        }

        public static string UserCalFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "user.isc"));
        }

        public static string SelectCalFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "select.isc"));
        }

        public static string FlowCalFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "flow.isc"));
        }

        public static string DatalogFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "datalog.isd"));
        }

        public static string GasTableFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "gastable.isg"));
        }

        public static string AdditionalGasTableFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "AddGas.asg"));
        }

       
        /// <summary>
        /// Gives the same path as FactoryCalFile, so both methods lead to one file.
        /// </summary>
        public static string CalFactFile(String serialNo)
        {
            return Path.Combine(_InstrumentsRoot, Path.Combine(serialNo, "factory.isc"));
        }

        /// <summary>
        /// Gives the same path as UserCalFile.
        /// </summary>
        public static string CalUserFile(String serialNo)
        {
            return Path.Combine(_InstrumentsRoot, Path.Combine(serialNo, "user.isc"));
        }
        
        public static string LogoFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "logo.bmp"));
        }

        public static string FeatureFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "features.isu"));
        }

        public static string FirmwareFile(string serialNo)
        {
            return Path.Combine(Folders._InstrumentsRoot, Path.Combine(serialNo, "firmware.isf"));
        }

        /// <summary>
        /// Folder that holds the all new firmware images for incremental upgrades
        /// </summary>
        public static string FirmwareUpgradeFolder()
        {
            // Not tied to a serial number, so all instruments share this one folder under the
            // root.
            return Path.Combine(Folders._InstrumentsRoot, "Firmware");
        }
    }
}
