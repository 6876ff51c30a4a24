/*
 * Builds the home page: a header docked at the top shows the product name, with the version label
 * and the product version as its second text.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// The home page: the program's name and version.
    /// </summary>
    public class CtlHome : UserControl
    {
        private CtlHeader ctlHeader;

        public CtlHome()
        {
            this.ctlHeader = new CtlHeader();
            this.ctlHeader.Dock = DockStyle.Top;
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlHome";
            ctlHeader.Init(Application.ProductName, Language.Version + " " + Application.ProductVersion);
        }
    }
}
