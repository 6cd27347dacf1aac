using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using synoNor.Common.Models;

namespace synoNor.Servicie
{
    public abstract partial class ServiceBase
    {
        /// <summary>
        /// Appends the records an import rejected, one JSON line each, to the day's error log under
        /// the application's App_Data/ErrorLogs.
        /// </summary>
        protected void GenerateErrorLog<T>(IEnumerable<T> errorRecords) where T : ErrorDetail
        {
            string folder = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ErrorLogs")).FullName;
            File.AppendAllLines(Path.Combine(folder, "ErrorLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                errorRecords.Select(e => JsonConvert.SerializeObject(e)));
        }
    }
}
