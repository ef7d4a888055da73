using System.Runtime.InteropServices;

namespace LicProtector
{
    /// <summary>
    /// Local copy of the COM type identified by the TypeIdentifier, so the numbers must match the
    /// component exactly and must not be renumbered.
    /// </summary>
    [Guid("B273B561-BA5A-402F-8B17-CEE055B9D468")]
    [TypeIdentifier("2faa767a-6585-4ae0-b9f4-ea12c6c12a7c", "LicProtector.LPStatusEXE400")]
    public enum LPStatusEXE400
    {
        /// <summary>
        /// Only zero means the license passed; every other value is a mode, a pending result or a
        /// failure.
        /// </summary>
        lpLicencePassed = 0,
        lpLicenceDemoMode = 0x1,
        lpLicFileNotRegistered = 0x2,
        lpModuleIsNo = 0x3,
        lpDoNotContinue = 0x4,
        lpResultPending = 0x5,
        lpLicenceExpired = 0x10,
        lpDemoLicenceExpired = 0x11,
        lpTooManyModuleUser = 0x20,
        lpUserIsDeactivated = 0x40,
        lpNoLicFileAccess = 0x80,
        lpNoRegistryAccess = 0x81,
        lpModuleNotFound = 0x100,
        lpKeyAlreadyUsed = 0x101,
        lpKeyNotReadable = 0x102,
        lpInvalidLicence = 0x200,
        lpInvalidInstCode = 0x400,
        lpInvalidLicFile = 0x800,
        lpEmptyInstcode = 0x801,
        /// <summary>
        /// Out of numeric order; each member keeps the value the component returns, whatever its
        /// position.
        /// </summary>
        lpNoItem = 0x1001,
        lpNoUser = 0x1000,
        lpNoSerial = 0x1007,
        lpSerialIsNotAllowedHere = 0x1008,
        lpUnsupportedVersion = 0x2000,
        lpNotImplemented = 0x2002,
        lpUnknownLanguage = 0x2001,
        lpUnhandledError = 0x4000,
        lpLicTampered = 0x3FFF,
        lpSysdateChanged = 0x3FFE,
        lpEntryNotFound = 0x1002,
        lpInvalidType = 0x1003,
        lpModuleExists = 0x1004,
        lpInvalidParameter = 0x1005,
        lpInsufficientLicence = 0x1006,
        lpUserCancel = 0x1388,
        lpWebserviceError = 0xBB9
    }

    /// <summary>
    /// How an installation code is tied to the machine; values are fixed by the component, which is
    /// why 4 follows 5 here.
    /// </summary>
    [Guid("BB58B554-15EA-4FA7-8A75-9E95F6CD7F20")]
    [TypeIdentifier("2faa767a-6585-4ae0-b9f4-ea12c6c12a7c", "LicProtector.LPCopyProtectEXE400")]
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
}
