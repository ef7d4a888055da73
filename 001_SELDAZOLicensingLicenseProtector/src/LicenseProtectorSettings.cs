using System.Collections.Generic;
using SELDAZO.Licensing.LicenseProtectorWrapper.Properties;

namespace SELDAZO.Licensing.LicenseProtectorWrapper
{
	/// <summary>
	/// Plain settings holder with public mutable fields; values set after construction take effect
	/// only for members that are computed on read (ActivationServerUrl, MessageRestart).
	/// </summary>
	public class LicenseProtectorSettings
	{
		/// <summary>
		/// Use MAPI in the email message box or the standard email client
		/// </summary>
		public bool UseMapiForEmail;

		/// <summary>
		/// The name of the project for the license registry information, e.g. "..\Software\Company\ProjectName\ProductName\License"
		/// </summary>
		public string ProjectName;

		/// <summary>
		/// The name of the product for the license registry information, e.g. "..\Software\Company\ProjectName\ProductName\License"
		/// </summary>
		public string ProductName;

		/// <summary>
		/// Enable or disable fixed Freeware edition.
		/// </summary>
		public bool FreewareEdition;
		/// <summary>
		/// IsTimeLimitedVersion
		/// </summary>
		public bool IsTimeLimitedVersion;


		/// <summary>
		/// The security level determines which modules the given PMA is implementing, for details see MS documentation on security modules
		/// e.g. Level 1 means, we only need a PE extension with managed code attributes and are not interested in strong names or anything, the assembly itself is checked
		///      Level 2 means we use public key tokens and NOT full identities and only changes of the publickeytoken indicates tempering has taken place. changes in
		///      version( in case version numbers were used in identity determination) can not be checked. the file technically can be modified, just the public key token has to remain identical
		///      Level 3 we have a more complex cldll file that uses a combination of all identity features of the given file (either the full identity or a subset). Most entries
		///      may not be modified afterwards. So simply changing the version number to a higher number would indicate tempering of the file
		///      Level 4 We check additionally if the main app starup function(main) exists once in our main dll file and nowhere else.
		/// </summary>
		public int SecurityLevel = 1;

		/// <summary>
		/// Choose your default language here
		/// </summary>
		public int Language = 2;

		/// <summary>
		/// Choose the languages that should appear in the license dialog language chooser
		/// </summary>
		public string Languages = "1;2;3;4;6;7;8;9;10;11;12;13;14";

		/// <summary>
		/// Determines whether System Date Changed will be checked by the DLL
		/// </summary>
		public bool IsCheckSystemDateChanged = true;

		/// <summary>
		/// Determines if the License should be transferred to another computer
		/// </summary>
		public bool IsLicenseTransferPossible = true;

		/// <summary>
		/// Determines the license transfer file name, only the file will be exported!
		/// </summary>
		public string LicenseTransferFileName = "default";

		/// <summary>
		/// The password string for encrypting the license transfer file
		/// </summary>
		public string LicenseTransferPassword = "<license-transfer-password>";

		/// <summary>
		/// Determines whether LockProduces a Validation error
		/// </summary>
		public bool LockProducesValidationError = true;

		/// <summary>
		/// Determines whether you can use the LicenseViewer utility
		/// </summary>
		public bool AllowLicenseViewer = true;

		/// <summary>
		/// Determines whether the Serial Generation Activation Key In CLDLL
		/// </summary>
		public bool SerialNumberIsActivationKey = true;

		/// <summary>
		/// Enter the Manufacturer Name to be displayed in the 'Are you sure' dialog
		/// </summary>
		public string ManufacturerName = "Fabrikam Systems AG";

		/// <summary>
		/// Determines if an online license activation option is available
		/// </summary>
		public bool UseOnlineActivation = true;

		/// <summary>
		/// Determines if an email license activation option is available
		/// </summary>
		public bool UseEmailActivation = true;

		/// <summary>
		/// Enter the Email Address to process Email Activations
		/// </summary>
		public string ActivationRequestEmailAddress = "license@fabrikam.example";

