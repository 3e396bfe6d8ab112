/*
 * A tool window of three number boxes, each from 0 to 255, that mirror the main window's
 * Threshold, DarkPoint and LightPoint. Load copies form1's values in. Each ValueChanged handler
 * casts its box's decimal to int and writes it straight back to form1. There is no OK or cancel
 * step, so closing the window keeps whatever was last set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CasterV2
{
    public class GeneratorOptions : Form
    {
        public Form1 form1;

        public GeneratorOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the main window's current values; each change below is written back at once.
        /// </summary>
        private void GeneratorOptions_Load(object sender, EventArgs e)
        {
            // Setting Value raises ValueChanged, which writes the same value back to form1. A
            // form1 value outside 0 to 255 makes the setter throw ArgumentOutOfRangeException.
            numericThreshold.Value = form1.Threshold;
            numericDarkPoint.Value = form1.DarkPoint;
            numericLightPoint.Value = form1.LightPoint;
        }

        private void numericThreshold_ValueChanged(object sender, EventArgs e)
        {
            form1.Threshold = (int)numericThreshold.Value;
        }

        private void numericDarkPoint_ValueChanged(object sender, EventArgs e)
        {
            form1.DarkPoint = (int)numericDarkPoint.Value;
        }

        private void numericLightPoint_ValueChanged(object sender, EventArgs e)
        {
            form1.LightPoint = (int)numericLightPoint.Value;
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.numericThreshold = new NumericUpDown();
            this.numericDarkPoint = new NumericUpDown();
            this.numericLightPoint = new NumericUpDown();
            ((ISupportInitialize)this.numericThreshold).BeginInit();
            ((ISupportInitialize)this.numericDarkPoint).BeginInit();
            ((ISupportInitialize)this.numericLightPoint).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.Text = "阈值 (每步)";
            // 
            // label2
            // 
            this.label2.Location = new Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 20);
            this.label2.Text = "暗点";
            // 
            // label3
            // 
            this.label3.Location = new Point(12, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(100, 20);
            this.label3.Text = "亮点";
            // 
            // numericThreshold
            // 
            this.numericThreshold.Location = new Point(120, 12);
            this.numericThreshold.Maximum = new decimal(255);
            this.numericThreshold.Name = "numericThreshold";
            this.numericThreshold.Size = new Size(80, 20);
            this.numericThreshold.TabIndex = 0;
            this.numericThreshold.ValueChanged += new EventHandler(this.numericThreshold_ValueChanged);
            // 
            // numericDarkPoint
            // 
            this.numericDarkPoint.Location = new Point(120, 42);
            this.numericDarkPoint.Maximum = new decimal(255);
            this.numericDarkPoint.Name = "numericDarkPoint";
            this.numericDarkPoint.Size = new Size(80, 20);
            this.numericDarkPoint.TabIndex = 1;
            this.numericDarkPoint.ValueChanged += new EventHandler(this.numericDarkPoint_ValueChanged);
            // 
            // numericLightPoint
            // 
            this.numericLightPoint.Location = new Point(120, 72);
            this.numericLightPoint.Maximum = new decimal(255);
            this.numericLightPoint.Name = "numericLightPoint";
            this.numericLightPoint.Size = new Size(80, 20);
            this.numericLightPoint.TabIndex = 2;
            this.numericLightPoint.ValueChanged += new EventHandler(this.numericLightPoint_ValueChanged);
            // 
            // GeneratorOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(214, 106);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericThreshold);
            this.Controls.Add(this.numericDarkPoint);
            this.Controls.Add(this.numericLightPoint);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "GeneratorOptions";
            this.Text = "生成选项";
            this.Load += new EventHandler(this.GeneratorOptions_Load);
            ((ISupportInitialize)this.numericThreshold).EndInit();
            ((ISupportInitialize)this.numericDarkPoint).EndInit();
            ((ISupportInitialize)this.numericLightPoint).EndInit();
            this.ResumeLayout(false);
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericThreshold;
        private NumericUpDown numericDarkPoint;
        private NumericUpDown numericLightPoint;
    }
}
