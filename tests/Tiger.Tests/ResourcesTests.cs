/*
 * Two checks over the program's embedded resources, both done by reflection. First, every public
 * static string property of Language must return a non-empty text. Second, named designer
 * resources of FormMain, CtlDatalog, CtlHelp and CtlConfig, and every Bitmap property of
 * Resource1, must load as the types the designer code casts them to.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    public class ResourcesTests
    {
        // Every text the program reads through Tiger.Language is in the embedded resource.
        [Fact]
        public void EveryLanguageStringResolves()
        {
            // Each property is read with a null target, as it is static; the names of those giving
            // null or empty text are gathered so a failure lists every one of them.
            var empty = typeof(Language).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name).ToList();
            Assert.Empty(empty);
        }

        // The images, icons and image lists the designer code reads load under Mono as the types it casts to.
        [Fact]
        public void ComponentResourcesLoad()
        {
            Assert.IsType<Icon>(new ComponentResourceManager(typeof(FormMain)).GetObject("$this.Icon"));
            Assert.IsType<Icon>(new ComponentResourceManager(typeof(CtlDatalog)).GetObject("printPreviewDialog1.Icon"));
            Assert.IsType<Bitmap>(new ComponentResourceManager(typeof(CtlHelp)).GetObject("buttonAdobe.BackgroundImage"));
            var config = new ComponentResourceManager(typeof(CtlConfig));
            Assert.IsType<Bitmap>(config.GetObject("pbUOM.Image"));
            var small = new ImageList { ImageStream = (ImageListStreamer)config.GetObject("imageListSmallIcons.ImageStream") };
            var large = new ImageList { ImageStream = (ImageListStreamer)config.GetObject("imageListLargeIcons.ImageStream") };
            // The two image lists are rebuilt from their streams; 16 and 9 are the image counts
            // the small and large lists must hold.
            Assert.Equal(16, small.Images.Count);
            Assert.Equal(9, large.Images.Count);
            Assert.All(typeof(Resource1).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(Bitmap)),
                p => Assert.NotNull(p.GetValue(null)));
        }
    }
}
