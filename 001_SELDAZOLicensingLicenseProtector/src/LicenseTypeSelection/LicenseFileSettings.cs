/*
 * Stores per-project license file settings as XML in a folder under the common application data
 * directory. Save creates that folder when absent, records the project name and first-start flag
 * on the instance, and writes the whole instance to a file named after the project with a .lics
 * extension; GetFromFile reads such a file back and returns null on any failure.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection
{
    public class LicenseFileSettings
    {
        public string ProjectName { get; set; }
        public LicenseFileLocationType LocationType { get; set; }
        public string NetworkFilePath { get; set; }
        public bool FirstStart { get; set; }
        
        public static string LicensePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelteBex\\Licensing");
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; deserialization runs it
        /// first, so these defaults remain for elements absent from the file.
        /// </summary>
        public LicenseFileSettings()
        {
            ProjectName = String.Empty;
            LocationType = LicenseFileLocationType.Local;
            NetworkFilePath = String.Empty;
            FirstStart = false;
        }

        public void Save(string projectName, bool firstStart = true)
        {
            if (!Directory.Exists(LicensePath))
                Directory.CreateDirectory(LicensePath);

            this.ProjectName = projectName;
            this.FirstStart = firstStart;

            // ChangeExtension replaces any existing extension, so "Demo" and "Demo.lic" both
            // become Demo.lics; StreamWriter overwrites an existing file.
            using (TextWriter writer = new StreamWriter(GetLicenseFilePath(Path.ChangeExtension(projectName, ".lics"))))
            {
                XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(LicenseFileSettings));
                ser.Serialize(writer, this);
            }
        }

        public static LicenseFileSettings GetFromFile(string filepath)
        {
            try
            {
                using (TextReader reader = new StreamReader(filepath))
                {
                    XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(LicenseFileSettings));
                    return (LicenseFileSettings)ser.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                // A missing file, malformed XML or any other exception all end here, so callers
                // must test the result for null.
                return null;
            }
        }

        public static string GetLicenseFilePath(string filename)
        {
            return Path.Combine(LicensePath, filename);
        }

        public enum LicenseFileLocationType
        {
            Local,
            Network,
            Trial
        }
    }
}
