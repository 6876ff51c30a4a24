/*
 * Shows the application's help and about page: product name, version, licence holder and licensed
 * features, plus buttons that open the manual and two web pages in external processes. A support
 * request form sits in panel2 and replaces panel1 while it is open. The constructor starts
 * firmware, software and gas table update checks through shared checkers. Results can arrive on
 * other threads, so they are marshalled back to the UI thread with Invoke before labels and
 * buttons change. A language override is written to options.ini under Language/Override, either as
 * "Auto" or as a culture name.
 */
namespace Tiger {
	using System;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows;
	using System.Drawing;
	using T1Lib;
	using System.Globalization;

	/// <summary>
	/// Summary description for CtlHelp.
	/// </summary>
	public class CtlHelp : System.Windows.Forms.UserControl {
		#region Private data

		/// <summary>
		/// Holds the manual viewer between clicks: not null means a viewer started here is thought
		/// to be running. helpProcess_Exited clears it, so the next click starts a new viewer
		/// instead of focusing an old one.
		/// </summary>
		private Process helpProcess;
		private Process webSupportProcess;
		private Process adobeProcess;
		/// <summary>
		/// Set only in CtlHelp_Load, so it is null until then; the constructor and the language
		/// handlers build the same options.ini path themselves from the current directory.
		/// </summary>
		private string optionsFilePath;
		private System.Windows.Forms.Button buttonManual;
		private System.Windows.Forms.Label labelManual;
		private System.Windows.Forms.Button buttonWebSupport;
		private System.Windows.Forms.Label labelWebSupport;
		private System.Windows.Forms.Button buttonAdobe;
		private System.Windows.Forms.Label labelAdobe;
		private CtlHeader ctlHeader;

        // User to focus already running applications
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);  


		private System.Windows.Forms.ListView listViewFeatures;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button btnUpgrade;
		private System.Windows.Forms.TextBox tbUpgradeDetail;
		private System.Windows.Forms.Button btnReleaseNotes;
		private System.Windows.Forms.Button btnSupport;
		private System.Windows.Forms.Panel panel0;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelRegisteredTo;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelApplicationVersion;
		private System.Windows.Forms.Label labelApplicationName;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Support request form hosted in panel2; it is shown instead of panel1 while a request is
		/// being written.
		/// </summary>
		private TechSupport.ctlSupport ctlSupport1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnWriteTigerPC;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblWebResult;
		private System.Windows.Forms.CheckBox cbAuto;
		private System.Windows.Forms.ComboBox cbLanguage;
		#endregion

		public CtlHelp() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// panel1 and panel2 share the same location, so only one is visible at a time;
			// btnSupport_Click and ctlSupport1_Closed switch between them.
			panel2.Visible = false;
			ctlSupport1.Closed += new TechSupport.ctlSupport.ClosedEventHandler(ctlSupport1_Closed);

			//internationalization

			labelManual.Text = Language.View_Manual;
			labelWebSupport.Text = Language.Web_Support;
			labelAdobe.Text = Language.Abobe_Web_Site;
			columnHeader1.Text = Language.Feature_Name;
			columnHeader3.Text = Language.Status;
			columnHeader2.Text = Language.Valid_Until;

			label1.Text = Language.Registered_to + ":";
			btnUpgrade.Text = Language.Install_Upgrade;
			btnReleaseNotes.Text = Language.View_Release_Notes;
			btnSupport.Text = Language.Contact_Technical_Support;
			btnWriteTigerPC.Text = Language.WriteTigerPC;
			// These stay disabled until HandleNewVersionDownloaded finds a NewVersion to install
			// or describe.
			this.btnUpgrade.Enabled = false;
			this.btnReleaseNotes.Enabled = false;

