using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using LicProtector;
using SELDAZO.Licensing.LicenseProtectorWrapper;
using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection;
using Xunit;
using Info = SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo.LicenseInfo;

namespace Security.Tests
{
    public class LicenseProtectorWrapperTests
    {
        /// <summary>
        /// Floating licence: NetworkModuleId names FLOAT, the module allows one licence, and
        /// alice's active entry already holds that seat, so the module starts full.
        /// </summary>
        private const string Floating = "<config name=\"NetworkModuleId\" value=\"FLOAT\" />"
            + "<module id=\"FLOAT\" name=\"Test Floating\" licences=\"1\"><serial>TP-FLOAT-0001</serial><value name=\"WST\">2</value>"
            + "<entry name=\"alice+++PC1\" active=\"true\" /></module>";

        /// <summary>
        /// Fills PcModule's {0}, giving module PC with serial TP-PC-0001, an expiry of 2099-12-31
        /// and the test's own value elements. Pc(string.Empty) gives the module with no values.
        /// </summary>
        private static string Pc(string values)
        {
            return string.Format(Licenses.PcModule, values);
        }

        [Fact]
        public void StartAndCheckOfANeverActivatedProductAreRefused()
        {
            // With WST 0 and no SNR, the file is read without error (lpSuccess). CheckLicense
            // still reports no licence and no activation, and validation refuses with
            // lpErrorCustom, which GetErrorMessage turns into the "not yet activated" text.
            using (var wrapper = Licenses.Product("NeverActivated", Pc("<value name=\"WST\">0</value>")))
            {
                Assert.Equal(LPStatusEXE400.lpSuccess, wrapper.PrepareStatus);
                Assert.False(wrapper.CheckLicense(out var activationDone, out _));
                Assert.False(activationDone);
                Assert.False(wrapper.ValidateMainModule(out var status));
                Assert.Equal(LPStatusEXE400.lpErrorCustom, status);
            }
        }

        [Fact]
        public void ApplyActivationKeyIsRefused()
        {
            using (var wrapper = Licenses.Product("ApplyKey", Pc("<value name=\"WST\">0</value>")))
            {
                // A made-up key and the module's own serial are both refused as unreadable, with
                // either flag value, and the activation state stays 0.
                Assert.Equal(LPStatusEXE400.lpKeyNotReadable, wrapper.ApplyActivationKey("ABCD-EFGH-IJKL", true));
                Assert.Equal(LPStatusEXE400.lpKeyNotReadable, wrapper.ApplyActivationKey("TP-PC-0001", false));
                Assert.Equal(0, wrapper.GetActivationState(out _));
            }
        }

