using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rtm_GetLicenseData
{
    public partial class Form1
    {
        private System.ComponentModel.IContainer components;

        internal Button GetDataBTN;
        internal SplitContainer SplitContainer2;
        internal WebBrowser WebBrowser1;
        internal PictureBox PictureBox1;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.GetDataBTN = new Button();
            this.SplitContainer2 = new SplitContainer();
            this.PictureBox1 = new PictureBox();
            this.WebBrowser1 = new WebBrowser();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer2).BeginInit();
            this.SplitContainer2.Panel1.SuspendLayout();
            this.SplitContainer2.Panel2.SuspendLayout();
            this.SplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).BeginInit();
            this.SuspendLayout();
            //
            // GetDataBTN
            //
            this.GetDataBTN.BackColor = Color.DimGray;
            this.GetDataBTN.DialogResult = DialogResult.Cancel;
            this.GetDataBTN.Dock = DockStyle.Bottom;
            this.GetDataBTN.FlatStyle = FlatStyle.Flat;
            this.GetDataBTN.ForeColor = SystemColors.ButtonHighlight;
            this.GetDataBTN.Location = new Point(0, 240);
            this.GetDataBTN.Name = "GetDataBTN";
            this.GetDataBTN.Size = new Size(462, 50);
            this.GetDataBTN.TabIndex = 1;
            this.GetDataBTN.Text = "Accept";
            this.GetDataBTN.UseVisualStyleBackColor = false;
            this.GetDataBTN.Click += new EventHandler(this.GetDataBTN_Click);
            //
            // SplitContainer2
            //
            this.SplitContainer2.Dock = DockStyle.Fill;
            this.SplitContainer2.IsSplitterFixed = true;
            this.SplitContainer2.Location = new Point(0, 0);
            this.SplitContainer2.Name = "SplitContainer2";
            this.SplitContainer2.Orientation = Orientation.Horizontal;
            //
            // SplitContainer2.Panel1
            //
            this.SplitContainer2.Panel1.BackColor = Color.White;
            this.SplitContainer2.Panel1.Controls.Add(this.PictureBox1);
            //
            // SplitContainer2.Panel2
            //
            this.SplitContainer2.Panel2.Controls.Add(this.WebBrowser1);
            this.SplitContainer2.Panel2.Controls.Add(this.GetDataBTN);
            this.SplitContainer2.Size = new Size(462, 357);
            this.SplitContainer2.SplitterDistance = 63;
            this.SplitContainer2.TabIndex = 3;
            //
            // PictureBox1
            //
            this.PictureBox1.BackColor = Color.DimGray;
            this.PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            this.PictureBox1.Location = new Point(92, 3);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(289, 50);
            this.PictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            //
            // WebBrowser1
            //
            this.WebBrowser1.Dock = DockStyle.Fill;
            this.WebBrowser1.Location = new Point(0, 0);
            this.WebBrowser1.MinimumSize = new Size(20, 20);
            this.WebBrowser1.Name = "WebBrowser1";
            this.WebBrowser1.ScrollBarsEnabled = false;
            this.WebBrowser1.Size = new Size(462, 240);
            this.WebBrowser1.TabIndex = 2;
            //
            // Form1
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(462, 357);
            this.Controls.Add(this.SplitContainer2);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(600, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 300);
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.SplitContainer2.Panel1.ResumeLayout(false);
            this.SplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer2).EndInit();
            this.SplitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
