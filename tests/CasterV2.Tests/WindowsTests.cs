/*
 * Drives the main window and its child dialogs by clicking buttons by control name through the Ui
 * helpers, then reads list entries, control values and pixels back from the shown images. Each
 * test writes its own image files into a folder from Ui.Folder and disposes the form when done.
 * The tests cover filtering the base list, generator settings, the editor's mirror and rotate, and
 * a stencil laid over a generated result.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace CasterV2.Tests
{
    public class WindowsTests
    {
        [Fact]
        public void FilterListsMatchingBasesWhateverTheirCase()
        {
            string dir = Ui.Folder();
            Ui.Png(dir, "top_red.png", 1, Color.Red);
            // The mixed case shows the filter ignores case: "top" keeps top_red and TOP_blue but
            // drops shoe.
            Ui.Dds(dir, "TOP_blue.dds", 1, Color.Blue);
            Ui.Png(dir, "shoe.png", 1, Color.Gray);
            using (Form1 form = Ui.OpenMain(dir))
            {
                ListBox list = Ui.Get<ListBox>(form, "list_base");
                Ui.Click(form, "button8");
                AddFilter filter = Ui.Get<AddFilter>(form, "addFilter");
                TextBox text = Ui.Get<TextBox>(filter, "textBox1");

                text.Text = "top";
                Ui.Click(filter, "button1");
                Assert.Equal(2, list.Items.Count);
                Assert.DoesNotContain("shoe", list.Items.Entries());

                // The blue pixel shows that selecting a filtered entry loads TOP_blue's own image.
                list.SelectedIndex = list.Items.IndexOf("TOP_blue");
                Assert.Equal("TOP_blue", form.BaseName);
                Ui.SameColour(Color.Blue, Ui.Pixel(form.pictureBox1Image(), 0, 0));

                text.Text = "";
                Ui.Click(filter, "button1");
                Assert.Equal(3, list.Items.Count);

                // A dialog opened after ContentFilter is set starts with that text in its box.
                filter.Close();
                form.ContentFilter = "sho";
                Ui.Click(form, "button8");
                Assert.Equal("sho", Ui.Get<TextBox>(Ui.Get<AddFilter>(form, "addFilter"), "textBox1").Text);
            }
        }

        /// <summary>
        /// A base value of 100 under DarkPoint runs DarkPoint - 100 + 1 rounds of Threshold off.
        /// </summary>
        [Fact]
        public void GeneratorOptionsChangeTheNextGenerate()
        {
            string dir = Ui.Folder();
            using (Form1 form = Ui.OpenMain())
            {
                // By the summary's rule, the base's red of 100 under the default DarkPoint of 128
                // gives 29 rounds, and 250 minus 29 is 221, which fits a default Threshold of 1.
                form.UpdateBase(Ui.Png(dir, "base.png", 1, Color.FromArgb(100, 40, 20)));
                form.UpdatePattern1(new Bitmap(Ui.Picture(1, Color.FromArgb(250, 0, 0))));
                Ui.Click(form, "button3");
                Assert.Equal(221, Ui.Pixel(form.pictureBox2Image(), 0, 0).R);

                Ui.Click(form, "button11");
                GeneratorOptions options = Ui.Get<GeneratorOptions>(form, "generatorOptions");
                Assert.Equal(128, Ui.Get<NumericUpDown>(options, "numericDarkPoint").Value);
                // Threshold 2 with DarkPoint 200 gives 101 rounds, and 250 minus 202 leaves 48.
                Ui.Get<NumericUpDown>(options, "numericThreshold").Value = 2;
                Ui.Get<NumericUpDown>(options, "numericDarkPoint").Value = 200;
                Ui.Click(form, "button3");
                Assert.Equal(48, Ui.Pixel(form.pictureBox2Image(), 0, 0).R);

                // Reopening after Close shows that the new values persist, while LightPoint keeps
                // its default.
                options.Close();
                Ui.Click(form, "button11");
                options = Ui.Get<GeneratorOptions>(form, "generatorOptions");
                Assert.Equal(2, Ui.Get<NumericUpDown>(options, "numericThreshold").Value);
                Assert.Equal(200, Ui.Get<NumericUpDown>(options, "numericDarkPoint").Value);
                Assert.Equal(128, Ui.Get<NumericUpDown>(options, "numericLightPoint").Value);
            }
        }

        [Fact]
        public void EditorMirrorsAndRotatesTheActiveSlot()
        {
            string dir = Ui.Folder();
            using (Form1 form = Ui.OpenMain())
            {
                // A two-pixel row, red then blue, lets both the mirror and the rotate be checked
                // pixel by pixel.
                form.UpdatePattern2(Ui.Png(dir, "pair.png", 2, Color.Red, Color.Blue));
                Ui.Get<ListBox>(form, "list_pattern").SelectedIndex = 1;
                Ui.Get<ComboBox>(form, "swatchChoice").SelectedIndex = 1;
                Ui.Click(form, "button2");
                ImageEditor editor = Ui.Get<ImageEditor>(form, "imageEditor");
                Assert.Equal("图案 2", Ui.Get<ComboBox>(editor, "comboBox1").SelectedItem);

                Ui.Click(editor, "buttonMirror");
                Ui.SameColour(Color.Blue, Ui.Pixel(form.pattern2boxImage(), 0, 0));
                Ui.SameColour(Color.Red, Ui.Pixel(form.pattern2boxImage(), 1, 0));
                // The swatch icon is redrawn from the edit as well, so its left side now leans
                // blue.
                Color iconLeft = Ui.Pixel(Ui.Get<PictureBox>(form, "swatch").Image, 8, 16);
                Assert.True(iconLeft.B > iconLeft.R);

                // Turning the mirrored blue-red row into a 1 by 2 column with blue on top is a
                // clockwise quarter turn.
                Ui.Click(editor, "buttonRotate");
                Assert.Equal(new Size(1, 2), form.pattern2boxImage().Size);
                Ui.SameColour(Color.Blue, Ui.Pixel(form.pattern2boxImage(), 0, 0));
                Ui.SameColour(Color.Red, Ui.Pixel(form.pattern2boxImage(), 0, 1));

            }
        }

        [Fact]
        public void StencilLaysOverTheResultAndTheIconUntilTheNextGenerate()
        {
            string dir = Ui.Folder();
            Color[] half = new Color[32 * 32];
            // i % 32 is the column, so columns 0 to 15 are yellow and 16 to 31 are transparent.
            for (int i = 0; i < half.Length; i++) half[i] = i % 32 < 16 ? Color.Yellow : Color.Transparent;
            string stencil = Ui.Png(dir, "stencil.png", 32, half);
            using (Form1 form = Ui.OpenMain())
            {
                form.UpdateBase(Ui.Png(dir, "base.png", 32, Ui.Fill(32 * 32, Color.FromArgb(200, 200, 200))));
                Ui.Click(form, "button3");
                Ui.Click(form, "button5");
                ImageEditor editor = Ui.Get<ImageEditor>(form, "imageEditor");
                // ApplyStencil is non-public, so it is invoked by reflection with the stencil
                // file's path.
                typeof(ImageEditor).GetMethod("ApplyStencil", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(editor, new object[] { stencil });

                Image icon = Ui.Get<PictureBox>(form, "swatch").Image;
                Ui.SameColour(Color.Yellow, Ui.Pixel(form.pictureBox2Image(), 4, 4));
                // Where the stencil is transparent, at column 28, the white result shows through,
                // both here and on the icon.
                Ui.SameColour(Color.White, Ui.Pixel(form.pictureBox2Image(), 28, 4));
                Ui.SameColour(Color.Yellow, Ui.Pixel(icon, 4, 4));
                Ui.SameColour(Color.White, Ui.Pixel(icon, 28, 4));

                // Generating again drops the stencil, so column 4 turns white in both images.
                Ui.Click(form, "button3");
                Ui.SameColour(Color.White, Ui.Pixel(form.pictureBox2Image(), 4, 4));
                Ui.SameColour(Color.White, Ui.Pixel(Ui.Get<PictureBox>(form, "swatch").Image, 4, 4));
            }
        }
    }
}
