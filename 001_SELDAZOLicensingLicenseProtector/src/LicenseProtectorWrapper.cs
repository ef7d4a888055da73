namespace SELDAZO.Licensing.LicenseProtectorWrapper
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Reflection;
	using System.Windows.Forms;

	using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseActivation;
	using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo;
	using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection;

	using LicProtector;

	using NLog;

    /// <summary>
    /// LicenseProtectorWrapper
    /// </summary>
    public class LicenseProtectorWrapper : ILicenseProtectorWrapper, IDisposable
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets the message box caption.
        /// </summary>
        /// <value>
        /// The message box caption.
        /// </value>
        private string MessageBoxCaption => "Licensing - " + this.LicenseProtectorSettings.ProductName;

        /// <summary>
        /// The module settings
        /// </summary>
        private readonly Dictionary<LicenseFileSettings.LicenseFileLocationType, ModuleSettings> moduleSettings;

        /// <summary>
        /// The read key
        /// </summary>
        private readonly string readKey;

        /// <summary>
        /// Gets the last error message.
        /// </summary>
        /// <value>
        /// The last error message.
        /// </value>
        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show restart message].
        /// Default is off.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show restart message]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowRestartMessage
        {
            // Read only inside this class. It decides whether ShowSelectLicense shows the restart
            // message, and it is the hastoRestart flag of the public ActivateProduct.
            private get; 

            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show help links].
        /// Default is off.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show help links]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowHelpLinks { 
            // Read only when ActivateLicense passes it on to FormActivate.
            private get; 
            
            set;
        }

        /// <summary>
        /// The available license types
        /// </summary>
        private readonly LicenseType availableLicenseTypes;

        /// <summary>
        /// The product activation finished event handler
        /// </summary>
        public event EventHandler<ProductActivationEventArgs> ProductActivationFinished;
        
        /// <summary>
        /// License Protector
        /// </summary>
        private LicProtectorEXE400 licenseProtector;

        /// <summary>
        /// The prepare status
        /// </summary>
        private LPStatusEXE400 prepareStatus = LPStatusEXE400.lpUserCancel;

        /// <summary>
        /// Whether this instance has initialized
        /// </summary>
        private bool initialized;

        /// <summary>
        /// License File Path
        /// </summary>
        private string licenseFilePath = string.Empty;

        /// <summary>
        /// The license file settings
        /// </summary>
        private LicenseFileSettings licenseFileSettings;

        /// <summary>
        /// Set Product Name for Restart dialog when license is not activated
        /// </summary>
        public string ProductNameForRestart
        {
            // Stored on the shared settings object, not on this wrapper. Initialize sets it first,
            // so a value assigned later replaces that one.
            set
            {
                this.LicenseProtectorSettings.ProductNameForRestart = value;
            }
        }

        /// <summary>
        /// Gets the product status.
        /// </summary>
        /// <value>
        /// The target status.
        /// </value>
        public LPStatusEXE400 PrepareStatus
        {
            get
            {
                return this.prepareStatus;
            }
        }

        /// <summary>
        /// Gets the license file path.
        /// </summary>
        /// <value>
        /// The license file path.
        /// </value>
        public string LicenseFilePath
        {
            get
            {
                // The Shared License Manager constructor never sets licenseFileSettings, so for it
                // this always returns the path that was passed in.
                if (this.licenseFileSettings != null && this.licenseFileSettings.LocationType == LicenseFileSettings.LicenseFileLocationType.Network)
                {
                    return this.licenseFileSettings.NetworkFilePath;
                }

                return this.licenseFilePath;
            }
        }

        /// <summary>
        /// Gets or sets the licensing settings.
        /// </summary>
        /// <value>
        /// The target settings.
        /// </value>
        public LicenseProtectorSettings LicenseProtectorSettings { get; private set; }

        /// <summary>
        /// Gets the main module settings.
        /// </summary>
        /// <value>
        /// The target settings.
        /// </value>
        public ModuleSettings MainModuleSettings
        {
            get
            {
                // Only the Shared License Manager constructor leaves licenseFileSettings null. Its
                // single entry is Network/FLOAT, so the first entry is that one.
                if (this.licenseFileSettings == null)
                {
                    return this.moduleSettings.FirstOrDefault().Value;
                }

                // Throws KeyNotFoundException when the location type has no entry. In Freeware
                // mode only Trial is registered.
                return this.moduleSettings[this.licenseFileSettings.LocationType];
            }
        }

        /// <summary>
        /// To reduce subsequent calls to licenseProtector.MainModuleID.
        /// </summary>
        /// <returns>MainModuleID</returns>
        public string GetMainModuleId()
        {
            try
            {
                // The id is only read after a successful Prepare. QuitLicense resets
                // PrepareStatus, so reads stop after disposal.
                if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
                {
                    return this.licenseProtector.MainModuleID;
                }
            }
            catch (Exception ex)
            {
                LicenseProtectorWrapper.logger.ErrorException("Error reading MainModuleID.", ex);
            }

            // Returned both before a successful Prepare and when the read throws. It is the same
            // text Prepare tests for when it falls back to NetworkModuleId.
            return "UNKNOWN";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseProtectorWrapper" /> class.
        /// </summary>
        /// <param name="readKey">The read key.</param>
        /// <param name="licenseProtectorSettings">The license protector settings.</param>
        /// <param name="trialSerialKey">The Trial Serial Key.</param>
        public LicenseProtectorWrapper(string readKey, LicenseProtectorSettings licenseProtectorSettings, string trialSerialKey)
            : this(readKey, licenseProtectorSettings, trialSerialKey, LicenseType.Full | LicenseType.Trial | LicenseType.Shared)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseProtectorWrapper" /> class.
        /// </summary>
        /// <param name="readKey">The read key.</param>
        /// <param name="licenseProtectorSettings">The license protector settings.</param>
        /// <param name="trialSerialKey">The Trial Serial Key.</param>
        /// <param name="availableLicenseTypes">The available license types.</param>
        public LicenseProtectorWrapper(string readKey, LicenseProtectorSettings licenseProtectorSettings, string trialSerialKey, LicenseType availableLicenseTypes)
        {
            logger.Trace("Initializing LicenseProtectorWrapper");
            this.availableLicenseTypes = availableLicenseTypes;
            this.readKey = readKey;
            this.LastErrorMessage = string.Empty;
            this.moduleSettings = new Dictionary<LicenseFileSettings.LicenseFileLocationType, ModuleSettings>();
            this.LicenseProtectorSettings = licenseProtectorSettings;
            this.ShowHelpLinks = false;

            // In Freeware mode, no modules are added by name.
            if (!this.LicenseProtectorSettings.FreewareEdition)
            {
                // Each location type maps to its own module id and install-code type.
                // MainModuleSettings picks one by the current LocationType.
                this.moduleSettings.Add(LicenseFileSettings.LicenseFileLocationType.Local, new ModuleSettings("PC", 13, string.Empty));
                // UNKNOWN makes Prepare take the module id from the file's NetworkModuleId config
                // entry.
                this.moduleSettings.Add(LicenseFileSettings.LicenseFileLocationType.Network, new ModuleSettings("UNKNOWN", 5, string.Empty));
            }

            // Trial is always registered, so Freeware mode has only this entry. The trial serial
            // key travels with it.
            this.moduleSettings.Add(LicenseFileSettings.LicenseFileLocationType.Trial, new ModuleSettings("TRIAL", 13, trialSerialKey));

            // just to test the error logging
            logger.Error("Error Log Test");
            // Order matters here. The license file settings must exist before Initialize, because
            // Prepare reads LicenseFilePath and MainModuleSettings from them. Outside Freeware
            // mode, with no .lics file, this shows the license type selector as a modal dialog
            // while the constructor runs.
            this.InitializeLicenseFileSettings();
            this.Initialize(true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseProtectorWrapper" /> class.
        /// </summary>
        /// <param name="readKey">The read key.</param>
        /// <param name="licenseFilePath">The license file path.</param>
        /// <param name="licenseProtectorSettings">The license protector settings.</param>
        public LicenseProtectorWrapper(string readKey, string licenseFilePath, LicenseProtectorSettings licenseProtectorSettings)
        {
            logger.Trace("Initializing LicenseProtectorWrapper - Shared License Manager");
            this.LastErrorMessage = string.Empty;
            this.readKey = readKey;
            this.licenseFilePath = licenseFilePath;
            this.LicenseProtectorSettings = licenseProtectorSettings;
            this.moduleSettings = new Dictionary<LicenseFileSettings.LicenseFileLocationType, ModuleSettings>();
            this.ShowHelpLinks = false;

            // This is the only entry, and licenseFileSettings stays null. MainModuleSettings
            // therefore falls back to this FLOAT entry.
            this.moduleSettings.Add(LicenseFileSettings.LicenseFileLocationType.Network, new ModuleSettings("FLOAT", 5, string.Empty));

            // false means prepare only, with no activation check and no activation dialog.
            this.Initialize(false);
        }


        /// <summary>
        /// Initializes License Protector and Prepares License
        /// </summary>
        /// <param name="checkLicense">If true, checks Activation State.</param>
        private void Initialize(bool checkLicense)
        {
            // Assigned before the initialized guard, so it is written on every call.
            this.ProductNameForRestart = "Enterprise Architect";

            if (this.initialized)
            {
                return;
            }

            // The flag is set before any work, so a failure below is not retried by a second call.
            this.initialized = true;

            try
            {
                // This creates the managed LicProtector class when its assembly lies beside the
                // program, else the LicenseProtector COM object by its class id, which needs that
                // COM class to be available to the process. If creation throws, licenseProtector
                // stays null, and the next block stops at its first direct call and only logs.
                var protector =
                    (LicProtectorEXE400)Activator.CreateInstance(
                        Type.GetType("LicProtector.LicProtectorEXE400Class, LicProtector")
                        ?? Type.GetTypeFromCLSID(new Guid("BBBFEC0C-EF17-45AD-8FAE-9B553A4F7D85")));

                protector.ShowWAProgressPage = false;
                protector.ShowWAResultPage = false;
                protector.ShowWAStartPage = false;
                this.licenseProtector = protector;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Failed to create LicProtector instance!\n{ex}");
                logger.ErrorException("Error Initializing License Protector.", ex);
            }

            try
            {
                // This runs before Prepare. SetLicensingSettings catches and logs its own
                // failures, so this block continues even when it fails.
                this.SetLicensingSettings(this.LicenseProtectorSettings);

                this.licenseProtector.SetLicViewerButton(1, 0);
                this.licenseProtector.SetLicViewerButton(6, 2);

                // enable logging
                var logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelteBex\\Licensing\\Error Log");

                // If creating the folder throws, the catch below swallows it and Prepare never
                // runs. PrepareStatus then stays at lpUserCancel.
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                this.licenseProtector.SetLogging(true, logDir);

                // Prepare sets prepareStatus. Every public query below returns a neutral value
                // unless it is lpSuccess.
                this.Prepare();

                // The Shared License Manager constructor passes checkLicense false, so its path
                // ends after Prepare.
                if (this.prepareStatus == LPStatusEXE400.lpSuccess && checkLicense)
                {
                    if (this.CheckLicense(out var activationDone, out var status))
                    {
                        return;
                    }

                    // The product is activated but the main module fails validation. This reports
                    // the error and does not offer activation.
                    if (activationDone)
                    {
                        this.ShowErrorMessage(MessageResult.CannotBeUsed, status);
                    }
                    else if (this.licenseFileSettings != null && this.licenseFileSettings.FirstStart)
                    {
                        // FirstStart is written back as false before the activation dialog opens.
                        // So the automatic activation offer appears only on the first start, even
                        // when the user cancels it.
                        this.licenseFileSettings.Save(this.LicenseProtectorSettings.ProjectName, false);
                        // No restart text and no floating activation. A FLOAT main module gets the
                        // message that points to the Shared License Manager instead.
                        this.ActivateProduct(false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error Initializing License Protector.", ex);
            }
        }

        /// <summary>
        /// Sets the licensing settings.
        /// </summary>
        /// <param name="settings">The target settings.</param>
        public void SetLicensingSettings(LicenseProtectorSettings settings)
        {
            try
            {
                // The settings object is stored even if pushing it to the component fails below.
                this.LicenseProtectorSettings = settings;

                this.licenseProtector.SecurityLevel = this.LicenseProtectorSettings.SecurityLevel;
                this.licenseProtector.LockIsError = this.LicenseProtectorSettings.LockProducesValidationError;
                this.licenseProtector.CheckSysdateChanged = this.LicenseProtectorSettings.IsCheckSystemDateChanged;
                this.licenseProtector.UseMAPI = this.LicenseProtectorSettings.UseMapiForEmail;
                // Formatted with the invariant culture, so the text does not depend on the current
                // culture.
                this.licenseProtector.SetLanguage(this.LicenseProtectorSettings.Language.ToString(CultureInfo.InvariantCulture));

                this.licenseProtector.SetRegisterLanguages(this.LicenseProtectorSettings.Languages);

                this.licenseProtector.SetEasyGoProperty("ActionAfterSuccess", string.Empty, this.LicenseProtectorSettings.ActivationAfterSuccess);
                this.licenseProtector.SetRegisterLicTransfer(this.LicenseProtectorSettings.IsLicenseTransferPossible, this.LicenseProtectorSettings.LicenseTransferFileName, this.LicenseProtectorSettings.LicenseTransferPassword);

                // pass the settings
                this.licenseProtector.SetRegisterSettings(string.Empty, this.LicenseProtectorSettings.AllowLicenseViewer, this.LicenseProtectorSettings.SerialNumberIsActivationKey, this.LicenseProtectorSettings.ManufacturerName, this.LicenseProtectorSettings.ProductName, this.LicenseProtectorSettings.UseOnlineActivation, this.LicenseProtectorSettings.UseEmailActivation, this.LicenseProtectorSettings.ActivationRequestEmailAddress, this.LicenseProtectorSettings.ActivationEmailSubject, false, "+43", false, "+43", this.LicenseProtectorSettings.AdditionalInformationText, 0, this.LicenseProtectorSettings.BuyUrl, this.LicenseProtectorSettings.OnlineHelpUrl, string.Empty, this.LicenseProtectorSettings.WorkflowType, this.LicenseProtectorSettings.ActivationDataType, this.LicenseProtectorSettings.SupportEmailAddress, this.LicenseProtectorSettings.IsTimeLimitedVersion);
            }
            catch (Exception ex)
            {
                // Failures are only logged. Callers are not told, and Initialize continues.
                logger.ErrorException("Error setting License Settings", ex);
            }
        }

        /// <summary>
        /// Prepares and Initializes License File Settings
        /// </summary>
        private void InitializeLicenseFileSettings()
        {
            // The .lic file holds the license, and the .lics file holds the saved
            // LicenseFileSettings. Both names come from ProjectName, e.g. "Model" or "Model.xyz"
            // gives "Model.lic" and "Model.lics".
            this.licenseFilePath = LicenseFileSettings.GetLicenseFilePath(
                Path.ChangeExtension(this.LicenseProtectorSettings.ProjectName, ".lic"));

            // check if clientSettings file exists
            var licenseFileSettings = LicenseFileSettings.GetFromFile(
                LicenseFileSettings.GetLicenseFilePath(
                    Path.ChangeExtension(this.LicenseProtectorSettings.ProjectName, ".lics")));

            // change off license selection form for Freeware version
            if (this.LicenseProtectorSettings.FreewareEdition)
            {
                // if existing clientSettings file is old freeware settings, renew them
                if (licenseFileSettings != null)
                {
                    // Freeware registers only the Trial module, so older settings are forced to
                    // Trial. They are saved back with their FirstStart flag unchanged, which keeps
                    // the MainModuleSettings lookup valid.
                    licenseFileSettings.LocationType = LicenseFileSettings.LicenseFileLocationType.Trial;
                    licenseFileSettings.Save(this.LicenseProtectorSettings.ProjectName, licenseFileSettings.FirstStart);
                }
            }
            else
            {
                // when no clientSettings file exists, ask the user to select a valid license file
                if (licenseFileSettings == null)
                {
                    // Cancelling leaves the settings null and falls through to the Trial default
                    // below.
                    var selectionForm = new LicenseTypeSelectorForm(this, this.availableLicenseTypes);
                    if (selectionForm.ShowDialog() == DialogResult.OK)
                    {
                        licenseFileSettings = selectionForm.LicenseFileSettings;
                    }
                }
            }

            // Reached in Freeware mode with no .lics file, or when the selector was cancelled.
            // Defaults to Trial and saves with FirstStart true, so Initialize offers activation
            // once.
            if (licenseFileSettings == null)
            {
                licenseFileSettings = new LicenseFileSettings
                                          {
                                              LocationType = LicenseFileSettings.LicenseFileLocationType.Trial, 
                                              ProjectName = this.LicenseProtectorSettings.ProjectName
                                          };
                licenseFileSettings.Save(this.LicenseProtectorSettings.ProjectName, true);
            }

            this.licenseFileSettings = licenseFileSettings;
        }

        /// <summary>
        /// Shows LicenseTypeSelector, on OK re-initializes the license file settings.
        /// </summary>
        /// <returns>Changed Settings on OK, False on Cancel</returns>
        private bool ChangeLicenseFileSettings()
        {
            var selectionForm = new LicenseTypeSelectorForm(this, this.availableLicenseTypes);
            var settingsChanged = selectionForm.ShowDialog() == DialogResult.OK;

            if (settingsChanged)
            {
                // The settings are re-read from the .lics file rather than taken from this form.
                // Only licenseFileSettings changes; the component keeps the license prepared at
                // start-up.
                this.InitializeLicenseFileSettings();
            }

            // Freeware reports no change even on OK, since it always runs on Trial.
            return settingsChanged && !this.LicenseProtectorSettings.FreewareEdition;
        }

        /// <summary>
        /// Shows Select License File Dialog and checks for license changes.
        /// </summary>
        public void ShowSelectLicense()
        {
            var result = this.ChangeLicenseFileSettings();
            // Shown only when the settings changed, which never happens in Freeware, and
            // ShowRestartMessage is set.
            if (result && this.ShowRestartMessage)
            {
                MessageBox.Show(this.LicenseProtectorSettings.MessageRestart, "License file settings changed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checks if License is activated and main module is available.
        /// </summary>
        /// <param name="activationDone"></param>
        /// <param name="status">The status. (Output)</param>
        /// <returns>True if Succeeded, False if License File is Invalid.</returns>
        public bool CheckLicense(out bool activationDone, out LPStatusEXE400 status)
        {
            // Activation state 2 is what this class treats as activated, and ApplyActivationKey
            // writes WST "2" on success. A state of -1 means not prepared or a failed read.
            activationDone = this.GetActivationState(out status) == 2;

            if (!activationDone)
            {
                return false;
            }

            // When the product is not activated, status keeps GetActivationState's value, which is
            // lpLicencePassed after a successful Prepare. Only an activated product gets the real
            // validation status here.
            return this.ValidateMainModule(out status);
        }

        /// <summary>
        /// Activates the product.
        /// </summary>
        public void ActivateProduct(bool canActivateFloating)
        {
            // ShowRestartMessage doubles as the hastoRestart flag. It picks both the restart line
            // on success and the text shown for a floating license that is not yet activated.
            this.ActivateProduct(this.ShowRestartMessage, canActivateFloating);
        }

        /// <summary>
        /// Gets and returns the error specified by the message result and the License Protector status.
        /// </summary>
        /// <param name="messageResult">The message result.</param>
        /// <param name="status">The status.</param>
        public string GetErrorMessage(MessageResult messageResult, LPStatusEXE400 status)
        {
            var msg = string.Empty;

            var messagesByResult = string.Empty;
            // Only CannotBeUsed and CannotBeActivated add a lead-in paragraph.
            switch (messageResult)
            {
                case MessageResult.CannotBeUsed:
                    messagesByResult = this.LicenseProtectorSettings.MessageProductCannotBeUsed;
                    break;
                case MessageResult.CannotBeActivated:
                    messagesByResult = this.LicenseProtectorSettings.MessageProductCouldNotBeActivated;
                    break;
            }

            // Null or empty text adds no blank lines.
            if (!string.IsNullOrEmpty(messagesByResult))
            {
                msg = messagesByResult + Environment.NewLine + Environment.NewLine;
            }

            switch (status)
            {
                case LPStatusEXE400.lpLicFileNotRegistered:
                    msg = msg + "License file not found: " + this.LicenseFilePath;
                    break;
                case LPStatusEXE400.lpLicenceExpired:
                    msg = msg + "The license has expired." + Environment.NewLine + "Please contact "
                                + this.LicenseProtectorSettings.SupportEmailAddress;
                    break;
                case LPStatusEXE400.lpConcLicUsed:
                    msg += "There is no free license available. All licenses are in use.";
                    break;
                case LPStatusEXE400.lpNoPermission:
                    msg = msg + "You have not required permissions to access the license file: " + this.LicenseFilePath;
                    break;
                case LPStatusEXE400.lpModuleLocked:
                    msg += "The license is locked. You have to reactivate it in order to use it again.";
                    break;
                case LPStatusEXE400.lpMissingProduct:
                    msg = msg + "The license file is corrupted or manipulated: " + this.LicenseFilePath
                                + Environment.NewLine + "Please contact your administrator.";
                    break;
                case LPStatusEXE400.lpFileIntegrity:
                    msg = msg
                                + "Copy protection violation, license file has been changed or moved after activation: "
                                + this.LicenseFilePath + Environment.NewLine + "Please contact your administrator.";
                    break;
                case LPStatusEXE400.lpErrorCustom:
                    // This branch and the default branch replace msg entirely, so the lead-in
                    // paragraph is dropped for them.
                    msg = this.LicenseProtectorSettings.ProductName + " is not yet activated.";
                    if (!string.IsNullOrEmpty(this.LicenseProtectorSettings.MessageActivateUnder))
                    {
                        // MessageActivateUnder is a format string, and {0} receives
                        // ProductNameForRestart. A stray brace makes string.Format throw
                        // FormatException to the caller.
                        msg += Environment.NewLine +
                                       string.Format(this.LicenseProtectorSettings.MessageActivateUnder, this.LicenseProtectorSettings.ProductNameForRestart);
                    }
                    
                    break;
                case LPStatusEXE400.lpUnhandledError:
                    msg += this.LicenseProtectorSettings.MessageUnexpectedError;
                    break;
                default:
                    try
                    {
                        // Any other status takes the component's own text. If that call throws,
                        // msg is left as the lead-in alone.
                        msg = this.licenseProtector.GetErrorMessage(status);
                    }
                    catch (Exception e)
                    {
                        logger.ErrorException("Error getting LP Error Message", e);
                    }

                    break;
            }

            // Stored so that callers can read the text later through LastErrorMessage.
            this.LastErrorMessage = msg;
            return msg;
        }


        /// <summary>
        /// Shows the status as an error message.
        /// </summary>
        /// <param name="messageResult">The message result.</param>
        /// <param name="status">The status.</param>
        public void ShowErrorMessage(MessageResult messageResult, LPStatusEXE400 status)
        {
            var msg = this.GetErrorMessage(messageResult, status);
            logger.Error($"MessageResult: '{messageResult}', Status: '{status}");
            // The message is always built and logged. Only the dialog is suppressed for results
            // listed in SilentMessageResults.
            if (!this.LicenseProtectorSettings.SilentMessageResults.Contains(messageResult))
            {
                MessageBox.Show(msg, this.MessageBoxCaption); 
            }
        }

        /// <summary>
        /// Applies the serial key.
        /// </summary>
        /// <param name="serial">The serial.</param>
        public void ApplySerialKey(string serial)
        {
            try
            {
                // This runs only for a valid key with the stored state at 0. The order is SNR,
                // then the activation key, then WST "1", so WST stays unchanged if an earlier call
                // throws.
                if (this.licenseProtector.IsKeyValid(serial) && this.licenseProtector.GetWebActivation(this.GetMainModuleId()) == 0)
                {
                    this.licenseProtector.SetVal(this.GetMainModuleId(), "SNR", serial);
                    this.licenseProtector.ApplyActivationKey(serial);
                    this.licenseProtector.SetVal(this.GetMainModuleId(), "WST", "1");
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error applying Serial Key", e);
            }
        }

        /// <summary>
        /// Removes the serial key.
        /// </summary>
        public void RemoveSerialKey()
        {
            try
            {
                // This reverses ApplySerialKey only from state 1: it clears SNR and sets WST back
                // to "0". Any other state is left untouched.
                if (this.licenseProtector.GetWebActivation(this.GetMainModuleId()) == 1)
                {
                    this.licenseProtector.SetVal(this.GetMainModuleId(), "SNR", string.Empty);
                    this.licenseProtector.SetVal(this.GetMainModuleId(), "WST", "0");
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error removing Serial Key", e);
            }
        }

        /// <summary>
        /// Gets the serial key.
        /// </summary>
        /// <returns>Serial Key</returns>
        public string GetSerialKey()
        {
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return string.Empty;
            }

            try
            {
                return this.licenseProtector.GetSerial(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting Serial Key", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Applies the activation key.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="checkKeyValid">if set to <c>true</c> [check key valid].</param>
        /// <returns>Success Status</returns>
        public LPStatusEXE400 ApplyActivationKey(string serial, bool checkKeyValid)
        {
            LPStatusEXE400 status;

            try
            {
                // The key is rejected as lpKeyNotReadable, without calling the component, in four
                // cases: it is empty, it equals the stored serial, it is a serial rather than an
                // activation key, or checkKeyValid is set and IsKeyValid fails. A null serial
                // throws on Length, is caught below and gives the same status.
                if (serial.Length <= 0 || serial == this.GetSerialKey() || this.licenseProtector.GetKeyIsSerial(serial)
                    || (checkKeyValid && !this.licenseProtector.IsKeyValid(serial)))
                {
                    return LPStatusEXE400.lpKeyNotReadable;
                }

                status = this.licenseProtector.ApplyActivationKey(serial);

                if (status == LPStatusEXE400.lpSuccess)
                {
                    // WST "2" is the state that CheckLicense and WebServiceRegister read back as
                    // activated.
                    this.licenseProtector.SetVal(this.GetMainModuleId(), "WST", "2");
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error applying Activation Key", e);
                return LPStatusEXE400.lpKeyNotReadable;
            }

            return status;
        }

        /// <summary>
        /// Applies the name mail.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        public void ApplyNameMail(string name, string email)
        {
            try
            {
                this.licenseProtector.SetVal(this.GetMainModuleId(), "RNM", name); // Registered Name
                this.licenseProtector.SetVal(this.GetMainModuleId(), "REM", email); // Registered Email
            }
            catch (Exception e)
            {
                logger.ErrorException("Error applying Name and Mail", e);
            }
        }

        /// <summary>
        /// Gets the WebService address.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        /// <returns>Address of Web Service</returns>
        public string GetWebServiceAddress(string serial, string name, string email)
        {
            try
            {
                // name and email are escaped, with null counting as empty; e.g. "A&B" becomes
                // "A%26B". The serial and the install code go in as they are.
                var activationAddr = this.LicenseProtectorSettings.ActivationServerUrl
                                     + "KeyGenerator.aspx?projectname=" + this.licenseProtector.Projectname
                                     + "&entrykey=" + serial + "&instcodetype=" + this.MainModuleSettings.InstCodeType + "&instcode="
                                     + this.licenseProtector.GetInstCode((LPCopyProtectEXE400) (this.MainModuleSettings.InstCodeType))
                                     + "&requesttype=2&moduleid=" + this.GetMainModuleId() + "&customername=" + Uri.EscapeDataString(name ?? string.Empty) + "&email=" + Uri.EscapeDataString(email ?? string.Empty)
                                     + "&oemname=MelteBex Software GmbH&allkeys=true&password=YOUR_PASSWORD";
                return activationAddr;
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting WebService Address", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Webs the service register.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        /// <param name="errorText">The error text.</param>
        /// <returns>Success</returns>
        public bool WebServiceRegister(string name, string email, out string errorText)
        {
            var serial = this.GetSerialKey();
            var addr = this.GetWebServiceAddress(serial, name, email);
            errorText = string.Empty;

            try
            {
                // The response body is either an activation key or, when IsKeyValid rejects it,
                // text that is returned as the error.
                var wc = new WebClient();
                var action = wc.DownloadString(addr);
                // Customer info is sent whether or not the response holds a key. The name fills
                // both name fields.
                this.licenseProtector.SendCustomerinfo(
                    this.licenseProtector.Projectname,
                    serial,
                    name,
                    name,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    email,
                    string.Empty,
                    string.Empty,
                    true,
                    false,
                    false,
                    false,
                    string.Empty,
                    string.Empty,
                    0);

                if (this.licenseProtector.IsKeyValid(action))
                {
                    // checkKeyValid repeats the validity check. ApplyActivationKey also rejects a
                    // response equal to the current serial.
                    var activationStatus = this.ApplyActivationKey(action, true);
                    var state = this.licenseProtector.GetWebActivation(this.GetMainModuleId());
                    if (activationStatus != LPStatusEXE400.lpSuccess)
                    {
                        errorText = this.GetErrorMessage(MessageResult.CannotBeActivated, activationStatus);
                    }

                    // Success needs both an accepted key and the stored state reading 2
                    // afterwards.
                    return activationStatus == LPStatusEXE400.lpSuccess && state == 2;
                }

                // Not a key, so the raw response text becomes the error.
                errorText = action;
            }
            catch (Exception e)
            {
                logger.ErrorException("Error registering with WebService", e);
                errorText = e.Message;
            }

            return false;
        }

        /// <summary>
        /// Registers the web.
        /// </summary>
        /// <param name="name">The registered Name or Company.</param>
        /// <param name="email">The registered Emain.</param>
        /// <returns>Success</returns>
        public bool WebRegister(string name, string email)
        {
            var serial = this.GetSerialKey();
            try
            {
                // Activation Settings
                this.licenseProtector.WebServiceURL = this.LicenseProtectorSettings.ActivationServerUrl + "lpws.asmx";

                // Information about Customer
                this.licenseProtector.SendCustomerinfo(this.licenseProtector.Projectname, serial, name, name, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, email, string.Empty, string.Empty, true, false, false, false, string.Empty, string.Empty, 0);
                // Returning true means only that no call threw.
                this.licenseProtector.WebRegisterExt(this.licenseProtector.Projectname, this.GetMainModuleId(), serial, email, false, string.Empty, string.Empty, false);

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorException("Error registering with WebActivation", e);
            }

            return false;
        }

        /// <summary>
        /// Gets the Register Email Body Text as String or in URI format.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        /// <param name="uriEncoded">If true, encodes text in URI format</param>
        /// <returns>Email Body</returns>
        public string GetMailBodyText(string name, string email, bool uriEncoded)
        {
            var serial = this.GetSerialKey();
            string msg = string.Empty;

            // The text up to the "do not change" line is for people to read. The block the
            // component returns is appended last.
            msg = $"Productactivation of {this.GetModuleName()}. Please do not change the following information." + Environment.NewLine;
            msg = msg + "Name/Company: " + name + Environment.NewLine;
            msg = msg + "Serialkey: " + serial + Environment.NewLine;
            msg = msg + "E-Mail-Adress: " + email + Environment.NewLine;
            msg = msg + "Instcode (" + this.MainModuleSettings.InstCodeType + "): " + this.licenseProtector.GetInstCode(
                (LPCopyProtectEXE400)this.MainModuleSettings.InstCodeType) + Environment.NewLine + Environment.NewLine;
            msg = msg
                        + "Your registration information is sent to our Activation Center. Please allow 1 to 2 business days to send an unlock key." + Environment.NewLine;
            msg = msg + "Project:" + this.licenseProtector.Projectname;

            // Freeware omits the module id after the project name.
            if (!this.LicenseProtectorSettings.FreewareEdition)
            {
                msg += " - " + this.GetMainModuleId();
            }

            msg += Environment.NewLine + Environment.NewLine;
            msg = msg + "Please do not change the following textblock." + Environment.NewLine;
            // Only the readable part is escaped; the activator block is appended unescaped. For
            // example "Name: A B" becomes "Name%3A%20A%20B".
            if (uriEncoded)
            {
                msg = Uri.EscapeDataString(msg);
            }

            return msg + this.licenseProtector.GetMailActivatorBlock(serial, this.licenseProtector.Projectname, name, email, this.GetMainModuleId(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, true, false, false, false, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Gets the Register Email Url.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        /// <returns>Email Url</returns>
        public string GetMailUrl(string name, string email)
        {
            var msg = "mailto:" + this.LicenseProtectorSettings.ActivationRequestEmailAddress;
            // The body comes back escaped because uriEncoded is true.
            msg = msg + "?subject=Productactivation of " + this.GetModuleName() + ".&body=";
            msg += this.GetMailBodyText(name, email, true);
            return msg;
        }

        /// <summary>
        /// Activates the license.
        /// </summary>
        /// <param name="validationStatus">Activation Status. (Out)</param>
        /// <returns>Success</returns>
        public bool ActivateLicense(out LPStatusEXE400 validationStatus)
        {
            validationStatus = LPStatusEXE400.lpUserCancel;

            // no license activation when prepare failed
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return false;
            }

            try
            {
                // Without the main module in the license file no dialog is shown, and the status
                // is lpModuleNotFound.
                if (this.MainModuleAvailable())
                {
                    // The modal form drives activation. Only lpLicencePassed counts as success.
                    var f = new FormActivate(this) { ShowHelpLinks = this.ShowHelpLinks };
                    LPStatusEXE400 status = f.PrepareAndCheck();
                    validationStatus = status;
                    return status == LPStatusEXE400.lpLicencePassed;
                }

                validationStatus = LPStatusEXE400.lpModuleNotFound;
            }
            catch (Exception ex)
            {
                logger.Error($"Activate License failed. Validation Status = {validationStatus}", ex);
                validationStatus = LPStatusEXE400.lpUnhandledError;
            }

            return false;
        }

        /// <summary>
        /// Shows the license viewer.
        /// </summary>
        public void ShowLicenseViewer()
        {
            // Does nothing before a successful Prepare.
            if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
            {
                new LicenseInfoDialog(this).ShowDialog();
            }
        }

        /// <summary>
        /// Determines whether [is main module activated].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is main module activated]; otherwise, <c>false</c>.
        /// </returns>
        public bool MainModuleAvailable()
        {
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return false;
            }

            try
            {
                return licenseProtector.ExistsModule(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error checking MainModuleAvailable", e);
            }

            return false;
        }

        /// <summary>
        /// Validates the license.
        /// </summary>
        /// <param name="validationStatus">The validation status.</param>
        /// <returns>
        /// True when valid
        /// </returns>
        public bool ValidateMainModule(out LPStatusEXE400 validationStatus)
        {
            validationStatus = LPStatusEXE400.lpUserCancel;
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return false;
            }

            var activationKey = string.Empty;
            try
            {
                // On an exception validationStatus stays lpUserCancel, so the method returns
                // false.
                validationStatus = this.licenseProtector.ValidateEx(this.GetMainModuleId(), string.Empty, true, ref activationKey);
            }
            catch (Exception e)
            {
                logger.ErrorException("Error validating MainModule", e);
            }

            // Demo mode is treated as passed, so callers never see lpLicenceDemoMode from here.
            if (validationStatus == LPStatusEXE400.lpLicenceDemoMode)
            {
                validationStatus = LPStatusEXE400.lpLicencePassed;
            }

            return validationStatus == LPStatusEXE400.lpLicencePassed;
        }

        /// <summary>
        /// Gets the activation state.
        /// </summary>
        /// <param name="validationStatus">Target Status (Out)</param>
        /// <returns>
        /// The Activation State.
        /// </returns>
        public int GetActivationState(out LPStatusEXE400 validationStatus)
        {
            validationStatus = LPStatusEXE400.lpUserCancel;

            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return -1;
            }

            // Set before the read, so after a successful Prepare the status is lpLicencePassed
            // whatever state comes back. Callers have to go by the return value.
            validationStatus = LPStatusEXE400.lpLicencePassed;

            try
            {
                return this.licenseProtector.GetWebActivation(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting ActivationState", e);
            }

            // -1 is also returned when the read throws, and the status then still says
            // lpLicencePassed.
            return -1;
        }

        /// <summary>
        /// Gets the remaining days.
        /// </summary>
        /// <returns>
        /// Number of remaining days.
        /// </returns>
        public int GetRemainingDays()
        {
            try
            {
                return this.licenseProtector.RemainingDays(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting RemainingDays", e);
            }

            // 0 on failure, the same as no days left.
            return 0;
        }

        /// <summary>
        /// Gets the module for the given serial key.
        /// </summary>
        /// <param name="key">The serial.</param>
        /// <returns>Module of the given serial key.</returns>
        public string GetKeyModule(string key)
        {
            try
            {
                return this.licenseProtector.GetKeyModule(key);
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting Module of Key", e);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <returns>Module Name</returns>
        public string GetModuleName()
        {
            try
            {
                return this.licenseProtector.ModuleName(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting Name of Module", e);
            }

            // Falls back to the module id, which is "UNKNOWN" before a successful Prepare.
            return this.GetMainModuleId();
        }

        /// <summary>
        /// Gets the module users.
        /// </summary>
        /// <param name="activeUser">if set to <c>true</c> [active user].</param>
        /// <returns>Module Users</returns>
        public string GetModuleUsers(bool activeUser)
        {
            var result = string.Empty;

            if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
            {
                try
                {
                    result = this.licenseProtector.GetEntriesOfModule(this.GetMainModuleId(), activeUser, ";");
                }
                catch (Exception e)
                {
                    logger.ErrorException("Error getting Entries of Module", e);
                }
            }

            // A null from the component becomes an empty string.
            return result ?? string.Empty;
        }

        /// <summary>
        /// Gets the Activated user information.
        /// </summary>
        /// <returns>User inof</returns>
        public string GetUserActivatedEntry()
        {
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                // Returns null, not an empty string, when not prepared or when no entry matches.
                return null;
            }

            var users = this.GetModuleUsers(true);
            // Splitting an empty string gives one empty entry.
            var arrStr = users.Split(';');
            try
            {
                foreach (var u in arrStr)
                {
                    // An entry matches the Windows user, the computer name, or both joined by
                    // "+++", e.g. "user+++HOST".
                    if (u == this.licenseProtector.GetLPWindowsUser() || u == this.licenseProtector.GetLPComputername()
                        || u == this.licenseProtector.GetLPWindowsUser() + "+++" + this.licenseProtector.GetLPComputername())
                    {
                        return u;
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting Activated User Entry", e);
            }

            return null;
        }

        /// <summary>
        /// Gets the max licenses.
        /// </summary>
        /// <returns>
        /// Max Licenses.
        /// </returns>
        public int GetTotalLicenses()
        {
            if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
            {
                try
                {
                    return this.licenseProtector.TotalLicences(this.GetMainModuleId());
                }
                catch (Exception e)
                {
                    logger.ErrorException("Error getting Total Licenses", e);
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the checked in licenses.
        /// </summary>
        /// <returns>Checked in Licenses</returns>
        public int GetCheckedInLicenses()
        {
            if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
            {
                // Total minus remaining, e.g. 10 total and 3 remaining gives 7 checked in. Each
                // value is a separate read, and a failed read counts as 0 in the subtraction.
                return this.GetTotalLicenses() - this.GetRemainingLicenses();
            }

            return 0;
        }

        /// <summary>
        /// Gets the remaining licenses.
        /// </summary>
        /// <returns>
        /// Remaining Licenses.
        /// </returns>
        public int GetRemainingLicenses()
        {
            if (this.PrepareStatus == LPStatusEXE400.lpSuccess)
            {
                try
                {
                    return this.licenseProtector.RemainingLicences(this.GetMainModuleId());
                }
                catch (Exception e)
                {
                    logger.ErrorException("Error getting Remaining Licenses", e);
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Checks in all concurrent licenses.
        /// </summary>
        /// <returns>Status</returns>
        public LPStatusEXE400 StopConcurrentUsage()
        {
            try
            {
                // There is no PrepareStatus check here. Any failure, including a call before
                // Prepare, maps to lpUnhandledError.
                return this.licenseProtector.StopConcurrentUsage(this.GetMainModuleId(), string.Empty, true);
            }
            catch (Exception e)
            {
                logger.ErrorException("Error getting stopping Concurrent Usage", e);
            }

            return LPStatusEXE400.lpUnhandledError;
        }

        /// <summary>
        /// Deactivates the entry.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <returns>Status</returns>
        public LPStatusEXE400 DeactivateEntry(string entry)
        {
            try
            {
                return this.licenseProtector.DeactivateEntry(this.GetMainModuleId(), entry);
            }
            catch (Exception e)
            {
                logger.ErrorException("Error deactivating Entry", e);
            }

            return LPStatusEXE400.lpUnhandledError;
        }

        /// <summary>
        /// Removes the deactivated.
        /// </summary>
        /// <returns>Status</returns>
        public LPStatusEXE400 RemoveDeactivated()
        {
            try
            {
                return this.licenseProtector.RemoveDeactivated(this.GetMainModuleId());
            }
            catch (Exception e)
            {
                logger.ErrorException("Error removing Deactivated Entries", e);
            }

            return LPStatusEXE400.lpUnhandledError;
        }

        /// <summary>
        /// Deactivates the license.
        /// </summary>
        /// <returns>Status</returns>
        public LPStatusEXE400 DeactivateLicense()
        {
            try
            {
                // Uses the stored serial and the same license-transfer file and password that
                // SetLicensingSettings registers.
                var status = this.licenseProtector.DeactivateModule(
                    this.licenseProtector.Projectname,
                    this.GetMainModuleId(),
                    this.GetSerialKey(),
                    false,
                    this.LicenseProtectorSettings.LicenseTransferFileName,
                    this.LicenseProtectorSettings.LicenseTransferPassword);

                return status;
            }
            catch (Exception e)
            {
                logger.ErrorException("Error deactivating License", e);
            }

            return LPStatusEXE400.lpUnhandledError;
        }

        /// <summary>
        /// Reactivates the license.
        /// </summary>
        /// <param name="serial">The serial.</param>
        /// <returns>Status</returns>
        public LPStatusEXE400 ReactivateLicense(string serial)
        {
            // This check runs before the serial test, so a key for another module gives
            // lpModuleNotFound even if it is not a serial. GetKeyModule returns an empty string on
            // failure, which also fails this check.
            if (this.GetKeyModule(serial) != this.GetMainModuleId())
            {
                return LPStatusEXE400.lpModuleNotFound;
            }

            try
            {
                if (!this.licenseProtector.GetKeyIsSerial(serial))
                {
                    return LPStatusEXE400.lpNoSerial;
                }

                // SNR is replaced before CheckModule runs. It stays replaced whatever status
                // CheckModule returns.
                this.licenseProtector.SetVal(this.GetMainModuleId(), "SNR", serial);
                var status = this.licenseProtector.CheckModule(this.licenseProtector.Projectname, this.GetMainModuleId(), this.GetSerialKey(), true, true, this.LicenseProtectorSettings.LicenseTransferFileName, this.LicenseProtectorSettings.LicenseTransferPassword, false);
                return status;
            }
            catch (Exception e)
            {
                logger.ErrorException("Error reactivating License", e);
            }

            return LPStatusEXE400.lpUnhandledError;
        }

        /// <summary>
        /// Shows the License Viewer.
        /// </summary>
        public void ShowLicViewer()
        {
            try
            {
                this.licenseProtector.ShowLicViewer();
            }
            catch (Exception e)
            {
                logger.ErrorException("Error showing LicViewer", e);
            }
        }

        /// <summary>
        /// Determines whether [is yes no module] [the specified module identifier].
        /// </summary>
        /// <param name="moduleId">The module identifier to be validated.</param>
        /// <returns>
        ///   <c>true</c> if [is yes no module] [the specified module identifier]; otherwise, <c>false</c>.
        /// </returns>
        public bool IfYesNoModule(string moduleId)
        {
            try
            {
                var status = this.licenseProtector.ValidatesYes(moduleId);
                // Only lpSuccess counts. Any other status, or an exception, gives false.
                if (status == LPStatusEXE400.lpSuccess)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error validating YesNo Module", e);
            }

            return false;
        }

        /// <summary>
        /// Prepares the license validation.
        /// </summary>
        private void Prepare()
        {
            // Checked before the component is called. A missing file becomes
            // lpLicFileNotRegistered, with the path in the message; for Network that path is
            // NetworkFilePath.
            if (!File.Exists(this.LicenseFilePath))
            {
                this.prepareStatus = LPStatusEXE400.lpLicFileNotRegistered;
                this.ShowErrorMessage(MessageResult.CannotBeUsed, this.prepareStatus);
                return;
            }

            try
            {
                // An exception from this call leaves prepareStatus at its previous value, which is
                // lpUserCancel on first use.
                this.prepareStatus = this.licenseProtector.Prepare(this.LicenseFilePath, this.readKey);

                // Set Main Module Id for Projects with Multiple Module Ids
                this.licenseProtector.MainModuleID = MainModuleSettings.ModuleId;

                // The main module id is assigned even when Prepare failed, but it is only checked
                // after a success.
                if (this.prepareStatus != LPStatusEXE400.lpSuccess)
                {
                    // if the prepared call failed, the license file is either damaged
                    this.ShowErrorMessage(MessageResult.CannotBeUsed, this.prepareStatus);
                }
                else
                {
                    // UNKNOWN is the Network module's placeholder id. The real id is read from the
                    // license file's NetworkModuleId config entry. Without that entry the instance
                    // counts as unprepared, and every query guarded by PrepareStatus returns its
                    // neutral value.
                    if (this.licenseProtector.MainModuleID == "UNKNOWN")
                    {
                        if (this.licenseProtector.ExistsConfig("NetworkModuleId"))
                        {
                            this.licenseProtector.MainModuleID = this.licenseProtector.GetConfig("NetworkModuleId");
                        }
                        else
                        {
                            // lpModuleNotFound turns off every query guarded by PrepareStatus.
                            this.prepareStatus = LPStatusEXE400.lpModuleNotFound;
                            this.ShowErrorMessage(MessageResult.CannotBeUsed, this.prepareStatus);
                        }
                    }
                    else
                    {
                        // A fixed module id that is not in the license file gets the same
                        // NetworkModuleId fallback before the instance is declared unprepared.
                        if (!this.licenseProtector.ExistsModule(this.GetMainModuleId()))
                        {
                            if (this.licenseProtector.ExistsConfig("NetworkModuleId"))
                            {
                                this.licenseProtector.MainModuleID = this.licenseProtector.GetConfig("NetworkModuleId");
                            }
                            else
                            {
                                this.prepareStatus = LPStatusEXE400.lpModuleNotFound;
                                this.ShowErrorMessage(MessageResult.CannotBeUsed, this.prepareStatus);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorException("Error preparing License File", e);
            }
        }

        /// <summary>
        /// Activates the product.
        /// </summary>
        /// <param name="hastoRestart">A value indicating whether [has to restart].</param>
        /// <param name="canActivateFloating">A value indicating whether the floating license can be activated.</param>
        private void ActivateProduct(bool hastoRestart, bool canActivateFloating)
        {
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return;
            }

            // FLOAT is the Shared License Manager's module id. Callers must pass
            // canActivateFloating to activate it here.
            if (!canActivateFloating && this.GetMainModuleId() == "FLOAT")
            {
                var msg = hastoRestart ? this.LicenseProtectorSettings.MessageProductCouldNotBeActivated : this.LicenseProtectorSettings.MessageProductCannotBeUsed;
                MessageBox.Show(msg + Environment.NewLine + Environment.NewLine + "The floating license is not yet activated, please use Shared License Manager to activate the license.", this.MessageBoxCaption);
                return;
            }

            LPStatusEXE400 validationStatus;
            // Already activated: inform the user and stop without raising the event.
            if (this.GetActivationState(out validationStatus) == 2)
            {
                MessageBox.Show(this.LicenseProtectorSettings.ProductName + " is already activated.", this.MessageBoxCaption);
                return;
            }

            bool success = this.ActivateLicense(out validationStatus);
            // The event is raised for success and failure alike, before any message box. It is not
            // raised for the early returns above.
            this.OnProductActivationFinished(this, new ProductActivationEventArgs(success));

            if (success)
            {
                string msg = "Your " + this.GetModuleName() + " has been activated successfully.";
                if (hastoRestart)
                {
                    msg += Environment.NewLine + this.LicenseProtectorSettings.MessageRestart;
                }

                MessageBox.Show(msg, this.MessageBoxCaption);
            }
            else
            {
                this.ShowErrorMessage(MessageResult.CannotBeActivated, validationStatus);
            }
        }

        /// <summary>
        /// Quits the license.
        /// </summary>
        private void QuitLicense()
        {
            if (this.PrepareStatus != LPStatusEXE400.lpSuccess)
            {
                return;
            }

            // The status is reset before Quit. Every guarded query then reports unprepared even if
            // Quit throws, and a second call stops at the guard above.
            this.prepareStatus = LPStatusEXE400.lpUserCancel;

            try
            {
                this.licenseProtector.Quit();
            }
            catch (Exception e)
            {
                logger.ErrorException("Error quitting LicenseProtector", e);
            }
        }

        /// <summary>
        /// Called when [product activation finished].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The on product activation event arguments.</param>
        private void OnProductActivationFinished(object sender, ProductActivationEventArgs args)
        {
            // Copied to a local so a handler removed on another thread between the test and the
            // call does not lead to a null call.
            var handler = this.ProductActivationFinished;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// A value indicating whether this instance has been disposed of.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so Quit runs at most once per instance.
            if (this.disposed)
            {
                return;
            }

            this.QuitLicense();

            this.disposed = true;
        }
    }
}
