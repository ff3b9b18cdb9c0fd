namespace webfactory
{
    partial class Options
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.decimals = new System.Windows.Forms.TextBox();
            this.thousands = new System.Windows.Forms.TextBox();
            this.samples = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupLogo = new System.Windows.Forms.GroupBox();
            this.textLink = new System.Windows.Forms.TextBox();
            this.labelLink = new System.Windows.Forms.Label();
            this.logo = new System.Windows.Forms.PictureBox();
            this.labelStyle = new System.Windows.Forms.Label();
            this.textStyle = new System.Windows.Forms.TextBox();
            this.groupCSS = new System.Windows.Forms.GroupBox();
            this.textCSS = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.samples)).BeginInit();
            this.groupLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.groupCSS.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(176, 403);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(257, 403);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Realtime plot samples";
            // 
            // decimals
            // 
            this.decimals.Location = new System.Drawing.Point(138, 52);
            this.decimals.MaxLength = 1;
            this.decimals.Name = "decimals";
            this.decimals.Size = new System.Drawing.Size(100, 20);
            this.decimals.TabIndex = 3;
            this.decimals.Text = ".";
            // 
            // thousands
            // 
            this.thousands.Location = new System.Drawing.Point(246, 53);
            this.thousands.MaxLength = 1;
            this.thousands.Name = "thousands";
            this.thousands.Size = new System.Drawing.Size(100, 20);
            this.thousands.TabIndex = 4;
            this.thousands.Text = "'";
            // 
            // samples
            // 
            this.samples.Location = new System.Drawing.Point(12, 53);
            this.samples.Maximum = new decimal(new int[] { 700, 0, 0, 0 });
            this.samples.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.samples.Name = "samples";
            this.samples.Size = new System.Drawing.Size(120, 20);
            this.samples.TabIndex = 5;
            this.samples.Value = new decimal(new int[] { 300, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Decimal separator";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(243, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Thousands separator";
            // 
            // groupLogo
            // 
            this.groupLogo.Controls.Add(this.textLink);
            this.groupLogo.Controls.Add(this.labelLink);
            this.groupLogo.Controls.Add(this.logo);
            this.groupLogo.Controls.Add(this.labelStyle);
            this.groupLogo.Controls.Add(this.textStyle);
            this.groupLogo.Location = new System.Drawing.Point(12, 79);
            this.groupLogo.Name = "groupLogo";
            this.groupLogo.Size = new System.Drawing.Size(333, 114);
            this.groupLogo.TabIndex = 8;
            this.groupLogo.TabStop = false;
            this.groupLogo.Text = "Logo (Click on the logo to change it)";
            // 
            // textLink
            // 
            this.textLink.Location = new System.Drawing.Point(87, 74);
            this.textLink.Name = "textLink";
            this.textLink.Size = new System.Drawing.Size(233, 20);
            this.textLink.TabIndex = 4;
            // 
            // labelLink
            // 
            this.labelLink.AutoSize = true;
            this.labelLink.Location = new System.Drawing.Point(87, 58);
            this.labelLink.Name = "labelLink";
            this.labelLink.Size = new System.Drawing.Size(50, 13);
            this.labelLink.TabIndex = 3;
            this.labelLink.Text = "Logo link";
            // 
            // logo
            // 
            this.logo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.logo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.logo.Location = new System.Drawing.Point(6, 19);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(75, 75);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logo.TabIndex = 2;
            this.logo.TabStop = false;
            this.logo.Click += new System.EventHandler(this.logo_Click);
            // 
            // labelStyle
            // 
            this.labelStyle.AutoSize = true;
            this.labelStyle.Location = new System.Drawing.Point(87, 19);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(108, 13);
            this.labelStyle.TabIndex = 1;
            this.labelStyle.Text = "Additional image style";
            // 
            // textStyle
            // 
            this.textStyle.Location = new System.Drawing.Point(87, 35);
            this.textStyle.Name = "textStyle";
            this.textStyle.Size = new System.Drawing.Size(233, 20);
            this.textStyle.TabIndex = 0;
            // 
            // groupCSS
            // 
            this.groupCSS.Controls.Add(this.textCSS);
            this.groupCSS.Location = new System.Drawing.Point(15, 199);
            this.groupCSS.Name = "groupCSS";
            this.groupCSS.Size = new System.Drawing.Size(330, 198);
            this.groupCSS.TabIndex = 9;
            this.groupCSS.TabStop = false;
            this.groupCSS.Text = "CSS";
            // 
            // textCSS
            // 
            this.textCSS.Location = new System.Drawing.Point(6, 19);
            this.textCSS.Multiline = true;
            this.textCSS.Name = "textCSS";
            this.textCSS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textCSS.Size = new System.Drawing.Size(311, 173);
            this.textCSS.TabIndex = 0;
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 436);
            this.ControlBox = false;
            this.Controls.Add(this.groupCSS);
            this.Controls.Add(this.groupLogo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.samples);
            this.Controls.Add(this.thousands);
            this.Controls.Add(this.decimals);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Options";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.samples)).EndInit();
            this.groupLogo.ResumeLayout(false);
            this.groupLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.groupCSS.ResumeLayout(false);
            this.groupCSS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox decimals;
        private System.Windows.Forms.TextBox thousands;
        private System.Windows.Forms.NumericUpDown samples;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupLogo;
        private System.Windows.Forms.Label labelLink;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Label labelStyle;
        private System.Windows.Forms.TextBox textStyle;
        private System.Windows.Forms.TextBox textLink;
        private System.Windows.Forms.GroupBox groupCSS;
        private System.Windows.Forms.TextBox textCSS;
    }
}
