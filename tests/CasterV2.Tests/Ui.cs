using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CasterV2.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CasterV2.Tests
{
    /// <summary>
    /// Opens the program's windows and reaches their controls by the names the designer code gives them.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        /// <summary>
        /// Sets the folders as the settings hold them and opens the main window, which runs its Load.
        /// </summary>
        public static Form1 OpenMain(string baseFolder = "", string patternsFolder = "", string maskFolder = "")
        {
            Settings.Default.BaseFolder = baseFolder;
            Settings.Default.PatternsFolder = patternsFolder;
            Settings.Default.MaskFolder = maskFolder;
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "caster-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes a PNG whose pixels are given row by row.
        /// </summary>
        public static string Png(string dir, string name, int width, params Color[] pixels)
        {
            string path = Path.Combine(dir, name);
            using (Bitmap bmp = Picture(width, pixels))
            {
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        public static Bitmap Picture(int width, params Color[] pixels)
        {
            Bitmap bmp = new Bitmap(width, pixels.Length / width, PixelFormat.Format32bppArgb);
            for (int i = 0; i < pixels.Length; i++)
            {
                bmp.SetPixel(i % width, i / width, pixels[i]);
            }
            return bmp;
        }

        public static Color[] Fill(int count, Color color)
        {
            Color[] pixels = new Color[count];
            for (int i = 0; i < count; i++) pixels[i] = color;
            return pixels;
        }

        /// <summary>
        /// Writes an uncompressed 32-bit DDS (BGRA with alpha), laid out by hand as the format gives it.
        /// </summary>
        public static string Dds(string dir, string name, int width, params Color[] pixels)
        {
            string path = Path.Combine(dir, name);
            int height = pixels.Length / width;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(0x20534444);                 // "DDS "
                w.Write(124);                        // header size
                w.Write(0x100F);                     // caps, height, width, pitch, pixel format
                w.Write(height);
                w.Write(width);
                w.Write(width * 4);
                w.Write(0);                          // depth
                w.Write(0);                          // mipmaps
                for (int i = 0; i < 11; i++) w.Write(0);
                w.Write(32);                         // pixel format size
                w.Write(0x41);                       // RGB with alpha
                w.Write(0);                          // no FourCC
                w.Write(32);
                w.Write(0x00FF0000);
                w.Write(0x0000FF00);
                w.Write(0x000000FF);
                w.Write(unchecked((int)0xFF000000));
                w.Write(0x1000);                     // texture
                for (int i = 0; i < 4; i++) w.Write(0);
                foreach (Color c in pixels)
                {
                    w.Write(c.B); w.Write(c.G); w.Write(c.R); w.Write(c.A);
                }
            }
            return path;
        }

        public static Color Pixel(Image image, int x, int y)
        {
            return new Bitmap(image).GetPixel(x, y);
        }

        public static void SameColour(Color expected, Color actual)
        {
            Xunit.Assert.Equal(expected.ToArgb(), actual.ToArgb());
        }
    }
}
