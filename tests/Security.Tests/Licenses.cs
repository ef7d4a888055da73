using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using SELDAZO.Licensing.LicenseProtectorWrapper;
using SELDAZO.Licensing.LicenseProtectorWrapper.LicenseTypeSelection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// Writes licence files in the LicProtector stand-in's format and joins the library as a
    /// product does.
    /// </summary>
    internal static class Licenses
    {
        public const string ReadKey = "TEST-READ-KEY";

        public const string PcModule = "<module id=\"PC\" name=\"Test Product\" expires=\"2099-12-31\"><serial>TP-PC-0001</serial>{0}</module>";

        public static string Write(string path, string project, string content, string readKey = ReadKey)
        {
            File.WriteAllText(path, "<license project=\"" + project + "\" readKey=\"" + SecurityElement.Escape(readKey) + "\">" + content + "</license>");
            return path;
        }

        public static LicenseProtectorSettings Settings(string project)
        {
            var settings = new LicenseProtectorSettings(project, "Test Product");
            settings.SilentMessageResults.AddRange(new[] { MessageResult.None, MessageResult.CannotBeUsed, MessageResult.CannotBeActivated });
            return settings;
        }

        /// <summary>
        /// Saves the project's .lics file (so that no selector opens; saving makes the folder) and
        /// its licence file, then starts the product's wrapper.
        /// </summary>
        public static LicenseProtectorWrapper Product(string project, string content,
            LicenseFileSettings.LicenseFileLocationType location = LicenseFileSettings.LicenseFileLocationType.Local)
        {
            var licenseFile = LicenseFileSettings.GetLicenseFilePath(project + ".lic");
            new LicenseFileSettings { LocationType = location, NetworkFilePath = licenseFile }.Save(project, false);
            Write(licenseFile, project, content);
            return new LicenseProtectorWrapper(ReadKey, Settings(project), string.Empty);
        }

        /// <summary>
        /// Starts the licence server stand-in on a free port of this machine and returns a proxy
        /// that reaches it.
        /// </summary>
        public static WebProxy StartLicenseServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => LicenseServer.Program.Main(new[] { port.ToString() })) { IsBackground = true }.Start();
            Thread.Sleep(500);
            return new WebProxy("http://127.0.0.1:" + port);
        }
    }
}
