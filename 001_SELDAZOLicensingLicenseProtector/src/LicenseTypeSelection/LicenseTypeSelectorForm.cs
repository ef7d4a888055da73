/*
 * Shows a dialog with three radio buttons for the license source: full license on this computer, a
 * shared file in the network, or trial. Each button is enabled only when its LicenseType flag is
 * in the offered set. The constructor calls rbNetwork_CheckedChanged once so that the path box and
 * Browse button start in step with the network choice, and from then on the CheckedChanged event
 * keeps them in step. btnBrowse_Click only fills the path box. btnOK_Click checks that box, saves
 * the choice under the wrapper's ProjectName, stores it in LicenseFileSettings and closes with OK.
 * Cancel closes with DialogResult.Cancel through the designer setting.
 */
using System;
using System.Windows.Forms;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection
{
    /// <summary>
    /// Lets the user choose where the product's license comes from; OK saves the choice as the
    /// project's .lics file.
    /// </summary>
    public partial class LicenseTypeSelectorForm : Form
    {
        /// <summary>
        /// Supplies ProductName for the title and ProjectName, which names the file that OK saves
        /// to.
        /// </summary>
        readonly LicenseProtectorWrapper wrapper;

        /// <summary>
        /// The settings saved on OK; null until then.
        /// </summary>
        public LicenseFileSettings LicenseFileSettings { get; private set; }

        public LicenseTypeSelectorForm(LicenseProtectorWrapper wrapper, LicenseType availableLicenseTypes)
        {
            InitializeComponent();

            this.wrapper = wrapper;
            this.Text = "License - " + wrapper.LicenseProtectorSettings.ProductName;

            // Only the offered types can be chosen; the first of them is preselected.
            this.rbLocal.Enabled = (availableLicenseTypes & LicenseType.Full) != 0;
            this.rbNetwork.Enabled = (availableLicenseTypes & LicenseType.Shared) != 0;
            this.rbTrial.Enabled = (availableLicenseTypes & LicenseType.Trial) != 0;
            // If no flag is offered, all three buttons stay disabled and none is checked, so OK
            // then saves Local, the fallback in btnOK_Click.
            foreach (var rb in new[] { this.rbLocal, this.rbNetwork, this.rbTrial })
            {
                if (rb.Enabled)
                {
                    rb.Checked = true;
                    break;
                }
            }

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            // Called by hand because checking rbLocal or rbTrial above does not change rbNetwork,
            // so no event fires; without this call the path box and Browse button would stay
            // enabled.
            this.rbNetwork_CheckedChanged(this, EventArgs.Empty);
        }

        private void rbNetwork_CheckedChanged(object sender, EventArgs e)
        {
            this.txtNetworkPath.Enabled = this.rbNetwork.Checked;
            this.btnBrowse.Enabled = this.rbNetwork.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // CheckFileExists makes the dialog refuse names of files that do not exist, but a path
            // typed straight into the box bypasses it.
            var fileDialog = new OpenFileDialog
            {
                Filter = @"License File (*.lic)|*.lic",
                CheckFileExists = true
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtNetworkPath.Text = fileDialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only emptiness is tested here; a typed path to a missing file passes.
            if (this.rbNetwork.Checked && string.IsNullOrEmpty(this.txtNetworkPath.Text))
            {
                MessageBox.Show("Please choose the shared license file.", this.Text);
                return;
            }

            // Network is tested before Trial, and Local is the fallback when neither is checked;
            // NetworkFilePath is emptied for the other two so no earlier path is saved.
            var settings = new LicenseFileSettings
            {
                LocationType = this.rbNetwork.Checked ? LicenseFileSettings.LicenseFileLocationType.Network
                               : this.rbTrial.Checked ? LicenseFileSettings.LicenseFileLocationType.Trial
                               : LicenseFileSettings.LicenseFileLocationType.Local,
                NetworkFilePath = this.rbNetwork.Checked ? this.txtNetworkPath.Text : string.Empty
            };
            // Save runs before the property and DialogResult are set, so if it throws, this method
            // does not close the form and LicenseFileSettings stays null.
            settings.Save(this.wrapper.LicenseProtectorSettings.ProjectName);

            this.LicenseFileSettings = settings;
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.rbNetwork = new System.Windows.Forms.RadioButton();
            this.txtNetworkPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.rbTrial = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.Location = new System.Drawing.Point(15, 15);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.TabIndex = 0;
            this.rbLocal.Text = "Full license on this computer";
            // 
            // rbNetwork
            // 
            this.rbNetwork.AutoSize = true;
            this.rbNetwork.Location = new System.Drawing.Point(15, 45);
            this.rbNetwork.Name = "rbNetwork";
            this.rbNetwork.TabIndex = 1;
            this.rbNetwork.Text = "Shared license file in the network";
            this.rbNetwork.CheckedChanged += new System.EventHandler(this.rbNetwork_CheckedChanged);
            // 
            // txtNetworkPath
            // 
            this.txtNetworkPath.Location = new System.Drawing.Point(33, 70);
            this.txtNetworkPath.Name = "txtNetworkPath";
            this.txtNetworkPath.Size = new System.Drawing.Size(300, 20);
            this.txtNetworkPath.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(340, 68);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // rbTrial
            // 
            this.rbTrial.AutoSize = true;
            this.rbTrial.Location = new System.Drawing.Point(15, 105);
            this.rbTrial.Name = "rbTrial";
            this.rbTrial.TabIndex = 4;
            this.rbTrial.Text = "Trial";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(259, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // LicenseTypeSelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 176);
            this.Controls.Add(this.rbLocal);
            this.Controls.Add(this.rbNetwork);
            this.Controls.Add(this.txtNetworkPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.rbTrial);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseTypeSelectorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadioButton rbLocal;
        private RadioButton rbNetwork;
        private TextBox txtNetworkPath;
        private Button btnBrowse;
        private RadioButton rbTrial;
        private Button btnOK;
        private Button btnCancel;

        #endregion
    }
}
