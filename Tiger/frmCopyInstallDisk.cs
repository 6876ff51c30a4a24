namespace Tiger {
	using System;
	using System.IO;
	using System.Windows.Forms;

	using log4net;

	/// <summary>
	/// Copies the program's folder (the exe's folder, with its subfolders) to SelectedPath when
	/// shown, e.g. onto a memory stick, and reports the result.
	/// </summary>
	public class frmCopyInstallDisk : System.Windows.Forms.Form {
		private static readonly ILog log = LogManager.GetLogger(typeof(frmCopyInstallDisk));

		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.Button btnOK;

		public frmCopyInstallDisk() {
			InitializeComponent();
			// Set after InitializeComponent, so it replaces the designer's title.
			Text = Language.WriteTigerPC;
		}

		public string SelectedPath { get; set; }

		private void frmCopyInstallDisk_Shown(object sender, EventArgs e) {
			string source = Path.GetDirectoryName(Application.ExecutablePath);
			labelResult.Text = "Copying " + source + " to " + SelectedPath + " ...";
			// The copy blocks the UI thread; Refresh paints the label before it starts.
			labelResult.Refresh();
			Cursor = Cursors.WaitCursor;
			try {
				// The list is taken before copying, so a target inside the program's folder is not
				// copied into itself.
				string[] files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
				foreach (string file in files) {
					// The path below source is kept: source C:\P and file C:\P\sub\a.dll go to
					// SelectedPath\sub\a.dll.
					string target = Path.Combine(SelectedPath, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar));
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					// Existing files are overwritten.
					File.Copy(file, target, true);
				}
				labelResult.Text = files.Length + " files copied to " + SelectedPath;
			}
			catch (Exception ex) {
				// A failure stops at that file; files copied before it stay.
				log.Error("Copy to " + SelectedPath + " failed", ex);
				labelResult.Text = "Copy to " + SelectedPath + " failed: " + ex.Message;
			}
			Cursor = Cursors.Default;
			// OK is enabled only once the copy has ended.
			btnOK.Enabled = true;
		}

		private void InitializeComponent() {
			this.labelResult = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(12, 12);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(420, 60);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(357, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// frmCopyInstallDisk
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(444, 115);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCopyInstallDisk";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Write program to memory stick";
			this.Shown += new System.EventHandler(this.frmCopyInstallDisk_Shown);
			this.ResumeLayout(false);
		}
	}
}
