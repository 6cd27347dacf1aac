using System;
using synoNor.Common;

namespace CommonUtilities
{
    public static class DirectoryHelper
    {
        /// <summary>
        /// The machine's folder for application data: per user (Local) or shared by all users (Common).
        /// </summary>
        public static string GetApplicationDataDirectoryPath(ApplicationDataDirectory applicationDataDirectory)
        {
            return Environment.GetFolderPath(applicationDataDirectory == ApplicationDataDirectory.Local
                ? Environment.SpecialFolder.LocalApplicationData
                : Environment.SpecialFolder.CommonApplicationData);
        }
    }
}
