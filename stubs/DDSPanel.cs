// Stand-in for the outside DDS control (System.Windows.Forms.DDSPanel) that Form1 uses to read
// and write .dds textures. It holds only the members Form1 calls and hands the DDS coding on to
// the BCnEncoder.Net package.
using System.Drawing;
using System.Drawing.Imaging;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using System.IO;
using System.Runtime.InteropServices;
using BCnEncoder.Decoder;
using BCnEncoder.Encoder;
using BCnEncoder.Shared;
using CommunityToolkit.HighPerformance;

namespace System.Windows.Forms
{
    public class DDSPanel
    {
        public bool Channel1 { get; set; }
        public bool Channel2 { get; set; }
        public bool Channel3 { get; set; }
        public bool Channel4 { get; set; }

        /// <summary>
        /// The texture last loaded, as a 32-bit ARGB bitmap.
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// Decodes a DDS file (DXT1, DXT5, uncompressed and the other formats BCnEncoder reads).
        /// </summary>
        public void DDSLoad(Stream stream, bool keepAlpha)
        {
            Memory2D<ColorRgba32> pixels = new BcDecoder().Decode2D(stream);
            Span2D<ColorRgba32> span = pixels.Span;
            Bitmap bmp = new Bitmap(pixels.Width, pixels.Height, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte[] row = new byte[bmp.Width * 4];
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    ColorRgba32 c = span[y, x];
                    row[x * 4] = c.b;
                    row[x * 4 + 1] = c.g;
                    row[x * 4 + 2] = c.r;
                    row[x * 4 + 3] = c.a;
                }
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            bmp.UnlockBits(data);
            Image = bmp;
        }

        /// <summary>
        /// Takes the bitmap as the texture that DDSSave writes.
        /// </summary>
        public void DDSLoad(Bitmap bitmap, bool keepAlpha)
        {
            Image = bitmap;
        }

        /// <summary>
        /// Writes the texture as a DXT5 (BC3) DDS file, which keeps the alpha. Best quality keeps two
        /// colours that meet inside a 4x4 block apart; the faster settings blend them.
        /// </summary>
        public void DDSSave(Stream stream)
        {
            Bitmap bmp = new Bitmap(Image);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] bgra = new byte[bmp.Width * bmp.Height * 4];
            for (int y = 0; y < bmp.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, bgra, y * bmp.Width * 4, bmp.Width * 4);
            }
            bmp.UnlockBits(data);

            BcEncoder encoder = new BcEncoder(CompressionFormat.Bc3);
            encoder.OutputOptions.FileFormat = OutputFileFormat.Dds;
            encoder.OutputOptions.Quality = CompressionQuality.BestQuality;
            encoder.EncodeToStream(bgra, bmp.Width, bmp.Height, BCnEncoder.Encoder.PixelFormat.Bgra32, stream);
        }
    }
}
