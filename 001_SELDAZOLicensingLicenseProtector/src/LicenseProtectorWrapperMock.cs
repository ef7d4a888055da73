using System;
using System.Windows.Forms;
using LicProtector;

using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection;

namespace SELDAZO.Licensing.LicenseProtectorWrapper
{
	/// <summary>
	/// Wrapper (mock) class for Sentinel License Protector 3.2
	/// </summary>
	public class LicenseProtectorWrapperMock : ILicenseProtectorWrapper, IDisposable
	{
		#region Field/Properties

		/// <summary>
		/// CheckLicense treats this state as activated, and GetActivationState returns it.
		/// </summary>
		private const int ActivationStatePassed = 2;

		private readonly string _licenseFilePath = string.Empty;

		private bool disposed = false;
		private bool _initialized = false;
		/// <summary>
		/// This starts as lpUserCancel and stays there until Initialize runs. QuitLicense, called
		/// on Dispose, sets it back to lpUserCancel.
		/// </summary>
		private LPStatusEXE400 _prepareStatus = LPStatusEXE400.lpUserCancel;
		private LicenseFileSettings _licenseFileSettings;
		private LicProtectorEXE400 _licenseProtector;

		/// <summary>
		/// Licensing read key
		/// </summary>
		protected string ReadKey;

		/// <summary>
		/// Whether a restart message is shown after activation
		/// </summary>
		public bool ShowRestartMessage { private get; set; }

		/// <summary>
		/// Whether help links are shown in error messages
		/// </summary>
		public bool ShowHelpLinks { private get; set; }

		/// <summary>
		/// Product name used in the restart message
		/// </summary>
		public string ProductNameForRestart
		{
			set
			{
				// The value is written through to LicenseProtectorSettings. If the instance was
				// built with null settings, this throws a NullReferenceException.
				LicenseProtectorSettings.ProductNameForRestart = value;
			}
		}

		public event EventHandler<ProductActivationEventArgs> ProductActivationFinished;

		private void OnProductActivationFinished(object sender, ProductActivationEventArgs args)
		{
			// The handler is copied to a local first, so an unsubscribe on another thread between
			// the null check and the call cannot cause a NullReferenceException.
			EventHandler<ProductActivationEventArgs> handler = ProductActivationFinished;
			if (handler != null)
			{
				handler(sender, args);
			}
		}

        /// <summary>
		/// Prepare license status
		/// </summary>
		public LPStatusEXE400 PrepareStatus
		{
			get
			{
				return _prepareStatus;
			}
		}

        /// <summary>
        /// License file path, could either be a path or a network folder
        /// </summary>
        public string LicenseFilePath
        {
            get
            {
                // Network-type settings take precedence. When the settings are null or have any
                // other location type, the value falls back to _licenseFilePath.
                if (_licenseFileSettings == null || _licenseFileSettings.LocationType != LicenseFileSettings.LicenseFileLocationType.Network)
                {
                    return _licenseFilePath;
                }
                else
                {
                    return _licenseFileSettings.NetworkFilePath;
                }
            }
        }

		/// <summary>
		/// Settings for the license protector wrapper
		/// </summary>
		public LicenseProtectorSettings LicenseProtectorSettings { get; private set; }

		/// <summary>
		/// Settings of the main module
		/// </summary>
		public ModuleSettings MainModuleSettings
		{
			get
			{
				// A new instance is returned on every read. Its "MOCK" identifier matches
				// MainModuleID.
				return new ModuleSettings("MOCK", -1, string.Empty);
			}
		}

		/// <summary>
		/// Identifier of the main module
		/// </summary>
		public string MainModuleID
		{
			get
			{
				return "MOCK";
			}
		}

		/// <summary>
		/// Last error message
		/// </summary>
		public string LastErrorMessage = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new wrapper for Sentinel License Protector 3.0/3.1
		/// </summary>
		/// <param name="readKey">Licensing read key</param>
		/// <param name="trialSerialKey">Trial serial key for activation</param>
		/// <param name="licenseProtectorSettings">Settings for the license protector wrapper</param>
		public LicenseProtectorWrapperMock(string readKey, LicenseProtectorSettings licenseProtectorSettings, string trialSerialKey)
		{
			ReadKey = readKey;
			LicenseProtectorSettings = licenseProtectorSettings;

			// File settings are set up before Initialize. The other constructor skips this step.
			InitializeLicenseFileSettings();
			Initialize(true);
		}

