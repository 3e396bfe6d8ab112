/*
 * Lets the user edit the main window's content filter. Load shows form1's current ContentFilter.
 * The button, which Enter also presses, writes the text back and has form1 reread its base folder,
 * so form1 must be set before the window opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CasterV2
{
    public class AddFilter : Form
    {
        public Form1 form1;

        public AddFilter()
        {
            InitializeComponent();
        }

        private void AddFilter_Load(object sender, EventArgs e)
        {
            textBox1.Text = form1.ContentFilter;
        }

        /// <summary>
        /// An empty text lists every file again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            form1.ContentFilter = textBox1.Text;
            // This comes after the assignment so that the reread uses the new text.
            form1.UpdateBaseDirectory();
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
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(180, 20);
            this.textBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(198, 10);
            this.button1.Name = "button1";
            this.button1.Size = new Size(70, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "筛选";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // AddFilter
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(280, 46);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AddFilter";
            this.Text = "筛选结果";
            this.Load += new EventHandler(this.AddFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox textBox1;
        private Button button1;
    }
}
