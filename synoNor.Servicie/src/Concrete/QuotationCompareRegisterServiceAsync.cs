/*
 * Serves the supplier quotation comparison register through one
 * QuotationCompareRegisterDataProvider. The lookup and report methods call the provider
 * synchronously, convert each DataTable into dynamic row objects, and return them as
 * already-completed tasks. The PO check and the delete await the provider's own tasks. The export
 * reruns the comparison report query and builds a caption from RFQ number and item name. It counts
 * the distinct suppliers in the result and passes that count to the report context under page code
 * "SQC", returning the exported PDF path.
 */
namespace synoNor.Servicie.Concrete
{
    using AutoMapper;
    using Common;
    using Common.Helper;
    using DAL;
    using DAL.Models.Request;
    using Newtonsoft.Json;
    using ReportViewer;
    using Reports;
    using Servicie.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;

    public class QuotationCompareRegisterServiceAsync : ServiceBase, IQuotationCompareRegisterServiceAsync
    {
        private QuotationCompareRegisterDataProvider _QuotationCompareRegisterDataProvider;
        private DataProviderFactory _DataProviderFactory;
        public QuotationCompareRegisterServiceAsync(IMapper mapper, QuotationCompareRegisterDataProvider quotationCompareRegisterDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            this._QuotationCompareRegisterDataProvider = quotationCompareRegisterDataProvider;
            this._DataProviderFactory = dataProviderFactory;
        }

        public async Task<IEnumerable<object>> GetAllFRQNo(QuotationCompareRegisterRequestContest obj)
        {
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetAllFRQNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSupplierName(QuotationCompareRegisterRequestContest obj)
        {
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetSupplierName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetQuotationCompare(QuotationCompareRegisterRequestContest obj)
        {
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetQuotationCompare(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetImage(QuotationCompareRegisterRequestContest obj)
        {
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetImage(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetQuotationCompareReport(QuotationCompareRegisterRequestContest obj)
        {
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetQuotationCompareReport(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> IsAnyPOPreparedAgainstQuotationCompare(QuotationCompareRegisterRequestContest obj)
        {
            // Returns the provider's integer unchanged.
            return await _QuotationCompareRegisterDataProvider.IsAnyPOPreparedAgainstQuotationCompare(obj);
        }

        public async Task<int> DeleteQuotationCompare(QuotationCompareRegisterRequestContest obj)
        {
            return await _QuotationCompareRegisterDataProvider.DeleteQuotationCompare(obj);
        }

        public async Task<string> QuotationCompareReportExport(QuotationCompareRegisterRequestContest obj,long entityId)
        {
            // Same query as GetQuotationCompareReport, so the PDF matches the rows the screen
            // shows.
            DataTable dt = this._QuotationCompareRegisterDataProvider.GetQuotationCompareReport(obj);
            string filters = "";

            // Each caption line is added only for a non-empty value, so with neither value set the
            // Filters parameter is an empty string.
            if (!string.IsNullOrEmpty(obj.RFQNo))
                filters += " RFQ No : " + obj.RFQNo + Environment.NewLine;

            if (!string.IsNullOrEmpty(obj.ItemName))
                filters += " Item Name : " + obj.ItemName + Environment.NewLine; ;

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("QuotationCompare", dt);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);

            string pageCode = "SQC";
            // Counts the distinct SupplierId values across the rows. For rows with suppliers S1,
            // S1 and S2 the count is 2, and an empty table gives 0. All DBNull ids together count
            // as one value. If the column is absent, the DataRow indexer throws an
            // ArgumentException.
            int columnCount = (dt.AsEnumerable().Select(r => r["SupplierId"]).Distinct()).Count();
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // Files older than an hour are removed from the shared folder; newer ones may
            // belong to an export that is still being read.
            if (!Directory.Exists(directoryPath)) { Directory.CreateDirectory(directoryPath); } else { foreach (string file in Directory.GetFiles(directoryPath)) { if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1)) File.Delete(file); } }
            var userName = obj.CreatedBy;
            var reportPath = ApplicationPathHelper.GetReportPath();
            // Uses the long positional overload of BuildReportContext, with columnCount as its
            // final argument. entityId is narrowed to int by an unchecked cast.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, userName, true, pageCode, true, reportPath, directoryPath, false, true, ExportFormat.PDF, false, null, null, false, false, null, null, null, null, true, true, false, columnCount);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            // The path returned by Export becomes the method's result.
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

    }
}