		/// <summary>
		/// Constructs a new wrapper for Sentinel License Protector 3.0/3.1
		/// </summary>
		/// <param name="readKey">Licensing read key</param>
		/// <param name="licenseFilePath">Full path to license file</param>
		/// <param name="licenseProtectorSettings">Settings for the license protector wrapper</param>
		public LicenseProtectorWrapperMock(string readKey, string licenseFilePath, LicenseProtectorSettings licenseProtectorSettings)
		{
			ReadKey = readKey;
			LicenseProtectorSettings = licenseProtectorSettings;
			Initialize(false);
		}

		private void Initialize(bool checkLicense)
		{
			// Repeated calls do nothing, so PrepareStatus is set to lpLicencePassed only once per
			// instance.
			if (_initialized)
				return;
				
			_prepareStatus = LPStatusEXE400.lpLicencePassed;
			_initialized = true;
		}

		#endregion

		#region License File Location

        public void SetLicensingSettings(LicenseProtectorSettings settings)
		{
		}

		/// <summary>
		/// Initializes the ini file settings
		/// </summary>
		private void InitializeLicenseFileSettings()
		{
		}

		/// <summary>
		/// Changes the current license file to a new persisted file settings
		/// </summary>
		/// <returns>True, if the license file settings has been updates</returns>
		private bool ChangeLicenseFileSettings()
		{
			return true;
		}
		#endregion

		#region General methods

