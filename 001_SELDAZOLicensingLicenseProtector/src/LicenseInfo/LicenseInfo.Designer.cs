using System.Drawing;
using System.Windows.Forms;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo
{
    partial class LicenseInfo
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_ProductName = new Label();
            this.lst_User = new ListBox();
            this.btnApplyAdditionalKey = new Button();
            this.lbl_LicenseInfo = new Label();
            this.lbl_StatusLabel = new Label();
            this.lbl_Status = new Label();
            this.btnCheckout = new Button();
            this.btnTransfer = new Button();
            this.pnl_PleaseWait = new Panel();
            this.lbl_PleaseWait = new Label();
            this.pnl_PleaseWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_ProductName
            // 
            this.lbl_ProductName.AutoSize = true;
            this.lbl_ProductName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ProductName.Location = new Point(8, 9);
            this.lbl_ProductName.Name = "lbl_ProductName";
            this.lbl_ProductName.Size = new Size(102, 16);
            this.lbl_ProductName.TabIndex = 0;
            this.lbl_ProductName.Text = "ProductName";
            // 
            // lst_User
            // 
            this.lst_User.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                      | AnchorStyles.Left)
                                                     | AnchorStyles.Right)));
            this.lst_User.FormattingEnabled = true;
            this.lst_User.Location = new Point(11, 153);
            this.lst_User.Name = "lst_User";
            this.lst_User.Size = new Size(399, 121);
            this.lst_User.TabIndex = 1;
            // 
            // btnApplyAdditionalKey
            // 
            this.btnApplyAdditionalKey.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                                                                 | AnchorStyles.Right)));
            this.btnApplyAdditionalKey.Location = new Point(11, 115);
            this.btnApplyAdditionalKey.Name = "btnApplyAdditionalKey";
            this.btnApplyAdditionalKey.Size = new Size(137, 35);
            this.btnApplyAdditionalKey.TabIndex = 2;
            this.btnApplyAdditionalKey.Text = "Apply additional key";
            this.btnApplyAdditionalKey.UseVisualStyleBackColor = true;
            this.btnApplyAdditionalKey.Click += new System.EventHandler(this.ApplyActivationKey);
            // 
            // lbl_LicenseInfo
            // 
            this.lbl_LicenseInfo.AutoSize = true;
            this.lbl_LicenseInfo.Location = new Point(8, 56);
            this.lbl_LicenseInfo.MaximumSize = new Size(421, 0);
            this.lbl_LicenseInfo.Name = "lbl_LicenseInfo";
            this.lbl_LicenseInfo.Size = new Size(140, 13);
            this.lbl_LicenseInfo.TabIndex = 3;
            this.lbl_LicenseInfo.Text = "License Specific Information";
            // 
            // lbl_StatusLabel
            // 
            this.lbl_StatusLabel.AutoSize = true;
            this.lbl_StatusLabel.Location = new Point(8, 31);
            this.lbl_StatusLabel.Name = "lbl_StatusLabel";
            this.lbl_StatusLabel.Size = new Size(40, 13);
            this.lbl_StatusLabel.TabIndex = 4;
            this.lbl_StatusLabel.Text = "Status:";
            // 
            // lbl_Status
            // 
            this.lbl_Status.AutoSize = true;
            this.lbl_Status.Location = new Point(49, 31);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new Size(37, 13);
            this.lbl_Status.TabIndex = 5;
            this.lbl_Status.Text = "Status";
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCheckout.Location = new Point(277, 115);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new Size(133, 35);
            this.btnCheckout.TabIndex = 6;
            this.btnCheckout.Text = "Checkout Selected User";
            this.btnCheckout.UseVisualStyleBackColor = true;
            this.btnCheckout.Click += new System.EventHandler(this.btn_Checkout_Click);
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnTransfer.Location = new Point(150, 115);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new Size(125, 35);
            this.btnTransfer.TabIndex = 7;
            this.btnTransfer.Text = "Deactivate License";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Visible = false;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransferClick);
            // 
            // pnl_PleaseWait
            // 
            this.pnl_PleaseWait.Controls.Add(this.lbl_PleaseWait);
            this.pnl_PleaseWait.Dock = DockStyle.Fill;
            this.pnl_PleaseWait.Location = new Point(0, 0);
            this.pnl_PleaseWait.Name = "pnl_PleaseWait";
            this.pnl_PleaseWait.Size = new Size(421, 284);
            this.pnl_PleaseWait.TabIndex = 8;
            this.pnl_PleaseWait.Visible = false;
            // 
            // lbl_PleaseWait
            // 
            this.lbl_PleaseWait.AutoSize = true;
            this.lbl_PleaseWait.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PleaseWait.Location = new Point(142, 34);
            this.lbl_PleaseWait.Name = "lbl_PleaseWait";
            this.lbl_PleaseWait.Size = new Size(137, 24);
            this.lbl_PleaseWait.TabIndex = 0;
            this.lbl_PleaseWait.Text = "Please Wait...";
            // 
            // LicenseInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.btnCheckout);
            this.Controls.Add(this.btnApplyAdditionalKey);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.lbl_StatusLabel);
            this.Controls.Add(this.lbl_LicenseInfo);
            this.Controls.Add(this.lst_User);
            this.Controls.Add(this.lbl_ProductName);
            this.Controls.Add(this.pnl_PleaseWait);
            this.Name = "LicenseInfo";
            this.Size = new Size(421, 284);
            this.pnl_PleaseWait.ResumeLayout(false);
            this.pnl_PleaseWait.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lbl_ProductName;
        private ListBox lst_User;
        private Button btnApplyAdditionalKey;
        private Label lbl_LicenseInfo;
        private Label lbl_StatusLabel;
        private Label lbl_Status;
        private Button btnCheckout;
        private Button btnTransfer;
        private Panel pnl_PleaseWait;
        private Label lbl_PleaseWait;
    }
}
