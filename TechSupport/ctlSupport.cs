/*
 * A support request panel that turns the typed name, email, phone and problem text into a mailto:
 * link and asks the desktop to open it through Shell.StartInfo. When the link starts, the fields
 * are emptied and Closed is raised. When starting it throws, the error is logged, the address is
 * shown in labelResult and the typed text stays. The Close button only raises Closed, and
 * SetLanguageStrings swaps two label texts for resource strings.
 */
namespace TechSupport {
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Resources;
	using System.Windows.Forms;

	using log4net;
	using T1Lib;

	/// <summary>
	/// Technical support request form. Send hands the request to the user's mail program as a
	/// mailto: link to SendTo; Close (and a sent request) raises Closed.
	/// </summary>
	public class ctlSupport : System.Windows.Forms.UserControl {
		private static readonly ILog log = LogManager.GetLogger(typeof(ctlSupport));

		public delegate void ClosedEventHandler(object sender);
		public event ClosedEventHandler Closed;

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label labelEmail;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.Label labelPhone;
		private System.Windows.Forms.TextBox tbPhone;
		private System.Windows.Forms.Label labelProblem;
		private System.Windows.Forms.TextBox tbProblem;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnClose;

		public ctlSupport() {
			InitializeComponent();
		}

		/// <summary>
		/// Address the request is sent to.
		/// </summary>
		public string SendTo { get; set; }

		public void ClearForm() {
			tbName.Text = "";
			tbEmail.Text = "";
			tbPhone.Text = "";
			tbProblem.Text = "";
			labelResult.Text = "";
		}

		public void SetLanguageStrings(ResourceManager resources, CultureInfo culture) {
			// The ?? keeps the designer text when the resource set has no string for the key.
			labelTitle.Text = resources.GetString("Contact_Technical_Support", culture) ?? labelTitle.Text;
			labelName.Text = resources.GetString("Name", culture) ?? labelName.Text;
		}

		private void btnSend_Click(object sender, System.EventArgs e) {
			string body = "Name: " + tbName.Text + Environment.NewLine
				+ "Email: " + tbEmail.Text + Environment.NewLine
				+ "Phone: " + tbPhone.Text + Environment.NewLine + Environment.NewLine
				+ tbProblem.Text;
			// Subject and body are escaped with Uri.EscapeDataString so that line breaks, spaces
			// and '&' in the fields cannot end the query early; SendTo goes in as it is.
			string link = "mailto:" + SendTo
				+ "?subject=" + Uri.EscapeDataString("Technical support request from " + tbName.Text)
				+ "&body=" + Uri.EscapeDataString(body);
			try {
				Process.Start(Shell.StartInfo(link));
			}
			catch (Exception ex) {
				log.Error("No mail program for " + SendTo, ex);
				labelResult.Text = "No mail program could be started: please send your request to " + SendTo;
				return;
			}
			ClearForm();
			OnClosed();
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			OnClosed();
		}

		/// <summary>
		/// Closed is raised only when a handler is attached; with none, Close does nothing.
		/// </summary>
		private void OnClosed() {
			if (Closed != null)
				Closed(this);
		}

		private void InitializeComponent() {
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.labelEmail = new System.Windows.Forms.Label();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.labelPhone = new System.Windows.Forms.Label();
			this.tbPhone = new System.Windows.Forms.TextBox();
			this.labelProblem = new System.Windows.Forms.Label();
			this.tbProblem = new System.Windows.Forms.TextBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(21, 16);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Text = "Contact Technical Support";
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(21, 56);
			this.labelName.Name = "labelName";
			this.labelName.Text = "Name";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(150, 53);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(300, 20);
			// 
			// labelEmail
			// 
			this.labelEmail.AutoSize = true;
			this.labelEmail.Location = new System.Drawing.Point(21, 86);
			this.labelEmail.Name = "labelEmail";
			this.labelEmail.Text = "Email";
			// 
			// tbEmail
			// 
			this.tbEmail.Location = new System.Drawing.Point(150, 83);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(300, 20);
			// 
			// labelPhone
			// 
			this.labelPhone.AutoSize = true;
			this.labelPhone.Location = new System.Drawing.Point(21, 116);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Text = "Phone";
			// 
			// tbPhone
			// 
			this.tbPhone.Location = new System.Drawing.Point(150, 113);
			this.tbPhone.Name = "tbPhone";
			this.tbPhone.Size = new System.Drawing.Size(300, 20);
			// 
			// labelProblem
			// 
			this.labelProblem.AutoSize = true;
			this.labelProblem.Location = new System.Drawing.Point(21, 146);
			this.labelProblem.Name = "labelProblem";
			this.labelProblem.Text = "Problem";
			// 
			// tbProblem
			// 
			this.tbProblem.Location = new System.Drawing.Point(150, 143);
			this.tbProblem.Multiline = true;
			this.tbProblem.Name = "tbProblem";
			this.tbProblem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbProblem.Size = new System.Drawing.Size(450, 250);
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(21, 450);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(580, 40);
			// 
			// btnSend
			// 
			this.btnSend.Location = new System.Drawing.Point(366, 410);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(110, 26);
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(490, 410);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(110, 26);
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ctlSupport
			// 
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.labelEmail);
			this.Controls.Add(this.tbEmail);
			this.Controls.Add(this.labelPhone);
			this.Controls.Add(this.tbPhone);
			this.Controls.Add(this.labelProblem);
			this.Controls.Add(this.tbProblem);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnClose);
			this.Name = "ctlSupport";
			this.Size = new System.Drawing.Size(783, 647);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