		/// <summary>
		/// Shows the license select mode
		/// </summary>
		public void ShowSelectLicense()
		{
            // ChangeLicenseFileSettings always returns true here, so the restart message box is
            // always shown.
            if( ChangeLicenseFileSettings() )
            {                      
				MessageBox.Show(LicenseProtectorSettings.MessageRestart, "License file settings changed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}
		#endregion
		#region License, validation and activation
		/// <summary>
		/// Checks the license and if needed performs the activation
		/// </summary>
		/// <param name="activationDone">Whether the activation is done</param>
		/// <param name="status">Status after validation</param>
		/// <returns>True, if a valid license exists, otherwise false</returns>
		public bool CheckLicense(out bool activationDone, out LPStatusEXE400 status)
		{
			int activationState = GetActivationState(out status);
			// activationDone is true only when the state equals ActivationStatePassed.
			// GetActivationState always returns that value, so CheckLicense always goes on to
			// ValidateMainModule, whose out status replaces the one from GetActivationState.
			activationDone = activationState == ActivationStatePassed;
			
			if (activationDone)
				return ValidateMainModule(out status);
			else
				return false;
		}

		/// <summary>
		/// Activates the product
		/// </summary>
		public void ActivateProduct(bool canActivateFloating)
		{
			ActivateProduct(ShowRestartMessage, canActivateFloating);
		}

		/// <summary>
		/// Activates the product have to restart
		/// </summary>
		/// <param name="hastoRestart"></param>
		/// <param name="canActivateFloating">Whether the floating license can be activated</param>
		private void ActivateProduct(bool hastoRestart, bool canActivateFloating)
		{
			LPStatusEXE400 activationStatus;
			bool activationOK = ActivateLicense(out activationStatus);

			if(activationOK)
			{
				// GetModuleName returns MainModuleID, so the text reads "Your MOCK has been
				// activated successfully."
				string message = string.Format("Your {0} has been activated successfully.", GetModuleName());
				if(hastoRestart)
				{
					// The restart text goes on its own line and only when hastoRestart is set. The
					// public overload passes ShowRestartMessage here.
					message += Environment.NewLine + LicenseProtectorSettings.MessageRestart;
				}
				MessageBox.Show(message, "Licensing - " + LicenseProtectorSettings.ProductName);
				// The event is raised only after a successful activation. A failure shows the
				// error box and raises no event.
				OnProductActivationFinished(this, new ProductActivationEventArgs(activationOK));
			}
			else
			{
				ShowErrorMessage(MessageResult.CannotBeActivated, activationStatus);
			}
		}	
		#endregion

		#region Various

		/// <summary>
		/// Returns the exception message based on the license 
		/// protector status and the message result
		/// </summary>
		/// <param name="messageResult">Result of the operation</param>
		/// <param name="status">Status returned from license protector</param>
		/// <returns>Exception message</returns>
		public string GetErrorMessage(MessageResult messageResult, LPStatusEXE400 status)
		{
			string errorMessage = string.Empty;
			string resultMessage = string.Empty;
            
			switch(messageResult)
			{
				case MessageResult.CannotBeUsed:
					resultMessage = LicenseProtectorSettings.MessageProductCannotBeUsed;
					break;
				case MessageResult.CannotBeActivated:					
					resultMessage = LicenseProtectorSettings.MessageProductCouldNotBeActivated;
					break;
				
			}

			// The prefix is added only for CannotBeUsed or CannotBeActivated, and only when the
			// matching setting is neither null nor empty. For example, "Product cannot be used"
			// becomes that line plus two line breaks, followed by "The license has expired."
			if (!string.IsNullOrEmpty(resultMessage))
			{
				errorMessage = resultMessage + Environment.NewLine + Environment.NewLine;
			}
            
			
			switch(status)
			{
				case LPStatusEXE400.lpLicFileNotRegistered:
					errorMessage += "License file not found: " + LicenseFilePath;
					break;
				case LPStatusEXE400.lpLicenceExpired:
					errorMessage += "The license has expired." + Environment.NewLine + "Please contact " + LicenseProtectorSettings.SupportEmailAddress;
					break;
				case LPStatusEXE400.lpConcLicUsed:
					errorMessage += "There is no free license available. All licenses are in use.";
					break;
				case LPStatusEXE400.lpNoPermission:
					errorMessage += "You have not required permissions to access the license file: " + LicenseFilePath;
					break;				
				case LPStatusEXE400.lpModuleLocked:
					errorMessage += "The license is locked. You have to reactivate it in order to use it again.";											
					break;
				case LPStatusEXE400.lpMissingProduct:
					errorMessage += "The license file is corrupted or manipulated: " + LicenseFilePath + Environment.NewLine + "Please contact your administrator.";
					break;
				case LPStatusEXE400.lpFileIntegrity:
					errorMessage += "Copy protection violation, license file has been changed or moved after activation: " + LicenseFilePath + Environment.NewLine + "Please contact your administrator.";
					break;				
				case LPStatusEXE400.lpErrorCustom:
					// This case and the default case assign rather than append, so any
					// MessageResult prefix built above is discarded. All other cases add their
					// text after that prefix.
					errorMessage =  LicenseProtectorSettings.ProductName + " is not yet activated.";
					if(!string.IsNullOrEmpty(LicenseProtectorSettings.MessageActivateUnder))
					{
						errorMessage += Environment.NewLine + LicenseProtectorSettings.MessageActivateUnder;
					}
					break;
				case LPStatusEXE400.lpUnhandledError:
					errorMessage += LicenseProtectorSettings.MessageUnexpectedError;
					break;
				default:
					// Every status not listed, lpLicencePassed included, replaces the whole text
					// with this fixed string, and the MessageResult prefix is dropped.
					errorMessage  = "MOCK - status case default";
					break;
			}

            // LastErrorMessage is overwritten on every call, including calls that end in the
            // default case.
            LastErrorMessage = errorMessage;
            return errorMessage;
        }

		/// <summary>
		/// Shows a message box based on the license protector status and the given message result
		/// </summary>
		/// <param name="messageResult">Result of the operation</param>
		/// <param name="status">Status returned from license protector</param>		
		public void ShowErrorMessage(MessageResult messageResult, LPStatusEXE400 status)
		{
			// This method does not go through GetErrorMessage, so LastErrorMessage is left
			// unchanged. The text uses the enum names, for example "Error Message
			// CannotBeActivated lpUnhandledError".
			MessageBox.Show("Error Message " + messageResult + " " + status);
		}

		#endregion

		#region ILPINET Functions

		/// <summary>
		/// Sets the activation key into the license protector
		/// </summary>
		/// <param name="serial"></param>
		public void ApplySerialKey(string serial)
		{
		}

		/// <summary>
		/// Removes the serial key from the license protector
		/// </summary>
		public void RemoveSerialKey()
		{
		}

		/// <summary>
		/// Returns the serial key from the license protector
		/// </summary>
		/// <returns></returns>
		public string GetSerialKey()
		{
			return string.Empty;
		}

		/// <summary>
		/// Sets the activation key into the license protector
		/// </summary>
		/// <param name="serial"></param>
		public LPStatusEXE400 ApplyActivationKey(string serial, bool checkKeyValid)
		{
			return LPStatusEXE400.lpLicencePassed;
		}

		/// <summary>
		/// Sets the user name and email into the license protector
		/// </summary>
		/// <param name="name"></param>
		/// <param name="email"></param>
		public void ApplyNameMail(string name, string email)
		{
		}

		/// <summary>
		/// Returns the webservice address
		/// </summary>
		public string GetWebServiceAddress(string serial, string name, string email)
		{
			return string.Empty;
		}

        /// <summary>
        /// Registers online
        /// </summary>
        /// <returns>True, when registration is possible</returns>
        public bool WebServiceRegister(string name, string email, out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

		public bool WebRegister(string name, string email)
		{
			return true;
		}

		public string GetMailUrl(string name, string email)
		{
			return string.Empty;
		}

		/// <summary>
		/// Activates the license (the current readkey must be activated for the product)
		/// </summary>
		/// <returns>True, if activation is done, otherwise false if not</returns>
		public bool ActivateLicense(out LPStatusEXE400 validationStatus)
		{
			validationStatus = LPStatusEXE400.lpLicencePassed;
			return true;
		}

		/// <summary>
		/// Shows the license viewer
		/// </summary>
		public void ShowLicenseViewer()
		{
			MessageBox.Show("License Viewer");
		}

		/// <summary>
		/// Returns whether the main module is available
		/// </summary>
		/// <returns></returns>
		public bool MainModuleAvailable()
		{
			return true;
		}

		/// <summary>
		/// Validates whether a valid license for the main mainModule exists
		/// need to be called after CheckLicense
		/// </summary>
		/// <param name="validationStatus">Status after validation</param>
		/// <returns>True, if licensing is valid, otherwise false</returns>
		public bool ValidateMainModule(out LPStatusEXE400 validationStatus)
		{
			validationStatus = LPStatusEXE400.lpLicencePassed;
			return true;
		}

		/// <summary>
		/// Returns the activation state of the license
		/// </summary>
		/// <param name="validationStatus">Status after validation has been executed</param>
		/// <returns>Activation state of the license</returns>
		public int GetActivationState(out LPStatusEXE400 validationStatus)
		{
			validationStatus = LPStatusEXE400.lpLicencePassed;
			return ActivationStatePassed;
		}

		/// <summary>
		/// Returns the remaining days of the license
		/// </summary>
		/// <returns>Days, negative if something unexpected happened</returns>
		public int GetRemainingDays()
		{
			// This is a fixed value and is never negative here.
			return 90;
		}

		/// <summary>
		/// Returns the module from the given key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public string GetKeyModule(string key)
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the module name of the activated product
		/// </summary>
		/// <returns></returns>
		public string GetModuleName()
		{
			return MainModuleID;
		}

		/// <summary>
		/// Returns the users of the main module
		/// </summary>
		/// <returns></returns>
		public string GetModuleUsers(bool activeUser)
		{
			return string.Empty;
		}

		public string GetUserActivatedEntry()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the number of total licenses
		/// </summary>
		public int GetTotalLicenses()
		{
			return 1;
		}

		/// <summary>
		/// Returns the number of checked in license
		/// </summary>
		public int GetCheckedInLicenses()
		{
			return 1;
		}

		/// <summary>
		/// Returns the number of remaining licenses
		/// </summary>
		public int GetRemainingLicenses()
		{
            // The fixed counts are 1 total, 1 checked in and 0 remaining.
            return 0;
		}		

		/// <summary>
		/// Stops the concurrent usage
		/// </summary>
		/// <returns></returns>
		public LPStatusEXE400 StopConcurrentUsage()
		{
            // This method and the deactivation methods below all report lpUnhandledError.
            // ReactivateLicense, by contrast, returns lpLicencePassed.
            return LPStatusEXE400.lpUnhandledError;
		}

		/// <summary>
		/// Deactivates an user entry from the list of users
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public LPStatusEXE400 DeactivateEntry(string entry)
		{
            return LPStatusEXE400.lpUnhandledError;
		}

		/// <summary>
		/// Removes deactivated entries
		/// </summary>
		/// <returns></returns>
		public LPStatusEXE400 RemoveDeactivated()
		{
            return LPStatusEXE400.lpUnhandledError;
		}

		/// <summary>
		/// Deactivates the license file
		/// </summary>
		/// <returns></returns>
		public LPStatusEXE400 DeactivateLicense()
		{
            return LPStatusEXE400.lpUnhandledError;
		}

		/// <summary>
		/// Reactivates a license
		/// </summary>
		/// <returns></returns>
		public LPStatusEXE400 ReactivateLicense(string serial)
		{
			return LPStatusEXE400.lpLicencePassed;
		}

		/// <summary>
		/// Shows the license viewer
		/// </summary>
		public void ShowLicViewer()
		{
			MessageBox.Show("Lic Viewer");
		}

		public bool IfYesNoModule(string moduleId)
		{
			return true;
        }

        private void QuitLicense()
        {
            _prepareStatus = LPStatusEXE400.lpUserCancel;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) runs first, then SuppressFinalize, following the standard dispose
            // pattern.
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose returns here, so QuitLicense runs only once. The disposing flag is
            // not consulted because there is no unmanaged cleanup.
            if (disposed)
                return;

            QuitLicense();
            disposed = true;
        }

        #endregion


	}

}
