using System;
using System.IO;

namespace CommonUtilities
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// The application's data folder, App_Data under the application's base directory (the
        /// system-wide folders are not writable for the web server here); created if missing.
        /// </summary>
        public static string GetApplicationDataDirectoryPath(ApplicationDataDirectory directory)
        {
            return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data")).FullName;
        }
    }
}
