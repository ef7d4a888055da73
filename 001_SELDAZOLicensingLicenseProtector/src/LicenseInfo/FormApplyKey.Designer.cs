using System.Drawing;
using System.Windows.Forms;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo
{
    partial class FormApplyKey : Form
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
            this.lbl_ActivationKey = new Label();
            this.txt_ActivationKey = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // 
            // lbl_ActivationKey
            // 
            this.lbl_ActivationKey.AutoSize = true;
            this.lbl_ActivationKey.Font = new Font("Microsoft Sans Serif", 9F);
            this.lbl_ActivationKey.Location = new Point(12, 19);
            this.lbl_ActivationKey.Name = "lbl_ActivationKey";
            this.lbl_ActivationKey.Size = new Size(131, 15);
            this.lbl_ActivationKey.TabIndex = 0;
            this.lbl_ActivationKey.Text = "Apply an activation key:";
            // 
            // txt_ActivationKey
            // 
            this.txt_ActivationKey.Font = new Font("Microsoft Sans Serif", 9F);
            this.txt_ActivationKey.Location = new Point(12, 41);
            this.txt_ActivationKey.Name = "txt_ActivationKey";
            this.txt_ActivationKey.Size = new Size(337, 21);
            this.txt_ActivationKey.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Font = new Font("Microsoft Sans Serif", 9F);
            this.btn_OK.Location = new Point(199, 75);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(150, 30);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "Apply";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Font = new Font("Microsoft Sans Serif", 9F);
            this.btn_Cancel.Location = new Point(12, 75);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(150, 30);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // FormApplyKey
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(359, 114);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.txt_ActivationKey);
            this.Controls.Add(this.lbl_ActivationKey);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormApplyActivationKey";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lbl_ActivationKey;
        private TextBox txt_ActivationKey;
        private Button btn_OK;
        private Button btn_Cancel;
    }
}
