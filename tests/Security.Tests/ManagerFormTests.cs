/*
 * Drives ManagerForm, which keeps a list of shared licence files in shared_license_manager.config
 * under the common application data folder. The tests call its non-public handlers and read its
 * non-public fields through reflection. Each test first rewrites that config through Start, so the
 * form opens on a known list, and most then add a floating Embedded Engineer file written with
 * that product's own read key. DialogCloser answers the message boxes, fills the save dialog and
 * handles any wizard form. Listing, repair copies named by entry guid, moves, removals, checkout
 * and deactivation are checked through the file system and the form's labels and lists. Every test
 * rewrites the same config file, so they rely on test parallelization being off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SharedLicenseManager;
using Xunit;
using Info = SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo.LicenseInfo;

namespace Security.Tests
{
    public class ManagerFormTests
    {
        /// <summary>
        /// Ends with a separator because file names are appended to it by plain string
        /// concatenation.
        /// </summary>
        private static readonly string ConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MelteBex\Licensing\");
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "shared-license-manager-tests");

        /// <summary>
        /// A floating licence file of Embedded Engineer with two users.
        /// </summary>
        private static string FloatingFile(string name, string activationState = "0", string values = "")
        {
            // The read key is taken from the product list, so the file opens exactly as that
            // product's file. Single throws unless exactly one product has this project name.
            Directory.CreateDirectory(Folder);
            var readKey = ProductManager.GetProducts().Single(p => p.ProjectName == "EmbeddedEngineer").ReadKey;
            // Five seats and two active entries, alice and bob. activationState becomes the
            // module's WST value, and values go in before the entries.
            return Licenses.Write(Path.Combine(Folder, name), "EmbeddedEngineer",
                "<config name=\"NetworkModuleId\" value=\"FLOAT\" /><module id=\"FLOAT\" name=\"Floating\" licences=\"5\"><serial>EE-FLOAT-0001</serial>"
                + "<value name=\"WST\">" + activationState + "</value>" + values + "<entry name=\"alice+++PC1\" active=\"true\" /><entry name=\"bob+++PC2\" active=\"true\" /></module>",
                readKey);
        }

        /// <summary>
        /// Starts the window as Program does, on a list that holds the given entries.
        /// </summary>
        private static ManagerForm Start(params XElement[] licenses)
        {
            // XElement.Save does not create folders, and the config must exist before the
            // constructor reads it.
            Directory.CreateDirectory(ConfigPath);
            new XElement("configuration", new XElement("licenses", licenses)).Save(ConfigPath + "shared_license_manager.config");
            return new ManagerForm();
        }

        private static ManagerForm StartWithAddedFile(string file)
        {
            var form = Start();
            // TryOpenLicenseFile returns the product whose read key opens the file (null when none
            // does); AddToMyLicenses then lists the file under that project name.
            var product = (Product)Call(form, "TryOpenLicenseFile", file);
            Call(form, "AddToMyLicenses", file, product.ProjectName);
            return form;
        }

        private static XElement Entry(string guid, string projectName, string fileName)
        {
            return new XElement("license", new XAttribute("guid", guid), new XElement("projectName", projectName), new XElement("fileName", fileName));
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Non-public instance members only. A wrong name makes GetMethod return null, so
            // Invoke throws.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static List<XElement> Listed(ManagerForm form)
        {
            // Reads the form's in-memory config, not the file on disk.
            return Get<XElement>(form, "_config").Element("licenses").Elements().ToList();
        }

        private static Info ShownInfo(ManagerForm form)
        {
            // Exactly one LicenseInfo must sit in the panel; Single throws otherwise.
            return Get<Panel>(form, "pnlLicenseInfo").Controls.OfType<Info>().Single();
        }

        private static string[] Users(Info info)
        {
            return Get<ListBox>(info, "lst_User").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void AddedLicenceFileIsListedOpenedAndShowsItsUsers()
        {
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(FloatingFile("Added.lic")))
            {
                var list = Get<ListBox>(form, "lstLicenses");
                // List items pair the entry's guid (Key) with the product's display name (Value).
                Assert.Equal("MelteBex Embedded Engineer", ((KeyValuePair<string, string>)list.SelectedItem).Value);
                Assert.Equal(new[] { "alice+++PC1", "bob+++PC2" }, Users(ShownInfo(form)));
                Assert.Equal("Unactivated", Get<Label>(ShownInfo(form), "lbl_Status").Text);
                Assert.True(Get<Button>(form, "btnActivateLicense").Enabled);
                // The repair copy is named after the entry's guid with .lic, under RepairFilePath.
                Assert.True(File.Exists(form.RepairFilePath + (string)Listed(form).Single().Attribute("guid") + ".lic"));
            }
        }

        [Fact]
        public void ListedFileThatIsGoneCannotBeFound()
        {
            var gone = Path.Combine(Folder, "Gone.lic");
            File.Delete(gone);
            using (var form = Start(Entry(Guid.NewGuid().ToString(), "EmbeddedEngineer", gone)))
            {
                // Selection plus the MouseUp handler stands in for a click; the handler is called
                // with null arguments.
                Get<ListBox>(form, "lstLicenses").SelectedIndex = 0;
                Call(form, "lstLicenses_MouseUp", null, null);

                // The listed path no longer exists, so the form shows the not-found status and the
                // wrapper's message, which ends with the path.
                Assert.Equal("Cannot find the license file", Get<Label>(form, "lblStatus").Text);
                Assert.EndsWith("License file not found: " + gone, Get<Label>(form, "lblErrorMessage").Text);
            }
        }

        [Fact]
        public void BrokenFileIsCorruptedAndRepairBringsBackTheSavedCopy()
        {
            var file = FloatingFile("Broken.lic");
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(file))
            {
                // The file is corrupted only after adding, so the repair copy holds the good
                // content; the refresh then reveals the damage.
                File.WriteAllText(file, "garbage");
                Call(form, "btnRefresh_Click", null, EventArgs.Empty);
                Assert.Equal("Corrupted license file", Get<Label>(form, "lblStatus").Text);
                Assert.True(Get<Button>(form, "btnRepairLicense").Enabled);

                Call(form, "btnRepairLicense_Click", null, EventArgs.Empty);
                // WaitFor pumps messages until the success box is answered, or until 10 seconds
                // pass. The restored file may start with a byte-order mark, which is trimmed
                // before the check.
                dialogs.WaitFor("License-File successfully repaired.");
                Assert.StartsWith("<license", File.ReadAllText(file).TrimStart('\uFEFF'));
                // After repair, the status panel hides and the viewer lists both users again.
                Assert.False(Get<Panel>(form, "pnlLicenseStatus").Visible);
                Assert.Equal(2, Users(ShownInfo(form)).Length);
            }
        }

        [Fact]
        public void MoveTakesTheFileAndItsEntryToTheNewPlace()
        {
            var file = FloatingFile("ToMove.lic");
            var target = Path.Combine(Folder, "Moved.lic");
            // The target is deleted first, so its existence afterwards shows the move created it.
            File.Delete(target);
            // SaveAs makes the closer type the target into the "Choose License File Location"
            // dialog and press Save.
            using (var dialogs = new DialogCloser { SaveAs = target })
            using (var form = StartWithAddedFile(file))
            {
                Call(form, "btnMoveLicense_Click", null, EventArgs.Empty);

                Assert.False(File.Exists(file));
                Assert.True(File.Exists(target));
                // Both the listed entry and the path box follow the file to its new place.
                Assert.Equal(target, (string)Listed(form).Single().Element("fileName"));
                Assert.Equal(target, Get<TextBox>(form, "txtLicenseFilePath").Text);
            }
        }

        [Fact]
        public void RemoveDropsTheEntryAndItsRepairCopyButNotTheFile()
        {
            var file = FloatingFile("ToRemove.lic");
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(file))
            {
                // The guid is read before removal, because the entry holding it is dropped.
                var repairCopy = form.RepairFilePath + (string)Listed(form).Single().Attribute("guid") + ".lic";
                Call(form, "btnRemoveLicense_Click", null, EventArgs.Empty);

                // The closer answers the confirmation Yes, so the removal goes ahead.
                Assert.Contains("Do you really want to remove the selected license from your saved list?", dialogs.Shown);
                Assert.Empty(Listed(form));
                Assert.False(File.Exists(repairCopy));
                Assert.True(File.Exists(file));
                // An empty list shows a placeholder item whose key is "noguid".
                Assert.Equal("noguid", ((KeyValuePair<string, string>)Get<ListBox>(form, "lstLicenses").Items[0]).Key);
            }
        }

        [Fact]
        public void CheckoutOfAUserFromTheListFreesItsEntry()
        {
            var file = FloatingFile("Checkout.lic");
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(file))
            {
                var info = ShownInfo(form);
                // Checkout acts on the user selected in the viewer's list. Alice's entry leaves
                // both the list and the file on disk.
                Get<ListBox>(info, "lst_User").SelectedItem = "alice+++PC1";
                Call(info, "btn_Checkout_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "bob+++PC2" }, Users(info));
                Assert.DoesNotContain("alice", File.ReadAllText(file));
            }
        }

        [Fact]
        public void ActivateOpensTheActivationWizardAndLeavesTheLicenceUnactivated()
        {
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(FloatingFile("Activate.lic")))
            {
                // The wizard is not a message box, so it goes to the default OnForm, which closes
                // it unanswered and leaves the licence unactivated.
                Call(form, "btnActivateLicense_Click", null, EventArgs.Empty);

                Assert.Equal("Activation of MelteBex Embedded Engineer", dialogs.Forms.Single().Text);
                Assert.Equal("Unactivated", Get<Label>(ShownInfo(form), "lbl_Status").Text);
            }
        }

        [Fact]
        public void DownloadAsksTheLicenceServerAndShowsItsRefusal()
        {
            var proxy = WebRequest.DefaultWebProxy;
            // The proxy is swapped and restored in finally, because it is process-wide.
            WebRequest.DefaultWebProxy = Licenses.StartLicenseServer();
            var target = Path.Combine(Folder, "EmbeddedEngineer.lic");
            // Deleted first, so the test cannot pass on a file left over from an earlier run.
            File.Delete(target);
            try
            {
                using (var dialogs = new DialogCloser { SaveAs = target })
                using (var form = Start())
                {
                    dialogs.OnForm = chooser =>
                    {
                        // The chooser is handled by picking the list's second product and
                        // confirming.
                        Get<ListBox>(chooser, "lstProducts").SelectedIndex = 1;
                        Call(chooser, "btnOK_Click", null, EventArgs.Empty);
                    };
                    Call(form, "btnDownloadAndShare_Click", null, EventArgs.Empty);

                    Assert.Contains("(403) Forbidden", dialogs.Shown.Single());
                    Assert.Empty(Listed(form));
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void AFileThatNoProductsReadKeyOpensIsNotAdded()
        {
            Directory.CreateDirectory(Folder);
            // The file is written with a read key that none of the known products has.
            var foreign = Licenses.Write(Path.Combine(Folder, "Foreign.lic"), "EmbeddedEngineer", "<module id=\"FLOAT\" />", "FOREIGN-READ-KEY");
            using (var dialogs = new DialogCloser())
            using (var form = Start())
            {
                Assert.Null(Call(form, "TryOpenLicenseFile", foreign));
                // The test expects one message box per known product, as each product's read key
                // is tried and fails.
                Assert.Equal(ProductManager.GetProducts().Count, dialogs.Shown.Count);
            }
        }

        [Fact]
        public void OnlyEntriesOfKnownProductsAreListedAndAnEmptyListSaysSo()
        {
            var known = Guid.NewGuid().ToString();
            // The entry of an unknown project is left out of the list. The known one is listed
            // under its display name even though its file does not exist.
            using (var form = Start(Entry(Guid.NewGuid().ToString(), "UnknownProduct", "/nowhere/a.lic"), Entry(known, "FeatureModeler", "/nowhere/b.lic")))
            {
                var item = (KeyValuePair<string, string>)Get<ListBox>(form, "lstLicenses").Items.Cast<object>().Single();
                Assert.Equal(known, item.Key);
                Assert.Equal("MelteBex Feature Modeler", item.Value);
            }

            using (var form = Start())
            {
                Assert.Equal("noguid", ((KeyValuePair<string, string>)Get<ListBox>(form, "lstLicenses").Items[0]).Key);
                // With only the placeholder listed, Remove is disabled.
                Assert.False(Get<Button>(form, "btnRemoveLicense").Enabled);
            }
        }

        [Fact]
        public void AnActivatedLicenceCanNeitherBeActivatedNorMoved()
        {
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(FloatingFile("Activated.lic", "2")))
            {
                Assert.Equal("Activated", Get<Label>(ShownInfo(form), "lbl_Status").Text);
                Assert.False(Get<Button>(form, "btnActivateLicense").Enabled);
                Assert.False(Get<Button>(form, "btnMoveLicense").Enabled);
            }
        }

        [Fact]
        public void DeactivateOfAnActivatedLicenceFreesItsActivation()
        {
            // WST 2 with the module's serial as SNR. Without SNR, the viewer would show Locked and
            // offer reactivation instead.
            var file = FloatingFile("Deactivate.lic", "2", "<value name=\"SNR\">EE-FLOAT-0001</value>");
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(file))
            {
                // The form is shown because a child control reports Visible as false while its
                // form is hidden.
                form.Show();
                var transfer = Get<Button>(ShownInfo(form), "btnTransfer");
                Assert.True(transfer.Visible);
                Assert.Equal("Deactivate License", transfer.Text);
                transfer.PerformClick();

                Assert.Contains("Do you really want to deactivate the license?", dialogs.Shown);
                // Deactivation marks the file with deactivated="true", returns the status to
                // Unactivated and hides the button.
                Assert.Contains("deactivated=\"true\"", File.ReadAllText(file));
                Assert.Equal("Unactivated", Get<Label>(ShownInfo(form), "lbl_Status").Text);
                Assert.False(transfer.Visible);
            }
        }

        [Fact]
        public void AddingAListedFileAgainReplacesItsEntryAndRepairCopy()
        {
            var file = FloatingFile("AddedTwice.lic");
            using (var dialogs = new DialogCloser())
            using (var form = StartWithAddedFile(file))
            {
                // The first copy's path is noted so the test can check it was removed.
                var firstCopy = form.RepairFilePath + (string)Listed(form).Single().Attribute("guid") + ".lic";
                Call(form, "AddToMyLicenses", file, "EmbeddedEngineer");

                var entry = Listed(form).Single();
                Assert.False(File.Exists(firstCopy));
                // The old copy is gone while the new entry's copy exists, so the re-added file
                // gets a new guid and still only one entry.
                Assert.True(File.Exists(form.RepairFilePath + (string)entry.Attribute("guid") + ".lic"));
            }
        }
    }
}
