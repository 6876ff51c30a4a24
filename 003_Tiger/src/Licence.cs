using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using log4net;

namespace Tiger
{
    /// <summary>
    /// A licence file (licence.isu for the program, features.isu for an instrument): ASCII XML
    /// <code>
    /// &lt;SoftwareLicence holder="user id" name="holder's name" created="2024-01-31" signature="..."&gt;
    ///   &lt;feature id="Logo" name="Logo" expiry="2030-12-31" /&gt;
    /// &lt;/SoftwareLicence&gt;
    /// </code>
    /// The root is InstrumentLicence (holder = serial number) for features.isu. The signature is
    /// Global.Hash(text, Salt) of the text made by SignedLine: one line for the root (its name,
    /// holder, name, created) and one per feature (id, name, expiry as written). A missing,
    /// unreadable, foreign (other holder) or altered file enables nothing; a feature past its
    /// expiry date is listed but not enabled.
    /// </summary>
    public abstract class Licence
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Licence));

        private const string Salt = "Tiger-licence-1";

        protected bool _Valid = false;
        protected string _Holder = null;
        protected string _HolderName = null;
        protected string _Created = "";
        private List<Feature> _Features = null;

        /// <summary>
        /// Features of a valid licence; null when the file was not accepted.
        /// </summary>
        public IEnumerable<Feature> Features
        {
            get { return _Features; }
        }

        protected abstract string Root { get; }

        protected void Load(string holder, string file)
        {
            _Valid = false;
            _Holder = null;
            _HolderName = null;
            _Created = "";
            _Features = null;
            try
            {
                if (!File.Exists(file))
                {
                    log.Info("No licence file " + file);
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(File.ReadAllText(file, Encoding.ASCII).TrimEnd('\0'));

                XmlElement root = doc.DocumentElement;
                if (root.Name != Root)
                {
                    log.Warn("Not a " + Root + ": " + file);
                    return;
                }
                List<Feature> features = new List<Feature>();
                StringBuilder signed = new StringBuilder();
                SignedLine(signed, Root, root.GetAttribute("holder"), root.GetAttribute("name"), root.GetAttribute("created"));
                foreach (XmlElement e in root.GetElementsByTagName("feature"))
                {
                    string expiry = e.GetAttribute("expiry");
                    features.Add(new Feature
                    {
                        id = e.GetAttribute("id"),
                        name = e.GetAttribute("name"),
                        ExpiryDate = DateTime.ParseExact(expiry, "yyyy-MM-dd", CultureInfo.InvariantCulture)
                    });
                    SignedLine(signed, e.GetAttribute("id"), e.GetAttribute("name"), expiry);
                }

                if (!string.Equals(root.GetAttribute("signature"), Global.Hash(signed.ToString(), Salt), StringComparison.OrdinalIgnoreCase))
                {
                    log.Warn("Licence signature does not match: " + file);
                    return;
                }
                if (holder == null || root.GetAttribute("holder") != holder)
                {
                    log.Warn("Licence " + file + " is not for " + holder);
                    return;
                }
                _Holder = holder;
                _HolderName = root.GetAttribute("name");
                _Created = root.GetAttribute("created");
                _Features = features;
                _Valid = true;
            }
            catch (Exception ex)
            {
                log.Warn("Unreadable licence file " + file, ex);
            }
        }

        /// <summary>
        /// Adds one line of the text the signature covers: the values escaped (so the ASCII hash
        /// sees every character and no value can hold a separator), each followed by '|'.
        /// </summary>
        private static void SignedLine(StringBuilder signed, params string[] values)
        {
            foreach (string v in values)
                signed.Append(Uri.EscapeDataString(v)).Append('|');
            signed.Append('\n');
        }

        protected bool Enabled(string id)
        {
            if (!_Valid)
                return false;
            foreach (Feature f in _Features)
            {
                if (f.id == id && f.Enabled)
                    return true;
            }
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

        protected override string Root
        {
            get { return "SoftwareLicence"; }
        }

        public void LoadFromFile(string userId, string file)
        {
            Load(userId, file);
        }

        public bool Valid()
        {
            return _Valid;
        }

        public string LicenceHolder
        {
            get { return _Holder; }
        }

        public string LicenceHoldersName
        {
            get { return _HolderName; }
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

        protected override string Root
        {
            get { return "InstrumentLicence"; }
        }

        public void LoadFromFile(string serialNo, string file)
        {
            Load(serialNo, file);
        }

        public string WhenCreated
        {
            get { return _Created; }
        }

        public bool FeatureEnabled(FeatureId id)
        {
            return Enabled(id.ToString());
        }
    }
}
