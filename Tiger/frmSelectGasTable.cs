using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Lets the user pick one of several gas tables that share the newest date. OK is enabled
    /// once a table is chosen; a double click chooses and closes.
    /// </summary>
    public class frmSelectGasTable : Form
    {
        private ListBox listTables;
        private Button buttonOK;
        private Button buttonCancel;

        public frmSelectGasTable()
        {
            InitializeComponent();
        }

        public GasTableInfo[] Tables
        {
            set
            {
                listTables.Items.Clear();
                listTables.Items.AddRange(value);
            }
        }

        public GasTableInfo Selected
        {
            get { return (GasTableInfo)listTables.SelectedItem; }
        }

        private void listTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listTables.SelectedItem != null;
        }

        private void listTables_DoubleClick(object sender, EventArgs e)
        {
            if (listTables.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.listTables = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.listTables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listTables.Location = new Point(12, 12);
            this.listTables.Size = new Size(360, 160);
            this.listTables.SelectedIndexChanged += new EventHandler(this.listTables_SelectedIndexChanged);
            this.listTables.DoubleClick += new EventHandler(this.listTables_DoubleClick);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new Point(216, 182);
            this.buttonOK.Text = Language.OK;
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(297, 182);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(384, 217);
            this.Controls.Add(this.listTables);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Language.Gas_Table;
            this.ResumeLayout(false);
        }
    }
}
