/*
 * Dialog that first shows "Please Wait..." and builds the LicenseInfo control only after the
 * window has been shown. Shown starts a worker thread whose LoadContent hands the work back
 * through Invoke, so the control is created and added on the UI thread. While a key is applied,
 * OnWaiting hides the Close button. Closing the form aborts that thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NLog;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo
{
    internal partial class LicenseInfoDialog : Form
    {
        readonly Thread contentThread;
        readonly LicenseProtectorWrapper wrapper;

        internal LicenseInfoDialog(LicenseProtectorWrapper wrapper)
        {
            InitializeComponent();

            this.wrapper = wrapper;

            // Keeps Close in front of the Fill-docked LicenseInfo that LoadContent adds later.
            this.btnCancel.BringToFront();

            this.CancelButton = this.btnCancel;

            // The thread is only created here; it starts in Shown, once the window handle that
            // Invoke needs exists.
            this.contentThread = new Thread(LoadContent);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadContent()
        {
            // The LicenseInfo constructor calls RefreshInfos, so every wrapper query runs on the
            // UI thread inside this delegate.
            Invoke((MethodInvoker)(() =>
                {
                    var ctl = new LicenseInfo(this.wrapper, false)
                              {
                                  Dock = DockStyle.Fill
                              };
                    ctl.OnWaiting += licenseInfo_OnWaiting;
                    this.Controls.Add(ctl);
                    this.lblPleaseWait.Visible = false;
                }));
        }        

        private void licenseInfo_OnWaiting(object sender, bool on)
        {
            this.btnCancel.Visible = !on;
        }

        private void LicenseInfoDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            contentThread.Abort();
        }

        private void LicenseInfoDialog_Shown(object sender, EventArgs e)
        {
            contentThread.Start();
        }

        #region Designer    

        private System.ComponentModel.IContainer components = null;
        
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
            this.lblPleaseWait = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPleaseWait
            // 
            this.lblPleaseWait.AutoSize = true;
            this.lblPleaseWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPleaseWait.Location = new System.Drawing.Point(168, 70);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(119, 20);
            this.lblPleaseWait.TabIndex = 0;
            this.lblPleaseWait.Text = "Please Wait...";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(267, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(175, 35);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LicenseInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 161);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPleaseWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseInfoDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License - Info";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LicenseInfoDialog_FormClosing);
            this.Shown += new System.EventHandler(this.LicenseInfoDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblPleaseWait;
        private Button btnCancel;

        #endregion
    }
}
