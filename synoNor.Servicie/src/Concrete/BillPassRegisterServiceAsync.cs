/*
 * Serves the bill pass register: list and filter methods fetch DataTables from the bill pass
 * provider and return them as row lists. The export builds a PDF of one request's bill pass
 * details. It takes the creator's user id from the first detail row and resolves that user's name
 * through the user provider for the report. Stale files in the shared AttechmentPDF folder are
 * cleared before the report factory and viewer produce the PDF and return its path. Only the
 * delete call is awaited; the other provider calls are synchronous.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Servicie.Interface;
using synoNor.Common.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using synoNor.Common;
using System.Web;
namespace synoNor.Servicie.Concrete
{
    public class BillPassRegisterServiceAsync : ServiceBase, IBillPassRegisterServiceAsync
    {
        /// <summary>
        /// The null-forgiving operators below rely on the constructor having received non-null
        /// providers.
        /// </summary>
        private BillPassRegisterDataProvider? _BillPassRegisterDataProvider;
        private UserDataProvider? _userDataProvider;

        private readonly DataProviderFactory _DataProviderFactory;
        public BillPassRegisterServiceAsync(IMapper mapper, BillPassRegisterDataProvider billPassRegisterDataProvider, UserDataProvider userDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            this._BillPassRegisterDataProvider = billPassRegisterDataProvider;
            this._userDataProvider = userDataProvider;
            this._DataProviderFactory = dataProviderFactory;
        }

        public async Task<IEnumerable<object>> GetInvoicePass(BillPassRegisterRequestContext obj)
        {

            // The whole request object goes to the provider, which takes its filters from it.
            var synoNorData = _BillPassRegisterDataProvider!.GetInvoicePass(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetInvoiceNoRegisterFilter()
        {

            // The invoice-number and GRN-number filter lists take no arguments, so entity and date
            // do not narrow them.
            var synoNorData = _BillPassRegisterDataProvider!.GetInvoiceNoRegisterFilter();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetGrnNoRegisterFilter()
        {

            var synoNorData = _BillPassRegisterDataProvider!.GetGrnNoRegisterFilter();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> BillPassDetail(BillPassRegisterRequestContext obj)
        {

            var synoNorData = _BillPassRegisterDataProvider!.BillPassDetail(obj); 

            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(synoNorData);
            return await Task.FromResult(response);
        }

        public async Task<string> BillPassRegisterExport(BillPassRegisterRequestContext requestContext)
        {
            var billPassDetails = _BillPassRegisterDataProvider!.BillPassDetail(requestContext);

            // An empty result stops the export with an exception before any user lookup or file
            // work.
            if (billPassDetails.Rows.Count == 0)
            {
                throw new Exception("No BillPass details found.");
            }
            DataRow firstRow = billPassDetails.AsEnumerable().FirstOrDefault();

            if (firstRow == null)
            {
                throw new Exception("No BillPass details found.");
            }

            // The first row's CreatedBy is used as the user id, and a DBNull there makes
            // Convert.ToInt32 throw. FetchUserName must return at least one row, or Rows[0]
            // throws.
            int UserId = Convert.ToInt32(firstRow["CreatedBy"]);
            DataTable userNameDetails = _userDataProvider!.FetchUserName(UserId);
            string UserName = Convert.ToString(userNameDetails.Rows[0]["UserName"]);

            Dictionary<string, DataTable> dataSource = new Dictionary<string, DataTable>();
            dataSource.Add("BillPass", billPassDetails);

            // This folder is shared with the accounts-payable export, so each export's cleanup
            // also removes the other's old files.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");

            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            else
            {
                // Files older than an hour are removed from the shared folder; newer ones may
                // belong to an export that is still being read.
                string[] existingFiles = Directory.GetFiles(directoryPath);
                foreach (string file in existingFiles)
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1))
                        File.Delete(file);
                }
            }

            string reportPath = ApplicationPathHelper.GetReportPath();

            // No parameter dictionary is passed, the report code is BPS and the entity comes from
            // requestContext.entityId. The looked-up name fills two positions, and the other flags
            // keep BuildReportContext's meaning and order.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSource, null, requestContext.entityId, UserName, true, "BPS", false, reportPath, directoryPath, true, true, Reports.ExportFormat.PDF, false, null, null, false, false, null, UserName, null, null, true, true, false, 0, false, false);
            Reports.Report report = Reports.ReportFactory.GetReport(reportContext, this._DataProviderFactory);
            ReportViewer.Viewer reportViewer = new(report);

            // The exported file's path is returned unchanged.
            string exportPath = reportViewer.Export();

            return await Task.FromResult(exportPath);
        }


        public async Task<int> DeleteInvoiceBillPass(BillPassRegisterRequestContext obj)
        {
            // This is the only awaited provider call here; its integer result is returned as is.
            var result = await _BillPassRegisterDataProvider!.DeleteInvoiceBillPass(obj);
            return result;
        }

        
    }
}