		/// <summary>
		/// Email subject to be used in the mail messages.
		/// E.g. "Activation Request for 'My favorite product', Works for EA 13.5"
		/// </summary>
		public string ActivationEmailSubject = string.Empty;

		/// <summary>
		/// Additional License Information Text displayed in the user dialog
		/// </summary>
		public string AdditionalInformationText = "Your registration information is sent to our Activation Center. Please allow 1 to 2 business days to send an unlock key.";

		/// <summary>
		/// the address of the online buy page or such
		/// </summary>
		public string BuyUrl = "mailto:sales@fabrikam.example";

		/// <summary>
		/// the address of the online help page or such
		/// </summary>
		public string OnlineHelpUrl = "http://www.fabrikam.example";

		/// <summary>
		/// The type of product where the license protection layer will be integrated
		/// </summary>
		public int WorkflowType = 2;

		/// <summary>
		/// The type of Activation data to store to the registry level
		/// </summary>
		public int ActivationDataType = 2;

		/// <summary>
		/// Enter the Email Address to process Support Email messages
		/// </summary>
		public string SupportEmailAddress = "sales@fabrikam.example";

		/// <summary>
		/// Should the activation of the received private license key file be done automatically after license request
		/// 0 - manually, the user has to take care to activate the received key file.
		/// 1 - automatically, the received private license key file is activated automatically.
		/// </summary>
		public string ActivationAfterSuccess = "1";
		/// <summary>
		/// LicenseProtector Logo
		/// </summary>
		public object Logo = Resources.Logo;

		/// <summary>
		/// Activation Server URL
		/// </summary>
		public string ServerUrl = "http://license.fabrikam.example/";
		/// <summary>
		/// Created empty per instance, so instances never share this list.
		/// </summary>
		public List<MessageResult> SilentMessageResults = new List<MessageResult>();

		public string ActivationServerUrl {
			get { return ServerUrl + "lpweb/"; }
		}

		/// <summary>
		/// Product name that is restarted after an update, for example Enterprise Architect.
		/// </summary>
		public string ProductNameForRestart { get; set; }

		/// <summary>
		/// This message is displayed after an update that requires a restart.
		/// </summary>
		public string MessageRestart {
			// Formatted on each read from the current ProductNameForRestart; a null name leaves an
			// empty gap in the sentence.
			get { return string.Format("Please restart {0} to make the license changes available.", ProductNameForRestart); }
		}
			
		/// <summary>
		/// Starts with a space because the constructor prepends ProductName directly without a
		/// separator.
		/// </summary>
		public string MessageProductCannotBeUsed = " cannot be used.";
		public string MessageProductCouldNotBeActivated = " could not be activated.";
		/// <summary>
		/// Contains a {0} placeholder, so it must be passed through string.Format with a value
		/// before display; showing it raw leaves the braces in the text.
		/// </summary>
		public string MessageActivateUnder = "To use the product please activate it under Extensions -> {0} -> Licensing -> Activate Product.";
		public string MessageUnexpectedError = "Unexpected error. Please restart the product. If the error still persists, contact your administrator.";


		/// <summary>
		/// Both names are stored as given without checks; the two product messages depend on
		/// productName being set here and are not rebuilt if ProductName changes afterwards.
		/// </summary>
		public LicenseProtectorSettings(string projectName, string productName)
		{
			ProjectName = projectName;
			ProductName = productName;
			// The suffix field initializers run before this body, so the product name is prepended
			// once here, e.g. "Foo" gives "Foo cannot be used.". With a null productName the
			// message starts with the bare suffix, since string concatenation treats null as
			// empty.
			MessageProductCannotBeUsed = ProductName + MessageProductCannotBeUsed;
			// Same prefixing as above; each new instance starts from the initializer text, so the
			// name is never doubled across instances.
			MessageProductCouldNotBeActivated = ProductName + MessageProductCouldNotBeActivated;
			// Set after construction defaults; callers can overwrite it through the setter before
			// reading MessageRestart.
			ProductNameForRestart = "Enterprise Architect";
		}
	}
}
