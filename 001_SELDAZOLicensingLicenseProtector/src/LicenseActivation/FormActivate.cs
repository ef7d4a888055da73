/*
 * A modal, wizard-style dialog that walks the user through activating a licensed module with a
 * LicenseProtectorWrapper. PrepareAndCheck is the entry point and opens the dialog only when the
 * activation state is not valid. The dialog moves from method choice to user data, then to an
 * online web-service call, an e-mail client launch or manual e-mail instructions, and ends at
 * entering an activation key. Five panels share one area and ShowPanel keeps exactly one of them
 * visible. The handlers share activationMethod, which picks the branch, and lpStatus, which
 * PrepareAndCheck returns after the dialog closes.
 */
#region using

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;

using LicProtector;

// ReSharper disable once CheckNamespace

#endregion

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseActivation {
    /// <summary>
    /// Activation window.
    /// </summary>
    public class FormActivate : Form {
        private const string HELP_LINK = "https://help.vendor.example/display/EmbeddedEngineer/Manual+Activation";

        /// <summary>
        /// Supplies settings and does every licensing operation; the form only collects input and
        /// sequences the calls.
        /// </summary>
        private readonly LicenseProtectorWrapper wrapper;
        /// <summary>
        /// registerWorker runs the web-service registration and emailWorker launches the mail
        /// client, so the UI thread stays responsive while they work.
        /// </summary>
        private readonly BackgroundWorker registerWorker, emailWorker;
        /// <summary>
        /// Result reported to PrepareAndCheck; set in the constructor and by the activation
        /// handlers only, so its value carries over between calls of PrepareAndCheck.
        /// </summary>
        private LPStatusEXE400 lpStatus;
        /// <summary>
        /// Chosen by btnMethodNext_Click or forced by GetStartPanel; btnActivate_Click branches on
        /// it.
        /// </summary>
        private ActivationMethodType activationMethod;

        #region controls

        private IContainer components;
        private Panel pnlUserData;
        private Panel pnlWelcome;
        private TextBox txtEmail2;
        private Label lblEmail2;
        private Button btnActivate;
        private TextBox txtEmail;
        private Label lblEmail;
        private TextBox txtName;
        private Label lblName;
        private RadioButton rbOnline;
        private Label lblModuleName;
        private Button btnMethodNext;
        private Label lblEmail3;
        private Label lblOnline;
        private Button btnUserDataBack;
        private Panel pnlActivating;
        private Label lblActivating;
        private ProgressBar progressActivate;
        private Panel pnlActivationKey;
        private PictureBox picLogo;
        private Label lblApplyActivationKey;
        private Button btnApplyActivationKey;
        private TextBox txtUnlockKey;
        private Button btnActivateAgain;
        private Label lblEmailInfo;
        private TextBox txtSerialKey;
        private Label lblSerialKey;
        private Button btCancelWelcome;
        private Button btCancelUserData;
        private Button btCancelActivationKey;
        private Label label1;
        private RadioButton rbLink;
        private RadioButton rbEmail;
        private Panel pnlLink;
        private Label label2;
        private Label label3;
        private Button btCopyMailTo;
        private TextBox tbMailTo;
        private Button btNext;
        private Button btBack;
        private Button btCancelLink;
        private Label label4;
        private Label label5;
        private Label label8;
        private Button btCopyMailBody;
        private TextBox tbMailBody;
        private Label label7;
        private Button btCopyMailSubject;
        private TextBox tbMailSubject;
        private Label label6;
        private Label lbHelp;
        private LinkLabel lbHelpLink;
        private Label label9;
        private Label label10;

        #endregion

        /// <summary>
        /// Set if the help link should be displayed in the dialog.
        /// </summary>
        public bool ShowHelpLinks {
            // Both the link and its caption label are toggled together so the help sentence never
            // appears without its target.
            set {
                lbHelpLink.Visible = value;
                lbHelp.Visible = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wrapper">Licensing wrapper.</param>
        public FormActivate( LicenseProtectorWrapper wrapper ) {
            InitializeComponent();

            // Default result: if the user closes the dialog without a successful activation, no
            // handler overwrites this and the caller sees a cancel.
            lpStatus = LPStatusEXE400.lpUserCancel;

            this.wrapper = wrapper;

            ShowHelpLinks = false;

            lbHelpLink.Text = HELP_LINK;

            // The logo comes from the wrapper settings and is cast to Image, so it must hold an
            // Image or this constructor throws.
            picLogo.Image = (Image)this.wrapper.LicenseProtectorSettings.Logo;
            // The module name is completed with "?" because the welcome panel shows it below the
            // "How do you want to activate" heading.
            lblModuleName.Text = this.wrapper.GetModuleName() + "?";

            // background worker for online activation
            registerWorker = new BackgroundWorker {
                WorkerSupportsCancellation = false,
                WorkerReportsProgress = false
            };

            registerWorker.DoWork += RegisterWorkerDoWork;
            registerWorker.RunWorkerCompleted += RegisterWorkerCompleted;

            // background worker for e-mail activation
            emailWorker = new BackgroundWorker {
                WorkerSupportsCancellation = false,
                WorkerReportsProgress = false
            };

            emailWorker.DoWork += EmailWorkerDoWork;
            emailWorker.RunWorkerCompleted += EmailWorkerCompleted;
        }

        /// <summary>
        /// The MailAddress constructor throws on malformed input, so success of the parse is the
        /// whole check; the address object itself is discarded.
        /// </summary>
        private bool IsValidEmail( string email ) {
            try {
                new MailAddress( email );
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Picks the first panel from the enabled methods. If both online and e-mail are enabled,
        /// the welcome panel is shown and activationMethod keeps its current value. If online is
        /// off, the method is Email. If e-mail is off, the method is Link, and this second check
        /// wins when both are off. A forced method hides the Back button because there is no choice
        /// to go back to.
        /// </summary>
        private Panel GetStartPanel() {
            // default: activation method selection
            btnUserDataBack.Visible = true;
            Panel panel = pnlWelcome;

            if ( !wrapper.LicenseProtectorSettings.UseOnlineActivation ) {
                activationMethod = ActivationMethodType.Email;

                // use e-mail activation method
                btnUserDataBack.Visible = false;
                panel = pnlUserData;
            }

            if ( !wrapper.LicenseProtectorSettings.UseEmailActivation ) {
                activationMethod = ActivationMethodType.Link;

                // use manual activation method
                btnUserDataBack.Visible = false;
                panel = pnlUserData;
            }

            return panel;
        }

        /// <summary>
        /// Hides every panel except the target and assigns the form's CancelButton so Escape maps
        /// to that panel's Cancel button; pnlActivating gets none, so Escape does nothing while a
        /// worker runs.
        /// </summary>
        private void ShowPanel( Panel panel ) {
            Panel[] panels = { pnlWelcome, pnlUserData, pnlActivating, pnlActivationKey, pnlLink };
            foreach ( Panel p in panels ) {
                p.Visible = p == panel;
            }


            if ( panel == pnlUserData ) {
                // The serial-key field is offered only when the settings hold no serial key;
                // btnActivate_Click uses the stored key in preference to this field.
                lblSerialKey.Visible = txtSerialKey.Visible = string.IsNullOrEmpty( wrapper.MainModuleSettings.SerialKey );
                CancelButton = btCancelUserData;
            }
            else if ( panel == pnlWelcome ) {
                CancelButton = btCancelWelcome;
            }
            else if ( panel == pnlActivationKey ) {
                CancelButton = btCancelActivationKey;
            }
            else if ( panel == pnlLink ) {
                tbMailSubject.Text = $"Activation of {wrapper.LicenseProtectorSettings.ProductName}";

                // The mail body is built from the current name and e-mail fields, so pnlLink must
                // be shown only after they are filled, as btnActivate_Click does.
                tbMailBody.Text = wrapper.GetMailBodyText( txtName.Text, txtEmail.Text, false );

                CancelButton = btCancelLink;
            }
            else {
                CancelButton = null;
            }

            panel.Visible = true;
        }

        /// <summary>
        /// prepare and check license status
        /// </summary>
        public LPStatusEXE400 PrepareAndCheck() {
            // The caption is set here rather than in the constructor, so it reflects the product
            // name at each call.
            Text = "Activation of " + wrapper.LicenseProtectorSettings.ProductName;

            LPStatusEXE400 status;
            // The captured state decides both the starting panel and the return value. Undefined
            // starts the wizard from the beginning, and any other non-valid state jumps straight
            // to entering an activation key.
            ActivationStateType activationState = (ActivationStateType)wrapper.GetActivationState( out status );
            if ( activationState != ActivationStateType.Valid ) {
                activationMethod = ActivationMethodType.Online;

                rbOnline.Checked = true;

                txtName.Text = string.Empty;

                // The fields are cleared on each call so a reopened dialog does not keep the
                // previous attempt's data.
                txtEmail.Text = txtEmail2.Text = string.Empty;

                ShowPanel( activationState == ActivationStateType.Undefined
                               ? GetStartPanel()
                               : pnlActivationKey );

                // Blocks until a handler calls Close or Hide, or the user cancels.
                ShowDialog();
            }

            wrapper.GetActivationState( out status );
            // Returns the wrapper's status only when the license was already valid before the
            // dialog; otherwise it returns lpStatus as left by the dialog, for example
            // lpLicencePassed after a successful online activation.
            return activationState == ActivationStateType.Valid ? status : lpStatus;
        }

        /// <summary>
        /// Validation runs in order and stops at the first failure: name present, e-mail
        /// well-formed, confirmation matching, serial key present, and serial key belonging to the
        /// main module. Only then are the key, name and e-mail applied to the wrapper, before
        /// branching, so all three activation methods work with the same data.
        /// </summary>
        private void btnActivate_Click( object sender, EventArgs e ) {
            string name = txtName.Text;
            string mail = txtEmail.Text;

            if ( string.IsNullOrEmpty( name ) ) {
                MessageBox.Show( "Please enter your name / company." );
                return;
            }

            if ( string.IsNullOrEmpty( mail ) || !IsValidEmail( mail ) ) {
                MessageBox.Show( "Please enter your correct e-mail address." );
                return;
            }

            if ( mail != txtEmail2.Text ) {
                MessageBox.Show( "The e-mail addresses do not match." );
                return;
            }

            // A serial key stored in the settings takes precedence over the text box, which is
            // hidden in that case.
            string serialKey = string.IsNullOrEmpty( wrapper.MainModuleSettings.SerialKey ) ? txtSerialKey.Text : wrapper.MainModuleSettings.SerialKey;

            if ( string.IsNullOrEmpty( serialKey ) ) {
                MessageBox.Show( "Please enter a valid serial key!" );
                return;
            }

            // Rejects keys issued for a different module by comparing the module encoded in the
            // key with the main module id.
            if ( wrapper.GetKeyModule( serialKey ) != wrapper.GetMainModuleId() ) {
                MessageBox.Show( $"The serial key is not for a {wrapper.GetModuleName()}!" );
                return;
            }

            wrapper.ApplySerialKey( serialKey );

            wrapper.ApplyNameMail( name, mail );

            switch ( activationMethod ) {
                case ActivationMethodType.Online:

                    lblActivating.Text = $"Activating {wrapper.LicenseProtectorSettings.ProductName} ...";
                    ShowPanel( pnlActivating );

                    registerWorker.RunWorkerAsync();
                    break;

                case ActivationMethodType.Email:
                    lblActivating.Text = "Opening e-mail client ...";
                    ShowPanel( pnlActivating );

                    emailWorker.RunWorkerAsync();
                    break;

                case ActivationMethodType.Link:
                    ShowPanel( pnlLink );
                    break;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Result is true on success, or a string holding the service's
        /// message or the exception text when the call fails.
        /// </summary>
        private void RegisterWorkerDoWork( object sender, DoWorkEventArgs args ) {
            try {
                string message;
                args.Result = wrapper.WebServiceRegister( txtName.Text, txtEmail.Text, out message );

                if ( !(bool)args.Result ) {
                    args.Result = message;
                }
            }
            catch ( Exception ex ) {
                args.Result = ex.Message + Environment.NewLine + Environment.NewLine +
                              "If you are using a proxy server, please use e-mail activation instead.";
            }
        }

        private void RegisterWorkerCompleted( object sender, RunWorkerCompletedEventArgs args ) {
            // Only a successful call leaves a bool in Result, because a false result is replaced
            // by the message string.
            if ( args.Result is bool ) {
                lpStatus = LPStatusEXE400.lpLicencePassed;
                // Hiding the modal form ends ShowDialog in PrepareAndCheck, which then returns
                // lpLicencePassed.
                Hide();
            }
            else {
                ShowPanel( pnlUserData );

                // The applied serial key is removed again, so the next Activate click reapplies
                // whichever key is entered then.
                wrapper.RemoveSerialKey();

                // ReSharper disable once PossibleNullReferenceException
                if ( args.Result.ToString().Trim() == "EntryKey is a required field!" ) {
                    MessageBox.Show( "Please enter a valid serial key!" );

                    lpStatus = LPStatusEXE400.lpKeyNotReadable;
                }
                else {
                    MessageBox.Show( $"Activation failed.{Environment.NewLine}Error: {args.Result}" );
                    lpStatus = LPStatusEXE400.lpKeyAlreadyUsed;
                }
            }
        }

        private void EmailWorkerDoWork( object sender, DoWorkEventArgs args ) {
            // Any exception thrown while starting the mail client is caught by the
            // BackgroundWorker and arrives in EmailWorkerCompleted as args.Error.
            Process.Start( wrapper.GetMailUrl( txtName.Text, txtEmail.Text ) );
        }

        private void EmailWorkerCompleted( object sender, RunWorkerCompletedEventArgs args ) {
            if ( args.Error != null ) {
                MessageBox.Show( $"The e-mail client could not be opened.{Environment.NewLine}Error: {args.Error.Message}" );
                ShowPanel( pnlUserData );
            }
            else {
                // After the mail client opens, the user waits for the reply and enters the
                // activation key on the next panel.
                ShowPanel( pnlActivationKey );
            }
        }


        /// <summary>
        /// If no radio button is checked, activationMethod keeps its earlier value.
        /// </summary>
        private void btnMethodNext_Click( object sender, EventArgs e ) {
            if ( rbOnline.Checked ) {
                activationMethod = ActivationMethodType.Online;
            }
            else if ( rbEmail.Checked ) {
                activationMethod = ActivationMethodType.Email;
            }
            else if ( rbLink.Checked ) {
                activationMethod = ActivationMethodType.Link;
            }

            ShowPanel( pnlUserData );
        }

        private void btnUserDataBack_Click( object sender, EventArgs e ) {
            ShowPanel( pnlWelcome );
        }

        private void btnApplyActivationKey_Click( object sender, EventArgs e ) {
            lpStatus = wrapper.ApplyActivationKey( txtUnlockKey.Text, false );

            // lpStatus keeps ApplyActivationKey's status. On failure that status is returned once
            // the dialog closes.
            if ( (ActivationStateType)wrapper.GetActivationState( out LPStatusEXE400 state ) == ActivationStateType.Valid ) {
                lpStatus = LPStatusEXE400.lpLicencePassed;
                // Close ends the modal loop with lpStatus set to passed, so PrepareAndCheck
                // reports success.
                Close();
            }
            else {
                MessageBox.Show(
                    "The activation key cannot be applied. This is not a valid key for this product."
                );
            }
        }

        private void btnActivateAgain_Click( object sender, EventArgs e ) {
            // Discards the applied serial key so the whole flow can restart with new data.
            wrapper.RemoveSerialKey();
            ShowPanel( GetStartPanel() );
        }

        private void btCopyMailToCopy_Click( object sender, EventArgs e ) {
            Clipboard.SetText( tbMailTo.Text );
        }

        private void btCopyMailSubject_Click( object sender, EventArgs e ) {
            Clipboard.SetText( tbMailSubject.Text );
        }

        private void btCopyMailBody_Click( object sender, EventArgs e ) {
            Clipboard.SetText( tbMailBody.Text );
        }

        private void btn_Cancel_Click( object sender, EventArgs e ) {
            Close();
        }

        private void btNext_Click( object sender, EventArgs e ) {
            ShowPanel( pnlActivationKey );
        }

        private void btBack_Click( object sender, EventArgs e ) {
            ShowPanel( pnlUserData );
        }

        private void lbHelpLink_MouseUp( object sender, MouseEventArgs e ) {
            switch ( e.Button ) {
                case MouseButtons.Right:
                    // A right click copies the address instead of opening it.
                    Clipboard.SetText( HELP_LINK );
                    break;

                case MouseButtons.Left:
                    try {
                        // Failures to launch a handler for the link are swallowed, so the dialog
                        // stays usable when no browser is available.
                        Process.Start( HELP_LINK );
                    }
                    catch ( Exception ) {
                    }
                    break;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Controls initialization

        /// <summary>
        /// Every panel is placed at the same location and size, so they stack in one area and
        /// ShowPanel decides which one is seen. The texts of lblModuleName, lblActivating,
        /// lbHelpLink, tbMailSubject, tbMailBody and the form caption are overwritten at runtime.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager( typeof( FormActivate ) );
            this.pnlUserData = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.btCancelUserData = new System.Windows.Forms.Button();
            this.txtSerialKey = new System.Windows.Forms.TextBox();
            this.lblSerialKey = new System.Windows.Forms.Label();
            this.btnUserDataBack = new System.Windows.Forms.Button();
            this.txtEmail2 = new System.Windows.Forms.TextBox();
            this.lblEmail2 = new System.Windows.Forms.Label();
            this.btnActivate = new System.Windows.Forms.Button();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlWelcome = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbLink = new System.Windows.Forms.RadioButton();
            this.btCancelWelcome = new System.Windows.Forms.Button();
            this.btnMethodNext = new System.Windows.Forms.Button();
            this.lblEmail3 = new System.Windows.Forms.Label();
            this.lblOnline = new System.Windows.Forms.Label();
            this.rbEmail = new System.Windows.Forms.RadioButton();
            this.rbOnline = new System.Windows.Forms.RadioButton();
            this.lblModuleName = new System.Windows.Forms.Label();
            this.pnlActivating = new System.Windows.Forms.Panel();
            this.lblActivating = new System.Windows.Forms.Label();
            this.progressActivate = new System.Windows.Forms.ProgressBar();
            this.pnlActivationKey = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.btCancelActivationKey = new System.Windows.Forms.Button();
            this.lblEmailInfo = new System.Windows.Forms.Label();
            this.btnActivateAgain = new System.Windows.Forms.Button();
            this.btnApplyActivationKey = new System.Windows.Forms.Button();
            this.txtUnlockKey = new System.Windows.Forms.TextBox();
            this.lblApplyActivationKey = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pnlLink = new System.Windows.Forms.Panel();
            this.lbHelp = new System.Windows.Forms.Label();
            this.lbHelpLink = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btCopyMailBody = new System.Windows.Forms.Button();
            this.tbMailBody = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btCopyMailSubject = new System.Windows.Forms.Button();
            this.tbMailSubject = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btCancelLink = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.btBack = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btCopyMailTo = new System.Windows.Forms.Button();
            this.tbMailTo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlUserData.SuspendLayout();
            this.pnlWelcome.SuspendLayout();
            this.pnlActivating.SuspendLayout();
            this.pnlActivationKey.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.picLogo ) ).BeginInit();
            this.pnlLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserData
            // 
            this.pnlUserData.Controls.Add( this.label10 );
            this.pnlUserData.Controls.Add( this.btCancelUserData );
            this.pnlUserData.Controls.Add( this.txtSerialKey );
            this.pnlUserData.Controls.Add( this.lblSerialKey );
            this.pnlUserData.Controls.Add( this.btnUserDataBack );
            this.pnlUserData.Controls.Add( this.txtEmail2 );
            this.pnlUserData.Controls.Add( this.lblEmail2 );
            this.pnlUserData.Controls.Add( this.btnActivate );
            this.pnlUserData.Controls.Add( this.txtEmail );
            this.pnlUserData.Controls.Add( this.lblEmail );
            this.pnlUserData.Controls.Add( this.txtName );
            this.pnlUserData.Controls.Add( this.lblName );
            this.pnlUserData.Location = new System.Drawing.Point( 12, 148 );
            this.pnlUserData.Name = "pnlUserData";
            this.pnlUserData.Size = new System.Drawing.Size( 723, 369 );
            this.pnlUserData.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label10.Location = new System.Drawing.Point( 27, 24 );
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size( 229, 24 );
            this.label10.TabIndex = 18;
            this.label10.Text = "Registration information";
            // 
            // btCancelUserData
            // 
            this.btCancelUserData.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCancelUserData.Location = new System.Drawing.Point( 28, 312 );
            this.btCancelUserData.Name = "btCancelUserData";
            this.btCancelUserData.Size = new System.Drawing.Size( 175, 35 );
            this.btCancelUserData.TabIndex = 17;
            this.btCancelUserData.Text = "Cancel";
            this.btCancelUserData.UseVisualStyleBackColor = true;
            this.btCancelUserData.Click += new System.EventHandler( this.btn_Cancel_Click );
            // 
            // txtSerialKey
            // 
            this.txtSerialKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.txtSerialKey.Location = new System.Drawing.Point( 28, 240 );
            this.txtSerialKey.Name = "txtSerialKey";
            this.txtSerialKey.Size = new System.Drawing.Size( 662, 21 );
            this.txtSerialKey.TabIndex = 12;
            // 
            // lblSerialKey
            // 
            this.lblSerialKey.AutoSize = true;
            this.lblSerialKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblSerialKey.Location = new System.Drawing.Point( 28, 220 );
            this.lblSerialKey.Name = "lblSerialKey";
            this.lblSerialKey.Size = new System.Drawing.Size( 60, 15 );
            this.lblSerialKey.TabIndex = 16;
            this.lblSerialKey.Text = "Serial key";
            // 
            // btnUserDataBack
            // 
            this.btnUserDataBack.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btnUserDataBack.Location = new System.Drawing.Point( 274, 313 );
            this.btnUserDataBack.Name = "btnUserDataBack";
            this.btnUserDataBack.Size = new System.Drawing.Size( 175, 35 );
            this.btnUserDataBack.TabIndex = 14;
            this.btnUserDataBack.Text = "Back";
            this.btnUserDataBack.UseVisualStyleBackColor = true;
            this.btnUserDataBack.Click += new System.EventHandler( this.btnUserDataBack_Click );
            // 
            // txtEmail2
            // 
            this.txtEmail2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.txtEmail2.Location = new System.Drawing.Point( 28, 190 );
            this.txtEmail2.Name = "txtEmail2";
            this.txtEmail2.Size = new System.Drawing.Size( 662, 21 );
            this.txtEmail2.TabIndex = 11;
            // 
            // lblEmail2
            // 
            this.lblEmail2.AutoSize = true;
            this.lblEmail2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblEmail2.Location = new System.Drawing.Point( 28, 170 );
            this.lblEmail2.Name = "lblEmail2";
            this.lblEmail2.Size = new System.Drawing.Size( 147, 15 );
            this.lblEmail2.TabIndex = 12;
            this.lblEmail2.Text = "Verify your e-mail address";
            // 
            // btnActivate
            // 
            this.btnActivate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.btnActivate.Location = new System.Drawing.Point( 516, 313 );
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size( 175, 35 );
            this.btnActivate.TabIndex = 13;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler( this.btnActivate_Click );
            // 
            // txtEmail
            // 
            this.txtEmail.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.txtEmail.Location = new System.Drawing.Point( 28, 140 );
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size( 662, 21 );
            this.txtEmail.TabIndex = 10;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblEmail.Location = new System.Drawing.Point( 28, 120 );
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size( 147, 15 );
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "Enter your e-mail address";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.txtName.Location = new System.Drawing.Point( 28, 90 );
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size( 661, 21 );
            this.txtName.TabIndex = 8;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblName.Location = new System.Drawing.Point( 28, 70 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 130, 15 );
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Enter name / company";
            // 
            // pnlWelcome
            // 
            this.pnlWelcome.Controls.Add( this.label4 );
            this.pnlWelcome.Controls.Add( this.label1 );
            this.pnlWelcome.Controls.Add( this.rbLink );
            this.pnlWelcome.Controls.Add( this.btCancelWelcome );
            this.pnlWelcome.Controls.Add( this.btnMethodNext );
            this.pnlWelcome.Controls.Add( this.lblEmail3 );
            this.pnlWelcome.Controls.Add( this.lblOnline );
            this.pnlWelcome.Controls.Add( this.rbEmail );
            this.pnlWelcome.Controls.Add( this.rbOnline );
            this.pnlWelcome.Controls.Add( this.lblModuleName );
            this.pnlWelcome.Location = new System.Drawing.Point( 12, 148 );
            this.pnlWelcome.Name = "pnlWelcome";
            this.pnlWelcome.Size = new System.Drawing.Size( 723, 369 );
            this.pnlWelcome.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label4.Location = new System.Drawing.Point( 27, 24 );
            this.label4.MaximumSize = new System.Drawing.Size( 513, 0 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 270, 24 );
            this.label4.TabIndex = 16;
            this.label4.Text = "How do you want to activate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label1.Location = new System.Drawing.Point( 88, 250 );
            this.label1.MaximumSize = new System.Drawing.Size( 583, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 550, 15 );
            this.label1.TabIndex = 15;
            this.label1.Text = "Use this option if this computer doesn\'t have access to the Internet and has no e-" +
    "mail client installed.";
            // 
            // rbLink
            // 
            this.rbLink.AutoSize = true;
            this.rbLink.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.rbLink.Location = new System.Drawing.Point( 91, 220 );
            this.rbLink.Name = "rbLink";
            this.rbLink.Size = new System.Drawing.Size( 90, 28 );
            this.rbLink.TabIndex = 14;
            this.rbLink.Text = "Manual";
            this.rbLink.UseVisualStyleBackColor = true;
            // 
            // btCancelWelcome
            // 
            this.btCancelWelcome.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelWelcome.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCancelWelcome.Location = new System.Drawing.Point( 28, 312 );
            this.btCancelWelcome.Name = "btCancelWelcome";
            this.btCancelWelcome.Size = new System.Drawing.Size( 175, 35 );
            this.btCancelWelcome.TabIndex = 13;
            this.btCancelWelcome.Text = "Cancel";
            this.btCancelWelcome.UseVisualStyleBackColor = true;
            this.btCancelWelcome.Click += new System.EventHandler( this.btn_Cancel_Click );
            // 
            // btnMethodNext
            // 
            this.btnMethodNext.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.btnMethodNext.Location = new System.Drawing.Point( 516, 313 );
            this.btnMethodNext.Name = "btnMethodNext";
            this.btnMethodNext.Size = new System.Drawing.Size( 175, 35 );
            this.btnMethodNext.TabIndex = 7;
            this.btnMethodNext.Text = "Next";
            this.btnMethodNext.UseVisualStyleBackColor = true;
            this.btnMethodNext.Click += new System.EventHandler( this.btnMethodNext_Click );
            // 
            // lblEmail3
            // 
            this.lblEmail3.AutoSize = true;
            this.lblEmail3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblEmail3.Location = new System.Drawing.Point( 88, 190 );
            this.lblEmail3.Name = "lblEmail3";
            this.lblEmail3.Size = new System.Drawing.Size( 186, 15 );
            this.lblEmail3.TabIndex = 6;
            this.lblEmail3.Text = "An e-mail application is required.";
            // 
            // lblOnline
            // 
            this.lblOnline.AutoSize = true;
            this.lblOnline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblOnline.Location = new System.Drawing.Point( 88, 130 );
            this.lblOnline.Name = "lblOnline";
            this.lblOnline.Size = new System.Drawing.Size( 476, 15 );
            this.lblOnline.TabIndex = 5;
            this.lblOnline.Text = "An Internet connection is required. (Proxy server with authentication are not supp" +
    "orted.)";
            // 
            // rbEmail
            // 
            this.rbEmail.AutoSize = true;
            this.rbEmail.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.rbEmail.Location = new System.Drawing.Point( 91, 160 );
            this.rbEmail.Name = "rbEmail";
            this.rbEmail.Size = new System.Drawing.Size( 81, 28 );
            this.rbEmail.TabIndex = 4;
            this.rbEmail.Text = "E-Mail";
            this.rbEmail.UseVisualStyleBackColor = true;
            // 
            // rbOnline
            // 
            this.rbOnline.AutoSize = true;
            this.rbOnline.Checked = true;
            this.rbOnline.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.rbOnline.Location = new System.Drawing.Point( 91, 100 );
            this.rbOnline.Name = "rbOnline";
            this.rbOnline.Size = new System.Drawing.Size( 84, 28 );
            this.rbOnline.TabIndex = 3;
            this.rbOnline.TabStop = true;
            this.rbOnline.Text = "Online";
            this.rbOnline.UseVisualStyleBackColor = true;
            // 
            // lblModuleName
            // 
            this.lblModuleName.AutoSize = true;
            this.lblModuleName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblModuleName.Location = new System.Drawing.Point( 27, 51 );
            this.lblModuleName.MaximumSize = new System.Drawing.Size( 513, 0 );
            this.lblModuleName.Name = "lblModuleName";
            this.lblModuleName.Size = new System.Drawing.Size( 394, 24 );
            this.lblModuleName.TabIndex = 2;
            this.lblModuleName.Text = "License Protected Product - Trial Version";
            // 
            // pnlActivating
            // 
            this.pnlActivating.Controls.Add( this.lblActivating );
            this.pnlActivating.Controls.Add( this.progressActivate );
            this.pnlActivating.Location = new System.Drawing.Point( 12, 148 );
            this.pnlActivating.Name = "pnlActivating";
            this.pnlActivating.Size = new System.Drawing.Size( 723, 369 );
            this.pnlActivating.TabIndex = 9;
            // 
            // lblActivating
            // 
            this.lblActivating.AutoSize = true;
            this.lblActivating.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblActivating.Location = new System.Drawing.Point( 27, 24 );
            this.lblActivating.Name = "lblActivating";
            this.lblActivating.Size = new System.Drawing.Size( 139, 24 );
            this.lblActivating.TabIndex = 1;
            this.lblActivating.Text = "Activating X...";
            // 
            // progressActivate
            // 
            this.progressActivate.Location = new System.Drawing.Point( 28, 159 );
            this.progressActivate.MarqueeAnimationSpeed = 30;
            this.progressActivate.Name = "progressActivate";
            this.progressActivate.Size = new System.Drawing.Size( 663, 40 );
            this.progressActivate.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressActivate.TabIndex = 0;
            this.progressActivate.UseWaitCursor = true;
            // 
            // pnlActivationKey
            // 
            this.pnlActivationKey.Controls.Add( this.label5 );
            this.pnlActivationKey.Controls.Add( this.btCancelActivationKey );
            this.pnlActivationKey.Controls.Add( this.lblEmailInfo );
            this.pnlActivationKey.Controls.Add( this.btnActivateAgain );
            this.pnlActivationKey.Controls.Add( this.btnApplyActivationKey );
            this.pnlActivationKey.Controls.Add( this.txtUnlockKey );
            this.pnlActivationKey.Controls.Add( this.lblApplyActivationKey );
            this.pnlActivationKey.Location = new System.Drawing.Point( 12, 148 );
            this.pnlActivationKey.Name = "pnlActivationKey";
            this.pnlActivationKey.Size = new System.Drawing.Size( 723, 369 );
            this.pnlActivationKey.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label5.Location = new System.Drawing.Point( 28, 211 );
            this.label5.MaximumSize = new System.Drawing.Size( 490, 0 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 82, 15 );
            this.label5.TabIndex = 15;
            this.label5.Text = "Activation key:";
            // 
            // btCancelActivationKey
            // 
            this.btCancelActivationKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCancelActivationKey.Location = new System.Drawing.Point( 28, 312 );
            this.btCancelActivationKey.Name = "btCancelActivationKey";
            this.btCancelActivationKey.Size = new System.Drawing.Size( 175, 35 );
            this.btCancelActivationKey.TabIndex = 14;
            this.btCancelActivationKey.Text = "Cancel";
            this.btCancelActivationKey.UseVisualStyleBackColor = true;
            this.btCancelActivationKey.Click += new System.EventHandler( this.btn_Cancel_Click );
            // 
            // lblEmailInfo
            // 
            this.lblEmailInfo.AutoSize = true;
            this.lblEmailInfo.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lblEmailInfo.Location = new System.Drawing.Point( 28, 71 );
            this.lblEmailInfo.MaximumSize = new System.Drawing.Size( 677, 0 );
            this.lblEmailInfo.Name = "lblEmailInfo";
            this.lblEmailInfo.Size = new System.Drawing.Size( 661, 75 );
            this.lblEmailInfo.TabIndex = 5;
            this.lblEmailInfo.Text = resources.GetString( "lblEmailInfo.Text" );
            // 
            // btnActivateAgain
            // 
            this.btnActivateAgain.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btnActivateAgain.Location = new System.Drawing.Point( 274, 313 );
            this.btnActivateAgain.Name = "btnActivateAgain";
            this.btnActivateAgain.Size = new System.Drawing.Size( 175, 35 );
            this.btnActivateAgain.TabIndex = 4;
            this.btnActivateAgain.Text = "Activate again";
            this.btnActivateAgain.UseVisualStyleBackColor = true;
            this.btnActivateAgain.Click += new System.EventHandler( this.btnActivateAgain_Click );
            // 
            // btnApplyActivationKey
            // 
            this.btnApplyActivationKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.btnApplyActivationKey.Location = new System.Drawing.Point( 516, 312 );
            this.btnApplyActivationKey.Name = "btnApplyActivationKey";
            this.btnApplyActivationKey.Size = new System.Drawing.Size( 175, 35 );
            this.btnApplyActivationKey.TabIndex = 3;
            this.btnApplyActivationKey.Text = "Apply activation key";
            this.btnApplyActivationKey.UseVisualStyleBackColor = true;
            this.btnApplyActivationKey.Click += new System.EventHandler( this.btnApplyActivationKey_Click );
            // 
            // txtUnlockKey
            // 
            this.txtUnlockKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.txtUnlockKey.Location = new System.Drawing.Point( 137, 208 );
            this.txtUnlockKey.Name = "txtUnlockKey";
            this.txtUnlockKey.Size = new System.Drawing.Size( 553, 21 );
            this.txtUnlockKey.TabIndex = 2;
            // 
            // lblApplyActivationKey
            // 
            this.lblApplyActivationKey.AutoSize = true;
            this.lblApplyActivationKey.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblApplyActivationKey.Location = new System.Drawing.Point( 27, 24 );
            this.lblApplyActivationKey.Name = "lblApplyActivationKey";
            this.lblApplyActivationKey.Size = new System.Drawing.Size( 194, 24 );
            this.lblApplyActivationKey.TabIndex = 0;
            this.lblApplyActivationKey.Text = "Apply activation key";
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point( 12, 2 );
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size( 723, 138 );
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 11;
            this.picLogo.TabStop = false;
            // 
            // pnlLink
            // 
            this.pnlLink.Controls.Add( this.lbHelp );
            this.pnlLink.Controls.Add( this.lbHelpLink );
            this.pnlLink.Controls.Add( this.label9 );
            this.pnlLink.Controls.Add( this.label8 );
            this.pnlLink.Controls.Add( this.btCopyMailBody );
            this.pnlLink.Controls.Add( this.tbMailBody );
            this.pnlLink.Controls.Add( this.label7 );
            this.pnlLink.Controls.Add( this.btCopyMailSubject );
            this.pnlLink.Controls.Add( this.tbMailSubject );
            this.pnlLink.Controls.Add( this.label6 );
            this.pnlLink.Controls.Add( this.btCancelLink );
            this.pnlLink.Controls.Add( this.btNext );
            this.pnlLink.Controls.Add( this.btBack );
            this.pnlLink.Controls.Add( this.label3 );
            this.pnlLink.Controls.Add( this.btCopyMailTo );
            this.pnlLink.Controls.Add( this.tbMailTo );
            this.pnlLink.Controls.Add( this.label2 );
            this.pnlLink.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.pnlLink.Location = new System.Drawing.Point( 12, 148 );
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size( 723, 369 );
            this.pnlLink.TabIndex = 10;
            // 
            // lbHelp
            // 
            this.lbHelp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lbHelp.AutoSize = true;
            this.lbHelp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lbHelp.Location = new System.Drawing.Point( 28, 272 );
            this.lbHelp.MaximumSize = new System.Drawing.Size( 642, 0 );
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size( 141, 15 );
            this.lbHelp.TabIndex = 25;
            this.lbHelp.Text = "Find more information at";
            // 
            // lbHelpLink
            // 
            this.lbHelpLink.AutoSize = true;
            this.lbHelpLink.Location = new System.Drawing.Point( 177, 272 );
            this.lbHelpLink.Name = "lbHelpLink";
            this.lbHelpLink.Size = new System.Drawing.Size( 169, 15 );
            this.lbHelpLink.TabIndex = 24;
            this.lbHelpLink.TabStop = true;
            this.lbHelpLink.Text = "see FormActivate.HELP_LINK";
            this.lbHelpLink.MouseUp += new System.Windows.Forms.MouseEventHandler( this.lbHelpLink_MouseUp );
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 28, 224 );
            this.label9.MaximumSize = new System.Drawing.Size( 677, 0 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 648, 30 );
            this.label9.TabIndex = 23;
            this.label9.Text = "The reply e-mail will contain the activation key. Enter the key in the next dialog" +
    " in the activation key box and activate the software.";
            // 
            // label8
            // 
            this.label8.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label8.Location = new System.Drawing.Point( 28, 184 );
            this.label8.MaximumSize = new System.Drawing.Size( 642, 0 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 37, 15 );
            this.label8.TabIndex = 22;
            this.label8.Text = "Body:";
            // 
            // btCopyMailBody
            // 
            this.btCopyMailBody.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCopyMailBody.Location = new System.Drawing.Point( 516, 174 );
            this.btCopyMailBody.Name = "btCopyMailBody";
            this.btCopyMailBody.Size = new System.Drawing.Size( 175, 35 );
            this.btCopyMailBody.TabIndex = 21;
            this.btCopyMailBody.Text = "Copy to clipboard";
            this.btCopyMailBody.UseVisualStyleBackColor = true;
            this.btCopyMailBody.Click += new System.EventHandler( this.btCopyMailBody_Click );
            // 
            // tbMailBody
            // 
            this.tbMailBody.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.tbMailBody.Location = new System.Drawing.Point( 105, 181 );
            this.tbMailBody.Name = "tbMailBody";
            this.tbMailBody.ReadOnly = true;
            this.tbMailBody.Size = new System.Drawing.Size( 403, 21 );
            this.tbMailBody.TabIndex = 20;
            this.tbMailBody.Text = "this is the message body";
            // 
            // label7
            // 
            this.label7.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label7.Location = new System.Drawing.Point( 28, 142 );
            this.label7.MaximumSize = new System.Drawing.Size( 642, 0 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 51, 15 );
            this.label7.TabIndex = 19;
            this.label7.Text = "Subject:";
            // 
            // btCopyMailSubject
            // 
            this.btCopyMailSubject.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCopyMailSubject.Location = new System.Drawing.Point( 516, 132 );
            this.btCopyMailSubject.Name = "btCopyMailSubject";
            this.btCopyMailSubject.Size = new System.Drawing.Size( 175, 35 );
            this.btCopyMailSubject.TabIndex = 18;
            this.btCopyMailSubject.Text = "Copy to clipboard";
            this.btCopyMailSubject.UseVisualStyleBackColor = true;
            this.btCopyMailSubject.Click += new System.EventHandler( this.btCopyMailSubject_Click );
            // 
            // tbMailSubject
            // 
            this.tbMailSubject.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.tbMailSubject.Location = new System.Drawing.Point( 105, 139 );
            this.tbMailSubject.Name = "tbMailSubject";
            this.tbMailSubject.ReadOnly = true;
            this.tbMailSubject.Size = new System.Drawing.Size( 403, 21 );
            this.tbMailSubject.TabIndex = 17;
            this.tbMailSubject.Text = "Activate Product";
            // 
            // label6
            // 
            this.label6.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label6.Location = new System.Drawing.Point( 28, 100 );
            this.label6.MaximumSize = new System.Drawing.Size( 642, 0 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 24, 15 );
            this.label6.TabIndex = 16;
            this.label6.Text = "To:";
            // 
            // btCancelLink
            // 
            this.btCancelLink.Location = new System.Drawing.Point( 28, 313 );
            this.btCancelLink.Name = "btCancelLink";
            this.btCancelLink.Size = new System.Drawing.Size( 175, 35 );
            this.btCancelLink.TabIndex = 5;
            this.btCancelLink.Text = "Cancel";
            this.btCancelLink.UseVisualStyleBackColor = true;
            // 
            // btNext
            // 
            this.btNext.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold );
            this.btNext.Location = new System.Drawing.Point( 516, 312 );
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size( 175, 35 );
            this.btNext.TabIndex = 3;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler( this.btNext_Click );
            // 
            // btBack
            // 
            this.btBack.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btBack.Location = new System.Drawing.Point( 274, 313 );
            this.btBack.Name = "btBack";
            this.btBack.Size = new System.Drawing.Size( 175, 35 );
            this.btBack.TabIndex = 4;
            this.btBack.Text = "Back";
            this.btBack.UseVisualStyleBackColor = true;
            this.btBack.Click += new System.EventHandler( this.btBack_Click );
            // 
            // label3
            // 
            this.label3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.label3.Location = new System.Drawing.Point( 28, 56 );
            this.label3.MaximumSize = new System.Drawing.Size( 677, 0 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 557, 15 );
            this.label3.TabIndex = 15;
            this.label3.Text = "Please send an e-mail with the information provided below from a computer with int" +
    "ernet connection. ";
            // 
            // btCopyMailTo
            // 
            this.btCopyMailTo.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.btCopyMailTo.Location = new System.Drawing.Point( 516, 90 );
            this.btCopyMailTo.Name = "btCopyMailTo";
            this.btCopyMailTo.Size = new System.Drawing.Size( 175, 35 );
            this.btCopyMailTo.TabIndex = 2;
            this.btCopyMailTo.Text = "Copy to clipboard";
            this.btCopyMailTo.UseVisualStyleBackColor = true;
            this.btCopyMailTo.Click += new System.EventHandler( this.btCopyMailToCopy_Click );
            // 
            // tbMailTo
            // 
            this.tbMailTo.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.tbMailTo.Location = new System.Drawing.Point( 105, 97 );
            this.tbMailTo.Name = "tbMailTo";
            this.tbMailTo.ReadOnly = true;
            this.tbMailTo.Size = new System.Drawing.Size( 403, 21 );
            this.tbMailTo.TabIndex = 1;
            this.tbMailTo.Text = "license@vendor.example";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold );
            this.label2.Location = new System.Drawing.Point( 27, 24 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 171, 24 );
            this.label2.TabIndex = 1;
            this.label2.Text = "Manual activation";
            // 
            // FormActivate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 15F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 748, 522 );
            this.Controls.Add( this.picLogo );
            this.Controls.Add( this.pnlUserData );
            this.Controls.Add( this.pnlLink );
            this.Controls.Add( this.pnlActivationKey );
            this.Controls.Add( this.pnlWelcome );
            this.Controls.Add( this.pnlActivating );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActivate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Activation of X";
            this.pnlUserData.ResumeLayout( false );
            this.pnlUserData.PerformLayout();
            this.pnlWelcome.ResumeLayout( false );
            this.pnlWelcome.PerformLayout();
            this.pnlActivating.ResumeLayout( false );
            this.pnlActivating.PerformLayout();
            this.pnlActivationKey.ResumeLayout( false );
            this.pnlActivationKey.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.picLogo ) ).EndInit();
            this.pnlLink.ResumeLayout( false );
            this.pnlLink.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion
    }
}
