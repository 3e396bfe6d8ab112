/*
 * UI tests that open the main window, drive its lists, combo box and buttons through the controls'
 * own properties, and check the images and names that result. Folders come from the settings that
 * Ui.OpenMain sets before the window loads, so each test first builds its own temporary folder of
 * PNG or DDS files. Colours are compared by ARGB value at single pixels.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CasterV2.Properties;
using Xunit;

namespace CasterV2.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheDefaultSlotsListsAndIcon()
        {
            using (Form1 form = Ui.OpenMain())
            {
                // Index 0 of the ID and mask lists holds a fixed entry, so files from a folder
                // start at index 1 in the tests below.
                Assert.Equal(new object[] { "图案 1", "图案 2", "图案 3", "图案 4" }, Ui.Get<ListBox>(form, "list_pattern").Items.Entries());
                Assert.Equal("(固定)", Ui.Get<ListBox>(form, "list_patternid").Items[0]);
                Assert.Equal("无", Ui.Get<ListBox>(form, "list_mask").Items[0]);
                // A red back colour marks the active slot, and slot 1 is active at start.
                Assert.Equal(Color.Red, Ui.Get<PictureBox>(form, "pattern1box").BackColor);

                Ui.SameColour(Color.Black, Ui.Pixel(form.pictureBox1Image(), 5, 5));
                Ui.SameColour(Color.White, Ui.Pixel(form.pattern1boxImage(), 5, 5));
                Ui.SameColour(Color.Red, Ui.Pixel(form.pattern2boxImage(), 5, 5));
                Ui.SameColour(Color.Lime, Ui.Pixel(form.pattern3boxImage(), 5, 5));
                Ui.SameColour(Color.Blue, Ui.Pixel(form.pattern4boxImage(), 5, 5));
                Ui.SameColour(Color.White, Ui.Pixel(Ui.Get<PictureBox>(form, "pictureBox3").Image, 5, 5));

                // At start, the 32x32 icon shows slot 1's white.
                Image icon = Ui.Get<PictureBox>(form, "swatch").Image;
                Assert.Equal(new Size(32, 32), icon.Size);
                Ui.SameColour(Color.White, Ui.Pixel(icon, 16, 16));
            }
        }

        [Fact]
        public void SavedBaseFolderIsListedAfterARestartAndAPickLoadsTheBase()
        {
            string dir = Ui.Folder();
            Ui.Png(dir, "top.png", 3, Ui.Fill(6, Color.Green));
            // The folder is saved, then cleared and reloaded, so the window sees it through the
            // stored settings rather than a value set in memory.
            Settings.Default.BaseFolder = dir;
            Settings.Default.Save();
            Settings.Default.BaseFolder = "";
            Settings.Default.Reload();

            // The form is built directly here, since Ui.OpenMain would overwrite BaseFolder.
            using (Form1 form = new Form1())
            {
                form.Show();
                ListBox list = Ui.Get<ListBox>(form, "list_base");
                Assert.Equal(new object[] { "top" }, list.Items.Entries());

                list.SelectedIndex = 0;
                // Six pixels at width 3 give a 3x2 image, and picking it fills both the base and
                // the result.
                Assert.Equal(new Size(3, 2), form.pictureBox1Image().Size);
                Assert.Equal(new Size(3, 2), form.pictureBox2Image().Size);
                Assert.Equal("top", form.BaseName);

                // Clearing the selection keeps the last loaded name instead of blanking it, and
                // the pattern name below follows the same rule.
                list.SelectedIndex = -1;
                Assert.Equal("top", form.BaseName);
            }
            // This clears the stored folder so that later tests and runs don't start with it.
            Settings.Default.BaseFolder = "";
            Settings.Default.Save();
        }

        [Fact]
        public void PatternListFillsTheActiveSlot()
        {
            string dir = Ui.Folder();
            Ui.Png(dir, "plaid.png", 2, Ui.Fill(4, Color.Orange));
            using (Form1 form = Ui.OpenMain(patternsFolder: dir))
            {
                // Selecting a slot in this list makes it the active one, and the ID list then
                // fills that slot.
                Ui.Get<ListBox>(form, "list_pattern").SelectedIndex = 1;
                Assert.Equal(Color.Red, Ui.Get<PictureBox>(form, "pattern2box").BackColor);
                Assert.Equal(Color.Black, Ui.Get<PictureBox>(form, "pattern1box").BackColor);

                Ui.Get<ListBox>(form, "list_patternid").SelectedIndex = 1;
                // The loaded pattern goes only to the active slot 2, while slot 1 keeps its white.
                Ui.SameColour(Color.Orange, Ui.Pixel(form.pattern2boxImage(), 1, 1));
                Ui.SameColour(Color.White, Ui.Pixel(form.pattern1boxImage(), 1, 1));
                Assert.Equal("plaid", form.Pattern2Name);

                Ui.Get<ListBox>(form, "list_patternid").SelectedIndex = -1;
                Assert.Equal("plaid", form.Pattern2Name);
            }
        }

        [Fact]
        public void MaskListLoadsAMaskAndNoneGivesWhite()
        {
            string dir = Ui.Folder();
            Ui.Dds(dir, "sleeves.dds", 4, Ui.Fill(16, Color.Red));
            using (Form1 form = Ui.OpenMain(maskFolder: dir))
            {
                ListBox list = Ui.Get<ListBox>(form, "list_mask");
                PictureBox mask = Ui.Get<PictureBox>(form, "pictureBox3");

                list.SelectedIndex = 1;
                Assert.Equal(new Size(4, 4), mask.Image.Size);
                Ui.SameColour(Color.Red, Ui.Pixel(mask.Image, 2, 2));

                list.SelectedIndex = 0;
                // The none entry gives a white 2048x2048 mask, regardless of the 4x4 mask loaded
                // before.
                Assert.Equal(new Size(2048, 2048), mask.Image.Size);
                Ui.SameColour(Color.White, Ui.Pixel(mask.Image, 2, 2));

                list.SelectedIndex = -1;
                Assert.Equal(new Size(2048, 2048), mask.Image.Size);
            }
        }

        [Fact]
        public void IconFollowsTheChosenSlot()
        {
            using (Form1 form = Ui.OpenMain())
            {
                // Index 3 picks pattern 4, which is blue at start.
                Ui.Get<ComboBox>(form, "swatchChoice").SelectedIndex = 3;
                Image icon = Ui.Get<PictureBox>(form, "swatch").Image;
                Assert.Equal(new Size(32, 32), icon.Size);
                Ui.SameColour(Color.Blue, Ui.Pixel(icon, 16, 16));
            }
        }

        /// <summary>
        /// White sends a pixel to pattern 1, red to pattern 2, and a colour with no full channel
        /// keeps the base. A grey base of 128 takes one step off and puts one back.
        /// </summary>
        [Fact]
        public void GenerateRoutesEachPixelByTheMask()
        {
            string dir = Ui.Folder();
            Color grey = Color.FromArgb(128, 128, 128);
            using (Form1 form = Ui.OpenMain())
            {
                form.UpdateBase(Ui.Png(dir, "base.png", 3, grey, grey, grey));
                form.UpdateMask(Ui.Png(dir, "mask.png", 3, Color.White, Color.Red, Color.FromArgb(200, 200, 200)));
                form.UpdatePattern2(new Bitmap(Ui.Picture(1, Color.Lime)));
                Ui.Click(form, "button3");

                Image result = form.pictureBox2Image();
                // The white mask pixel takes pattern 1's default white.
                Ui.SameColour(Color.White, Ui.Pixel(result, 0, 0));
                Ui.SameColour(Color.FromArgb(1, 255, 1), Ui.Pixel(result, 1, 0));
                Ui.SameColour(grey, Ui.Pixel(result, 2, 0));
                // Only slots the mask uses count: red uses slot 2, and no mask pixel selects slot
                // 3.
                Assert.True(form.HasPattern2);
                Assert.False(form.HasPattern3);
            }
        }

        [Fact]
        public void GenerateKeepsTransparentBasePixelsTransparent()
        {
            string dir = Ui.Folder();
            using (Form1 form = Ui.OpenMain())
            {
                // The second pixel has the same grey with alpha 0, and the result keeps each
                // pixel's base alpha.
                form.UpdateBase(Ui.Png(dir, "base.png", 2, Color.FromArgb(255, 200, 200, 200), Color.FromArgb(0, 200, 200, 200)));
                Ui.Click(form, "button3");

                Assert.Equal(255, Ui.Pixel(form.pictureBox2Image(), 0, 0).A);
                Assert.Equal(0, Ui.Pixel(form.pictureBox2Image(), 1, 0).A);
            }
        }

        [Fact]
        public void RandomCanPickEveryBaseFile()
        {
            string dir = Ui.Folder();
            Ui.Png(dir, "a.png", 1, Color.Red);
            Ui.Png(dir, "b.png", 1, Color.Blue);
            using (Form1 form = Ui.OpenMain(dir))
            {
                ListBox list = Ui.Get<ListBox>(form, "list_base");
                HashSet<int> picked = new HashSet<int>();
                // The loop stops as soon as both indexes have been seen, so the test passes only
                // if a random pick can reach each of the two files.
                for (int i = 0; i < 40 && picked.Count < 2; i++)
                {
                    Ui.Click(form, "button9");
                    picked.Add(list.SelectedIndex);
                    Thread.Sleep(20);
                }
                Assert.Equal(2, picked.Count);
                Assert.Contains(form.BaseName, new[] { "a", "b" });

                // With no file matching "zzz", a random pick must leave IsRandom false.
                form.ContentFilter = "zzz";
                form.UpdateBaseDirectory();
                Ui.Click(form, "button9");
                Assert.False(Ui.Get<bool>(form, "IsRandom"));
            }
        }
    }

    static class ListExtensions
    {
        /// <summary>
        /// This copies the items into an array so that Assert.Equal compares them as a sequence.
        /// </summary>
        public static object[] Entries(this ListBox.ObjectCollection items)
        {
            object[] all = new object[items.Count];
            items.CopyTo(all, 0);
            return all;
        }
    }
}
