/*
 * Builds one wrapper, real or mock, for a fixed project and product name and prints every
 * ProductActivationFinished event. It then runs the single job named by the first argument inside
 * a using block, so the wrapper is disposed once that job ends. With no argument the job is check,
 * and an unknown job prints the usage line.
 */
using System;
using LicProtector;
using SELDAZO.Licensing.LicenseProtectorWrapper;

namespace LicensedProduct
{
    /// <summary>
    /// Plays a product's part: it joins the licensing library and runs the job its argument names
    /// (check, activate, select, viewer or apply KEY); --mock uses LicenseProtectorWrapperMock.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var job = args.Length > 0 ? args[0] : "check";
            var settings = new LicenseProtectorSettings("EmbeddedEngineer", "MelteBex Embedded Engineer");
            // --mock is found at any position, so "check --mock" works; with "--mock" alone,
            // args[0] is "--mock" and the default branch prints usage.
            ILicenseProtectorWrapper wrapper = Array.IndexOf(args, "--mock") >= 0
                ? (ILicenseProtectorWrapper)new LicenseProtectorWrapperMock("<EMBEDDED_ENGINEER_PRODUCT_KEY>", settings, string.Empty)
                : new LicenseProtectorWrapper("<EMBEDDED_ENGINEER_PRODUCT_KEY>", settings, string.Empty);
            wrapper.ProductActivationFinished += (sender, e) => Console.WriteLine("ProductActivationFinished: licence valid = " + e.LicenseValid);

            using (wrapper)
            {
                // Shared by the check and apply branches, each of which assigns it before reading
                // it.
                LPStatusEXE400 status;
                switch (job)
                {
                    case "check":
                        bool activationDone;
                        Console.WriteLine("CheckLicense: " + wrapper.CheckLicense(out activationDone, out status) + ", activation done: " + activationDone);
                        Console.WriteLine("Status: " + status + ": " + wrapper.GetErrorMessage(MessageResult.CannotBeUsed, status));
                        break;
                    case "activate":
                        wrapper.ActivateProduct(false);
                        break;
                    case "select":
                        wrapper.ShowSelectLicense();
                        break;
                    case "viewer":
                        wrapper.ShowLicenseViewer();
                        break;
                    case "apply":
                        // Without a second argument an empty key is applied and the resulting
                        // status is printed.
                        status = wrapper.ApplyActivationKey(args.Length > 1 ? args[1] : string.Empty, true);
                        Console.WriteLine("ApplyActivationKey: " + status);
                        break;
                    default:
                        Console.WriteLine("Jobs: check | activate | select | viewer | apply KEY, optionally --mock");
                        break;
                }
            }
        }
    }
}
