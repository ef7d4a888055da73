/*
 * Saves licence-file location settings and reads them back. The round trip goes through the .lics
 * file that GetLicenseFilePath names. GetFromFile is expected to give null, not throw, for a
 * licence file and for a path that does not exist.
 */
using System.IO;
using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection;
using Xunit;

namespace Security.Tests
{
    public class LicenseFileSettingsTests
    {
        [Fact]
        public void SaveAndGetFromFileRoundTrip()
        {
            var settings = new LicenseFileSettings
            {
                LocationType = LicenseFileSettings.LicenseFileLocationType.Network,
                NetworkFilePath = "/srv/licenses/shared.lic"
            };
            // The test then reads RoundTrip.lics, so Save is expected to replace the project
            // name's ".v2" part with the .lics extension.
            settings.Save("RoundTrip.v2", false);

            var path = LicenseFileSettings.GetLicenseFilePath("RoundTrip.lics");
            var read = LicenseFileSettings.GetFromFile(path);
            File.Delete(path);

            Assert.Equal("RoundTrip.v2", read.ProjectName);
            Assert.Equal(LicenseFileSettings.LicenseFileLocationType.Network, read.LocationType);
            Assert.Equal("/srv/licenses/shared.lic", read.NetworkFilePath);
            // FirstStart comes back false after a save with false as its second argument.
            Assert.False(read.FirstStart);
        }

        [Fact]
        public void GetFromFileGivesNullForAFileThatIsNoSettingsFile()
        {
            var path = Path.GetTempFileName();
            // The file is well-formed XML, but its root is a licence element, not a settings
            // element.
            File.WriteAllText(path, "<license project=\"x\" />");

            Assert.Null(LicenseFileSettings.GetFromFile(path));
            Assert.Null(LicenseFileSettings.GetFromFile(path + ".missing"));
            File.Delete(path);
        }
    }
}
