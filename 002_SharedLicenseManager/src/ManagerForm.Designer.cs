namespace SharedLicenseManager
{
    partial class ManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagerForm));
            this.lstLicenses = new System.Windows.Forms.ListBox();
            this.lblLicenses = new System.Windows.Forms.Label();
            this.pnlLicenseInfo = new System.Windows.Forms.Panel();
            this.pnlLicenseFile = new System.Windows.Forms.Panel();
            this.btnActivateLicense = new System.Windows.Forms.Button();
            this.txtLicenseFilePath = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblLicensePath = new System.Windows.Forms.Label();
            this.btnRepairLicense = new System.Windows.Forms.Button();
            this.btnMoveLicense = new System.Windows.Forms.Button();
            this.pnlLicenseStatus = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblLicenseFile = new System.Windows.Forms.Label();
            this.lblStatusLabel = new System.Windows.Forms.Label();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.btnDownloadAndShare = new System.Windows.Forms.Button();
            this.btnAddExisiting = new System.Windows.Forms.Button();
            this.btnRemoveLicense = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlLicenseFile.SuspendLayout();
            this.pnlLicenseStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstLicenses
            // 
            this.lstLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstLicenses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lstLicenses.FormattingEnabled = true;
            this.lstLicenses.ItemHeight = 16;
            this.lstLicenses.Location = new System.Drawing.Point(10, 84);
            this.lstLicenses.Name = "lstLicenses";
            this.lstLicenses.Size = new System.Drawing.Size(298, 372);
            this.lstLicenses.TabIndex = 1;
            this.lstLicenses.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstLicenses_MouseUp);
            // 
            // lblLicenses
            // 
            this.lblLicenses.AutoSize = true;
            this.lblLicenses.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenses.Location = new System.Drawing.Point(10, 61);
            this.lblLicenses.Name = "lblLicenses";
            this.lblLicenses.Size = new System.Drawing.Size(123, 20);
            this.lblLicenses.TabIndex = 2;
            this.lblLicenses.Text = "Your Licenses";
            // 
            // pnlLicenseInfo
            // 
            this.pnlLicenseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLicenseInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLicenseInfo.Location = new System.Drawing.Point(314, 178);
            this.pnlLicenseInfo.Name = "pnlLicenseInfo";
            this.pnlLicenseInfo.Size = new System.Drawing.Size(558, 278);
            this.pnlLicenseInfo.TabIndex = 16;
            // 
            // pnlLicenseFile
            // 
            this.pnlLicenseFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLicenseFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLicenseFile.Controls.Add(this.btnActivateLicense);
            this.pnlLicenseFile.Controls.Add(this.txtLicenseFilePath);
            this.pnlLicenseFile.Controls.Add(this.btnRefresh);
            this.pnlLicenseFile.Controls.Add(this.lblLicensePath);
            this.pnlLicenseFile.Controls.Add(this.btnRepairLicense);
            this.pnlLicenseFile.Controls.Add(this.btnMoveLicense);
            this.pnlLicenseFile.Location = new System.Drawing.Point(314, 84);
            this.pnlLicenseFile.Name = "pnlLicenseFile";
            this.pnlLicenseFile.Size = new System.Drawing.Size(558, 88);
            this.pnlLicenseFile.TabIndex = 15;
            // 
            // btnActivateLicense
            // 
            this.btnActivateLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnActivateLicense.ForeColor = System.Drawing.Color.DarkGreen;
            this.btnActivateLicense.Location = new System.Drawing.Point(7, 9);
            this.btnActivateLicense.Name = "btnActivateLicense";
            this.btnActivateLicense.Size = new System.Drawing.Size(105, 35);
            this.btnActivateLicense.TabIndex = 8;
            this.btnActivateLicense.Text = "Activate";
            this.btnActivateLicense.UseVisualStyleBackColor = true;
            this.btnActivateLicense.Click += new System.EventHandler(this.btnActivateLicense_Click);
            // 
            // txtLicenseFilePath
            // 
            this.txtLicenseFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLicenseFilePath.Location = new System.Drawing.Point(126, 56);
            this.txtLicenseFilePath.Name = "txtLicenseFilePath";
            this.txtLicenseFilePath.ReadOnly = true;
            this.txtLicenseFilePath.Size = new System.Drawing.Size(424, 20);
            this.txtLicenseFilePath.TabIndex = 12;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(118, 9);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(105, 35);
            this.btnRefresh.TabIndex = 13;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblLicensePath
            // 
            this.lblLicensePath.AutoSize = true;
            this.lblLicensePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblLicensePath.Location = new System.Drawing.Point(7, 59);
            this.lblLicensePath.Name = "lblLicensePath";
            this.lblLicensePath.Size = new System.Drawing.Size(113, 16);
            this.lblLicensePath.TabIndex = 11;
            this.lblLicensePath.Text = "License File Path:";
            // 
            // btnRepairLicense
            // 
            this.btnRepairLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepairLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnRepairLicense.Location = new System.Drawing.Point(445, 9);
            this.btnRepairLicense.Name = "btnRepairLicense";
            this.btnRepairLicense.Size = new System.Drawing.Size(105, 35);
            this.btnRepairLicense.TabIndex = 14;
            this.btnRepairLicense.Text = "Repair file";
            this.btnRepairLicense.UseVisualStyleBackColor = true;
            this.btnRepairLicense.Click += new System.EventHandler(this.btnRepairLicense_Click);
            // 
            // btnMoveLicense
            // 
            this.btnMoveLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMoveLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnMoveLicense.Location = new System.Drawing.Point(335, 9);
            this.btnMoveLicense.Name = "btnMoveLicense";
            this.btnMoveLicense.Size = new System.Drawing.Size(105, 35);
            this.btnMoveLicense.TabIndex = 9;
            this.btnMoveLicense.Text = "Move file";
            this.btnMoveLicense.UseVisualStyleBackColor = true;
            this.btnMoveLicense.Click += new System.EventHandler(this.btnMoveLicense_Click);
            // 
            // pnlLicenseStatus
            // 
            this.pnlLicenseStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLicenseStatus.Controls.Add(this.lblStatus);
            this.pnlLicenseStatus.Controls.Add(this.lblLicenseFile);
            this.pnlLicenseStatus.Controls.Add(this.lblStatusLabel);
            this.pnlLicenseStatus.Controls.Add(this.lblErrorMessage);
            this.pnlLicenseStatus.Location = new System.Drawing.Point(315, 179);
            this.pnlLicenseStatus.Name = "pnlLicenseStatus";
            this.pnlLicenseStatus.Size = new System.Drawing.Size(556, 148);
            this.pnlLicenseStatus.TabIndex = 10;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(60, 33);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(133, 16);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = "Corrupted license file";
            // 
            // lblLicenseFile
            // 
            this.lblLicenseFile.AutoSize = true;
            this.lblLicenseFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblLicenseFile.Location = new System.Drawing.Point(6, 10);
            this.lblLicenseFile.Name = "lblLicenseFile";
            this.lblLicenseFile.Size = new System.Drawing.Size(149, 16);
            this.lblLicenseFile.TabIndex = 18;
            this.lblLicenseFile.Text = "Unknown license file";
            // 
            // lblStatusLabel
            // 
            this.lblStatusLabel.AutoSize = true;
            this.lblStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblStatusLabel.Location = new System.Drawing.Point(6, 33);
            this.lblStatusLabel.Name = "lblStatusLabel";
            this.lblStatusLabel.Size = new System.Drawing.Size(48, 16);
            this.lblStatusLabel.TabIndex = 16;
            this.lblStatusLabel.Text = "Status:";
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblErrorMessage.Location = new System.Drawing.Point(6, 56);
            this.lblErrorMessage.MaximumSize = new System.Drawing.Size(440, 0);
            this.lblErrorMessage.MinimumSize = new System.Drawing.Size(440, 0);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(440, 16);
            this.lblErrorMessage.TabIndex = 15;
            this.lblErrorMessage.Text = "ErrorMessage";
            // 
            // btnDownloadAndShare
            // 
            this.btnDownloadAndShare.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDownloadAndShare.ForeColor = System.Drawing.Color.DarkGreen;
            this.btnDownloadAndShare.Location = new System.Drawing.Point(10, 9);
            this.btnDownloadAndShare.Name = "btnDownloadAndShare";
            this.btnDownloadAndShare.Size = new System.Drawing.Size(298, 35);
            this.btnDownloadAndShare.TabIndex = 5;
            this.btnDownloadAndShare.Text = "Download and share new license file";
            this.btnDownloadAndShare.UseVisualStyleBackColor = true;
            this.btnDownloadAndShare.Click += new System.EventHandler(this.btnDownloadAndShare_Click);
            // 
            // btnAddExisiting
            // 
            this.btnAddExisiting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddExisiting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddExisiting.Location = new System.Drawing.Point(558, 9);
            this.btnAddExisiting.Name = "btnAddExisiting";
            this.btnAddExisiting.Size = new System.Drawing.Size(314, 35);
            this.btnAddExisiting.TabIndex = 6;
            this.btnAddExisiting.Text = "Add existing license file to your license list";
            this.btnAddExisiting.UseVisualStyleBackColor = true;
            this.btnAddExisiting.Click += new System.EventHandler(this.btnAddExisiting_Click);
            // 
            // btnRemoveLicense
            // 
            this.btnRemoveLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnRemoveLicense.Location = new System.Drawing.Point(10, 464);
            this.btnRemoveLicense.Name = "btnRemoveLicense";
            this.btnRemoveLicense.Size = new System.Drawing.Size(298, 35);
            this.btnRemoveLicense.TabIndex = 7;
            this.btnRemoveLicense.Text = "Remove selected license from your list";
            this.btnRemoveLicense.UseVisualStyleBackColor = true;
            this.btnRemoveLicense.Click += new System.EventHandler(this.btnRemoveLicense_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnClose.Location = new System.Drawing.Point(680, 464);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(192, 35);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(317, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 20);
            this.label1.TabIndex = 19;
            this.label1.Text = "License Settings";
            // 
            // ManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 511);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlLicenseStatus);
            this.Controls.Add(this.btnRemoveLicense);
            this.Controls.Add(this.btnAddExisiting);
            this.Controls.Add(this.btnDownloadAndShare);
            this.Controls.Add(this.lblLicenses);
            this.Controls.Add(this.lstLicenses);
            this.Controls.Add(this.pnlLicenseFile);
            this.Controls.Add(this.pnlLicenseInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 550);
            this.Name = "ManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelteBex Shared License Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManagerForm_FormClosed);
            this.pnlLicenseFile.ResumeLayout(false);
            this.pnlLicenseFile.PerformLayout();
            this.pnlLicenseStatus.ResumeLayout(false);
            this.pnlLicenseStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lstLicenses;
        private System.Windows.Forms.Label lblLicenses;
        private System.Windows.Forms.Button btnDownloadAndShare;
        private System.Windows.Forms.Button btnAddExisiting;
        private System.Windows.Forms.Button btnRemoveLicense;
        private System.Windows.Forms.Button btnActivateLicense;
        private System.Windows.Forms.Button btnMoveLicense;
        private System.Windows.Forms.Panel pnlLicenseStatus;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtLicenseFilePath;
        private System.Windows.Forms.Label lblLicensePath;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnRepairLicense;
        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.Label lblStatusLabel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblLicenseFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlLicenseFile;
        private System.Windows.Forms.Panel pnlLicenseInfo;
    }
}
