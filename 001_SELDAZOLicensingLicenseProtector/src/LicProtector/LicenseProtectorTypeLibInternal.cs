/*
 * Declares local .NET copies of two component enumerations and of the component's interface, so
 * managed code can name status codes, copy-protection kinds and component calls. Settings go into
 * the interface through set-only properties and Set methods, and many calls return an
 * LPStatusEXE400 value that GetErrorMessage can turn into text. Enum values cross to the component
 * as plain integers, so each member keeps an explicit number.
 */
using System.Runtime.InteropServices;

namespace LicProtector
{
    /// <summary>
    /// Local copy of the COM type LicProtector.LPStatusEXE400, so the numbers must match the
    /// component exactly and must not be renumbered.
    /// </summary>
    [Guid("B273B561-BA5A-402F-8B17-CEE055B9D468")]
    public enum LPStatusEXE400
    {
        /// <summary>
        /// lpLicencePassed, lpSuccess and lpEvaluatedOK share the value 0, so a status of 0 equals
        /// any of the three, but a switch cannot hold separate cases for them and ToString returns
        /// only one of the names.
        /// </summary>
        lpLicencePassed = 0,
        lpSuccess = 0,
        lpEvaluatedOK = 0,
        /// <summary>
        /// Nonzero codes start here, so a caller that treats only 0 as success sees demo mode (1)
        /// as a non-success status.
        /// </summary>
        lpLicenceDemoMode = 0x1,
        lpLicFileNotRegistered = 0x2,
        lpModuleIsNo = 0x3,
        lpDoNotContinue = 0x4,
        lpResultPending = 0x5,
        lpLicenceExpired = 0x10,
        lpDemoLicenceExpired = 0x11,
        lpTooManyModuleUser = 0x20,
        lpConcLicUsed = 0x21,
        lpUserIsDeactivated = 0x40,
        lpModuleLocked = 0x41,
        lpNoLicFileAccess = 0x80,
        lpNoRegistryAccess = 0x81,
        lpNoPermission = 0x82,
        lpModuleNotFound = 0x100,
        lpKeyAlreadyUsed = 0x101,
        lpKeyNotReadable = 0x102,
        lpInvalidLicence = 0x200,
        lpMissingProduct = 0x201,
        lpInvalidInstCode = 0x400,
        lpFileIntegrity = 0x401,
        lpInvalidLicFile = 0x800,
        lpEmptyInstcode = 0x801,
        /// <summary>
        /// lpNoItem is listed before lpNoUser though it is numerically larger; since every member
        /// has an explicit value, listing order never changes the numbers.
        /// </summary>
        lpNoItem = 0x1001,
        lpNoUser = 0x1000,
        lpNoSerial = 0x1007,
        lpSerialIsNotAllowedHere = 0x1008,
        lpUnsupportedVersion = 0x2000,
        lpNotImplemented = 0x2002,
        lpUnknownLanguage = 0x2001,
        lpUnhandledError = 0x4000,
        lpErrorCustom = 0x4001,
        lpLicTampered = 0x3FFF,
        lpSysdateChanged = 0x3FFE,
        lpEntryNotFound = 0x1002,
        lpInvalidType = 0x1003,
        lpModuleExists = 0x1004,
        lpInvalidParameter = 0x1005,
        lpInsufficientLicence = 0x1006,
        /// <summary>
        /// These last two codes leave the hexadecimal grouping of the others: 0x1388 is 5000 and
        /// 0xBB9 is 3001 in decimal.
        /// </summary>
        lpUserCancel = 0x1388,
        lpWebserviceError = 0xBB9
    }

    /// <summary>
    /// GetInstCode takes one of these values; as with the status enum, lpCPVolumeId_Path = 5 is
    /// listed before lpCPNetBIOSName = 4 without either number changing.
    /// </summary>
    [Guid("BB58B554-15EA-4FA7-8A75-9E95F6CD7F20")]
    public enum LPCopyProtectEXE400
    {
        lpCPNone = 0,
        lpCPVolumeId = 1,
        lpCPMACAddress = 2,
        lpCPHostname = 3,
        lpCPVolumeId_Path = 5,
        lpCPNetBIOSName = 4,
        lpCPMACAddress_Path = 6,
        lpCPIPAddress = 7,
        lpCPVolMacHost_Path = 8,
        lpCPVolMacHost = 9,
        lpCPHostname_Path = 10,
        lpCPUSBStick = 11,
        lpCPWindowsDomain = 12,
        lpCPWindowsID = 13
    }

    /// <summary>
    /// The component's interface, with the members the wrapper calls in the forms it calls them.
    /// </summary>
    public interface LicProtectorEXE400
    {
        /// <summary>
        /// Set-only properties let the wrapper configure these flags but not read them back through
        /// this interface.
        /// </summary>
        bool ShowWAProgressPage { set; }
        bool ShowWAResultPage { set; }
        bool ShowWAStartPage { set; }
        string MainModuleID { get; set; }
        int SecurityLevel { set; }
        bool LockIsError { set; }
        bool CheckSysdateChanged { set; }
        bool UseMAPI { set; }
        string Projectname { get; }
        string WebServiceURL { set; }

