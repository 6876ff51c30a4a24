namespace Tiger
{
    partial class UCService
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxCommands = new System.Windows.Forms.GroupBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.buttonReadFlow = new System.Windows.Forms.Button();
            this.buttonAllowFactoryCalibration = new System.Windows.Forms.Button();
            this.buttonReadDirectory = new System.Windows.Forms.Button();
            this.buttonHighLevelFormat = new System.Windows.Forms.Button();
            this.textBoxResult = new System.Windows.Forms.TextBox();
            this.ctlHeader = new Tiger.CtlHeader();
            this.groupBoxCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCommands
            // 
            this.groupBoxCommands.Controls.Add(this.btnDefault);
            this.groupBoxCommands.Controls.Add(this.buttonReadFlow);
            this.groupBoxCommands.Controls.Add(this.buttonAllowFactoryCalibration);
            this.groupBoxCommands.Controls.Add(this.buttonReadDirectory);
            this.groupBoxCommands.Controls.Add(this.buttonHighLevelFormat);
            this.groupBoxCommands.Location = new System.Drawing.Point(15, 54);
            this.groupBoxCommands.Name = "groupBoxCommands";
            this.groupBoxCommands.Size = new System.Drawing.Size(330, 282);
            this.groupBoxCommands.TabIndex = 45;
            this.groupBoxCommands.TabStop = false;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(6, 219);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(172, 44);
            this.btnDefault.TabIndex = 53;
            this.btnDefault.Text = "Set Default Settings";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // buttonReadFlow
            // 
            this.buttonReadFlow.Location = new System.Drawing.Point(6, 169);
            this.buttonReadFlow.Name = "buttonReadFlow";
            this.buttonReadFlow.Size = new System.Drawing.Size(172, 44);
            this.buttonReadFlow.TabIndex = 52;
            this.buttonReadFlow.Text = "Read Flow Calibration";
            this.buttonReadFlow.UseVisualStyleBackColor = true;
            this.buttonReadFlow.Click += new System.EventHandler(this.buttonReadFlow_Click);
            // 
            // buttonAllowFactoryCalibration
            // 
            this.buttonAllowFactoryCalibration.Location = new System.Drawing.Point(6, 119);
            this.buttonAllowFactoryCalibration.Name = "buttonAllowFactoryCalibration";
            this.buttonAllowFactoryCalibration.Size = new System.Drawing.Size(172, 44);
            this.buttonAllowFactoryCalibration.TabIndex = 51;
            this.buttonAllowFactoryCalibration.Text = "Allow Factory Calibration";
            this.buttonAllowFactoryCalibration.UseVisualStyleBackColor = true;
            this.buttonAllowFactoryCalibration.Click += new System.EventHandler(this.buttonAllowFactoryCalibration_Click);
            // 
            // buttonReadDirectory
            // 
            this.buttonReadDirectory.Location = new System.Drawing.Point(6, 69);
            this.buttonReadDirectory.Name = "buttonReadDirectory";
            this.buttonReadDirectory.Size = new System.Drawing.Size(172, 44);
            this.buttonReadDirectory.TabIndex = 48;
            this.buttonReadDirectory.Text = "Read File Store list";
            this.buttonReadDirectory.UseVisualStyleBackColor = true;
            this.buttonReadDirectory.Click += new System.EventHandler(this.buttonReadDirectory_Click);
            // 
            // buttonHighLevelFormat
            // 
            this.buttonHighLevelFormat.Location = new System.Drawing.Point(6, 19);
            this.buttonHighLevelFormat.Name = "buttonHighLevelFormat";
            this.buttonHighLevelFormat.Size = new System.Drawing.Size(172, 44);
            this.buttonHighLevelFormat.TabIndex = 46;
            this.buttonHighLevelFormat.Text = "Format File Store";
            this.buttonHighLevelFormat.UseVisualStyleBackColor = true;
            this.buttonHighLevelFormat.Click += new System.EventHandler(this.buttonHighLevelFormat_Click);
            // 
            // textBoxResult
            // 
            this.textBoxResult.Location = new System.Drawing.Point(15, 342);
            this.textBoxResult.Multiline = true;
            this.textBoxResult.Name = "textBoxResult";
            this.textBoxResult.ReadOnly = true;
            this.textBoxResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxResult.Size = new System.Drawing.Size(330, 164);
            this.textBoxResult.TabIndex = 46;
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new System.Drawing.Size(577, 48);
            this.ctlHeader.TabIndex = 40;
            // 
            // UCService
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.textBoxResult);
            this.Controls.Add(this.groupBoxCommands);
            this.Controls.Add(this.ctlHeader);
            this.Name = "UCService";
            this.Size = new System.Drawing.Size(577, 554);
            this.Resize += new System.EventHandler(this.UCService_Resize);
            this.groupBoxCommands.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CtlHeader ctlHeader;
        private System.Windows.Forms.GroupBox groupBoxCommands;
        private System.Windows.Forms.Button buttonReadDirectory;
        private System.Windows.Forms.Button buttonHighLevelFormat;
        private System.Windows.Forms.TextBox textBoxResult;
        private System.Windows.Forms.Button buttonAllowFactoryCalibration;
        private System.Windows.Forms.Button buttonReadFlow;
        private System.Windows.Forms.Button btnDefault;
    }
}
