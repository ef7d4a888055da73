/*
 * Modal key prompt: Apply copies the text box into Key and closes with OK, so callers read Key
 * only after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo
{
    internal partial class FormApplyKey : Form
    {
        /// <summary>
        /// User wants to apply activation/license key.
        /// </summary>
       
        public string Key;
        internal FormApplyKey(string message = "Apply an activation key:")
        {
            InitializeComponent();
            lbl_ActivationKey.Text = message;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // On Cancel this never runs and Key keeps its default null.
            Key = txt_ActivationKey.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
