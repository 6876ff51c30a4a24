namespace Tiger
{
    partial class CtlFeature
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Panel panelCurrent;
        private System.Windows.Forms.Label labelWhenCreated;
        private System.Windows.Forms.ListView listViewFeatures;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSerialNo;
        private CtlHeader ctlHeader;
        private System.Windows.Forms.Button buttonManage;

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
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.panelCurrent = new System.Windows.Forms.Panel();
            this.labelSerialNo = new System.Windows.Forms.Label();
            this.labelWhenCreated = new System.Windows.Forms.Label();
            this.listViewFeatures = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlHeader = new Tiger.CtlHeader();
            this.buttonManage = new System.Windows.Forms.Button();
            this.panelCurrent.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(17, 385);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 38;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // panelCurrent
            // 
            this.panelCurrent.Controls.Add(this.labelSerialNo);
            this.panelCurrent.Controls.Add(this.labelWhenCreated);
            this.panelCurrent.Controls.Add(this.listViewFeatures);
            this.panelCurrent.Controls.Add(this.label4);
            this.panelCurrent.Controls.Add(this.label1);
            this.panelCurrent.Location = new System.Drawing.Point(3, 54);
            this.panelCurrent.Name = "panelCurrent";
            this.panelCurrent.Size = new System.Drawing.Size(431, 299);
            this.panelCurrent.TabIndex = 42;
            // 
            // labelSerialNo
            // 
            this.labelSerialNo.AutoSize = true;
            this.labelSerialNo.Location = new System.Drawing.Point(119, 11);
            this.labelSerialNo.Name = "labelSerialNo";
            this.labelSerialNo.Size = new System.Drawing.Size(210, 25);
            this.labelSerialNo.TabIndex = 45;
            this.labelSerialNo.Text = "2009/01/01 00:00:00";
            // 
            // labelWhenCreated
            // 
            this.labelWhenCreated.AutoSize = true;
            this.labelWhenCreated.Location = new System.Drawing.Point(119, 35);
            this.labelWhenCreated.Name = "labelWhenCreated";
            this.labelWhenCreated.Size = new System.Drawing.Size(210, 25);
            this.labelWhenCreated.TabIndex = 44;
            this.labelWhenCreated.Text = "2009/01/01 00:00:00";
            // 
            // listViewFeatures
            // 
            this.listViewFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewFeatures.Location = new System.Drawing.Point(14, 65);
            this.listViewFeatures.Name = "listViewFeatures";
            this.listViewFeatures.Size = new System.Drawing.Size(404, 215);
            this.listViewFeatures.TabIndex = 43;
            this.listViewFeatures.UseCompatibleStateImageBehavior = false;
            this.listViewFeatures.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Feature Name";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 200;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 25);
            this.label4.TabIndex = 42;
            this.label4.Text = "When Created";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 25);
            this.label1.TabIndex = 41;
            this.label1.Text = "IRN";
            // 
            // ctlHeader
            // 
            this.ctlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlHeader.Location = new System.Drawing.Point(0, 0);
            this.ctlHeader.Name = "ctlHeader";
            this.ctlHeader.Size = new System.Drawing.Size(437, 48);
            this.ctlHeader.TabIndex = 43;
            // 
            // buttonManage
            // 
            this.buttonManage.Location = new System.Drawing.Point(98, 385);
            this.buttonManage.Name = "buttonManage";
            this.buttonManage.Size = new System.Drawing.Size(75, 23);
            this.buttonManage.TabIndex = 44;
            this.buttonManage.Text = "Manage";
            this.buttonManage.UseVisualStyleBackColor = true;
            this.buttonManage.Click += new System.EventHandler(this.buttonManage_Click);
            // 
            // CtlFeature
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonManage);
            this.Controls.Add(this.ctlHeader);
            this.Controls.Add(this.panelCurrent);
            this.Controls.Add(this.buttonUpdate);
            this.Name = "CtlFeature";
            this.Size = new System.Drawing.Size(437, 457);
            this.panelCurrent.ResumeLayout(false);
            this.panelCurrent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

    public class FeatureEventArgs : System.EventArgs
    {
        public string action;
        public string SerialNo;

        public FeatureEventArgs(string action)
        {
            this.action = action;            
        }
    }
}
