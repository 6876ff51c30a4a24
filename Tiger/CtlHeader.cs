/*
 * Builds a title strip docked to the top of its parent, with a bold title on the left and the
 * serial number right-aligned in a fixed 200-pixel area; Init sets both texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// The title strip at the top of a view: the view's title and the serial number of the
    /// instrument it shows (empty for views that belong to no instrument).
    /// </summary>
    public class CtlHeader : UserControl
    {
        private Label labelTitle;
        private Label labelSerialNo;

        public CtlHeader()
        {
            InitializeComponent();
        }

        public void Init(string title, string serialNo)
        {
            labelTitle.Text = title;
            labelSerialNo.Text = serialNo;
        }

        /// <summary>
        /// The serial label is added last, so WinForms docks it first: it takes its right-hand
        /// width before the filling title label takes the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelSerialNo = new Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelSerialNo
            // 
            this.labelSerialNo.Dock = DockStyle.Right;
            this.labelSerialNo.Font = new Font("Arial", 12F, FontStyle.Regular);
            this.labelSerialNo.Name = "labelSerialNo";
            this.labelSerialNo.Size = new Size(200, 48);
            this.labelSerialNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // CtlHeader
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelSerialNo);
            this.Dock = DockStyle.Top;
            this.Name = "CtlHeader";
            this.Padding = new Padding(8, 0, 8, 0);
            this.Size = new Size(500, 48);
            this.ResumeLayout(false);
        }
    }
}
