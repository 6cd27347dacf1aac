/*
 * Serves BOM and BOQ register screens from three data providers and turns one of their queries
 * into a PDF report. Most read methods call a provider synchronously, convert the returned
 * DataTable into a list of dynamic row objects with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, and wrap that list in an already-completed
 * task. Callers therefore await, but the query runs on the calling thread. The export method
 * re-runs the download query and builds a filter caption, page code and data source name from
 * PageType. It then prepares the shared output folder and passes everything through ReportFactory
 * and Viewer, returning the exported file path. The delete checks pass straight through to awaited
 * calls on the purchase provider.
 */
namespace synoNor.Servicie.Concrete
{
    using AutoMapper;
    using Common;
    using Common.Helper;
    using DAL;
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
    using DAL.Models.Request;
    using DAL.Models;
    using System.Transactions;

    public class BOMRegisterServiceAsync : ServiceBase, IBOMRegisterServiceAsync
    {
        private CastingDataProvider _CastingDataProvider;
        private BOMRegisterDataProvider _BOMRegisterDataProvider;
        private PurchaseDataProvider _PurchaseDataProvider;
        /// <summary>
        /// This factory is not used for queries here; it is only passed to ReportFactory.GetReport
        /// when an export is built.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;
        public BOMRegisterServiceAsync(IMapper mapper, CastingDataProvider castingDataProvider, BOMRegisterDataProvider bomRegisterDataProvider, PurchaseDataProvider purchaseDataProvider, DataProviderFactory dataProviderFactory) : base(mapper)
        {
            this._CastingDataProvider = castingDataProvider;
            this._BOMRegisterDataProvider = bomRegisterDataProvider;
            this._PurchaseDataProvider = purchaseDataProvider;
            this._DataProviderFactory = dataProviderFactory;
        }

