using System;
using System.Collections.Generic;
using log4net;

namespace Tiger
{
    /// <summary>
    /// A licence file (licence.isu for the program, features.isu for an instrument). The maker's
    /// licence files cannot be verified here, so every licence is refused: none is valid and none
    /// enables a feature, whatever the file holds.
    /// </summary>
    public abstract class Licence
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Licence));

        /// <summary>
        /// Features of a valid licence; null, since no licence is accepted.
        /// </summary>
        public IEnumerable<Feature> Features
        {
            get { return null; }
        }

        protected void Load(string holder, string file)
        {
            log.Warn("The licence " + file + " for " + holder + " cannot be verified: it enables nothing");
        }

        protected bool Enabled(string id)
        {
            return false;
        }
    }

    /// <summary>
    /// One feature of a licence.
    /// </summary>
    public class Feature
    {
        public string id;
        public string name;
        public DateTime ExpiryDate;

        internal bool Enabled
        {
            get { return DateTime.Today <= ExpiryDate; }
        }

        public string Status()
        {
            return Enabled ? "Enabled" : "Disabled";
        }
    }

    /// <summary>
    /// The program's licence (licence.isu), bound to Settings.UserId.
    /// </summary>
    public class SoftwareLicence : Licence
    {
        public enum FeatureId { FY, SV, Logo, Service, TRF_Loader, AddFeatures, Language }

        public void LoadFromFile(string userId, string file)
        {
            Load(userId, file);
        }

        public bool Valid()
        {
            return false;
        }

        public string LicenceHolder
        {
            get { return null; }
        }

        public string LicenceHoldersName
        {
            get { return null; }
        }

        public bool FeatureEnabled(FeatureId id)
        {
            return Enabled(id.ToString());
        }
    }

    /// <summary>
    /// The licence held by an instrument (features.isu), bound to its serial number.
    /// </summary>
    public class InstrumentLicence : Licence
    {
        public enum FeatureId
        {
            AlarmLatching, BarakolNT, BarakolVIC, CalibrationWithMultipleGases, DatabaseLogPlus, Datalog, EventLog,
            HealthAndSafety, HealthAndSafetyPlus, SelectiveMode, TWAandSTEL, WorkSafe,
            autologstart, fastsafe, logging, multiplelogging
        }

        public void LoadFromFile(string serialNo, string file)
        {
            Load(serialNo, file);
        }

        public string WhenCreated
        {
            get { return ""; }
        }

        public bool FeatureEnabled(FeatureId id)
        {
            return Enabled(id.ToString());
        }
    }
}