			//Language
			if(!Global.SoftwareLicence.FeatureEnabled(SoftwareLicence.FeatureId.Language)) {
				groupBox1.Visible = false;
			}  // Language 
			else {
				groupBox1.Visible = true;
				// The combo holds CultureInfo objects rather than strings, so the handlers cast
				// SelectedItem back and store culture.Name.
				cbLanguage.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures));
				cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
				string overrideLanguageId = IniFile.IniReadString(Path.Combine(Environment.CurrentDirectory, "options.ini"), 
					"Language", 
					"Override", 
					"Auto");
				// cbAuto_CheckedChanged is wired in InitializeComponent, so this can raise it: a
				// stored "Auto" sets Checked to true, which writes "Auto" back; any other stored
				// value leaves Checked false and raises nothing.
				this.cbAuto.Checked = overrideLanguageId.Equals("Auto");
			}
			ctlSupport1.SetLanguageStrings(Language.ResourceManager, Language.Culture);
			// Support checks
			this.UpgradeCheck();
		
		} // CtlHelp


		/// <summary>
		/// Raised by the support form when the user is done with it; brings the main page back.
		/// </summary>
		private void ctlSupport1_Closed(object sender) {
			//	input support request form completed
	
			this.panel2.Visible = false;
			this.panel1.Visible = true;
		}

		#region Private event handlers

		private void CtlHelp_Load(object sender, System.EventArgs e) {
			ctlHeader.Init(Language.Help, "");

			// Relative to the working directory at load time, so a later change of directory
			// changes which options.ini the click handlers read.
			optionsFilePath = Path.Combine(Environment.CurrentDirectory, "options.ini");

			// Software Version & vendor
			labelApplicationName.Text = Application.ProductName;
			labelApplicationVersion.Text = Language.Version + " " + Application.ProductVersion;
			labelCopyright.Text = Language.Copyright;


			// A valid licence shows the holder's name, or a blank when LicenceHolder is null; an
			// invalid one shows an error text in the same label.
			if(Global.SoftwareLicence.Valid()) {
                if (Global.SoftwareLicence.LicenceHolder != null)
                {
                    labelRegisteredTo.Text = Global.SoftwareLicence.LicenceHoldersName;
                }
                else
                {
                    labelRegisteredTo.Text = "";
                }
			}
			else {
				labelRegisteredTo.Text = Language.Invalid_licence_file;	
			}

			LoadFeatures();
		} // CtlHelp_Load


		/// <summary>
		/// Replaces the sample rows added in InitializeComponent with one row per licensed feature;
		/// when Features is null the list stays empty. Sub-items go in name, status, expiry order
		/// because the columns were added as columnHeader1, columnHeader3, columnHeader2.
		/// </summary>
		private void LoadFeatures() {

			this.listViewFeatures.Items.Clear();
			if(Global.SoftwareLicence.Features != null) {
				foreach (Feature f in Global.SoftwareLicence.Features) {
					ListViewItem lvi = this.listViewFeatures.Items.Add(f.name,null);
					lvi.SubItems.Add(f.Status());
					lvi.SubItems.Add(f.ExpiryDate.ToString());
				}
			}
		}

		/// <summary>
		/// The manual location comes from options.ini Help/Manual and falls back to the built-in
		/// default when the key is missing.
		/// </summary>
		private void LoadHelpManual() {
			string helpFilePath = IniFile.IniReadString(optionsFilePath, "Help", "Manual", @"http://www.vendor.example/Portals/0/docs/PhoCheck Tiger Manual WEB.pdf");

			if(helpProcess == null) {
				// Open the manual
				helpProcess = new Process();
				helpProcess.StartInfo = Shell.StartInfo(helpFilePath);
				// Exited only fires when EnableRaisingEvents is true, and it is set before Start
				// so the viewer cannot close unnoticed.
				helpProcess.Exited += new EventHandler(helpProcess_Exited);
				helpProcess.EnableRaisingEvents = true;

				// Start returns false when no new process is started, and throws when the viewer
				// cannot be started. Either way the field is cleared so the next click tries again.
				try {
					if(helpProcess.Start() == false)
						helpProcess = null;
				}
				catch {
					helpProcess = null;
					// The exception is rethrown after clearing the field, so it reaches whoever
					// raised the click.
					throw;
				}
			} else {
				// Any exception while reading the window handle or setting focus is ignored,
				// leaving the field as it is.
				try {
					// Focus the already open manual
					SetForegroundWindow(helpProcess.MainWindowHandle);
				}
				catch {}
			}
		} // LoadHelpManual


		/// <summary>
		/// Unlike the manual, a new process is started on every click and the field only keeps the
		/// latest one; nothing watches it for exit.
		/// </summary>
		private void LoadWebSupportWebSite() {
			string helpFilePath = IniFile.IniReadString(optionsFilePath, "Help", "Service Centre", @"http://www.vendor.example/ServiceSupport/AuthorisedServiceCentres/tabid/107/Default.aspx");

			webSupportProcess = new Process();
			webSupportProcess.StartInfo = Shell.StartInfo(helpFilePath);
			webSupportProcess.Start();
		} // LoadWebSupportWebSite


		private void LoadAdobeWebSite() {
			string helpFilePath = IniFile.IniReadString(optionsFilePath, 
														"Help", 
														"Adobe", 
														"http://www.adobe.com/products/reader/");

			adobeProcess = new Process();
			adobeProcess.StartInfo = Shell.StartInfo(helpFilePath);
			adobeProcess.Start();
		} // LoadAdobeWebSite


		/// <summary>
		/// Clearing the field is what lets LoadHelpManual start a fresh viewer after the user
		/// closes the manual.
		/// </summary>
		private void helpProcess_Exited(object sender, System.EventArgs e) {
			helpProcess = null;
		} // helpProcess_Exited


		private void buttonManual_Click(object sender, System.EventArgs e) {
			LoadHelpManual();
		} // buttonManual_Click


		private void buttonWebSupport_Click(object sender, System.EventArgs e) {
			LoadWebSupportWebSite();
		} // buttonWebSupport_Click


		private void buttonAdobe_Click(object sender, System.EventArgs e) {
			LoadAdobeWebSite();
		} // buttonAdobe_Click
		#endregion

		/// <summary>
		/// The application exits only when the new version's Start returns true; otherwise this
		/// page stays open.
		/// </summary>
		private void btnUpgrade_Click(object sender, System.EventArgs e) {
						
			// install new software
			if (UpgradeChecker.GetChecker().NewVersion != null) {
				if(UpgradeChecker.GetChecker().NewVersion.Start()) {
					Application.Exit();
				}
			} // if new version exists

		} // btnUpgrade_Click


		/// <summary>
		/// All three checkers are shared instances from GetChecker. For the software checker, an
		/// already downloaded version updates the page at once; otherwise the handlers are attached
		/// before the web check starts, so an event raised by that call still reaches this control.
		/// The gas table check has no handler here.
		/// </summary>
		private void UpgradeCheck(){
            
			FirmwareUpgradeChecker Fchk =FirmwareUpgradeChecker.GetChecker();
			// Firmware failures only put their message in lblWebResult; this control handles no
			// firmware success event.
			Fchk.NewVersionDownloadFailedEvent += new FirmwareUpgradeChecker.NewVersionFailedEventHandler (fchk_NewVersionDownloadFailedEvent);
            Fchk.CheckNewFirmwareAvailableOnWeb();

			UpgradeChecker chk = UpgradeChecker.GetChecker();
            
			if (chk.isNewVersionDownloaded())
		         HandleNewVersionDownloaded();
			else {
                chk.NewVersionDownloadFailedEvent += new UpgradeChecker.NewVersionFailedEventHandler (chk_NewVersionDownloadFailedEvent);
                chk.NewVersionDownloadedEvent += new UpgradeChecker.NewVersionDownloadedEventHandler (chk_NewVersionDownloadedEvent);
			    chk.CheckNewVersionAvailableOnWeb();
			}

			GasTableUpgrade gt = GasTableUpgrade.GetChecker();
			gt.CheckNewVersionAvailableOnWeb();

		} // void UpgradeCheck()




		private void fchk_NewVersionDownloadFailedEvent(String message) {
			HandleNewVersionDownloadFailed(message);
		}

       
		private void chk_NewVersionDownloadFailedEvent(String message) {
			HandleNewVersionDownloadFailed(message);
		}
       
		private delegate void HandleNewVersionDownloadFailedDelegate(String message);
       
		private void HandleNewVersionDownloadFailed(String message){
			// Checker events may be raised on a worker thread. Invoke runs this same method on the
			// control's thread and waits, and that second call takes the else branch because
			// InvokeRequired is then false.
			if(this.InvokeRequired){
				// Need to run this on the same thread that the we got the event from.
				HandleNewVersionDownloadFailedDelegate cb = new HandleNewVersionDownloadFailedDelegate (HandleNewVersionDownloadFailed);
				this.Invoke(cb, new object[]{message});
			}else{
                this.lblWebResult.Text = message;
			}
		}// HandleNewVersionDownloadFailed
            
		private void chk_NewVersionDownloadedEvent() {
			HandleNewVersionDownloaded();
		}

		private delegate void HandleNewVersionDownloadedDelegate();
		
		/// <summary>
		/// Runs either directly from UpgradeCheck or from the download event, and uses the same
		/// Invoke pattern as HandleNewVersionDownloadFailed.
		/// </summary>
		private void HandleNewVersionDownloaded() {

			if(this.InvokeRequired){
				// Need to run this on the same thread that the we got the event from.
				HandleNewVersionDownloadedDelegate cb = new HandleNewVersionDownloadedDelegate (HandleNewVersionDownloaded);
				this.Invoke(cb, null);
			}else{
				// Clears any failure message left by an earlier check.
				this.lblWebResult.Text = "";
				if (UpgradeChecker.GetChecker().NewVersion != null) {
					this.tbUpgradeDetail.Text = Language.A_new_version_is_available + Environment.NewLine + UpgradeChecker.GetChecker().NewVersion.FileVersion;
					this.btnReleaseNotes.Enabled = true;
					this.btnUpgrade.Enabled = true;
				}
			}
		} // HandleNewVersionDownloaded()

		/// <summary>
		/// The using block disposes the release notes form once the modal dialog closes.
		/// </summary>
		private void btnReleaseNotes_Click(object sender, System.EventArgs e) {
			if (UpgradeChecker.GetChecker().NewVersion != null) {
				using (FormReleaseNotes f = new FormReleaseNotes()) {
					f.SetText(UpgradeChecker.GetChecker().NewVersion.ReleaseNotes);
					f.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Reads the support address from options.ini Help/SupportEmail, then resets the form
		/// before showing it so text from an earlier request does not remain.
		/// </summary>
		private void btnSupport_Click(object sender, System.EventArgs e) {
            string address = IniFile.IniReadString(optionsFilePath, "Help", "SupportEmail", "technical.support@vendor.example");
			ctlSupport1.SendTo = address;

			ctlSupport1.ClearForm();
			this.panel2.Visible = true;
			this.panel1.Visible = false;
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void btnWriteTigerPC_Click(object sender, System.EventArgs e)
		{
			// Pick destination folder for program installation
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			// When a USB volume is found the dialog opens on it; RootFolder is set to MyComputer
			// so that drive lies inside the browsed tree.
			string drive = FindUSBDrive();
			if (!string.IsNullOrEmpty(drive))
			{
				dialog.RootFolder = Environment.SpecialFolder.MyComputer;
				dialog.SelectedPath = drive;
			}
            
			dialog.Description = Language.SelectApplicationFolder;
			DialogResult result = dialog.ShowDialog(Global.Main);
			if (result == DialogResult.OK)
			{
				// The copy form gets the chosen folder through SelectedPath and runs as a modal
				// dialog owned by the main window.
				using (frmCopyInstallDisk copy = new frmCopyInstallDisk() {SelectedPath = dialog.SelectedPath})
					copy.ShowDialog(Global.Main);
			}
			dialog.Dispose();

		}

		/// <summary>
		/// Returns the logical drive of the first volume whose IsUsb is true, or an empty string
		/// when there is none, which the caller treats as no drive.
		/// </summary>
		private string FindUSBDrive()
		{
			var dc = new UsbEject.Library.VolumeDeviceClass();

			foreach (UsbEject.Library.Volume vol in dc.Devices)
			{
				if (vol.IsUsb)
				{
					return vol.LogicalDrive;
				}
			}
			return "";
		}

		/// <summary>
		/// Checked writes "Auto". Unchecked writes the selected culture's name, and writes nothing
		/// when no culture is selected, so the stored value stays as it was.
		/// </summary>
		private void cbAuto_CheckedChanged(object sender, EventArgs e)
		{
			if (cbAuto.Checked)
			{
				IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"), 
					"Language", 
					"Override", 
					"Auto");
			}
			else
			{
				CultureInfo culture = (CultureInfo)cbLanguage.SelectedItem;
				if (culture != null)
				{
					IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"), 
						"Language", 
						"Override", 
						culture.Name);
				}
			}
		}

		/// <summary>
		/// Auto takes precedence: with it checked, any selection still writes "Auto". For example,
		/// picking de-DE with Auto unchecked writes "de-DE". Only options.ini changes here, which
		/// is why label2 asks for a restart.
		/// </summary>
		private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			CultureInfo culture = (CultureInfo)cbLanguage.SelectedItem;

			if(culture==null || cbAuto.Checked)
			{
				IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"), 
									   "Language", 
									   "Override", 
					                   "Auto");
			}
			else
			{
				IniFile.IniWriteString(Path.Combine(Environment.CurrentDirectory, "options.ini"), 
									   "Language", 
									   "Override", 
					                   culture.Name);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The designer container is released only on an explicit Dispose, not from the
			// finalizer path.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlHelp));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
				"Sensitivity",
				"Enabled"}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
				"Data Logging",
				"Enabled"}, -1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
				"Health & Safety",
				"Disabled"}, -1);
			this.buttonManual = new System.Windows.Forms.Button();
			this.labelManual = new System.Windows.Forms.Label();
			this.buttonWebSupport = new System.Windows.Forms.Button();
			this.labelWebSupport = new System.Windows.Forms.Label();
			this.buttonAdobe = new System.Windows.Forms.Button();
			this.labelAdobe = new System.Windows.Forms.Label();
			this.listViewFeatures = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnUpgrade = new System.Windows.Forms.Button();
			this.tbUpgradeDetail = new System.Windows.Forms.TextBox();
			this.btnReleaseNotes = new System.Windows.Forms.Button();
			this.btnSupport = new System.Windows.Forms.Button();
			this.panel0 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblWebResult = new System.Windows.Forms.Label();
			this.btnWriteTigerPC = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbAuto = new System.Windows.Forms.CheckBox();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelRegisteredTo = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.labelApplicationVersion = new System.Windows.Forms.Label();
			this.labelApplicationName = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ctlSupport1 = new TechSupport.ctlSupport();
			this.ctlHeader = new CtlHeader();
			this.panel0.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonManual
			// 
			this.buttonManual.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonManual.BackgroundImage")));
			this.buttonManual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonManual.Location = new System.Drawing.Point(26, 285);
			this.buttonManual.Name = "buttonManual";
			this.buttonManual.Size = new System.Drawing.Size(78, 78);
			this.buttonManual.TabIndex = 33;
			this.buttonManual.Text = "button1";
			this.buttonManual.UseVisualStyleBackColor = true;
			this.buttonManual.Click += new System.EventHandler(this.buttonManual_Click);
			// 
			// labelManual
			// 
			this.labelManual.AutoSize = true;
			this.labelManual.Location = new System.Drawing.Point(31, 377);
			this.labelManual.Name = "labelManual";
			this.labelManual.Size = new System.Drawing.Size(137, 26);
			this.labelManual.TabIndex = 34;
			this.labelManual.Text = "View Manual";
			// 
			// buttonWebSupport
			// 
			this.buttonWebSupport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonWebSupport.BackgroundImage")));
			this.buttonWebSupport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonWebSupport.Location = new System.Drawing.Point(246, 285);
			this.buttonWebSupport.Name = "buttonWebSupport";
			this.buttonWebSupport.Size = new System.Drawing.Size(78, 78);
			this.buttonWebSupport.TabIndex = 35;
			this.buttonWebSupport.UseVisualStyleBackColor = true;
			this.buttonWebSupport.Click += new System.EventHandler(this.buttonWebSupport_Click);
			// 
			// labelWebSupport
			// 
			this.labelWebSupport.AutoSize = true;
			this.labelWebSupport.Location = new System.Drawing.Point(251, 377);
			this.labelWebSupport.Name = "labelWebSupport";
			this.labelWebSupport.Size = new System.Drawing.Size(139, 26);
			this.labelWebSupport.TabIndex = 36;
			this.labelWebSupport.Text = "Web Support";
			// 
			// buttonAdobe
			// 
			this.buttonAdobe.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAdobe.BackgroundImage")));
			this.buttonAdobe.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonAdobe.Location = new System.Drawing.Point(451, 285);
			this.buttonAdobe.Name = "buttonAdobe";
			this.buttonAdobe.Size = new System.Drawing.Size(78, 78);
			this.buttonAdobe.TabIndex = 37;
			this.buttonAdobe.UseVisualStyleBackColor = true;
			this.buttonAdobe.Click += new System.EventHandler(this.buttonAdobe_Click);
			// 
			// labelAdobe
			// 
			this.labelAdobe.AutoSize = true;
			this.labelAdobe.Location = new System.Drawing.Point(448, 377);
			this.labelAdobe.Name = "labelAdobe";
			this.labelAdobe.Size = new System.Drawing.Size(170, 26);
			this.labelAdobe.TabIndex = 38;
			this.labelAdobe.Text = "Abobe Web Site";
			// 
			// listViewFeatures
			// 
			this.listViewFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader3,
				this.columnHeader2});
			this.listViewFeatures.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				listViewItem1,
				listViewItem2,
				listViewItem3});
			this.listViewFeatures.Location = new System.Drawing.Point(23, 126);
			this.listViewFeatures.Name = "listViewFeatures";
			this.listViewFeatures.Size = new System.Drawing.Size(571, 130);
			this.listViewFeatures.TabIndex = 48;
			this.listViewFeatures.UseCompatibleStateImageBehavior = false;
			this.listViewFeatures.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Feature Name";
			this.columnHeader1.Width = 169;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Status";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Valid Until";
			this.columnHeader2.Width = 200;
			// 
			// btnUpgrade
			// 
			this.btnUpgrade.Location = new System.Drawing.Point(451, 462);
			this.btnUpgrade.Name = "btnUpgrade";
			this.btnUpgrade.Size = new System.Drawing.Size(134, 26);
			this.btnUpgrade.TabIndex = 55;
			this.btnUpgrade.Text = "Install Upgrade";
			this.btnUpgrade.UseVisualStyleBackColor = true;
			this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
			// 
			// tbUpgradeDetail
			// 
			this.tbUpgradeDetail.Location = new System.Drawing.Point(23, 423);
			this.tbUpgradeDetail.Multiline = true;
			this.tbUpgradeDetail.Name = "tbUpgradeDetail";
			this.tbUpgradeDetail.ReadOnly = true;
			this.tbUpgradeDetail.Size = new System.Drawing.Size(368, 65);
			this.tbUpgradeDetail.TabIndex = 56;
			// 
			// btnReleaseNotes
			// 
			this.btnReleaseNotes.Location = new System.Drawing.Point(451, 423);
			this.btnReleaseNotes.Name = "btnReleaseNotes";
			this.btnReleaseNotes.Size = new System.Drawing.Size(134, 26);
			this.btnReleaseNotes.TabIndex = 57;
			this.btnReleaseNotes.Text = "View Release Notes";
			this.btnReleaseNotes.UseVisualStyleBackColor = true;
			this.btnReleaseNotes.Click += new System.EventHandler(this.btnReleaseNotes_Click);
			// 
			// btnSupport
			// 
			this.btnSupport.Location = new System.Drawing.Point(426, 28);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new System.Drawing.Size(134, 38);
			this.btnSupport.TabIndex = 58;
			this.btnSupport.Text = "Contact Technical Support";
			this.btnSupport.UseVisualStyleBackColor = true;
			this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
			// 
			// panel0
			// 
			this.panel0.AutoSize = true;
			this.panel0.Controls.Add(this.panel1);
			this.panel0.Controls.Add(this.panel2);
			this.panel0.Location = new System.Drawing.Point(0, 48);
			this.panel0.Name = "panel0";
			this.panel0.Size = new System.Drawing.Size(795, 650);
			this.panel0.TabIndex = 59;
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.lblWebResult);
			this.panel1.Controls.Add(this.btnWriteTigerPC);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.tbUpgradeDetail);
			this.panel1.Controls.Add(this.btnReleaseNotes);
			this.panel1.Controls.Add(this.btnUpgrade);
			this.panel1.Controls.Add(this.btnSupport);
			this.panel1.Controls.Add(this.labelRegisteredTo);
			this.panel1.Controls.Add(this.labelCopyright);
			this.panel1.Controls.Add(this.labelApplicationVersion);
			this.panel1.Controls.Add(this.listViewFeatures);
			this.panel1.Controls.Add(this.labelAdobe);
			this.panel1.Controls.Add(this.labelApplicationName);
			this.panel1.Controls.Add(this.buttonAdobe);
			this.panel1.Controls.Add(this.buttonManual);
			this.panel1.Controls.Add(this.labelWebSupport);
			this.panel1.Controls.Add(this.labelManual);
			this.panel1.Controls.Add(this.buttonWebSupport);
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(783, 620);
			this.panel1.TabIndex = 59;
			// 
			// lblWebResult
			// 
			this.lblWebResult.Location = new System.Drawing.Point(23, 510);
			this.lblWebResult.Name = "lblWebResult";
			this.lblWebResult.Size = new System.Drawing.Size(368, 16);
			this.lblWebResult.TabIndex = 61;
			this.lblWebResult.Text = " ";
			// 
			// btnWriteTigerPC
			// 
			this.btnWriteTigerPC.Location = new System.Drawing.Point(451, 510);
			this.btnWriteTigerPC.Name = "btnWriteTigerPC";
			this.btnWriteTigerPC.Size = new System.Drawing.Size(134, 38);
			this.btnWriteTigerPC.TabIndex = 60;
			this.btnWriteTigerPC.Text = "Write TigerPC to memory stick";
			this.btnWriteTigerPC.UseVisualStyleBackColor = true;
			this.btnWriteTigerPC.Click += new System.EventHandler(this.btnWriteTigerPC_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbAuto);
			this.groupBox1.Controls.Add(this.cbLanguage);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(604, 285);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(156, 263);
			this.groupBox1.TabIndex = 59;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Override language";
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// cbAuto
			// 
			this.cbAuto.AutoSize = true;
			this.cbAuto.Location = new System.Drawing.Point(9, 71);
			this.cbAuto.Name = "cbAuto";
			this.cbAuto.Size = new System.Drawing.Size(89, 30);
			this.cbAuto.TabIndex = 7;
			this.cbAuto.Text = "Auto";
			this.cbAuto.UseVisualStyleBackColor = true;
			this.cbAuto.CheckedChanged += new System.EventHandler(this.cbAuto_CheckedChanged);
			// 
			// cbLanguage
			// 
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.FormattingEnabled = true;
			this.cbLanguage.Location = new System.Drawing.Point(9, 30);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(121, 34);
			this.cbLanguage.TabIndex = 6;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 219);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 41);
			this.label2.TabIndex = 5;
			this.label2.Text = "Restart TigerPC for selection to take effect";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(147, 26);
			this.label1.TabIndex = 58;
			this.label1.Text = "Registered to:";
			// 
			// labelRegisteredTo
			// 
			this.labelRegisteredTo.AutoSize = true;
			this.labelRegisteredTo.Location = new System.Drawing.Point(177, 91);
			this.labelRegisteredTo.Name = "labelRegisteredTo";
			this.labelRegisteredTo.Size = new System.Drawing.Size(187, 26);
			this.labelRegisteredTo.TabIndex = 57;
			this.labelRegisteredTo.Text = "labelRegisteredTo";
			// 
			// labelCopyright
			// 
			this.labelCopyright.AutoSize = true;
			this.labelCopyright.Location = new System.Drawing.Point(21, 68);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(151, 26);
			this.labelCopyright.TabIndex = 56;
			this.labelCopyright.Text = "labelCopyright";
			// 
			// labelApplicationVersion
			// 
			this.labelApplicationVersion.AutoSize = true;
			this.labelApplicationVersion.Location = new System.Drawing.Point(21, 41);
			this.labelApplicationVersion.Name = "labelApplicationVersion";
			this.labelApplicationVersion.Size = new System.Drawing.Size(239, 26);
			this.labelApplicationVersion.TabIndex = 55;
			this.labelApplicationVersion.Text = "labelApplicationVersion";
			// 
			// labelApplicationName
			// 
			this.labelApplicationName.AutoSize = true;
			this.labelApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelApplicationName.Location = new System.Drawing.Point(21, 16);
			this.labelApplicationName.Name = "labelApplicationName";
			this.labelApplicationName.Size = new System.Drawing.Size(244, 26);
			this.labelApplicationName.TabIndex = 54;
			this.labelApplicationName.Text = "labelApplicationName";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.ctlSupport1);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(783, 647);
			this.panel2.TabIndex = 59;
			// 
			// ctlSupport1
			// 
			this.ctlSupport1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlSupport1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctlSupport1.Location = new System.Drawing.Point(0, 0);
			this.ctlSupport1.Name = "ctlSupport1";
			this.ctlSupport1.SendTo = null;
			this.ctlSupport1.Size = new System.Drawing.Size(783, 647);
			this.ctlSupport1.TabIndex = 0;
			// 
			// ctlHeader
			// 
			this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ctlHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctlHeader.Location = new System.Drawing.Point(0, 0);
			this.ctlHeader.Name = "ctlHeader";
			this.ctlHeader.Size = new System.Drawing.Size(836, 48);
			this.ctlHeader.TabIndex = 39;
			// 
			// CtlHelp
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.panel0);
			this.Controls.Add(this.ctlHeader);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "CtlHelp";
			this.Size = new System.Drawing.Size(836, 713);
			this.Load += new System.EventHandler(this.CtlHelp_Load);
			this.panel0.ResumeLayout(false);
			this.panel0.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
