/*
 * Tests the main window's DDS handling. One test saves an 8x4 picture through the DDS panel and
 * reads it back. The other loads hand-written uncompressed DDS files as the base.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CasterV2.Tests
{
    public class DdsTests
    {
        [Fact]
        public void SavedDdsLoadsBackWithItsColoursAndAlpha()
        {
            string path = Path.Combine(Ui.Folder(), "out.dds");
            Color[] pixels = new Color[8 * 4];
            // Each row of 8 holds two red, two blue and four transparent pixels, so the left 4x4
            // block has red and blue side by side.
            for (int i = 0; i < pixels.Length; i++) pixels[i] = i % 8 < 2 ? Color.Red : i % 8 < 4 ? Color.Blue : Color.Transparent;
            using (Form1 form = Ui.OpenMain())
            {
                form.ddsPanel1 = new DDSPanel();
                form.ddsPanel1.DDSLoad(Ui.Picture(8, pixels), true);
                form.saveDDS(path);
                form.loadDDS(path);

                Assert.Equal(new Size(8, 4), form.ddsPanel1.Image.Size);
                // Pixels x 1 and x 2 sit on either side of the red-blue edge inside one block, so
                // these checks fail if the round trip mixes the two colours.
                Ui.SameColour(Color.Red, Ui.Pixel(form.ddsPanel1.Image, 1, 1));
                Ui.SameColour(Color.Blue, Ui.Pixel(form.ddsPanel1.Image, 2, 1));
                Assert.Equal(0, Ui.Pixel(form.ddsPanel1.Image, 6, 1).A);
            }
        }

        [Fact]
        public void UncompressedDdsBaseKeepsItsTransparentArea()
        {
            string path = Ui.Dds(Ui.Folder(), "top.dds", 2, Color.FromArgb(255, 10, 20, 30), Color.FromArgb(0, 0, 0, 0));
            using (Form1 form = Ui.OpenMain())
            {
                form.UpdateBase(path);
                Ui.SameColour(Color.FromArgb(255, 10, 20, 30), Ui.Pixel(form.pictureBox1Image(), 0, 0));
                Assert.Equal(0, Ui.Pixel(form.pictureBox1Image(), 1, 0).A);
                Assert.Equal("top", form.BaseName);

                // An upper-case .DDS extension must also be read as DDS.
                form.UpdateBase(Ui.Dds(Path.GetDirectoryName(path), "SHOE.DDS", 1, Color.Blue));
                Ui.SameColour(Color.Blue, Ui.Pixel(form.pictureBox1Image(), 0, 0));
            }
        }
    }
}
