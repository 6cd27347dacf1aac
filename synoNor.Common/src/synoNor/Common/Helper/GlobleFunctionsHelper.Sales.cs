using System.Collections.Generic;
using System.Data;
using Reports;

namespace synoNor.Common.Helper
{
    public static partial class GlobleFunctionsHelper
    {
        /// <summary>
        /// The register-export form of BuildReportContext: reportName names the report layout (its page code),
        /// isReportWindow asks for the print layout and cacheDirPath is where the export is written.
        /// </summary>
        public static ReportContext BuildReportContext(Dictionary<string, DataTable> dataSources, Dictionary<string, string> parameters, int EntityId, string UserName, bool ApplyLetterHead, string reportName, bool isReportWindow, string reportPath, string cacheDirPath)
        {
            return BuildReportContext(dataSources, parameters, EntityId, UserName, isReportWindow, reportName, false, reportPath, cacheDirPath, false, false, ExportFormat.PDF, false, reportName, letterhead: ApplyLetterHead);
        }
    }
}
