using System.Collections.Generic;
using System.Data;
using Reports;

namespace synoNor.Common.Helper
{
    public static partial class GlobleFunctionsHelper
    {
        /// <summary>
        /// The export form of BuildReportContext the pattern purchase-order register calls: userCode is the user's name,
        /// generateJasper asks for the print layout, isHeaderFooter for the logo, tempPath is where the export is written
        /// and isAttachment sends it by mail. The renderer's other switches have no counterpart here.
        /// </summary>
        public static ReportContext BuildReportContext(Dictionary<string, DataTable> dataSource, Dictionary<string, string> parameters, int entityId, string userCode,
            bool generateJasper, string pageCode, bool cacheReports, string reportPath, string tempPath, bool skipViewer, bool isPDFExport, ExportFormat exportFormat,
            bool generateBarcode, object openxmlExport, object openxmlHeaderValues, bool checkEmptyDataSource, bool isAttachment, string connectionString,
            string printerName, object jRConnection, string jRUserName, bool isHeaderFooter, bool isBgimg, bool closeOnClient, double pageWidthInInches,
            bool ProvincialHeader, bool PartialAmend)
        {
            return BuildReportContext(dataSource, parameters, entityId, userCode, generateJasper, pageCode, isHeaderFooter, reportPath, tempPath, false, false, exportFormat, isAttachment, pageCode);
        }
    }
}
