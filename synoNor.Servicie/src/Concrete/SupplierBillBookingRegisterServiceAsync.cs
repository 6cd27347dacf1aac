/*
 * Serves the supplier bill booking register. Most methods copy fields from one request context
 * into calls on PurchaseDataProvider, SeriesDataProvider, CustomLabelDataProvider or
 * ImageDataProvider and return the rows as dynamic lists, using the DataSet or DataTable converter
 * to match what the provider returns. The register list, its total count and its download all take
 * the same supplier, item, invoice, series, date, entity, plant and PO filters; only the list adds
 * page number, page size and the initial-load flag. PurchaseInvoiceRegisterExport reshapes the
 * download DataSet into one flat table and renders it to PDF. Only GetEditLog awaits its provider.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI.WebControls;
using synoNor.Common.Helper;
using Reports;

namespace synoNor.Servicie.Concrete
{
    public class SupplierBillBookingRegisterServiceAsync : ServiceBase, ISupplierBillBookingRegisterServiceAsync
    {
        private PurchaseDataProvider _PurchaseDataProvider;
        private SeriesDataProvider _SeriesDataProvider;
        private CustomLabelDataProvider _CustomLabelDataProvider;
        private ImageDataProvider _ImageDataProvider;
        /// <summary>
        /// Passed to ReportFactory.GetReport when PurchaseInvoiceRegisterExport builds its report;
        /// no other method in this class uses it.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;
        public SupplierBillBookingRegisterServiceAsync(IMapper mapper, PurchaseDataProvider purchaseDataProvider, SeriesDataProvider seriesDataProvider, CustomLabelDataProvider customLabelDataProvider, ImageDataProvider imageDataProvider, DataProviderFactory dataProviderFactory)
            : base(mapper)
        {
            _PurchaseDataProvider = purchaseDataProvider;
            _SeriesDataProvider = seriesDataProvider;
            _CustomLabelDataProvider = customLabelDataProvider;
            _ImageDataProvider = imageDataProvider;
            _DataProviderFactory = dataProviderFactory;
        }
        public async Task<IEnumerable<dynamic>> GetCastingNameCodeSupplierInvoiceNo(SupplierBillBookingRegisterRequestContext obj)
        {
            // Rows come from GetInvoiceBooking, filtered by the request's date range, plant
            // string, customer, entity and type fields.
            var dt = _PurchaseDataProvider.GetInvoiceBooking(obj.StartDate, obj.EndDate, obj.PlantString, obj.CustomerId, obj.EntityId, obj.Type);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPurchaseInvoiceRegister(SupplierBillBookingRegisterRequestContext obj)
        {
            // Paged list for the grid. PageNumber and PageSize pick the page, and InitialLoad is
            // passed through as is. The DataSet result is flattened with
            // ConvertDataSetToDynamicList.
            var dt = _PurchaseDataProvider.GetPurchaseInvoiceRegister(pagenumber: obj.PageNumber,
            pagesize: obj.PageSize,
            initialload: obj.InitialLoad,
            supplierid: obj.SupplierId,
            purchaseitemid: obj.PurchaseItemId,
            purchaseinvoiceid: obj.PurchaseInvoiceId,
            itemname:obj.ItemName,
            seriesid:obj.SeriesId,
            startdate: obj.StartDate,
            enddate: obj.EndDate,
            entityid: obj.EntityId,
            plantid: obj.PlantId,
            poid: obj.PoId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> GetPurchaseInvoiceRegisterTotalRecords(SupplierBillBookingRegisterRequestContext obj)
        {
            // Gives the total for the pager. It uses the same filters as
            // GetPurchaseInvoiceRegister without the paging arguments, so the count matches the
            // listed rows only when both calls get the same filter values.
            return _PurchaseDataProvider.GetPurchaseInvoiceRegisterTotalRecords(supplierid: obj.SupplierId,
            purchaseitemid: obj.PurchaseItemId,
            purchaseinvoiceid: obj.PurchaseInvoiceId,
            itemname: obj.ItemName,
            seriesid: obj.SeriesId,
            startdate: obj.StartDate,
            enddate: obj.EndDate,
            entityid: obj.EntityId,
            plantid: obj.PlantId,
            poid: obj.PoId);
        }

        public async Task<IEnumerable<dynamic>> GetSeriesType(SupplierBillBookingRegisterRequestContext obj)
        {
            // Only EntityId, SeriesType, PlantId and PageName are copied into the SeriesTypes
            // query object; no other request field reaches the series lookup.
            var seriesObject = new SeriesTypes();
            seriesObject.EntityId = obj.EntityId;
            seriesObject.SeriesType = obj.SeriesType;
            seriesObject.PlantId = obj.PlantId;
            seriesObject.PageName = obj.PageName;
            var dt = _SeriesDataProvider.GetSeriesType(seriesObject);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPurchaseInvoiceRegisterDownload(SupplierBillBookingRegisterRequestContext obj)
        {
            // Uses the same filters as the paged list but no paging arguments.
            // PurchaseInvoiceRegisterExport makes the identical call and reshapes the result.
            var dt = _PurchaseDataProvider.GetPurchaseInvoiceRegisterDownload(supplierid: obj.SupplierId,
                                                                            purchaseitemid: obj.PurchaseItemId,
                                                                            purchaseinvoiceid: obj.PurchaseInvoiceId,
                                                                            itemname: obj.ItemName,
                                                                            seriesid: obj.SeriesId,
                                                                            startdate: obj.StartDate,
                                                                            enddate: obj.EndDate,
                                                                            entityid: obj.EntityId,
                                                                            plantid: obj.PlantId,
                                                                            poid: obj.PoId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetDispatchItemDetails(SupplierBillBookingRegisterRequestContext obj)
        {

            // Only PurchaseInvoiceId is used to select the dispatch items.
            var dt = _PurchaseDataProvider.GetDispatchItemDetailsForPurchaseRegister(obj.PurchaseInvoiceId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetCustomLabel(SupplierBillBookingRegisterRequestContext obj)
        {
            var dt = _CustomLabelDataProvider.GetCustomLabel(obj.ModuleName, obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetDispatchDetailsPrint(SupplierBillBookingRegisterRequestContext obj)
        {
            // Scoped by invoice and entity; the provider returns a DataSet, so every table in it
            // is flattened.
            var dt = _PurchaseDataProvider.GetDispatchDetailsPrint(obj.PurchaseInvoiceId,obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPurchaseInvoiceReportTitle(SupplierBillBookingRegisterRequestContext obj)
        {
            var dt = _PurchaseDataProvider.GetPurchaseInvoiceReportTitle(obj.PurchaseInvoiceId);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPageSetting(SupplierBillBookingRegisterRequestContext obj)
        {
            // Page settings are looked up by the request's Name within its entity.
            var dt = _ImageDataProvider.GetPageSetting(obj.Name, obj.EntityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetEditLog(SupplierBillBookingRegisterRequestContext obj)
        {
            // The whole request context is handed to the awaited provider call, and the DataSet it
            // returns is flattened.
            var dt = await _PurchaseDataProvider.GetEditLog(obj);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Exports the purchase invoice register as a PDF. Each invoice becomes one row per matched
        /// charge, or one row if no charge matches, and captions and filter text are added as
        /// report parameters.
        /// </summary>
        public async Task<String> PurchaseInvoiceRegisterExport(SupplierBillBookingRegisterRequestContext requestContext)
        {
            var dt = _PurchaseDataProvider.GetPurchaseInvoiceRegisterDownload(supplierid: requestContext.SupplierId,
                                                                    purchaseitemid: requestContext.PurchaseItemId,
                                                                    purchaseinvoiceid: requestContext.PurchaseInvoiceId,
                                                                    itemname: requestContext.ItemName,
                                                                    seriesid: requestContext.SeriesId,
                                                                    startdate: requestContext.StartDate,
                                                                    enddate: requestContext.EndDate,
                                                                    entityid: requestContext.EntityId,
                                                                    plantid: requestContext.PlantId,
                                                                    poid: requestContext.PoId);
            // Table 2 lists the charges to look for. When the DataSet has fewer than three tables,
            // an empty table is used instead, the inner loop never runs, and each invoice yields a
            // single row with empty charge columns.
            var dtCharge = dt.Tables.Count > 2 ? dt.Tables[2] : new DataTable();
            // Flat table that the report reads as DataSet1. Columns added by name only are
            // string-typed, so invoice values are stored as text; ChargeAmount is typed double and
            // keeps a numeric value.
            var dtInvoice = new DataTable();
            dtInvoice.Columns.Add("SrNo");
            dtInvoice.Columns.Add("CustomerName");
            dtInvoice.Columns.Add("InvoiceNo");
            dtInvoice.Columns.Add("SupplierInvoiceNo");
            dtInvoice.Columns.Add("SupplierInvoiceDate");
            dtInvoice.Columns.Add("EntryNo");
            dtInvoice.Columns.Add("InvoiceDate");
            dtInvoice.Columns.Add("TotalAmountExTax");
            dtInvoice.Columns.Add("TotalAmountInclTax");
            dtInvoice.Columns.Add("TotalWeight");
            dtInvoice.Columns.Add("PFChargesAmount");
            dtInvoice.Columns.Add("ExciseChargesAmount");
            dtInvoice.Columns.Add("EduCessAmount");
            dtInvoice.Columns.Add("HighEduCessAmount");
            dtInvoice.Columns.Add("LoadingCartingAmount");
            dtInvoice.Columns.Add("VatCstAmount");
            dtInvoice.Columns.Add("AddVatAmount");
            dtInvoice.Columns.Add("PaymentAmount");
            dtInvoice.Columns.Add("ChargeAmount", typeof(double));
            dtInvoice.Columns.Add("ChargeName");
            dtInvoice.Columns.Add("PurchaseInvoiceId");
            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
            {
                var dr = dtInvoice.NewRow();
                var row = dt.Tables[0].Rows[i];
                // Amounts are written only to the first row of each invoice. Rows started after a
                // charge match get the header fields and the charge but leave these totals empty,
                // so each invoice's totals appear once however many charges it has.
                dr["TotalAmountExTax"] = row["TotalAmountExTax"];
                dr["TotalAmountInclTax"] = row["TotalAmountInclTax"];
                dr["TotalWeight"] = row["TotalWeight"];
                dr["PFChargesAmount"] = row["PFChargesAmount"];
                dr["ExciseChargesAmount"] = row["ExciseChargesAmount"];
                dr["EduCessAmount"] = row["EduCessAmount"];
                dr["HighEduCessAmount"] = row["HighEduCessAmount"];
                dr["LoadingCartingAmount"] = row["LoadingCartingAmount"];
                dr["VatCstAmount"] = row["VatCstAmount"];
                dr["AddVatAmount"] = row["AddVatAmount"];
                dr["PaymentAmount"] = row["PaymentAmount"];
                bool rowAdded = false;
                // Example: an invoice with matches for charges C1 and C2 gives two rows. The first
                // carries the totals plus C1's name and amount; the second carries the same header
                // fields plus C2, with blank totals. Row order follows the charge order in table
                // 2.
                for (int j = 0; j < dtCharge.Rows.Count; j++)
                {

                    // Table 1 holds the charge amounts, and the filter quotes both ids. When
                    // several rows match, only the first one's name and amount are used.
                    DataRow[] chargeAmount = dt.Tables[1].Select($"PurchaseInvoiceId='{row["PurchaseInvoiceId"]}' AND ChargeId='{dtCharge.Rows[j]["ChargeId"]}'");
                    if (chargeAmount.Length != 0)
                    {
                        dr["CustomerName"] = row["CustomerName"];
                        dr["InvoiceNo"] = row["CrntInvoice"];
                        dr["SupplierInvoiceNo"] = row["SupplierInvoiceNo"];
                        dr["SupplierInvoiceDate"] = row["SupplierInvoiceDate"];
                        dr["EntryNo"] = row["EntryNo"];
                        dr["InvoiceDate"] = row["InvoiceDate"];
                        dr["PurchaseInvoiceId"] = row["PurchaseInvoiceId"];
                        dr["ChargeName"] = chargeAmount[0]["ChargeName"];
                        dr["ChargeAmount"] = chargeAmount[0]["ChargeAmount"];
                        rowAdded = true;
                        dtInvoice.Rows.Add(dr);
                        // A new row is started after each add, so the next matched charge fills a
                        // fresh row instead of the one just stored.
                        dr = dtInvoice.NewRow();
                    }
                }
                // An invoice with no matching charge still appears once, with its header fields,
                // its totals and empty charge columns.
                if (!rowAdded)
                {
                    dr["CustomerName"] = row["CustomerName"];
                    dr["InvoiceNo"] = row["CrntInvoice"];
                    dr["SupplierInvoiceNo"] = row["SupplierInvoiceNo"];
                    dr["SupplierInvoiceDate"] = row["SupplierInvoiceDate"];
                    dr["EntryNo"] = row["EntryNo"];
                    dr["InvoiceDate"] = row["InvoiceDate"];
                    dr["PurchaseInvoiceId"] = row["PurchaseInvoiceId"];
                    dtInvoice.Rows.Add(dr);

                }

            }
            var labelParams = new { ModuleName = "Taxation", EntityId = requestContext.EntityId};
            var labelJson = JsonConvert.SerializeObject(labelParams);
            // Labels are fetched for the request's ModuleName. Every caption below reads row 0, so
            // the label table needs at least one row with the PFCharge, Excise, EduCess,
            // HighEduCess, LoadingorCarting, VATorCST and AdditionalVAT columns.
            var dsLabels = _CustomLabelDataProvider.GetCustomLabel(requestContext.ModuleName, requestContext.EntityId);


            var dataSources = new Dictionary<string, DataTable> { { "DataSet1", dtInvoice } };
            // The filter text always starts with the date range. Each optional part is appended on
            // the same line only when its id is not Guid.Empty (new Guid() equals it) or when the
            // item name is non-empty. Ids are printed as their Guid text, not as names.
            var filters = String.Format("Invoice From : {0:dd MMM yyyy} To : {1:dd MMM yyyy}", requestContext.StartDate, requestContext.EndDate);
            if (requestContext.PurchaseInvoiceId != new Guid())
                filters += " Invoice No : " + requestContext.PurchaseInvoiceId.ToString();
            if (!string.IsNullOrEmpty(requestContext.ItemName))
                filters += " Item Name : " + requestContext.ItemName;
            if (requestContext.PurchaseItemId != new Guid())
                filters += " Item Code : " + requestContext.PurchaseItemId.ToString();
            if (requestContext.SupplierId != new Guid())
                filters += " Supplier Name : " + requestContext.SupplierId.ToString();
            var parameters = new Dictionary<string, string>{
                { "Filters", filters},
                  {"PFChargeText", dsLabels.Rows[0]["PFCharge"].ToString()},
                  {"ExciseText", dsLabels.Rows[0]["Excise"].ToString()},
                  {"EduCessText", dsLabels.Rows[0]["EduCess"].ToString()},
                  {"HighEduCessText", dsLabels.Rows[0]["HighEduCess"].ToString()},
                  {"LoadingCartingText", dsLabels.Rows[0]["LoadingorCarting"].ToString()},
                  {"VATCSTText", dsLabels.Rows[0]["VATorCST"].ToString()},
                  { "AdditionalVATText", dsLabels.Rows[0]["AdditionalVAT"].ToString()},
                };
            var userName = requestContext.CreatedBy;
            // The folder is only created when missing; files already in it are left in place.
            var directoryPath = System.Web.Hosting.HostingEnvironment.MapPath("~/AttachmentPDF/");           
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
            // Passes report key "PIE" with the fixed user name "System" and the request's
            // EntityId, which is already an int here.
            var reportContext = GlobleFunctionsHelper.BuildReportContext(dataSources, parameters, requestContext.EntityId, "System", true, "PIE", false,
                                                                path: ApplicationPathHelper.GetReportPath(),
                                                                directoryPath: directoryPath,
                                                                pdf: true);
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new ReportViewer.Viewer(report);
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
        public async Task<int> CheckAccountPayble(SupplierBillBookingRegisterRequestContext obj)
        {
            // Returns the provider's integer for this invoice and entity unchanged.
            return _PurchaseDataProvider.CheckAccountPayble(obj.PurchaseInvoiceId, obj.EntityId);
        }
        public async Task<int> DeleteDispatch(SupplierBillBookingRegisterRequestContext obj)
        {

            // The dispatch is identified by the invoice id, and the request's UserId is passed
            // along; the provider's integer is returned unchanged.
            return _PurchaseDataProvider.DeleteDispatch(obj.PurchaseInvoiceId, obj.UserId);
        }
    }
}
