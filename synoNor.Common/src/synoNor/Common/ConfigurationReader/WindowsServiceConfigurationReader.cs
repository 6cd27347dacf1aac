/*
 * Opens the configuration file that belongs to a given executable and reads string values from its
 * appSettings section; the path is checked and the file loaded once in the constructor, and each
 * read goes to that loaded configuration.
 */
using System;
using System.Configuration;
using System.IO;

namespace synoNor.Common.ConfigurationReader
{
    public class WindowsServiceConfigurationReader
    {
        private Configuration _Configuration;

        /// <summary>
        /// Path validation runs here, so an empty or missing executable path makes construction
        /// throw before any setting is read.
        /// </summary>
        public WindowsServiceConfigurationReader(string exePath)
        {
            _Configuration = GetConfiguration(exePath);
        }

        public string ReadApplicationSettings(string key)
        {
            if (_Configuration == null) throw new Exception("Configuration is null");

            if (String.IsNullOrEmpty(key)) throw new Exception("Key is empty");

            // A key absent from appSettings makes the indexer return null, so the Value access
            // throws NullReferenceException rather than returning null.
            return _Configuration.AppSettings.Settings[key].Value;
        }

        private Configuration GetConfiguration(string exePath)
        {
            if (String.IsNullOrEmpty(exePath)) throw new Exception("Exe path is empty");

            if (!File.Exists(exePath)) throw new FileNotFoundException("Exe file not found");

            // OpenExeConfiguration takes the executable path itself and loads the matching
            // ".config" file next to it.
            return ConfigurationManager.OpenExeConfiguration(exePath);
        }
    }
}
