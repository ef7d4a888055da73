using System;
using LicProtector;

namespace SELDAZO.Licensing.LicenseProtectorWrapper
{
    public class ModuleSettings
    {
        public string ModuleId;
        public int InstCodeType;
        public string SerialKey;

        public ModuleSettings(string moduleId, int instCodeType, string serialKey)
        {
            ModuleId = moduleId;
            InstCodeType = instCodeType;
            SerialKey = serialKey;
        }
    }
    
    /// <summary>
    /// Values are single bits so types can be combined, e.g. Full | Shared gives 0x05.
    /// </summary>
    [Flags]
    public enum LicenseType
    {
        Full = 0x01,
        Trial = 0x02,
        Shared = 0x04
    }

    /// <summary>
    /// Activation states as GetActivationState reads them.
    /// </summary>
    public enum ActivationStateType
    {
        Undefined = 0,
        Valid = 2
    }

    public enum ActivationMethodType
    {
        Online,
        Email,
        Link
    }

    /// <summary>
    /// Chooses which message family GetErrorMessage and ShowErrorMessage use; None applies no such
    /// framing.
    /// </summary>
    public enum MessageResult
    {
        None,
        CannotBeUsed,
        CannotBeActivated,
        OK
    }
    public class ProductActivationEventArgs : EventArgs
    {
        public bool LicenseValid { get; set; }
        public ProductActivationEventArgs(bool licenseValid)
        {
            LicenseValid = licenseValid;
        }
    }

    /// <summary>
    /// Wraps the copy-protection component behind one contract; GetActivationState must come first,
    /// and Dispose releases the wrapper.
    /// </summary>
    public interface ILicenseProtectorWrapper : IDisposable
    {
        /// <summary>
        /// Reports whether the license is valid once an activation run finishes.
        /// </summary>
        event EventHandler<ProductActivationEventArgs> ProductActivationFinished;

        /// <summary>
        /// These setters have no getters, so they only configure the wrapper.
        /// </summary>
        bool ShowRestartMessage { set; }
        bool ShowHelpLinks { set; }

        string ProductNameForRestart { set; }

        /// <summary>
        /// Passes the settings to the wrapper.
        /// </summary>
        /// <param name="settings"></param>
        void SetLicensingSettings(LicenseProtectorSettings settings);

        void ShowSelectLicense();

        /// <summary>
        /// checks if the license is still valid
        /// </summary>
        bool CheckLicense(out bool activationDone, out LPStatusEXE400 status);

        /// <summary>
        /// Passing true lets activation use a floating license.
        /// </summary>
        void ActivateProduct(bool canActivateFloating);

        /// <summary>
        /// Status left by the preparation step, readable without a new license check.
        /// </summary>
        LPStatusEXE400 PrepareStatus { get; }

        /// <summary>
        /// Gets the message to the corresponding status
        /// </summary>
        string GetErrorMessage(MessageResult messageResult, LPStatusEXE400 status);

        /// <summary>
        /// Shows the message for the corresponding status
        /// </summary>
        void ShowErrorMessage(MessageResult messageResult, LPStatusEXE400 status);

        /// <summary>
        /// Applies an serialisation key (can also fix an expired license)
        /// </summary>
        /// <param name="checkKeyValid">if true, the license will be checked even if the key is invalid (for additional error infos)</param>
        LPStatusEXE400 ApplyActivationKey(string serial, bool checkKeyValid);

        void ShowLicenseViewer();

        LicenseProtectorSettings LicenseProtectorSettings { get; }

        /// <summary>
        /// must be called before the other functions can be used
        /// </summary>
        int GetActivationState(out LPStatusEXE400 validationStatus);
    }
}
