using System;
using System.IO;
using System.Threading;

using Configuration;
using log4net;

namespace Tiger
{
    /// <summary>
    /// Copies gas tables (*.isg) from the update location's GasTables folder into the exe folder
    /// (Folders.LogRoot) when they are newer than the newest table there; FormMain offers them when
    /// an instrument connects. Runs on a background thread and only logs its failures.
    /// </summary>
    public class GasTableUpgrade
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GasTableUpgrade));
        private static readonly GasTableUpgrade checker = new GasTableUpgrade();

        private GasTableUpgrade()
        {
        }

        public static GasTableUpgrade GetChecker()
        {
            return checker;
        }

        public void CheckNewVersionAvailableOnWeb()
        {
            Thread t = new Thread(Check);
            t.IsBackground = true;
            t.Start();
        }

        private void Check()
        {
            try
            {
                string folder = Path.Combine(UpgradeChecker.UpdateLocation(), "GasTables");
                if (!Directory.Exists(folder))
                    return;

                GasTableInfo latest = GasTableUtils.FindLatestGasTable();
                foreach (string isg in Directory.GetFiles(folder, "*.isg"))
                {
                    try
                    {
                        if (latest == null || Gastable.ReadISGFileVersion(isg).Date > latest.TimeStamp)
                        {
                            File.Copy(isg, Path.Combine(Folders.LogRoot, Path.GetFileName(isg)), true);
                            log.Info("New gas table " + isg + " copied");
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Warn("Gas table " + isg + " not copied", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Warn("Gas table check failed", ex);
            }
        }
    }
}
