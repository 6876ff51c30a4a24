namespace Tiger
{
    partial class CtlConnect
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSkipInstructions = new System.Windows.Forms.Label();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.buttonSkip = new System.Windows.Forms.Button();
            this.buttonRead = new System.Windows.Forms.Button();
            this.textBoxProgress = new System.Windows.Forms.TextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.panelBody = new System.Windows.Forms.Panel();
            this.grid1 = new SourceGrid.Grid();
            this.pnlTop.SuspendLayout();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSkipInstructions
            // 
            this.labelSkipInstructions.AutoSize = true;
            this.labelSkipInstructions.Location = new System.Drawing.Point(26, 33);
            this.labelSkipInstructions.Name = "labelSkipInstructions";
            this.labelSkipInstructions.Size = new System.Drawing.Size(171, 13);
            this.labelSkipInstructions.TabIndex = 32;
            this.labelSkipInstructions.Text = "Press 'Skip' to load last saved files.";
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Location = new System.Drawing.Point(26, 10);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(296, 13);
            this.labelInstructions.TabIndex = 21;
            this.labelInstructions.Text = "Please connect an instrument to a USB port and press 'Read'";
            // 
            // buttonSkip
            // 
            this.buttonSkip.Location = new System.Drawing.Point(151, 72);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new System.Drawing.Size(75, 23);
            this.buttonSkip.TabIndex = 20;
            this.buttonSkip.Text = "Skip";
            this.buttonSkip.UseVisualStyleBackColor = true;
            this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(29, 72);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 23);
            this.buttonRead.TabIndex = 19;
            this.buttonRead.Text = "Read";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // textBoxProgress
            // 
            this.textBoxProgress.Location = new System.Drawing.Point(14, 15);
            this.textBoxProgress.Multiline = true;
            this.textBoxProgress.Name = "textBoxProgress";
            this.textBoxProgress.ReadOnly = true;
            this.textBoxProgress.Size = new System.Drawing.Size(339, 248);
            this.textBoxProgress.TabIndex = 37;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.labelInstructions);
            this.pnlTop.Controls.Add(this.buttonRead);
            this.pnlTop.Controls.Add(this.labelSkipInstructions);
            this.pnlTop.Controls.Add(this.buttonSkip);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(533, 105);
            this.pnlTop.TabIndex = 38;
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.grid1);
            this.panelBody.Controls.Add(this.textBoxProgress);
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 105);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(533, 278);
            this.panelBody.TabIndex = 39;
            // 
            // grid1
            // 
            this.grid1.EnableSort = true;
            this.grid1.Location = new System.Drawing.Point(14, 15);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Row;
            this.grid1.Size = new System.Drawing.Size(442, 248);
            this.grid1.TabIndex = 38;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            // 
            // CtlConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.pnlTop);
            this.Name = "CtlConnect";
            this.Size = new System.Drawing.Size(533, 383);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panelBody.ResumeLayout(false);
            this.panelBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelSkipInstructions;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Button buttonSkip;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.TextBox textBoxProgress;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel panelBody;
        private SourceGrid.Grid grid1;
    }
}
