/*
 * Formats each exception as a timestamped block and appends it to the day's file in the configured
 * folder, creating the folder on every write; DeleteLogs removes every file there that matches the
 * prefix pattern.
 */
using System;
using System.IO;

namespace synoNor.Common
{
    /// <summary>
    /// Appends exceptions to a text file per day, named prefix + yyyy-MM-dd + ".log", in the given folder.
    /// </summary>
    public class FileExceptionLogger : IExceptionLogger
    {
        /// <summary>
        /// Static, so every instance in the process shares it, and writes and deletions never
        /// overlap, even across different folders.
        /// </summary>
        private static readonly object _Lock = new object();
        private readonly string _FilePrefix;
        private readonly string _FilePath;

        public FileExceptionLogger(string filePrefix, string filePath)
        {
            _FilePrefix = filePrefix;
            _FilePath = filePath;
        }

        public void Log(Exception ex)
        {
            Log(null, ex);
        }

        public void Log(string message, Exception ex)
        {
            // Block layout: timestamp line, message line (empty when called as Log(ex)), exception
            // text, blank line.
            string text = string.Format("{0:yyyy-MM-dd HH:mm:ss}{1}{2}{1}{3}{1}{1}", DateTime.Now, Environment.NewLine, message, ex);
            lock (_Lock)
            {
                Directory.CreateDirectory(_FilePath);
                File.AppendAllText(Path.Combine(_FilePath, _FilePrefix + DateTime.Now.ToString("yyyy-MM-dd") + ".log"), text);
            }
        }

        public void DeleteLogs()
        {
            lock (_Lock)
            {
                if (Directory.Exists(_FilePath))
                    foreach (string file in Directory.GetFiles(_FilePath, _FilePrefix + "*.log"))
                        File.Delete(file);
            }
        }
    }
}
