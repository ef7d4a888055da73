// Stand-in for the LicProtector component (a COM component that cannot be had here). It is
// written from the wrapper's calls and keeps a licence in a plain XML file of its own:
//
//   <license project="EmbeddedEngineer" readKey="&lt;EMBEDDED_ENGINEER_PRODUCT_KEY&gt;">
//     <config name="NetworkModuleId" value="FLOAT" />
//     <module id="FLOAT" name="MelteBex Embedded Engineer (floating)" licences="5" expires="2027-12-31">
//       <serial>EE-FLOAT-0001</serial>
//       <value name="WST">0</value>
//       <entry name="alice+++PC1" active="true" />
//     </module>
//   </license>
//
// project and readKey name the product; config elements are the file's settings; each module
// has an id, a name, optionally a number of licences (seats) and an expiry date, the serial keys
// that belong to it, named values (SNR: the serial in use, WST: the activation state) and the
// user entries that hold a seat. A module that has been deactivated carries deactivated="true".
// It holds no vendor secret, so it verifies no activation key and no licence check passes.
namespace LicProtector
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;

    public class LicProtectorEXE400Class : LicProtectorEXE400
    {
        private readonly Dictionary<string, object[]> settings = new Dictionary<string, object[]>();
        private XDocument license;
        private string licenseFile;
        private string logFolder;

        public bool ShowWAProgressPage { get; set; }
        public bool ShowWAResultPage { get; set; }
        public bool ShowWAStartPage { get; set; }
        public string MainModuleID { get; set; }
        public int SecurityLevel { get; set; }
        public bool LockIsError { get; set; }
        public bool CheckSysdateChanged { get; set; }
        public bool UseMAPI { get; set; }
        public string WebServiceURL { get; set; }

        public string Projectname
        {
            get { return this.license == null ? string.Empty : (string)this.license.Root.Attribute("project"); }
        }

        public LPStatusEXE400 Prepare(string licenseFile, string readKey)
        {
            LPStatusEXE400 status;
            try
            {
                var document = XDocument.Load(licenseFile);
                if (document.Root.Name != "license" || document.Root.Attribute("project") == null)
                {
                    status = LPStatusEXE400.lpInvalidLicFile;
                }
                else if ((string)document.Root.Attribute("readKey") != readKey)
                {
                    status = LPStatusEXE400.lpMissingProduct;
                }
                else
                {
                    this.license = document;
                    this.licenseFile = licenseFile;
                    status = LPStatusEXE400.lpSuccess;
                }
            }
            catch (XmlException)
            {
                status = LPStatusEXE400.lpInvalidLicFile;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                status = LPStatusEXE400.lpNoPermission;
            }

            return this.Log("Prepare " + licenseFile, status);
        }

        public void SetLicViewerButton(int button, int mode)
        {
            this.Keep("SetLicViewerButton" + button, mode);
        }

        public void SetLogging(bool enabled, string logFolder)
        {
            this.logFolder = enabled ? logFolder : null;
        }

        public bool ExistsConfig(string name)
        {
            return this.Config(name) != null;
        }

        public string GetConfig(string name)
        {
            return (string)this.Config(name).Attribute("value");
        }

        public bool ExistsModule(string moduleId)
        {
            return this.FindModule(moduleId) != null;
        }

        public void SetLanguage(string language)
        {
            this.Keep("SetLanguage", language);
        }

        public void SetRegisterLanguages(string languages)
        {
            this.Keep("SetRegisterLanguages", languages);
        }

        public void SetEasyGoProperty(string name, string module, string value)
        {
            this.Keep("SetEasyGoProperty" + name, module, value);
        }

        public void SetRegisterLicTransfer(bool transferPossible, string transferFileName, string transferPassword)
        {
            this.Keep("SetRegisterLicTransfer", transferPossible, transferFileName, transferPassword);
        }

        public void SetRegisterSettings(string registerFile, bool allowLicenseViewer, bool serialIsActivationKey, string manufacturerName, string productName,
            bool useOnlineActivation, bool useEmailActivation, string activationEmailAddress, string activationEmailSubject, bool useFax, string faxPrefix,
            bool usePhone, string phonePrefix, string additionalInformation, int registerMode, string buyUrl, string helpUrl, string registerText,
            int workflowType, int activationDataType, string supportEmailAddress, bool timeLimitedVersion)
        {
            this.Keep("SetRegisterSettings", registerFile, allowLicenseViewer, serialIsActivationKey, manufacturerName, productName, useOnlineActivation,
                useEmailActivation, activationEmailAddress, activationEmailSubject, useFax, faxPrefix, usePhone, phonePrefix, additionalInformation,
                registerMode, buyUrl, helpUrl, registerText, workflowType, activationDataType, supportEmailAddress, timeLimitedVersion);
        }

        public string GetErrorMessage(LPStatusEXE400 status)
        {
            // This stub gives only the status name and its number, while the real component
            // returns a readable description of the status.
            return string.Format(CultureInfo.InvariantCulture, "LicProtector status {0} (0x{1:X}).", status, (int)status);
        }

        public bool IsKeyValid(string key)
        {
            return this.GetKeyModule(key) != string.Empty;
        }

        public int GetWebActivation(string moduleId)
        {
            var state = this.GetValue(moduleId, "WST");
            return string.IsNullOrEmpty(state) ? 0 : int.Parse(state, CultureInfo.InvariantCulture);
        }

        public void SetVal(string moduleId, string name, string value)
        {
            var module = this.Module(moduleId);
            var element = module.Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == name);
            if (element == null)
            {
                module.Add(new XElement("value", new XAttribute("name", name), value));
            }
            else
            {
                element.Value = value;
            }

            this.Save();
        }

        public LPStatusEXE400 ApplyActivationKey(string key)
        {
            // Only a listed serial is taken; no activation key can be verified without the vendor's secret.
            return this.IsKeyValid(key) ? LPStatusEXE400.lpSuccess : LPStatusEXE400.lpKeyNotReadable;
        }

        public string GetSerial(string moduleId)
        {
            return this.GetValue(moduleId, "SNR") ?? string.Empty;
        }

        public bool GetKeyIsSerial(string key)
        {
            return this.IsKeyValid(key);
        }

        public string GetInstCode(LPCopyProtectEXE400 type)
        {
            var source = this.GetLPWindowsUser() + "|" + this.GetLPComputername() + "|" + (int)type;
            if (type.ToString().EndsWith("_Path", StringComparison.Ordinal))
            {
                source += "|" + Path.GetDirectoryName(Path.GetFullPath(this.licenseFile));
            }

            using (var sha = SHA1.Create())
            {
                var hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(source)), 0, 8).Replace("-", string.Empty);
                return string.Join("-", Enumerable.Range(0, 4).Select(i => hash.Substring(i * 4, 4)));
            }
        }

        public LPStatusEXE400 SendCustomerinfo(string projectName, string serial, string name, string company, string detail1, string detail2, string detail3,
            string detail4, string detail5, string detail6, string detail7, string detail8, string detail9, string detail10, string detail11, string detail12,
            string detail13, string email, string detail14, string detail15, bool option1, bool option2, bool option3, bool option4, string text1, string text2,
            int mode)
        {
            return this.Post(new NameValueCollection
            {
                { "action", "customerinfo" }, { "projectname", projectName }, { "serial", serial }, { "name", name }, { "company", company }, { "email", email }
            });
        }

        public LPStatusEXE400 WebRegisterExt(string projectName, string moduleId, string serial, string email, bool option1, string text1, string text2, bool option2)
        {
            return this.Post(new NameValueCollection
            {
                { "action", "register" }, { "projectname", projectName }, { "moduleid", moduleId }, { "serial", serial }, { "email", email }
            });
        }

        public string GetMailActivatorBlock(string serial, string projectName, string name, string email, string moduleId, string detail1, string detail2,
            string detail3, string detail4, string detail5, string detail6, string detail7, string detail8, string detail9, string detail10, string detail11,
            string detail12, string detail13, string detail14, string detail15, string detail16, bool option1, bool option2, bool option3, bool option4,
            string text1, string text2, bool withInstCode)
        {
            var block = new StringBuilder();
            block.AppendLine("Project: " + projectName);
            block.AppendLine("Module: " + moduleId);
            block.AppendLine("Serial: " + serial);
            block.AppendLine("Name: " + name);
            block.AppendLine("Email: " + email);
            if (withInstCode)
            {
                block.AppendLine("InstCode: " + this.GetInstCode(LPCopyProtectEXE400.lpCPNone));
            }

            return block.ToString();
        }

        public LPStatusEXE400 ValidateEx(string moduleId, string entry, bool checkIn, ref string activationKey)
        {
            return this.Validate(moduleId);
        }

        public int RemainingDays(string moduleId)
        {
            var expires = this.Module(moduleId).Attribute("expires");
            return expires == null ? 0 : (DateTime.Parse(expires.Value, CultureInfo.InvariantCulture) - DateTime.Today).Days;
        }

        public string GetKeyModule(string key)
        {
            var module = this.Modules().FirstOrDefault(m => m.Elements("serial").Any(s => s.Value == key));
            return module == null ? string.Empty : (string)module.Attribute("id");
        }

        public string ModuleName(string moduleId)
        {
            return (string)this.Module(moduleId).Attribute("name") ?? moduleId;
        }

        public string GetEntriesOfModule(string moduleId, bool active, string separator)
        {
            return string.Join(separator, this.Entries(moduleId, active).Select(e => (string)e.Attribute("name")));
        }

        public string GetLPWindowsUser()
        {
            return Environment.UserName;
        }

        public string GetLPComputername()
        {
            return Environment.MachineName;
        }

        public int TotalLicences(string moduleId)
        {
            return (int?)this.Module(moduleId).Attribute("licences") ?? 0;
        }

        public int RemainingLicences(string moduleId)
        {
            return this.TotalLicences(moduleId) - this.Entries(moduleId, true).Count();
        }

        public LPStatusEXE400 StopConcurrentUsage(string moduleId, string entry, bool allEntries)
        {
            if (!allEntries)
            {
                return this.DeactivateEntry(moduleId, entry);
            }

            foreach (var element in this.Entries(moduleId, true))
            {
                element.SetAttributeValue("active", "false");
            }

            this.Save();
            return LPStatusEXE400.lpSuccess;
        }

        public LPStatusEXE400 DeactivateEntry(string moduleId, string entry)
        {
            var element = this.Entries(moduleId, true).FirstOrDefault(e => (string)e.Attribute("name") == entry);
            if (element == null)
            {
                return LPStatusEXE400.lpEntryNotFound;
            }

            element.SetAttributeValue("active", "false");
            this.Save();
            return LPStatusEXE400.lpSuccess;
        }

        public LPStatusEXE400 RemoveDeactivated(string moduleId)
        {
            this.Entries(moduleId, false).Remove();
            this.Save();
            return LPStatusEXE400.lpSuccess;
        }

        public LPStatusEXE400 DeactivateModule(string projectName, string moduleId, string serial, bool option, string transferFileName, string transferPassword)
        {
            if (!this.IsSerialOf(moduleId, serial))
            {
                return LPStatusEXE400.lpNoSerial;
            }

            this.Module(moduleId).SetAttributeValue("deactivated", "true");
            this.SetVal(moduleId, "WST", "0");
            return LPStatusEXE400.lpSuccess;
        }

        public LPStatusEXE400 CheckModule(string projectName, string moduleId, string serial, bool option1, bool option2, string transferFileName,
            string transferPassword, bool option3)
        {
            return this.IsSerialOf(moduleId, serial) ? this.Validate(moduleId) : this.Log("CheckModule " + moduleId, LPStatusEXE400.lpNoSerial);
        }

        public void ShowLicViewer()
        {
            var text = new StringBuilder(this.Projectname + Environment.NewLine);
            foreach (var module in this.Modules())
            {
                var id = (string)module.Attribute("id");
                text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1}): {2}, {3} of {4} licences free, expires {5}",
                    this.ModuleName(id), id, this.Validate(id), this.RemainingLicences(id), this.TotalLicences(id), (string)module.Attribute("expires") ?? "never"));
            }

            MessageBox.Show(text.ToString(), "License Viewer");
        }

        public LPStatusEXE400 ValidatesYes(string moduleId)
        {
            return this.Validate(moduleId);
        }

        public void Quit()
        {
            this.license = null;
            this.licenseFile = null;
        }

        /// <summary>
        /// Checks a module in this order: missing, deactivated, expired, every seat taken by other
        /// users, not activated, and activated without a key that backs it.
        /// </summary>
        private LPStatusEXE400 Validate(string moduleId)
        {
            var module = this.FindModule(moduleId);
            LPStatusEXE400 status;
            if (module == null)
            {
                status = LPStatusEXE400.lpModuleNotFound;
            }
            else if ((bool?)module.Attribute("deactivated") == true)
            {
                status = LPStatusEXE400.lpModuleLocked;
            }
            else if (module.Attribute("expires") != null && this.RemainingDays(moduleId) < 0)
            {
                status = LPStatusEXE400.lpLicenceExpired;
            }
            else if (module.Attribute("licences") != null && this.Entries(moduleId, true).Count(e => !this.IsOwnEntry((string)e.Attribute("name"))) >= this.TotalLicences(moduleId))
            {
                status = LPStatusEXE400.lpConcLicUsed;
            }
            else
            {
                status = this.GetWebActivation(moduleId) < 2 ? LPStatusEXE400.lpErrorCustom : LPStatusEXE400.lpFileIntegrity;
            }

            return this.Log("Validate " + moduleId, status);
        }

        private bool IsOwnEntry(string entry)
        {
            return entry == this.GetLPWindowsUser() || entry == this.GetLPComputername() || entry == this.GetLPWindowsUser() + "+++" + this.GetLPComputername();
        }

        private bool IsSerialOf(string moduleId, string serial)
        {
            var module = this.FindModule(moduleId);
            return module != null && module.Elements("serial").Any(s => s.Value == serial);
        }

        private LPStatusEXE400 Post(NameValueCollection data)
        {
            if (string.IsNullOrEmpty(this.WebServiceURL))
            {
                return LPStatusEXE400.lpWebserviceError;
            }

            try
            {
                using (var client = new WebClient())
                {
                    client.UploadValues(this.WebServiceURL, data);
                }

                return LPStatusEXE400.lpSuccess;
            }
            catch (WebException)
            {
                return LPStatusEXE400.lpWebserviceError;
            }
        }

        private LPStatusEXE400 Log(string what, LPStatusEXE400 status)
        {
            if (this.logFolder != null)
            {
                File.AppendAllText(Path.Combine(this.logFolder, "LicProtector.log"),
                    string.Format(CultureInfo.InvariantCulture, "{0:s} {1}: {2}{3}", DateTime.Now, what, status, Environment.NewLine));
            }

            return status;
        }

        /// <summary>
        /// Values kept here are never read back, so every setter that goes through Keep (language,
        /// register settings, viewer buttons, EasyGo properties, license transfer) changes nothing
        /// in this stub, unlike the real component, which uses these settings.
        /// </summary>
        private void Keep(string name, params object[] values)
        {
            this.settings[name] = values;
        }

        private void Save()
        {
            this.license.Save(this.licenseFile);
        }

        private IEnumerable<XElement> Modules()
        {
            return this.license == null ? Enumerable.Empty<XElement>() : this.license.Root.Elements("module");
        }

        private XElement FindModule(string moduleId)
        {
            return this.Modules().FirstOrDefault(m => (string)m.Attribute("id") == moduleId);
        }

        private XElement Module(string moduleId)
        {
            var module = this.FindModule(moduleId);
            if (module == null)
            {
                throw new ArgumentException("Module not found: " + moduleId, nameof(moduleId));
            }

            return module;
        }

        private XElement Config(string name)
        {
            return this.license.Root.Elements("config").FirstOrDefault(c => (string)c.Attribute("name") == name);
        }

        private string GetValue(string moduleId, string name)
        {
            return (string)this.Module(moduleId).Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == name);
        }

        private IEnumerable<XElement> Entries(string moduleId, bool active)
        {
            return this.Module(moduleId).Elements("entry").Where(e => ((bool?)e.Attribute("active") ?? false) == active).ToList();
        }
    }
}
