/*
 * Keeps a per-machine list of shared license files in an XML config under the common application
 * data folder, and lets the user download, add, move, activate, repair and remove them. Each
 * config entry under licenses has a guid attribute plus projectName and fileName children.
 * RefreshLicenseList fills the list box from these entries and then calls RefreshCurrentLicense,
 * which opens the selected file. Only one license wrapper is held at a time in
 * _licenseProtectorWrapper, and OpenLicense disposes the previous one before creating the next.
 * Each time a selected file opens successfully, a copy is saved to the repair folder as
 * <guid>.lic, and Repair copies it back over the original path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using SELDAZO.Licensing.LicenseProtectorWrapper;

namespace SharedLicenseManager
{
    public partial class ManagerForm : Form
    {
        /// <summary>
        /// Name of the config file, joined onto _configPath by ConfigFileName.
        /// </summary>
        private const string ConfigFile = "shared_license_manager.config";
        /// <summary>
        /// Folder under common application data. It ends in a backslash, so RepairFilePath and
        /// ConfigFileName can append names by plain concatenation.
        /// </summary>
        private readonly string _configPath;
        private readonly System.Net.WebClient _client;
        /// <summary>
        /// Root configuration element of the loaded config. Entries are edited in memory and reach
        /// disk only through SaveConfig.
        /// </summary>
        private readonly XElement _config;
        /// <summary>
        /// Known products. An entry's projectName is matched against ProjectName to find its
        /// display name, read key and settings.
        /// </summary>
        private readonly List<Product> _products;
        /// <summary>
        /// The single open license. It is replaced by OpenLicense and disposed when the form
        /// closes.
        /// </summary>
        private SELDAZO.Licensing.LicenseProtectorWrapper.LicenseProtectorWrapper _licenseProtectorWrapper;
        /// <summary>
        /// ToolTip delays are in milliseconds: 1 s before first showing, 5 s visible, and 0.5 s
        /// when moving between controls.
        /// </summary>
        private readonly ToolTip toolTip1 = new ToolTip
        {
            AutoPopDelay = 5000, InitialDelay = 1000, ReshowDelay = 500, ShowAlways = true
        };

        /// <summary>
        /// The order matters here. _configPath must be set before RepairFilePath is used, the
        /// folders and a config file must exist before XDocument.Load, and _config must be loaded
        /// before RefreshLicenseList reads it.
        /// </summary>
        public ManagerForm()
        {
            InitializeComponent();
            AddToolTip(this.btnMoveLicense, "Move license file to another location.");
            AddToolTip(this.btnRepairLicense, "Repair a broken license file.");

            // path for config
            _configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MelteBex\Licensing\");

            // load products
            _products = ProductManager.GetProducts();

            // create config directory
            Directory.CreateDirectory(_configPath);
            Directory.CreateDirectory(RepairFilePath);

            // create config file if missing
            if (!File.Exists(ConfigFileName))
            {
                // Seeds a config whose licenses element is empty, so the first run shows the
                // placeholder entry.
                File.WriteAllLines(ConfigFileName, new[]
                {
                    @"<?xml version=""1.0"" encoding=""utf-8""?>",
                    @"<configuration>",
                    "\t<licenses />",
                    @"</configuration>"
                });
            }

            // load config
            _config = XDocument.Load(ConfigFileName).Element("configuration");

            // One WebClient is reused for every download made through the form.
            _client = new System.Net.WebClient();

            // populate
            RefreshLicenseList();
        }

        /// <summary>
        /// XElement.Save writes the configuration element as the root of the file, replacing the
        /// file's previous contents.
        /// </summary>
        private void SaveConfig()
        {
            _config.Save(ConfigFileName);
        }

        /// <summary>
        /// Folder with one repair copy per entry, named by the entry's guid, e.g.
        /// rpfls\&lt;guid&gt;.lic.
        /// </summary>
        public string RepairFilePath
        {
            get { return _configPath + @"rpfls\"; }
        }

        public string ConfigFileName
        {
            get { return _configPath + ConfigFile; }
        }

        /// <summary>
        /// Rebuilds the list from the config. selectedItem is a guid to reselect, and the empty
        /// default means nothing is selected. It ends by calling RefreshCurrentLicense, so the
        /// detail panes match the new selection.
        /// </summary>
        private void RefreshLicenseList(string selectedItem = "")
        {
            lstLicenses.SelectedIndex = -1;
            lstLicenses.Items.Clear();

            // Each item is a KeyValuePair of guid and product name, so the list shows the name
            // while the guid identifies the entry.
            lstLicenses.DisplayMember = "Value";
            lstLicenses.ValueMember = "Key";

            var licenses = _config.Element("licenses");
            if (licenses != null)
            {
                var elements = licenses.Elements();
                if (elements.Any())
                {
                    foreach (var license in licenses.Elements())
                    {
                        // SingleOrDefault throws if two products share a project name. An entry
                        // whose projectName matches no product is skipped and never shown.
                        var product = _products.SingleOrDefault(p => p.ProjectName == (string) license.Element("projectName"));

                        if (product == null)
                        {
                            continue;
                        }

                        var wrapper = new KeyValuePair<string, string>((string)license.Attribute("guid"), product.Name);

                        lstLicenses.Items.Add(wrapper);

                        if (selectedItem != "")
                        {
                            if (selectedItem == (string) license.Attribute("guid"))
                            {
                                // The matching item is selected, and RefreshCurrentLicense at the
                                // end of this method then opens it.
                                lstLicenses.SelectedItem = wrapper;
                            }
                        }
                    }

                    btnRemoveLicense.Enabled = true;
                }
                else
                {
                    // Placeholder whose key matches no entry. RefreshCurrentLicense returns early
                    // for it, and GetSelectedLicense finds no element for it.
                    lstLicenses.Items.Add(new KeyValuePair<string, string>("noguid", "You currently have no license files added..."));
                    btnRemoveLicense.Enabled = false;
                }
            }

            RefreshCurrentLicense();
        }

        private void SetEnabledLicensePanels(bool enabled)
        {
            pnlLicenseInfo.Enabled = enabled;
            pnlLicenseFile.Enabled = enabled;
        }

        /// <summary>
        /// Clears the panes, then opens the selected entry's file. corruptedFile stays true unless
        /// the open succeeds. So a missing entry, an unknown product, a missing file or a failed
        /// open all end in the status pane, and only the missing-file case gets its own wording.
        /// </summary>
        private void RefreshCurrentLicense()
        {
            txtLicenseFilePath.Text = string.Empty;
            pnlLicenseInfo.Controls.Clear();
            this.SetEnabledLicensePanels(false);
            pnlLicenseStatus.Visible = false;
            btnRefresh.Enabled = false;
            btnRepairLicense.Enabled = false;

            if (lstLicenses.SelectedIndex < 0)
            {
                return;
            }

            // fetch selected license
            var selectedItem = (KeyValuePair<string, string>)lstLicenses.SelectedItem;

            if (selectedItem.Key == "noguid")
            {
                return;
            }

            // variables
            var corruptedFile = true;
            var licenseFileNotFound = false;
            string missingFile = string.Empty;

            // disable things while load is in progress
            lstLicenses.Enabled = false;
            // Activate and Move stay off unless RefreshCurrentLicenseInformation enables them.
            // While the list is disabled, lstLicenses_MouseUp ignores clicks.
            btnActivateLicense.Enabled = false;
            btnMoveLicense.Enabled = false;

            var licenses = _config.Element("licenses");

            if (licenses != null)
            {
                var elements = licenses.Elements().ToList();
                if (elements.Any())
                {
                    var element = elements.SingleOrDefault(el => (string)el.Attribute("guid") == selectedItem.Key);
                    if (element != null)
                    {
                        var fileName = (string) element.Element("fileName");

                        txtLicenseFilePath.Text = fileName;

                        var product = _products.SingleOrDefault(p => p.ProjectName == (string) element.Element("projectName"));
                        if (product != null)
                        {
                            // A missing file is reported without calling OpenLicense, so the
                            // wrapper from the previous selection stays held.
                            var licenseFileExists = File.Exists(fileName);

                            if (!licenseFileExists)
                            {
                                licenseFileNotFound = true;
                                missingFile = fileName;
                            }
                            else
                            {
                                // On success the new wrapper stays in _licenseProtectorWrapper for
                                // RefreshCurrentLicenseInformation and the Activate button.
                                if (OpenLicense(product.ReadKey, fileName, this.GetSettingsForProduct(product)))
                                {
                                    this.SetEnabledLicensePanels(true);
                                    corruptedFile = false;
                                }
                            }
                        }
                    }
                }
            }

            lstLicenses.Enabled = true;
            btnRefresh.Enabled = true;

            if (corruptedFile)
            {
                lblErrorMessage.Text = string.Empty;

                // Refresh and Repair sit in pnlLicenseFile, so the panel has to be enabled for them.
                pnlLicenseFile.Enabled = true;
                btnRepairLicense.Enabled = true;

                if (licenseFileNotFound)
                {
                    lblStatus.Text = @"Cannot find the license file";
                    // GetSettingsForProduct sets the same MessageProductCannotBeUsed text for
                    // every product, so the first product's settings give the message here.
                    var settings = this.GetSettingsForProduct(_products.FirstOrDefault());
                    var licFileMissingMessage = settings.MessageProductCannotBeUsed + Environment.NewLine +
                                                Environment.NewLine + @"License file not found: " + missingFile;
                    lblErrorMessage.Text = licFileMissingMessage;
                }
                else
                {
                    lblStatus.Text = @"Corrupted license file";
                    if (_licenseProtectorWrapper != null)
                    {
                        // Reads LastErrorMessage from whichever wrapper is currently held.
                        lblErrorMessage.Text = _licenseProtectorWrapper.LastErrorMessage;
                    }
                }

                pnlLicenseStatus.Visible = true;

                return;
            }

            // Reached only after a successful open, so the held wrapper belongs to the selected
            // entry.
            RefreshCurrentLicenseInformation();
        }

        /// <summary>
        /// Shows the opened license with its users, allows activating and moving only while it is
        /// not activated, and keeps a copy of the file for Repair.
        /// </summary>
        private void RefreshCurrentLicenseInformation()
        {
            pnlLicenseInfo.Controls.Add(new SELDAZO.Licensing.LicenseProtectorWrapper.LicenseInfo.LicenseInfo(_licenseProtectorWrapper, true)
            {
                Dock = DockStyle.Fill
            });

            // After activation the license file can no longer be moved.
            var notActivated = _licenseProtectorWrapper.GetActivationState(out _) != 2;
            btnActivateLicense.Enabled = notActivated;
            btnMoveLicense.Enabled = notActivated;

            var selected = GetSelectedLicense();
            if (selected != null)
            {
                // Overwrites the repair copy each time the file opens successfully, so Repair
                // restores the latest version that opened.
                File.Copy(_licenseProtectorWrapper.LicenseFilePath, RepairFilePath + (string)selected.Attribute("guid") + ".lic", true);
            }
        }

        /// <summary>
        /// Replaces the held wrapper by one for the given file; true when the file prepared.
        /// </summary>
        private bool OpenLicense(string readKey, string fileName, LicenseProtectorSettings settings)
        {
            // Disposing first keeps at most one wrapper alive. The activation handler is attached
            // to each new wrapper.
            if (_licenseProtectorWrapper != null)
            {
                _licenseProtectorWrapper.Dispose();
            }

            _licenseProtectorWrapper = new SELDAZO.Licensing.LicenseProtectorWrapper.LicenseProtectorWrapper(readKey, fileName, settings);
            _licenseProtectorWrapper.ProductActivationFinished += LicenseProtectorWrapper_ProductActivated;
            // The wrapper is kept even when preparing fails, so its LastErrorMessage can still be
            // read afterwards.
            return _licenseProtectorWrapper.PrepareStatus == LicProtector.LPStatusEXE400.lpSuccess;
        }

        /// <summary>
        /// Tries each product's read key in list order and returns the first product that opens the
        /// file, or null. The wrapper from the last attempt stays held either way.
        /// </summary>
        private Product TryOpenLicenseFile(string fileName)
        {
            foreach (var product in _products)
            {
                if (OpenLicense(product.ReadKey, fileName, this.GetSettingsForProduct(product)))
                {
                    return product;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a file as a new entry, or replaces the entry already holding the same path. The
        /// resolved path from the next line is what gets compared and stored.
        /// </summary>
        private void AddToMyLicenses(string fileName, string projectName)
        {
            fileName = MappedDriveResolver.GetUNCPath(fileName); // map network drive path
            var guid = string.Empty;

            // check if file already exists and remove it
            var licenses = _config.Element("licenses");
            if (licenses != null)
            {
                // An entry with the same path is replaced rather than duplicated: its repair copy
                // is deleted and the entry is removed. A new guid is always issued, so the old
                // guid drops out of the config.
                var oldLicenseElement = licenses.Elements().SingleOrDefault(el => (string)el.Element("fileName") == fileName);
                if (oldLicenseElement != null)
                {
                    guid = (string) oldLicenseElement.Attribute("guid");
                    var guidFile = this.RepairFilePath + guid + ".lic";
                    if (File.Exists(guidFile))
                    {
                        File.Delete(guidFile);
                    }

                    oldLicenseElement.Remove();
                }

                // generate guid
                var guidG = Guid.NewGuid();
                guid = guidG.ToString();

                // add license to config
                var licenseElement = new XElement("license", new XAttribute("guid", guidG), new XElement("projectName", projectName), new XElement("fileName", fileName));
                licenses.Add(licenseElement);
            }

            // If the licenses element is missing, nothing is added and guid stays empty, so the
            // list refreshes with nothing selected.
            SaveConfig();
            RefreshLicenseList(guid);
        }

        /// <summary>
        /// Builds fresh settings from the product's ProjectName and Name with fixed message texts.
        /// Logo is set only when the product has one.
        /// </summary>
        private LicenseProtectorSettings GetSettingsForProduct(Product product)
        {
            var settings = new LicenseProtectorSettings(product.ProjectName, product.Name)
            {
                MessageActivateUnder = string.Empty,
                MessageProductCannotBeUsed = @"The license-file could not be opened.",
                MessageUnexpectedError = @"Unexpected error. Please try it again. If the error still persists, repair the license-file."
            };

            settings.SilentMessageResults.Add(MessageResult.OK);

            if (product.Logo != null)
            {
                settings.Logo = product.Logo;
            }

            return settings;
        }

        private void btnDownloadAndShare_Click(object sender, EventArgs e)
        {
            var chooseForm = new ChooseProductDialog(_products);
            if (chooseForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The chosen value names both the download and the default save name, e.g. X gives
            // X.lic fetched from ServerUrl + licenses/floating/X.lic. It is also stored as
            // projectName, so it must equal a product's ProjectName for the entry to appear in the
            // list.
            var downloadedFile = chooseForm.SelectedProduct + ".lic";

            var dialog = new SaveFileDialog
            {
                FileName = downloadedFile,
                Filter = @"License File (*.lic)|*.lic",
                Title = @"Choose License File Location"
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Settings with empty names are built here only to read ServerUrl.
                var settings = new LicenseProtectorSettings(string.Empty, string.Empty);
                _client.DownloadFile(settings.ServerUrl + @"licenses/floating/" + downloadedFile, dialog.FileName);

                AddToMyLicenses(dialog.FileName, chooseForm.SelectedProduct);
            }
            catch (Exception ex)
            {
                // A failed download or save is shown in full, and no entry is added.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns the entry whose guid equals the selected item's key. It returns null when
        /// nothing is selected, for the placeholder, or when no entry matches. SingleOrDefault
        /// throws if two entries share a guid.
        /// </summary>
        private XElement GetSelectedLicense()
        {
            if (lstLicenses.SelectedIndex < 0)
            {
                return null;
            }

            // fetch selected license
            var selectedItem = (KeyValuePair<string, string>)lstLicenses.SelectedItem;

            // get license
            var licenses = _config.Element("licenses");
            if (licenses != null)
            {
                var elements = licenses.Elements().ToList();
                if (elements.Any())
                {
                    var element = elements.SingleOrDefault(el => (string)el.Attribute("guid") == selectedItem.Key);
                    return element;
                }
            }

            return null;
        }

        private void btnAddExisiting_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog
            {
                Filter = @"License File (*.lic)|*.lic",
                CheckFileExists = true
            };

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (File.Exists(fileDialog.FileName))
            {
                // The product is identified by which read key manages to open the file.
                var product = this.TryOpenLicenseFile(fileDialog.FileName);

                if (product != null)
                {
                    this.AddToMyLicenses(fileDialog.FileName, product.ProjectName);
                }
                else
                {
                    MessageBox.Show(@"License file cannot be loaded, due to failed license identification." + Environment.NewLine + Environment.NewLine + @"Please check if you use the latest version SharedLicenseManager and if the license belongs to MelteBex products.");
                }
            }
            else
            {
                MessageBox.Show(@"The license file was not found.");
            }
        }

        private void btnActivateLicense_Click(object sender, EventArgs e)
        {
            // ActivateProduct runs only on Yes. Its ProductActivationFinished event then refreshes
            // the view.
            var dialogResult = MessageBox.Show(@"Please make sure that the license file is in the correct path and accessible for the users. After activation the license file can no longer be moved." + Environment.NewLine + @"Usage of UNC-Path is recommended." + Environment.NewLine + Environment.NewLine + @"Is the license file in the correct path?", @"Correct Path?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (dialogResult == DialogResult.Yes)
            {
                _licenseProtectorWrapper.ActivateProduct(true);
            }
        }

        /// <summary>
        /// Moves the selected file and points its entry at the new path; picking the unchanged path
        /// cancels. An existing file at the target is deleted first, because File.Move fails when
        /// the destination exists. Any other entry already naming the target is removed, so no two
        /// entries share a path. The selected entry keeps its guid, so its repair copy still
        /// applies.
        /// </summary>
        private void btnMoveLicense_Click(object sender, EventArgs e)
        {
            var licenses = _config.Element("licenses");
            if (licenses == null)
            {
                return;
            }

            var selected = GetSelectedLicense();
            if (selected == null)
            {
                return;
            }

            // The element is kept, not its text, so SetValue below updates the entry in place.
            var path = selected.Element("fileName");

            var fileNameNode = path;
            if (fileNameNode == null)
            {
                return;
            }

            var oldFileName = (string)fileNameNode;

            var fileDialog = new SaveFileDialog
            {
                FileName = Path.GetFileName(oldFileName),
                Filter = @"License File (*.lic)|*.lic",
                Title = @"Choose License File Location"
            };

            if (fileDialog.ShowDialog() != DialogResult.OK || fileDialog.FileName == oldFileName)
            {
                return;
            }
            try
            {
                if (File.Exists(fileDialog.FileName))
                {
                    File.Delete(fileDialog.FileName);
                }

                File.Move(oldFileName, fileDialog.FileName);

                // check if file already exists and remove it
                var oldLicenseElement = licenses.Elements().SingleOrDefault(el => (string)el.Element("fileName") == fileDialog.FileName);
                if (oldLicenseElement != null)
                {
                    oldLicenseElement.Remove();
                }

                path.SetValue(fileDialog.FileName);

                // write new config
                SaveConfig();

                RefreshLicenseList((string)selected.Attribute("guid"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the entry from the config and deletes its repair copy. The license file itself
        /// is left where it is.
        /// </summary>
        private void btnRemoveLicense_Click(object sender, EventArgs e)
        {
            if (lstLicenses.SelectedIndex < 0)
            {
                return;
            }

            var selected = GetSelectedLicense();
            if (selected == null)
            {
                return;
            }

            var dialogResult = MessageBox.Show(@"Do you really want to remove the selected license from your saved list?", @"", MessageBoxButtons.YesNo);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            var guid = (string)selected.Attribute("guid");

            var guidFile = this.RepairFilePath + guid + ".lic";
            if (File.Exists(guidFile))
            {
                File.Delete(guidFile);
            }

            selected.Remove();

            SaveConfig();
            RefreshLicenseList();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshCurrentLicense();
        }

        /// <summary>
        /// Reloads the selection on each mouse release, skipped while a load has the list disabled.
        /// </summary>
        private void lstLicenses_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstLicenses.Enabled)
            {
                RefreshCurrentLicense();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the single held wrapper, if any.
        /// </summary>
        private void ManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_licenseProtectorWrapper != null)
            {
                _licenseProtectorWrapper.Dispose();
            }
        }

        /// <summary>
        /// Restores the selected entry's file from its repair copy. The current file is deleted,
        /// the copy is put at the same path, and the view reopens it. Without a repair copy nothing
        /// is changed.
        /// </summary>
        private void btnRepairLicense_Click(object sender, EventArgs e)
        {
            var selected = this.GetSelectedLicense();
            
            if (selected == null)
            {
                return;
            }

            var guid = (string)selected.Attribute("guid");

            var guidFile = this.RepairFilePath + guid + ".lic";
            if (File.Exists(guidFile))
            {
                try
                {
                    var fileName = (string) selected.Element("fileName");

                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    File.Copy(guidFile, fileName);

                    // The success box runs on its own thread, so RefreshCurrentLicense goes ahead
                    // without waiting for the box to close.
                    new Thread(() =>
                    {
                        MessageBox.Show(@"License-File successfully repaired.");
                    }).Start();

                    // update view
                    RefreshCurrentLicense();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"Repair failed." + Environment.NewLine + Environment.NewLine + ex);
                    // The error is shown first and then rethrown to the caller of the click
                    // handler.
                    throw;
                }
            }
            else
            {
                MessageBox.Show(@"Repair failed." + Environment.NewLine + Environment.NewLine + @"No Repair-File found for this license.");
            }
        }

        private void AddToolTip(Control control, string text)
        {
            toolTip1.SetToolTip(control, text);
        }

        /// <summary>
        /// Refreshes after activation so the buttons and the info pane show the new activation
        /// state.
        /// </summary>
        private void LicenseProtectorWrapper_ProductActivated(object sender, ProductActivationEventArgs valid)
        {
            RefreshCurrentLicense();
        }
    }
}