        public async Task<IEnumerable<object>> GetCastingWiseGradeProperty(CastingRequestContext obj)
        {
            DataTable dt = this._CastingDataProvider.GetCastingWiseGradeProperty(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetBOMName(BOMRegisterRequestContest obj)
        {
            DataTable dt = this._BOMRegisterDataProvider.GetBOMName(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetBomCode(BOMRegisterRequestContest obj)
        {
            // Only EntityId, PurchaseItemId and PageType are read from the request; every other
            // field on it is ignored by this lookup.
            DataTable dt = this._PurchaseDataProvider.GetBomCode(obj.EntityId,obj.PurchaseItemId,obj.PageType);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetAllBOQItems(PODetailsRequestContext obj)
        {
            DataTable dt = this._PurchaseDataProvider.GetAllBOQItems(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetPurchaseItemForBOQ(BOMRegisterRequestContest obj)
        {
            DataTable dt = this._BOMRegisterDataProvider.GetPurchaseItemForBOQ(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetBOQDetails(BOMRegisterRequestContest obj)
        {
            // This is the paged query. PageNumber, PageSize and InitialLoad control paging, and
            // the remaining arguments are filters.
            DataTable dt = this._PurchaseDataProvider.GetBOQDetails(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.Casting_Id, obj.PurchaseItemId, obj.CastingName, obj.MetalId, obj.EntityId, obj.IsForPouring, obj.BomName, obj.BomCode, obj.All, obj.Block, obj.PlantString, obj.PageType, obj.OtherName);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetBOQDetailsTotalRecords(BOMRegisterRequestContest obj)
        {
            // Takes the same filter arguments as GetBOQDetails, in the same order, but without the
            // three paging values. Any filter added to one call has to be added to the other, or
            // the total will not describe the rows being paged.
            int totalCount = _PurchaseDataProvider.GetBOQDetailsTotalRecords(obj.Casting_Id, obj.PurchaseItemId, obj.CastingName, obj.MetalId, obj.EntityId, obj.IsForPouring, obj.BomName, obj.BomCode, obj.All, obj.Block, obj.PlantString, obj.PageType, obj.OtherName); ;
            return totalCount;
        }

        public async Task<IEnumerable<object>> GetItemGrid(BOMRegisterRequestContest obj)
        {
            DataTable dt = this._BOMRegisterDataProvider.GetItemGrid(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetBOQDetailsDownload(BOMRegisterRequestContest obj)
        {
            // Unpaged query for downloads. Its argument order differs from GetBOQDetails: BomName
            // and BomCode come before IsForPouring, and CastingName and PlantString are not
            // passed.
            DataTable dt = this._PurchaseDataProvider.GetBOQDetailsDownload(obj.Casting_Id, obj.PurchaseItemId, obj.MetalId, obj.EntityId, obj.BomName, obj.BomCode, obj.IsForPouring, obj.All, obj.Block, obj.PageType, obj.OtherName);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<string> BOQDetailsExport(BOMRegisterRequestContest obj,long entityId)
        {
            // Same query and arguments as GetBOQDetailsDownload, so the PDF holds the same rows
            // the user can download.
            DataTable dt = this._PurchaseDataProvider.GetBOQDetailsDownload(obj.Casting_Id, obj.PurchaseItemId, obj.MetalId, obj.EntityId, obj.BomName, obj.BomCode, obj.IsForPouring, obj.All, obj.Block, obj.PageType, obj.OtherName);
            string filters = string.Empty;

            // A caption line is added only when the id is set (a non-empty Guid or a nonzero
            // MetalId) and its display text is non-empty. For example, PageType "BOM" with
            // Casting_Id set, BOMForName "X" and BomCodeText "C1" gives "Bill of Material For :
            // X", a newline, "BOM Code : C1", a newline.
            if (obj.PageType == "BOM")
            {
                if (obj.Casting_Id != Guid.Empty && !string.IsNullOrEmpty(obj.BOMForName)) filters += "Bill of Material For : " + obj.BOMForName + Environment.NewLine;
            }
            else
            {
                if (obj.Casting_Id != Guid.Empty && !string.IsNullOrEmpty(obj.BOMForName)) filters += "Casting Code : " + obj.BOMForName + Environment.NewLine;
                if (obj.MetalId != 0 && !string.IsNullOrEmpty(obj.MetalName)) filters += "Metal Name : " + obj.MetalName + Environment.NewLine;
            }
            if (obj.PurchaseItemId != Guid.Empty && !string.IsNullOrEmpty(obj.ItemName)) filters += "Item Name : " + obj.ItemName + Environment.NewLine;
            if (obj.PageType == "BOM")
            {
                if (!string.IsNullOrEmpty(obj.BomNameText)) filters += "BOM Name : " + obj.BomNameText + Environment.NewLine;
                if (!string.IsNullOrEmpty(obj.BomCodeText)) filters += "BOM Code : " + obj.BomCodeText + Environment.NewLine;
            }
            // This part starts with a space and takes its label from LabelOtherName. It is the
            // only caption part without a trailing newline.
            if (!string.IsNullOrEmpty(obj.OtherName)) filters += " " + obj.LabelOtherName + " : " + obj.OtherName;
            // Page type picks the report code and the IsForPouring parameter. BOM gives "BOM"/0,
            // ASSEMBLY gives "ARR"/0, and any other value, null included, keeps "BOQR"/1. The
            // parameter comes from this local value, not from obj.IsForPouring.
            string PageCode = "BOQR";
            int IsForPouring = 1;
            if (obj.PageType == "BOM")
            {
                IsForPouring = 0;
                PageCode = "BOM";
            }
            if (obj.PageType == "ASSEMBLY")
            {
                IsForPouring = 0;
                PageCode = "ARR";
            }
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("Filters", filters);
            parameters.Add("IsForPouring", IsForPouring.ToString());
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            // The same rows are registered under "AssemblyRegisterReport" for ASSEMBLY and under
            // "BOQ" for every other page type.
            if (obj.PageType == "ASSEMBLY")
                dataSources.Add("AssemblyRegisterReport", dt);
            else
                dataSources.Add("BOQ", dt);
            // MapPath resolves the app-relative folder through the ASP.NET hosting environment, so
            // this only works when the code runs inside a hosted web application.
            string directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttechmentPDF/");
            // Files older than an hour are removed from the shared folder; newer ones may
            // belong to an export that is still being read.
            if (!Directory.Exists(directoryPath)) { Directory.CreateDirectory(directoryPath); } else { foreach (string file in Directory.GetFiles(directoryPath)) { if (File.GetLastWriteTime(file) < DateTime.Now.AddHours(-1)) File.Delete(file); } }
            var userName = obj.CreatedBy;
            var reportPath = ApplicationPathHelper.GetReportPath();
            // entityId is narrowed from long to int by an unchecked cast. CreatedBy from the
            // request becomes the report user name.
            ReportContext reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, (int)entityId, userName, true, PageCode, false, reportPath, directoryPath, false, true, ExportFormat.PDF);
            Report report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            Viewer reportViewer = new Viewer(report);
            // The path string returned by Export is passed back unchanged as the method's result.
            string exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }

        public async Task<bool> IsDeleteBOM(string BOQId)
        {
            return await _PurchaseDataProvider.IsDeleteBOM(BOQId);
        }

        public async Task<int> DeleteBOM(string BOQId, int IsDeleted, int DeletedBy,bool IsAssembly = false)
        {
            // IsDeleted, DeletedBy and IsAssembly are forwarded unchanged; IsAssembly defaults to
            // false when the caller omits it.
            return await _PurchaseDataProvider.DeleteBOM(BOQId, IsDeleted,DeletedBy, IsAssembly);
        }
    }
}
