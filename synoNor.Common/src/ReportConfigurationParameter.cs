/*
 * Holds default styling for generated reports as public mutable fields: each color is an
 * HTML-style hex string such as "#4472c4", and ParaBottom is fixed footer text. A new instance
 * starts with these defaults, and a caller can overwrite any field before using it.
 */
namespace synoNor.Common.Models
{
    public class ReportConfigurationParameter
    {
        /// <summary>
        /// Color Parameters
        /// </summary>

        public string CompanyNameBackColor = "#4472c4";
        public string ForeColor = "#FFFFFF";
        public string ReportNameBackColor = "#ed7d31";
        public string FilterColor = "#c00000";
        public string ISOColor = "#548235";

        public string GridBorderColor = "#d9d9d9";
        public string ParaBottom = "Report Generated in synoNor- ERP Developed By Example Software";

        public string BottomColor = "#c00000";
        public string GridDataColor = "#404040";
        public string TotalGridBackColor = "#f2f2f2";

        public string SubSubTotalColor = "#000000";
        public string SubTotalColor = "#4472c4";
        public string TotalColor = "#c65911";

        public string FilterByColor = "#000000";

        public string HeaderBackColor = "#4472c4";
        public string HeaderForeColor = "#FFFFFF";
    }
}
