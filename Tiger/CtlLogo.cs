using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tiger
{
    /// <summary>
    /// Shows the instrument's start-up logo (logo.bmp).
    /// </summary>
    public class CtlLogo : UserControl
    {
        private CtlHeader ctlHeader;
        private PictureBox pictureLogo;

        public CtlLogo()
        {
            InitializeComponent();
        }

        public void Init(string serialNo)
        {
            ctlHeader.Init(Language.Logo, serialNo);
            SetImage(null);
        }

        /// <summary>
        /// The file is read into memory and closed at once, so it can be written again while the
        /// logo is shown. live is true for the logo read from an instrument and from snapshots
        /// alike; the view shows both the same way.
        /// </summary>
        public void LoadFromFile(bool live, string file)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(file)))
            using (Image image = Image.FromStream(stream))
            {
                SetImage(new Bitmap(image));
            }
        }

        private void SetImage(Image image)
        {
            Image old = pictureLogo.Image;
            pictureLogo.Image = image;
            if (old != null)
                old.Dispose();
        }

        private void InitializeComponent()
        {
            this.ctlHeader = new CtlHeader();
            this.pictureLogo = new PictureBox();
            this.SuspendLayout();
            this.ctlHeader.Dock = DockStyle.Top;
            this.ctlHeader.Height = 48;
            this.pictureLogo.Dock = DockStyle.Fill;
            this.pictureLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.ctlHeader);
            this.Name = "CtlLogo";
            this.Size = new Size(835, 391);
            this.ResumeLayout(false);
        }
    }
}
