/*
 * Serves the procurement planning register through one PlanningDataProvider: a paged list, the
 * rows for one procurement record, a PDF export and a delete. The list and download methods
 * convert the provider's DataTable into dynamic row objects and return them as already-completed
 * tasks. The delete returns the provider's integer directly. The export reloads the rows for
 * ProcurementMstID and builds a caption from Type, Rate, the date range and the casting. It sends
 * that caption, an empty Remarks value and the letterhead image as report parameters, then renders
 * the PDF under page code "BOQ" into the shared attachment folder.
 */
namespace synoNor.Servicie.Concrete
{
    using AutoMapper;
    using Common;
    using Common.Helper;
    using DAL;
    using DAL.Models;
    using DAL.Models.Request;
    using Newtonsoft.Json;
    using ReportViewer;
    using Reports;
    using Servicie.Interface;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web;

    public class ProcurementPlanningRegisterServiceAsync : ServiceBase, IProcurementPlanningRegisterServiceAsync
    {
        private PlanningDataProvider _PlanningDataProvider;
        private DataProviderFactory _DataProviderFactory;
        public ProcurementPlanningRegisterServiceAsync(IMapper mapper, PlanningDataProvider planningDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            this._PlanningDataProvider = planningDataProvider;
            this._DataProviderFactory = dataProviderFactory;
        }
        public async Task<IEnumerable<object>> GetProcurementRegisterData(DAL.Models.Request.ProcurementPlanningRegister obj)
        {
            // The list filters on StartDate and EndDate. The export caption reads FromDate and
            // ToDate instead, which are separate fields on the same request.
            DataTable dt = _PlanningDataProvider.GetProcurementRegisterDataList(obj.StartDate, obj.EndDate, obj.EntityId, obj.PageNumber, obj.PageSize);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetProcurementDownloadData(DAL.Models.Request.ProcurementPlanningRegister obj)
        {
            // Keyed only on ProcurementMstID; all other request fields are ignored here.
            DataTable dt = _PlanningDataProvider.GetProcurementDownloadData(obj.ProcurementMstID);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<string> ProcurementPlanningDownload(DAL.Models.Request.ProcurementPlanningRegister request,long entityId,string letterHeadImage)
        {
            DataTable dtDownloadReport = _PlanningDataProvider.GetProcurementDownloadData(request.ProcurementMstID);
            string Filters = string.Empty;
            string Remarks = string.Empty;
            
            // Any Type other than exactly "Planning Wise", null included, is captioned "Order
            // Wise".
            if(request.Type == "Planning Wise")
                Filters += "Planning Wise :" + Environment.NewLine;
            else
                Filters += "Order Wise :" + Environment.NewLine;

            // A Rate that matches none of the three strings adds nothing to the caption.
            if (request.Rate == "Max Rate")
                Filters += "Maximum Rate Report : ";
            else if (request.Rate == "Avg Rate")
                Filters += "Average Rate Report : ";
            else if (request.Rate == "Min Rate")
                Filters += "Minimum Rate Report : ";

            // The date line needs both bounds; ProcurementDate is appended even when empty. With
            // Type "Planning Wise", Rate "Max Rate", FromDate "A", ToDate "B" and ProcurementDate
            // "P", the caption is "Planning Wise :", a newline, then "Maximum Rate Report :  Plan
            // Date From : A To : B", a newline, then " And Procurement Date : P", a newline.
            if (!string.IsNullOrEmpty(request.FromDate) && !string.IsNullOrEmpty(request.ToDate))
            {
                if (request.Type == "Planning Wise")
                {
                    Filters += " Plan Date From : " + request.FromDate;
                    Filters += " To : " + request.ToDate + Environment.NewLine;
                    Filters += " And Procurement Date : " + request.ProcurementDate + Environment.NewLine;
                }
                else
                {
                    Filters += " Delivery Date From : " + request.FromDate;
                    Filters += " To : " + request.ToDate + Environment.NewLine;
                    Filters += " And Procurement Date : " + request.ProcurementDate + Environment.NewLine;
                }
            }

            // Both casting code and name must be present. This last caption part has no trailing
            // newline.
            if (!string.IsNullOrEmpty(request.CastingName) && !string.IsNullOrEmpty(request.CastingCode))
                Filters += "Casting Code : " + request.CastingCode + " And Casting Name : " + request.CastingName;

            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("BOQDetail", dtDownloadReport);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", Filters);
            parameters.Add("Remarks", Remarks);
            // letterHeadImage is passed through as a plain string parameter under the name
            // Report_Header.
            parameters.Add("Report_Header", letterHeadImage);

            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // Files older than an hour are removed from the shared folder; newer ones may
            // belong to an export that is still being read.
            if (!Directory.Exists(directoryPath)) { Directory.CreateDirectory(directoryPath); } else { foreach (string file in Directory.GetFiles(directoryPath)) { if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1)) File.Delete(file); } }
            var userName = request.CreatedBy;
            var reportPath = ApplicationPathHelper.GetReportPath();
            // The export uses page code "BOQ" for every request, whatever Type or Rate is.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, userName, true, "BOQ", true, reportPath, directoryPath, false, true, ExportFormat.PDF);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        public async Task<int> DeleteProcurementData(DAL.Models.Request.ProcurementPlanningRegister obj)
        {
            // Returns the provider's integer result as it is.
            return _PlanningDataProvider.DeleteProcurementData(obj.ProcurementMstID);
        }
    }
}
