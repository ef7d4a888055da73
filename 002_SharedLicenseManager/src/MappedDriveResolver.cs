using System.Runtime.InteropServices;
using System.Text;

namespace SharedLicenseManager
{
    /// <summary>
    /// Turns a path on a mapped network drive into its UNC path.
    /// </summary>
    public static class MappedDriveResolver
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        /// <summary>
        /// "X:\dir\file.lic" on a drive mapped to \\server\share gives "\\server\share\dir\file.lic";
        /// any other path, or a drive that is no network drive, comes back unchanged.
        /// </summary>
        public static string GetUNCPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':' || !char.IsLetter(path[0]))
            {
                return path;
            }

            var remoteName = new StringBuilder(1024);
            var length = remoteName.Capacity;
            if (WNetGetConnection(path.Substring(0, 2), remoteName, ref length) != 0)
            {
                return path;
            }

            return remoteName.ToString().TrimEnd('\\') + path.Substring(2);
        }
    }
}