        [Fact]
        public void OnlineActivationStepGivesTheLicenceServersRefusal()
        {
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = Licenses.StartLicenseServer();
            try
            {
                using (var wrapper = Licenses.Product("OnlineStep", Pc("<value name=\"WST\">0</value>")))
                {
                    wrapper.ApplySerialKey("TP-PC-0001");
                    Assert.False(wrapper.WebServiceRegister("Alice", "alice@example.com", out var errorText));
                    Assert.Equal("No licence is issued for the serial TP-PC-0001.", errorText);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void CancelAfterARefusedActivationKeyReportsTheActivationAsFailed()
        {
            using (var dialogs = new DialogCloser())
            using (var wrapper = Licenses.Product("RefusedKey", Pc("<value name=\"SNR\">TP-PC-0001</value><value name=\"WST\">1</value>")))
            {
                // Clicked from the wizard's own message loop, so the closer can answer the message box.
                dialogs.OnForm = wizard => wizard.BeginInvoke((Action)(() =>
                {
                    // Order matters: a wrong key is typed and applied, the closer answers the
                    // refusal box, and only then does Cancel close the wizard with the activation
                    // still failed.
                    wizard.Controls.Find("txtUnlockKey", true)[0].Text = "ZZZZ-0000-WRONG";
                    ((Button)wizard.Controls.Find("btnApplyActivationKey", true)[0]).PerformClick();
                    ((Button)wizard.Controls.Find("btCancelActivationKey", true)[0]).PerformClick();
                }));
                // Nullable, so the assert can tell an event that never fired (null, which fails
                // Assert.False) from a reported failure.
                bool? licenseValid = null;
                wrapper.ProductActivationFinished += (sender, e) => licenseValid = e.LicenseValid;
                wrapper.ActivateProduct(false);

                // Exactly one message box is expected: the refusal, with no extra prompt on
                // cancel.
                Assert.Equal(new[] { "The activation key cannot be applied. This is not a valid key for this product." }, dialogs.Shown);
                Assert.False(licenseValid);
                // The state stays at 1, the value taken from WST 1 in the file.
                Assert.Equal(1, wrapper.GetActivationState(out _));
            }
        }

        [Fact]
        public void ActivateLicenseOfAnActivatedLicencePassesWithoutTheWizard()
        {
            using (var dialogs = new DialogCloser())
            using (var wrapper = Licenses.Product("AlreadyActivated", Pc("<value name=\"SNR\">TP-PC-0001</value><value name=\"WST\">2</value>")))
            {
                // With SNR set and WST 2, ActivateLicense passes at once. Message boxes land in
                // Shown, not Forms, so an empty Forms list means no wizard opened.
                Assert.True(wrapper.ActivateLicense(out var status));
                Assert.Equal(LPStatusEXE400.lpLicencePassed, status);
                Assert.Empty(dialogs.Forms);
            }
        }

        [Fact]
        public void LicenseViewerShowsAnActivationThatNoKeyBacksAsLocked()
        {
            // WST 2 without an SNR serial. The viewer treats this activation flag, which no key
            // backs, as locked and offers reactivation.
            using (var wrapper = Licenses.Product("Viewer", Pc("<value name=\"WST\">2</value>")))
            using (var info = new Info(wrapper, false))
            {
                Assert.Equal("Test Product", info.Controls.Find("lbl_ProductName", true)[0].Text);
                Assert.Equal("Locked", info.Controls.Find("lbl_Status", true)[0].Text);
                Assert.Equal("Reactivate License", info.Controls.Find("btnTransfer", true)[0].Text);
                Assert.Contains("Copy protection violation", info.Controls.Find("lbl_LicenseInfo", true)[0].Text);
            }
        }

        [Fact]
        public void DeactivateLicenseLocksTheModule()
        {
            using (var wrapper = Licenses.Product("Deactivate", Pc("<value name=\"SNR\">TP-PC-0001</value><value name=\"WST\">2</value>")))
            {
                // After deactivation, validation gives lpModuleLocked. A never-activated module
                // (first test) gives lpErrorCustom instead, so the two cases stay distinguishable.
                Assert.Equal(LPStatusEXE400.lpSuccess, wrapper.DeactivateLicense());
                Assert.Equal(0, wrapper.GetActivationState(out _));
                wrapper.ValidateMainModule(out var status);
                Assert.Equal(LPStatusEXE400.lpModuleLocked, status);
            }
        }

        [Fact]
        public void CheckoutOfAUserEntryFreesItsSeat()
        {
            // On the network location, the main module id comes from NetworkModuleId, and
            // validation reports lpConcLicUsed because alice holds the only seat.
            using (var wrapper = Licenses.Product("Checkout", Floating, LicenseFileSettings.LicenseFileLocationType.Network))
            {
                Assert.Equal("FLOAT", wrapper.GetMainModuleId());
                wrapper.ValidateMainModule(out var status);
                Assert.Equal(LPStatusEXE400.lpConcLicUsed, status);

                // An unknown entry gives lpEntryNotFound. Alice's deactivated entry is still
                // listed under GetModuleUsers(false) until RemoveDeactivated drops it.
                Assert.Equal(LPStatusEXE400.lpEntryNotFound, wrapper.DeactivateEntry("bob+++PC2"));
                Assert.Equal(LPStatusEXE400.lpSuccess, wrapper.DeactivateEntry("alice+++PC1"));
                Assert.Equal("alice+++PC1", wrapper.GetModuleUsers(false));
                wrapper.RemoveDeactivated();

                Assert.Equal(string.Empty, wrapper.GetModuleUsers(true) + wrapper.GetModuleUsers(false));
                // One seat and no entries leave one licence free, yet the test expects validation
                // to report lpFileIntegrity at this point.
                Assert.Equal(1, wrapper.GetRemainingLicenses());
                wrapper.ValidateMainModule(out status);
                Assert.Equal(LPStatusEXE400.lpFileIntegrity, status);
            }
        }

        [Fact]
        public void PrepareReportsAMissingFileAndAnotherProductsFile()
        {
            // The old licence file is deleted and default settings are saved, so no selector opens
            // but the local licence file is absent.
            var missing = LicenseFileSettings.GetLicenseFilePath("Missing.lic");
            File.Delete(missing);
            new LicenseFileSettings().Save("Missing", false);
            using (var wrapper = new LicenseProtectorWrapper(Licenses.ReadKey, Licenses.Settings("Missing"), string.Empty))
            {
                Assert.Equal(LPStatusEXE400.lpLicFileNotRegistered, wrapper.PrepareStatus);
                // LastErrorMessage ends with the full path that was looked for.
                Assert.EndsWith("License file not found: " + missing, wrapper.LastErrorMessage);
            }

            // The file's readKey differs from the one the wrapper is given, and this constructor
            // form takes the file path directly.
            var other = Licenses.Write(Path.GetTempFileName(), "OtherProduct", Pc(string.Empty), "OTHER-READ-KEY");
            using (var wrapper = new LicenseProtectorWrapper(Licenses.ReadKey, other, Licenses.Settings("OtherProduct")))
            {
                Assert.Equal(LPStatusEXE400.lpMissingProduct, wrapper.PrepareStatus);
                // A readKey mismatch is reported as a missing product, and the main module id
                // falls back to "UNKNOWN".
                Assert.Equal("UNKNOWN", wrapper.GetMainModuleId());
            }
        }

        [Fact]
        public void NetworkModuleIdStandsInForAMissingModuleAndItsAbsenceLeavesTheLicenceUnprepared()
        {
            // With the local location and no PC module, preparation still succeeds, and FLOAT
            // comes from the NetworkModuleId entry.
            using (var wrapper = Licenses.Product("LocalFloating", Floating))
            {
                Assert.Equal(LPStatusEXE400.lpSuccess, wrapper.PrepareStatus);
                Assert.Equal("FLOAT", wrapper.GetMainModuleId());
            }

            // With the network location but no NetworkModuleId entry, preparation fails with
            // lpModuleNotFound, and GetActivationState gives -1.
            using (var wrapper = Licenses.Product("NoNetworkModuleId", Pc(string.Empty), LicenseFileSettings.LicenseFileLocationType.Network))
            {
                Assert.Equal(LPStatusEXE400.lpModuleNotFound, wrapper.PrepareStatus);
                Assert.Equal(-1, wrapper.GetActivationState(out _));
            }
        }

        [Fact]
        public void GetErrorMessageFramesEachFamily()
        {
            // CannotBeUsed and CannotBeActivated frame the reason as product name, blank line,
            // reason; lpLicenceExpired adds a contact line. lpErrorCustom swaps the frame for the
            // activation instruction, None gives the bare reason, and lpKeyAlreadyUsed is not
            // framed.
            var nl = Environment.NewLine;
            using (var wrapper = Licenses.Product("Messages", Pc(string.Empty)))
            {
                Assert.Equal("Test Product cannot be used." + nl + nl + "There is no free license available. All licenses are in use.",
                    wrapper.GetErrorMessage(MessageResult.CannotBeUsed, LPStatusEXE400.lpConcLicUsed));
                Assert.Equal("Test Product could not be activated." + nl + nl + "The license has expired." + nl + "Please contact sales@fabrikam.example",
                    wrapper.GetErrorMessage(MessageResult.CannotBeActivated, LPStatusEXE400.lpLicenceExpired));
                Assert.Equal("Test Product is not yet activated." + nl + "To use the product please activate it under Extensions -> Enterprise Architect -> Licensing -> Activate Product.",
                    wrapper.GetErrorMessage(MessageResult.CannotBeUsed, LPStatusEXE400.lpErrorCustom));
                Assert.Equal("The license is locked. You have to reactivate it in order to use it again.",
                    wrapper.GetErrorMessage(MessageResult.None, LPStatusEXE400.lpModuleLocked));
                Assert.DoesNotContain("cannot be used", wrapper.GetErrorMessage(MessageResult.CannotBeUsed, LPStatusEXE400.lpKeyAlreadyUsed));
            }

            // The mock is built from the same settings and must give the same texts for these two
            // cases.
            using (var mock = new LicenseProtectorWrapperMock(Licenses.ReadKey, Licenses.Settings("Messages"), string.Empty))
            {
                Assert.Equal("Test Product cannot be used." + nl + nl + "There is no free license available. All licenses are in use.",
                    mock.GetErrorMessage(MessageResult.CannotBeUsed, LPStatusEXE400.lpConcLicUsed));
                Assert.Equal("The license is locked. You have to reactivate it in order to use it again.",
                    mock.GetErrorMessage(MessageResult.None, LPStatusEXE400.lpModuleLocked));
            }
        }

        [Fact]
        public void ApplySerialKeyTakesOnlyAModulesSerialAndRemoveSerialKeyUndoesIt()
        {
            using (var wrapper = Licenses.Product("SerialKey", Pc("<value name=\"WST\">0</value>")))
            {
                // A serial that the file's module does not carry is ignored, and GetSerialKey
                // stays empty.
                wrapper.ApplySerialKey("XX-NOT-LISTED");
                Assert.Equal(string.Empty, wrapper.GetSerialKey());

                wrapper.ApplySerialKey("TP-PC-0001");
                Assert.Equal("TP-PC-0001", wrapper.GetSerialKey());
                // Applying the module's serial raises the activation state from 0 to 1;
                // RemoveSerialKey takes both back.
                Assert.Equal(1, wrapper.GetActivationState(out _));

                wrapper.RemoveSerialKey();
                Assert.Equal(string.Empty, wrapper.GetSerialKey());
                Assert.Equal(0, wrapper.GetActivationState(out _));
            }
        }
    }
}
