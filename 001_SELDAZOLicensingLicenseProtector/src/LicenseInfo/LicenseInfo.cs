/*
 * User control that shows the wrapper's license state and lets the user apply keys, deactivate or
 * reactivate the license, and check out users. The constructor stores the wrapper and the
 * showUserList flag, then calls RefreshInfos, which rebuilds the labels, button visibility and
 * user list from fresh wrapper queries. Each action handler calls the wrapper and then calls
 * RefreshInfos again. OnWaiting tells a host when applying a key starts and ends, and the Transfer
 * button's own text chooses between its deactivate and reactivate paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo
{    
    public partial class LicenseInfo : UserControl
    {
        /// <summary>
        /// on is true just before a key is applied and false once the result message has been
        /// closed.
        /// </summary>
        public delegate void WaitingHandler(object sender, bool on);
        public event WaitingHandler OnWaiting;


        private readonly LicenseProtectorWrapper wrapper;
        /// <summary>
        /// When true, the user list and checkout button are shown and ValidateMainModule is
        /// skipped; when false, validation decides between Activated and Locked.
        /// </summary>
        private readonly bool showUserList;

        public LicenseInfo(LicenseProtectorWrapper wrapper, bool showUserList)
        {
            InitializeComponent();

            this.wrapper = wrapper;
            this.showUserList = showUserList;

            RefreshInfos();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+A opens the wrapper's license viewer and returns true, so the key combination
            // is consumed rather than passed to base handling.
            if (keyData == (Keys.Control | Keys.A))
            {
                wrapper.ShowLicViewer();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void RefreshInfos()
        {
            // Filled by GetActivationState and overwritten by ValidateMainModule when validation
            // runs; the Locked branch passes it to GetErrorMessage.
            LicProtector.LPStatusEXE400 callState;

            this.lbl_ProductName.Text = wrapper.GetModuleName();

            lbl_LicenseInfo.Text = string.Empty;

            btnApplyAdditionalKey.Visible = true;

            int activationState = wrapper.GetActivationState(out callState);
            // Only an activation state of 2 counts as activated; any other value takes the
            // Unactivated path and hides btnTransfer.
            bool hasActivation = activationState == 2;
            btnTransfer.Visible = hasActivation;
            bool validated = false;
            // In list mode validated stays false, but the activated branch below is still entered
            // through the showUserList check.
            if (hasActivation && !showUserList)
            {
                validated = wrapper.ValidateMainModule(out callState);
            }
            

            if (hasActivation)
            {
                if (validated || showUserList)
                {
                    btnTransfer.Text = "Deactivate License";

                    lbl_Status.Text = "Activated";
                    lbl_Status.ForeColor = Color.Green;
                    // The main module id picks the info text; an id other than FLOAT, TRIAL or PC
                    // leaves lbl_LicenseInfo empty.
                    switch (wrapper.GetMainModuleId())
                    {
                        case "FLOAT":
                            if (showUserList)
                            {
                                // Example: totals of 10, 3 and 7 from the three calls read "You
                                // totally have 10 floating licenses, 3 are checked out so you have
                                // 7 licenses remaining."
                                lbl_LicenseInfo.Text = string.Format("You totally have {0} floating licenses, {1} are checked out so you have {2} licenses remaining.", wrapper.GetTotalLicenses(), wrapper.GetCheckedInLicenses(), wrapper.GetRemainingLicenses());
                            }
                            else
                            {
                                lbl_LicenseInfo.Text = string.Format("There are {0} floating licenses remaining.", wrapper.GetRemainingLicenses());

                                //disallow further keys to be applied
                                btnApplyAdditionalKey.Visible = false;
                            }                            
                            break;
                        case "TRIAL":
                            // In the freeware edition no remaining-days text is set, so the label
                            // stays empty.
                            if (!wrapper.LicenseProtectorSettings.FreewareEdition)
                                lbl_LicenseInfo.Text = string.Format("This is a trial license. You have {0} days remaining.", wrapper.GetRemainingDays());
                            break;
                        case "PC":
                            lbl_LicenseInfo.Text = "This is a full license without expiration date.";
                            break;
                    }
                }
                else
                {
                    // This text is what btnTransferClick compares against, so renaming the button
                    // switches that handler to its reactivate path.
                    btnTransfer.Text = "Reactivate License";

                    lbl_Status.Text = "Locked";
                    lbl_Status.ForeColor = Color.Red;

                    // This branch is reached only when validation ran and failed, so callState
                    // here is the ValidateMainModule result.
                    lbl_LicenseInfo.Text = wrapper.GetErrorMessage(MessageResult.CannotBeUsed, callState);
                }
            }
            else
            {
                lbl_Status.Text = "Unactivated";
                lbl_Status.ForeColor = Color.Red;

                // An unactivated product offers no additional-key button; deactivation is already
                // hidden by the visibility set earlier.
                btnApplyAdditionalKey.Visible = false;
            }

            //display user from activation entry
            if (showUserList)
            {
                lst_User.Visible = true;
                btnCheckout.Visible = true;
            }                        
            else
            {
                lst_User.Visible = false;
                btnCheckout.Visible = false;
                string user = wrapper.GetUserActivatedEntry();
                // The user line is added only after a successful validation, separated from the
                // existing text by a blank line.
                if (hasActivation && validated && !string.IsNullOrEmpty(user))
                {
                    lbl_LicenseInfo.Text += Environment.NewLine + Environment.NewLine;
                    switch (wrapper.GetMainModuleId())
                    {
                        case "FLOAT":
                            lbl_LicenseInfo.Text += "The license is checked out for: " + user;
                            break;
                        default:
                            lbl_LicenseInfo.Text += "The license is activated for: " + user;
                            break;
                    }
                }
            }

            // refresh user list
            lst_User.Items.Clear();
            // Both user lists are joined with ';' and split; empty entries are skipped. Example:
            // "a;b" and "" give "a;b;", which splits into "a", "b" and "", so only a and b are
            // listed. The list is refilled even when it is hidden.
            string[] userList = (this.wrapper.GetModuleUsers(true) + ";" + this.wrapper.GetModuleUsers(false)).Split(';');
            foreach (string userName in userList)
            {
                if (!string.IsNullOrEmpty(userName))
                {
                    this.lst_User.Items.Add(userName);
                }
            }
        }

        private void ApplyActivationKey(object sender, EventArgs e)
        {
            var form = new FormApplyKey();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if(OnWaiting != null)
                    OnWaiting(this, true);

                // The Fill-docked panel covers the control while the key is applied, and OnWaiting
                // lets a host hide its own controls for the same span.
                this.pnl_PleaseWait.Visible = true;
                // Starting from lpUserCancel means an empty key skips the wrapper call and is
                // reported as a failed key.
                var ret = LicProtector.LPStatusEXE400.lpUserCancel;
                if (form.Key.Length > 0)
                {
                    ret = wrapper.ApplyActivationKey(form.Key, true);
                }
                // Only lpEvaluatedOK counts as success; every other status gets the same
                // invalid-key message.
                MessageBox.Show(ret == LicProtector.LPStatusEXE400.lpEvaluatedOK ? "Activation key successfully applied." : "The activation key cannot be applied. This is not a valid key for this product.");

                this.pnl_PleaseWait.Visible = false;

                if (OnWaiting != null)
                    OnWaiting(this, false);
            }

            //refresh info
            RefreshInfos();
        }

        private void btn_Checkout_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection or a Yes answer.
            if (lst_User.SelectedIndex >= 0)
            {
                if (MessageBox.Show("Do you really want to checkout the selected user?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The entry is deactivated by its displayed name, and RemoveDeactivated runs
                    // before the list is rebuilt.
                    this.wrapper.DeactivateEntry((string)this.lst_User.SelectedItem);
                    wrapper.RemoveDeactivated();
                    //refresh info
                    RefreshInfos();
                }
            }
        }

        private void btnTransferClick(object sender, EventArgs e)
        {                      
            // RefreshInfos sets this text, so it serves as the mode flag: changing either string
            // in one place without the other breaks the choice of branch.
            if (btnTransfer.Text == "Deactivate License")
            {
                var answer = MessageBox.Show("Do you really want to deactivate the license?", "", MessageBoxButtons.YesNo);
                if (answer != DialogResult.Yes)
                    return;

                // The control stays hidden during the wrapper call and becomes visible again after
                // the refresh, whether the call succeeded or failed.
                this.Visible = false;
                var callState = this.wrapper.DeactivateLicense();
                if (callState != LicProtector.LPStatusEXE400.lpEvaluatedOK)
                {
                    this.wrapper.ShowErrorMessage(MessageResult.None, callState);
                }
                //refresh info
                this.RefreshInfos();
                this.Visible = true;
            }
            else
            {
                var form = new FormApplyKey("Apply a new serial key:");
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                this.Visible = false;
                var callState = LicProtector.LPStatusEXE400.lpUserCancel; // not 0, which means 'OK'
                if (form.Key.Length > 0)
                {
                    callState = this.wrapper.ReactivateLicense(form.Key);
                }
                // Failures go to ShowErrorMessage with MessageResult.None; success shows a message
                // built from the product name.
                if (callState != LicProtector.LPStatusEXE400.lpEvaluatedOK)
                {
                    this.wrapper.ShowErrorMessage(MessageResult.None, callState);
                }
                else
                {
                    MessageBox.Show(this.wrapper.LicenseProtectorSettings.ProductName + " successfully reactivated!");
                }

                //refresh info
                this.RefreshInfos();
                this.Visible = true;
            }
        }
    }
}
