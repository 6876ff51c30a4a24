using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

using Configuration;

namespace Tiger
{
    public class GasTableUtils
    {
        /// <summary>
        /// Find the latest gastable on the harddrive
        /// </summary>
        /// <returns></returns>
        public static GasTableInfo FindLatestGasTable()
        {
            GasTableInfo MaxTimeISG = null;
            // Every .isg file in the log root is opened to read its version; returns null when no
            // file exists.
            string[] files = Directory.GetFiles(Folders.LogRoot, "*.isg");
            foreach (string isgFile in files)
            {

                DateTime gasTableVersion = Gastable.ReadISGFileVersion(isgFile);

                // clear out the timings to make it easier to sort by day
                gasTableVersion = new DateTime(gasTableVersion.Year, gasTableVersion.Month, gasTableVersion.Day, 0, 0, 0);

                // Dates are compared by day only, so of two files from the same day the first one
                // listed by GetFiles wins.
                if (MaxTimeISG == null || MaxTimeISG.TimeStamp < gasTableVersion)
                {
                    MaxTimeISG = new GasTableInfo() { FileName = isgFile, TimeStamp = gasTableVersion };
                }
            }

            return MaxTimeISG;
        }

        /// <summary>
        /// find the gastable made on a specific date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        static public GasTableInfo[] FindGasTablesByDate(DateTime date)
        {
            List<GasTableInfo> isgFiles = new List<GasTableInfo>();


            // Returns an empty array when nothing matches, never null.
            string[] files = Directory.GetFiles(Folders.LogRoot, "*.isg");
            foreach (string isgFile in files)
            {

                DateTime gasTableVersion = Gastable.ReadISGFileVersion(isgFile);

                // clear out the timings to make it easier to sort by day
                gasTableVersion = new DateTime(gasTableVersion.Year, gasTableVersion.Month, gasTableVersion.Day, 0, 0, 0);

                // The date argument must have a zero time of day, or it can never equal the
                // truncated version date.
                if (date == gasTableVersion)
                {
                    isgFiles.Add(new GasTableInfo() { FileName = isgFile, TimeStamp = gasTableVersion });
                }
            }

            return isgFiles.ToArray();
        }

        /// <summary>
        /// Find the latest gastable on the harddrive that is written in english
        /// </summary>
        /// <returns></returns>
        public static GasTableInfo FindLatestEnglishTable()
        {

            GasTableInfo MaxTimeISG = null;
            string[] files = Directory.GetFiles(Folders.LogRoot, "*.isg");
            foreach (string isgFile in files)
            {
                // Files that are not English are skipped before any version read.
                if (Gastable.IsTableEnglish(isgFile))
                {


                    DateTime gasTableVersion = Gastable.ReadISGFileVersion(isgFile);

                    // clear out the timings to make it easier to sort by day
                    gasTableVersion = new DateTime(gasTableVersion.Year, gasTableVersion.Month, gasTableVersion.Day, 0, 0, 0);

                    if (MaxTimeISG == null || MaxTimeISG.TimeStamp < gasTableVersion)
                    {
                        MaxTimeISG = new GasTableInfo() { FileName = isgFile, TimeStamp = gasTableVersion };
                    }
                }
            }

            return MaxTimeISG;
        }
    }
    public class GasTableInfo
    {
        public DateTime TimeStamp { get; set; }
        public string FileName{ get; set; }

        /// <summary>
        /// Shows only the file name, not the folder, when listed in a control.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileName(FileName);
        }
    }
}