        /// <summary>
        /// Prepare takes the license file path and a read key and reports its outcome as a status
        /// value; only argument position and type reach the component, not these parameter names.
        /// </summary>
        LPStatusEXE400 Prepare(string licenseFile, string readKey);
        void SetLicViewerButton(int button, int mode);
        void SetLogging(bool enabled, string logFolder);
        bool ExistsConfig(string name);
        string GetConfig(string name);
        bool ExistsModule(string moduleId);
        void SetLanguage(string language);
        void SetRegisterLanguages(string languages);
        void SetEasyGoProperty(string name, string module, string value);
        void SetRegisterLicTransfer(bool transferPossible, string transferFileName, string transferPassword);
        /// <summary>
        /// SetRegisterSettings takes twenty-two positional arguments, and neighbours such as
        /// manufacturerName and productName, or useOnlineActivation and useEmailActivation, share a
        /// type, so swapped arguments still compile.
        /// </summary>
        void SetRegisterSettings(string registerFile, bool allowLicenseViewer, bool serialIsActivationKey, string manufacturerName, string productName,
            bool useOnlineActivation, bool useEmailActivation, string activationEmailAddress, string activationEmailSubject, bool useFax, string faxPrefix,
            bool usePhone, string phonePrefix, string additionalInformation, int registerMode, string buyUrl, string helpUrl, string registerText,
            int workflowType, int activationDataType, string supportEmailAddress, bool timeLimitedVersion);
        /// <summary>
        /// ILicenseProtectorWrapper.GetErrorMessage also takes a MessageResult; this member maps a
        /// status alone to text.
        /// </summary>
        string GetErrorMessage(LPStatusEXE400 status);
        bool IsKeyValid(string key);
        int GetWebActivation(string moduleId);
        void SetVal(string moduleId, string name, string value);
        LPStatusEXE400 ApplyActivationKey(string key);
        string GetSerial(string moduleId);
        bool GetKeyIsSerial(string key);
        string GetInstCode(LPCopyProtectEXE400 type);
        /// <summary>
        /// email sits between detail13 and detail14, so detail numbers do not match argument
        /// positions among these twenty-seven parameters.
        /// </summary>
        LPStatusEXE400 SendCustomerinfo(string projectName, string serial, string name, string company, string detail1, string detail2, string detail3,
            string detail4, string detail5, string detail6, string detail7, string detail8, string detail9, string detail10, string detail11, string detail12,
            string detail13, string email, string detail14, string detail15, bool option1, bool option2, bool option3, bool option4, string text1, string text2,
            int mode);
        LPStatusEXE400 WebRegisterExt(string projectName, string moduleId, string serial, string email, bool option1, string text1, string text2, bool option2);
        /// <summary>
        /// Unlike SendCustomerinfo, serial comes before projectName and sixteen detail strings run
        /// in a row, so the two calls cannot share an argument list.
        /// </summary>
        string GetMailActivatorBlock(string serial, string projectName, string name, string email, string moduleId, string detail1, string detail2,
            string detail3, string detail4, string detail5, string detail6, string detail7, string detail8, string detail9, string detail10, string detail11,
            string detail12, string detail13, string detail14, string detail15, string detail16, bool option1, bool option2, bool option3, bool option4,
            string text1, string text2, bool withInstCode);
        /// <summary>
        /// activationKey is passed by ref, so the component can replace the caller's string, and
        /// the caller must pass an assignable variable rather than a literal.
        /// </summary>
        LPStatusEXE400 ValidateEx(string moduleId, string entry, bool checkIn, ref string activationKey);
        int RemainingDays(string moduleId);
        string GetKeyModule(string key);
        string ModuleName(string moduleId);
        string GetEntriesOfModule(string moduleId, bool active, string separator);
        string GetLPWindowsUser();
        string GetLPComputername();
        int TotalLicences(string moduleId);
        int RemainingLicences(string moduleId);
        LPStatusEXE400 StopConcurrentUsage(string moduleId, string entry, bool allEntries);
        LPStatusEXE400 DeactivateEntry(string moduleId, string entry);
        LPStatusEXE400 RemoveDeactivated(string moduleId);
        LPStatusEXE400 DeactivateModule(string projectName, string moduleId, string serial, bool option, string transferFileName, string transferPassword);
        LPStatusEXE400 CheckModule(string projectName, string moduleId, string serial, bool option1, bool option2, string transferFileName,
            string transferPassword, bool option3);
        void ShowLicViewer();
        LPStatusEXE400 ValidatesYes(string moduleId);
        void Quit();
    }
}
