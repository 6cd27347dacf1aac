// Stand-in for the report renderer (assemblies Reports and ReportViewer): no layouts, images or logos; Export writes a plain PDF of the report's title, parameters and data tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Reports
{
    public enum ExportFormat
    {
        PDF,
        Pdf = PDF
    }

    public class ReportContext
    {
        public Dictionary<string, DataTable> DataSources { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public int EntityId { get; set; }
        public string UserName { get; set; }
        public bool IsPrintLayout { get; set; }
        public string PageCode { get; set; }
        public bool IsLogoRequired { get; set; }
        public string ReportPath { get; set; }
        public string ExportPath { get; set; }
        public bool IsSignatureRequired { get; set; }
        public bool IsAdditionalParameterRequired { get; set; }
        public ExportFormat ExportFormat { get; set; }
        public bool IsEmail { get; set; }
        public string ReportName { get; set; }
        public string LetterheadName { get; set; }
        public bool Letterhead { get; set; }
        public bool IsLandscapeOrientation { get; set; }
        public string EmailPath { get; set; }
        public string SignatureEmployeeName { get; set; }
        public string SignatureUserName { get; set; }
        public string SignatureApproveByUser { get; set; }
        public bool IsISORequire { get; set; }
        public bool IsParaCompanyNameRequire { get; set; }
        public bool eWayBillValidationMsg { get; set; }
        public int ColumnCount { get; set; }
        public bool IsResizeRequired { get; set; }
        public bool IsHyperLinkEnable { get; set; }
    }

    public class Report
    {
        internal Report(ReportContext context)
        {
            Context = context;
        }

        internal ReportContext Context { get; }
    }

    public static class ReportFactory
    {
        public static Report GetReport(ReportContext context, DAL.DataProviderFactory dataProviderFactory)
        {
            return new Report(context);
        }
    }
}

namespace Reports
{
    // Reads a report's title, parameters and data tables out as text lines.
    internal static class ReportDataReader
    {
        internal static IEnumerable<string> ReadLines(ReportContext context)
        {
            yield return context.ReportName ?? context.PageCode;
            foreach (var parameter in context.Parameters ?? new Dictionary<string, string>())
                yield return parameter.Key + ": " + parameter.Value;
            foreach (var source in context.DataSources ?? new Dictionary<string, DataTable>())
            {
                yield return "";
                yield return source.Key;
                if (source.Value == null)
                    continue;
                var columns = source.Value.Columns.Cast<DataColumn>().ToList();
                yield return string.Join(" | ", columns.Select(c => c.ColumnName));
                foreach (DataRow row in source.Value.Rows)
                    yield return string.Join(" | ", columns.Select(c => Convert.ToString(row[c])));
            }
        }
    }
}

namespace ReportViewer
{
    using Reports;

    public class Viewer
    {
        private const double FontSize = 8, LineHeight = 10, Margin = 36;
        private readonly Report _report;

        public Viewer(Report report)
        {
            _report = report;
        }

        public string Export()
        {
            var context = _report.Context;
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Courier);
            PdfPageBuilder page = null;
            double y = 0;
            int width = 0;
            foreach (var line in ReportDataReader.ReadLines(context))
            {
                var text = new string((line ?? "").Select(c => c >= ' ' && c <= '~' ? c : '?').ToArray());
                do
                {
                    if (page == null || y < Margin)
                    {
                        page = builder.AddPage(PageSize.A4, !context.IsLandscapeOrientation);
                        y = page.PageSize.Height - Margin - FontSize;
                        width = (int)((page.PageSize.Width - 2 * Margin) / (FontSize * 0.6));
                    }
                    var part = text.Length > width ? text.Substring(0, width) : text;
                    text = text.Substring(part.Length);
                    page.AddText(part, FontSize, new PdfPoint(Margin, y), font);
                    y -= LineHeight;
                } while (text.Length > 0);
            }

            Directory.CreateDirectory(context.ExportPath);
            var name = context.ReportName ?? context.PageCode ?? "Report";
            name = string.Concat(name.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            var filePath = Path.GetFullPath(Path.Combine(context.ExportPath, name + "_" + Guid.NewGuid().ToString("N") + ".pdf"));
            File.WriteAllBytes(filePath, builder.Build());
            return filePath;
        }
    }
}
