/*
 * Edits one of the main window's six images: the base, the four pattern slots or the result,
 * picked in comboBox1. Reads go through ChosenImage and writes through SetChosenImage, which
 * switch on the same index, so both address the same slot. Rotate and mirror change a copy of the
 * chosen image. The stencil tool paints an opened image's opaque pixels over it. Each write hands
 * the new bitmap to form1, redraws its icon and shows the bitmap here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CasterV2
{
    public class ImageEditor : Form
    {
        /// <summary>
        /// This must be set before any list choice or button press, because every image read and
        /// write goes to it.
        /// </summary>
        public Form1 form1;

        public ImageEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 0 is the base, 1 to 4 the pattern slots and 5 the result, in the order of comboBox1.
        /// </summary>
        public void UpdateComboBoxValue(int Index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged only when the index changes, so
            // the next line also covers a call that repeats the current index.
            comboBox1.SelectedIndex = Index;
            pictureBox1.Image = ChosenImage();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            pictureBox1.Image = ChosenImage();
        }

        private Image ChosenImage()
        {
            switch (comboBox1.SelectedIndex)
            {
                case 0: return form1.pictureBox1Image();
                case 1: return form1.pattern1boxImage();
                case 2: return form1.pattern2boxImage();
                case 3: return form1.pattern3boxImage();
                case 4: return form1.pattern4boxImage();
                // Index 5, and also -1 before any choice is made, falls to the result image.
                default: return form1.pictureBox2Image();
            }
        }

        /// <summary>
        /// Hands the edited copy back to the main window; the icon is redrawn because it may show
        /// the slot that changed.
        /// </summary>
        private void SetChosenImage(Image NewImage)
        {
            switch (comboBox1.SelectedIndex)
            {
                case 0: form1.UpdatePictureBox1(NewImage); break;
                case 1: form1.UpdatePattern1(NewImage); break;
                case 2: form1.UpdatePattern2(NewImage); break;
                case 3: form1.UpdatePattern3(NewImage); break;
                case 4: form1.UpdatePattern4(NewImage); break;
                default: form1.UpdatePictureBox2(NewImage); break;
            }
            form1.SwatchChanged();
            pictureBox1.Image = NewImage;
        }

        /// <summary>
        /// The edits work on a Clone: libgdiplus (Mono) leaves a flip undone on a new Bitmap(Image).
        /// </summary>
        private void buttonRotate_Click(object sender, EventArgs e)
        {
            Bitmap b = (Bitmap)ChosenImage().Clone();
            b.RotateFlip(RotateFlipType.Rotate90FlipNone);
            SetChosenImage(b);
        }

        private void buttonMirror_Click(object sender, EventArgs e)
        {
            Bitmap b = (Bitmap)ChosenImage().Clone();
            b.RotateFlip(RotateFlipType.RotateNoneFlipX);
            SetChosenImage(b);
        }

        /// <summary>
        /// Asks for a stencil image and lays it over the chosen image. Cancelling changes nothing.
        /// </summary>
        public void OpenStencilTool()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ApplyStencil(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// The stencil is scaled to the image and used where it is fully opaque and the image is not
        /// fully transparent, the rule SwatchChanged uses for the icon, which gets the same stencil.
        /// </summary>
        private void ApplyStencil(string FileName)
        {
            Bitmap Target = new Bitmap(ChosenImage());
            Bitmap Stencil;
            // The using closes the file once it has been copied, since Image.FromFile keeps the
            // file locked while the image is alive.
            using (Image StencilFile = Image.FromFile(FileName))
            {
                // Scaling to the target's size lets one loop index read both images. For example,
                // a 64x64 stencil over a 512x256 image becomes 512x256.
                Stencil = new Bitmap(StencilFile, Target.Width, Target.Height);
            }

            for (int i = 0; i < Target.Width; i++)
            {
                for (int j = 0; j < Target.Height; j++)
                {
                    Color Layer = Stencil.GetPixel(i, j);
                    // For example, a stencil pixel with alpha 255 replaces a target pixel with
                    // alpha 40. A stencil alpha of 254, or a target alpha of 0, leaves the target
                    // pixel unchanged.
                    if (Layer.A == 255 && Target.GetPixel(i, j).A != 0)
                    {
                        Target.SetPixel(i, j, Layer);
                    }
                }
            }

            // This is set before SetChosenImage, because its SwatchChanged call draws the icon and
            // must already see the path.
            form1.IconOverlayPath = FileName;
            SetChosenImage(Target);
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.pictureBox1 = new PictureBox();
            this.buttonRotate = new Button();
            this.buttonMirror = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "原图",
            "图案 1",
            "图案 2",
            "图案 3",
            "图案 4",
            "结果"});
            this.comboBox1.Location = new Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(256, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Location = new Point(12, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(256, 256);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // buttonRotate
            // 
            this.buttonRotate.Location = new Point(12, 302);
            this.buttonRotate.Name = "buttonRotate";
            this.buttonRotate.Size = new Size(125, 30);
            this.buttonRotate.TabIndex = 2;
            this.buttonRotate.Text = "旋转 90°";
            this.buttonRotate.UseVisualStyleBackColor = true;
            this.buttonRotate.Click += new EventHandler(this.buttonRotate_Click);
            // 
            // buttonMirror
            // 
            this.buttonMirror.Location = new Point(143, 302);
            this.buttonMirror.Name = "buttonMirror";
            this.buttonMirror.Size = new Size(125, 30);
            this.buttonMirror.TabIndex = 3;
            this.buttonMirror.Text = "左右镜像";
            this.buttonMirror.UseVisualStyleBackColor = true;
            this.buttonMirror.Click += new EventHandler(this.buttonMirror_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "PNG Files (*.png)|*.png|All files (*.*)|*.*";
            // 
            // ImageEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 344);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonRotate);
            this.Controls.Add(this.buttonMirror);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ImageEditor";
            this.Text = "图像编辑";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }

        private ComboBox comboBox1;
        private PictureBox pictureBox1;
        private Button buttonRotate;
        private Button buttonMirror;
        private OpenFileDialog openFileDialog1;
    }
}
