/*
 * Shows one instrument's licensed features and lets the user change them. Init binds the
 * instrument and empties the view, and LoadFeatures fills the list from the instrument's licence.
 * The Update and Manage buttons each open a modal dialog. If the instrument is online afterwards,
 * each button re-reads the features, saves them, reprocesses them, reloads the list and raises
 * FeatureEvent with "update". If the config read then returns zero or more, it saves the config
 * and raises "configupdate". Init must run before any other member, since they all use
 * _Instrument.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;

namespace Tiger
{
    public partial class CtlFeature : UserControl
    {
        /// <summary>
        /// Set only by Init; every other method dereferences it.
        /// </summary>
        private Instrument _Instrument;

        public delegate void FeatureEventHandler(object sender, FeatureEventArgs e);

        public event FeatureEventHandler FeatureEvent;

        /// <summary>
        /// Nothing is raised when no handler is attached. This file raises the actions "update" and
        /// "configupdate" and never sets SerialNo.
        /// </summary>
        protected virtual void OnFeatureEvent(FeatureEventArgs e)
        {
            if (FeatureEvent != null)
            {
                FeatureEvent(this, e);
            }
        }

        /// <summary>
        /// The designer's fixed captions are replaced with Language strings.
        /// </summary>
        public CtlFeature()
        {
            InitializeComponent();
            columnHeader1.Text = Language.Feature_Name;
            columnHeader2.Text = Language.Status;
            label4.Text = Language.When_Created;
            buttonManage.Text = Language.Manage;
            buttonUpdate.Text = Language.Update;
        }

        /// <summary>
        /// The Manage button shows only when the software licence enables AddFeatures. Clear leaves
        /// the list empty until LoadFeatures is called.
        /// </summary>
        public void Init(Instrument instrument)
        {
            _Instrument = instrument;
            labelSerialNo.Text = _Instrument.SerialNo;

            ctlHeader.Init(Language.Features, _Instrument.SerialNo);
            buttonManage.Visible = Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.AddFeatures);
            Clear();
        }

        public void Clear()
        {
            labelWhenCreated.Text = "";
            listViewFeatures.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the list from scratch. If Features is null, the list stays empty but
        /// WhenCreated is still shown.
        /// </summary>
        public void LoadFeatures()
        {
            labelWhenCreated.Text = _Instrument.InstrumentLicence.WhenCreated;
            listViewFeatures.Items.Clear();
            if (_Instrument.InstrumentLicence.Features != null)
            {
                foreach (Feature f in _Instrument.InstrumentLicence.Features)
                {
                    // A feature named "Demo" in any letter case (current culture) is never listed.
                    if (f.name.Equals("Demo", StringComparison.CurrentCultureIgnoreCase))
                        continue;

                    // Only these three ids are checked against the licence; any other id is listed
                    // regardless. For example, a WorkSafe entry is skipped when
                    // FeatureEnabled(WorkSafe) returns false.
                    if ((f.id == InstrumentLicence.FeatureId.WorkSafe.ToString() && !_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.WorkSafe)) ||
                        (f.id == InstrumentLicence.FeatureId.BarakolNT.ToString() && !_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.BarakolNT)) ||
                        (f.id == InstrumentLicence.FeatureId.BarakolVIC.ToString() && !_Instrument.InstrumentLicence.FeatureEnabled(InstrumentLicence.FeatureId.BarakolVIC)))
                        continue; // feature is not licenced so skip

                    // First column is the name, second the text from Status().
                    listViewFeatures.Items.Add(f.name).SubItems.Add(f.Status());
                }
            }
        }

        #region Events

        /// <summary>
        /// The licence is written while the dialog is open, through
        /// formUpdate_FormFeatureUpdateEvent. After it closes, the steps run read, save, process,
        /// then LoadFeatures, so the list shows the freshly read data.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            FormFeatureUpdate formUpdate = new FormFeatureUpdate();
            formUpdate.FormFeatureUpdateEvent += formUpdate_FormFeatureUpdateEvent;
            formUpdate.Init(_Instrument.SerialNo);
            formUpdate.ShowDialog(Global.Main);
            formUpdate.Dispose();
            if (!_Instrument.online)
                return;

            _Instrument.FeaturesRead();
            _Instrument.SaveFeatures(Configuration.Folders.FeatureFile(_Instrument.SerialNo)); 

            _Instrument.ProcessFeatureData();
            LoadFeatures();
            OnFeatureEvent(new FeatureEventArgs("update"));

            // The config is saved and announced only when ConfigRead returns 0 or more.
            if (_Instrument.ConfigRead() >= 0)
            {
                _Instrument.SaveConfig(Configuration.Folders.ConfigFile(_Instrument.SerialNo));
                OnFeatureEvent(new FeatureEventArgs("configupdate"));
            }
        }

        /// <summary>
        /// Only the "Send" action is handled. The licence text is encoded as ASCII bytes and
        /// written with its byte count. A negative result shows an error and leaves the dialog
        /// open; otherwise the dialog is closed.
        /// </summary>
        void formUpdate_FormFeatureUpdateEvent(object sender, FormFeatureUpdateEventArgs e)
        {
            if (e.action == "Send")
            {
                byte[] xmlData = new ASCIIEncoding().GetBytes(e.LicenceFile);
                if (T1Dll.FeatureWrite(xmlData, xmlData.Length) < 0)
                    CubMessageBox.Show(Language.There_was_a_problem_writing_to_the_instrument, Application.ProductName);                
                else
                {
                    CubMessageBox.Show(Language.Feature_Licence_Sent_OK, Application.ProductName);
                    ((FormFeatureUpdate)sender).Close();
                }
            }
        }

        /// <summary>
        /// Login and Password are copied into Global after the dialog closes, whatever the user
        /// chose, and before Dispose. The refresh after it matches buttonUpdate_Click.
        /// </summary>
        private void buttonManage_Click(object sender, EventArgs e)
        {
            FormFeatureManage formManage = new FormFeatureManage();
            formManage.SerialNo = _Instrument.SerialNo;
            formManage.ShowDialog(Global.Main);
            Global.FeatureManageLogin = formManage.Login;
            Global.FeatureManagePassword = formManage.Password;
            formManage.Dispose();
            if (!_Instrument.online)
                return;

            _Instrument.FeaturesRead();
            _Instrument.SaveFeatures(Configuration.Folders.FeatureFile(_Instrument.SerialNo)); 

            _Instrument.ProcessFeatureData();
            LoadFeatures();
            OnFeatureEvent(new FeatureEventArgs("update"));

            if (_Instrument.ConfigRead() >= 0)
            {
                _Instrument.SaveConfig(Configuration.Folders.ConfigFile(_Instrument.SerialNo));
                OnFeatureEvent(new FeatureEventArgs("configupdate"));
            }
        }

        #endregion

        /// <summary>
        /// Hides both action buttons, so only the displayed data remains.
        /// </summary>
        internal void SetSnapShot()
        {
            buttonManage.Visible = false;
            buttonUpdate.Visible = false;
        }
    }
}
