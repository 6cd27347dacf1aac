using System.Collections.Generic;
using System.Data;
using Reports;

namespace synoNor.Common.Helper
{
    public static partial class GlobleFunctionsHelper
    {
        /// <summary>
        /// The purchase-report form of BuildReportContext: pageConfiguration asks for the print layout, saveToPDF for the logo,
        /// fullFilepath is the report folder and filepath where the export is written.
        /// </summary>
        public static ReportContext BuildReportContext(Dictionary<string, DataTable> dataSources, Dictionary<string, string> parameters, int entityId, string userName, bool pageConfiguration, string pageCode,
            bool saveToPDF, string fullFilepath, string filepath, bool reverseText, bool getHistoryParameter, ExportFormat exportFormat, bool isEnglish)
        {
            return BuildReportContext(dataSources, parameters, entityId, userName, pageConfiguration, pageCode, saveToPDF, fullFilepath, filepath, reverseText, getHistoryParameter, exportFormat, isEnglish, null);
        }
    }
}
