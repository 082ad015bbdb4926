namespace AldeTia
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnCheckUpdates = new System.Windows.Forms.Button();
            this.btnLaunchFL = new System.Windows.Forms.Button();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.prgDownloadStatus = new System.Windows.Forms.ProgressBar();
            this.chkForce = new System.Windows.Forms.CheckBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(478, 186);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnCheckUpdates
            // 
            this.btnCheckUpdates.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckUpdates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckUpdates.BackgroundImage")));
            this.btnCheckUpdates.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCheckUpdates.FlatAppearance.BorderSize = 0;
            this.btnCheckUpdates.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCheckUpdates.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCheckUpdates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckUpdates.Font = new System.Drawing.Font("Arial Black", 10F, System.Drawing.FontStyle.Bold);
            this.btnCheckUpdates.ForeColor = System.Drawing.Color.LightGray;
            this.btnCheckUpdates.Location = new System.Drawing.Point(89, 251);
            this.btnCheckUpdates.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCheckUpdates.Name = "btnCheckUpdates";
            this.btnCheckUpdates.Size = new System.Drawing.Size(300, 81);
            this.btnCheckUpdates.TabIndex = 1;
            this.btnCheckUpdates.Text = "Check Update";
            this.btnCheckUpdates.UseVisualStyleBackColor = false;
            this.btnCheckUpdates.Click += new System.EventHandler(this.btnCheckUpdates_Click);
            // 
            // btnLaunchFL
            // 
            this.btnLaunchFL.BackColor = System.Drawing.Color.Transparent;
            this.btnLaunchFL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLaunchFL.BackgroundImage")));
            this.btnLaunchFL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLaunchFL.FlatAppearance.BorderSize = 0;
            this.btnLaunchFL.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchFL.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLaunchFL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLaunchFL.Font = new System.Drawing.Font("Arial Black", 10F, System.Drawing.FontStyle.Bold);
            this.btnLaunchFL.ForeColor = System.Drawing.Color.LightGray;
            this.btnLaunchFL.Location = new System.Drawing.Point(89, 356);
            this.btnLaunchFL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnLaunchFL.Name = "btnLaunchFL";
            this.btnLaunchFL.Size = new System.Drawing.Size(300, 80);
            this.btnLaunchFL.TabIndex = 2;
            this.btnLaunchFL.Text = "Play!";
            this.btnLaunchFL.UseVisualStyleBackColor = false;
            this.btnLaunchFL.Click += new System.EventHandler(this.btnLaunchFL_Click);
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.txtStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatus.Enabled = false;
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.ForeColor = System.Drawing.Color.Maroon;
            this.txtStatus.Location = new System.Drawing.Point(13, 555);
            this.txtStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(452, 210);
            this.txtStatus.TabIndex = 3;
            this.txtStatus.Text = "Welcome back!";
            this.txtStatus.TextChanged += new System.EventHandler(this.txtStatus_TextChanged);
            // 
            // prgDownloadStatus
            // 
            this.prgDownloadStatus.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.prgDownloadStatus.ForeColor = System.Drawing.Color.Maroon;
            this.prgDownloadStatus.Location = new System.Drawing.Point(0, 787);
            this.prgDownloadStatus.Margin = new System.Windows.Forms.Padding(0);
            this.prgDownloadStatus.Name = "prgDownloadStatus";
            this.prgDownloadStatus.Size = new System.Drawing.Size(500, 32);
            this.prgDownloadStatus.Step = 5;
            this.prgDownloadStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prgDownloadStatus.TabIndex = 4;
            // 
            // chkForce
            // 
            this.chkForce.AutoSize = true;
            this.chkForce.BackColor = System.Drawing.Color.Transparent;
            this.chkForce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkForce.ForeColor = System.Drawing.Color.White;
            this.chkForce.Location = new System.Drawing.Point(105, 504);
            this.chkForce.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new System.Drawing.Size(248, 24);
            this.chkForce.TabIndex = 5;
            this.chkForce.Text = "Forza il controllo di update";
            this.chkForce.UseVisualStyleBackColor = false;
            this.chkForce.CheckedChanged += new System.EventHandler(this.chkCheckedChange);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabel1.DisabledLinkColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.ForeColor = System.Drawing.Color.Silver;
            this.linkLabel1.LinkColor = System.Drawing.Color.Silver;
            this.linkLabel1.Location = new System.Drawing.Point(361, 0);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Padding = new System.Windows.Forms.Padding(3, 5, 3, 8);
            this.linkLabel1.Size = new System.Drawing.Size(117, 35);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Change logs";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(478, 817);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.chkForce);
            this.Controls.Add(this.prgDownloadStatus);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.btnLaunchFL);
            this.Controls.Add(this.btnCheckUpdates);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.Text = ".";
            this.Load += new System.EventHandler(this.mainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnCheckUpdates;
        private System.Windows.Forms.Button btnLaunchFL;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.ProgressBar prgDownloadStatus;
        private System.Windows.Forms.CheckBox chkForce;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
