using System;
using System.IO;
using System.Text;

namespace synoNor.Common
{
    /// <summary>
    /// Folders the program reads and writes: report layouts and casting files under the
    /// application, company files under the machine's common application-data folder. The
    /// application's folders are created when first asked for.
    /// </summary>
    public static class ApplicationPathHelper
    {
        public static string GetReportPath()
        {
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports")).FullName;
        }

        public static string GetCommonApplicationDataDirectoryPath()
        {
            return CommonUtilities.DirectoryHelper.GetApplicationDataDirectoryPath(ApplicationDataDirectory.Common);
        }

        /// <summary>
        /// Ends with a separator: callers append file names to it.
        /// </summary>
        public static string GetCastingFilePath()
        {
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "CastingFiles")).FullName + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// URL-safe Base64 of a relative file path, so that it can stand as one segment of a download URL.
        /// </summary>
        public static string EncodeBase64(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public static string DecodeBase64(string value)
        {
            string base64 = value.Replace('-', '+').Replace('_', '/');
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=')));
        }
    }
}
