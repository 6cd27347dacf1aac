/*
 * Builds report data for purchasing, stock, casting work-in-progress, orders, dispatch and
 * melting, and renders one melting report to a file. Most methods run a single synchronous
 * data-provider query that returns a DataTable, turn the rows into typed response objects with the
 * generic ToList extension, and hand the result back through Task.FromResult. Because of this, the
 * query runs on the caller's thread before the task is returned. The pending-order methods instead
 * await the provider's own asynchronous calls. The three purchase summaries fill the same
 * PODetailsRequestContext from one request type, and MeltingSummaryExport reuses the melting query
 * to feed ReportFactory and Viewer, returning the exported file path.
 */
using AutoMapper;
using CommonUtilities;
using DAL;
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Reports;
using ReportViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public partial class ReportsServiceAsync : ServiceBase , IReportsServiceAsync
    {
        /// <summary>
        /// Data providers and services injected through the constructor; the report methods read
        /// them and never replace them after construction.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;
        private SalesDataProvider _SalesDataProvider;
        private PurchaseDataProvider _PurchaseDataProvider;
        private JobWorkDataProvider _JobWorkDataProvider;
        private OrderDataProvider _OrderDataProvider;
        private StoreDataProvider _StoreDataProvider;
        private AppDataProvider _AppDataProvider;
        private ImageDataProvider _ImageDataProvider;
        /// <summary>
        /// Passed to ReportFactory.GetReport in MeltingSummaryExport along with the report context.
        /// </summary>
        private DataProviderFactory _DataProviderFactory;
        private CustomLabelDataProvider _CustomLabelDataProvider;
        private CommonDataProvider _commonDataProvider;
        private UserDataProvider _userDataProvider;
        private CustomerDataProvider _customerDataProvider;
        private ISONumberingDataProvider _isoNumberingDataProvider;
        private MetalDataProvider _metalDataProvider;
        private SignatureDataProvider _signatureDataProvider;
        private CompanyDataProvider _CompanyDataProvider;
        private ItemStockDataProvider _itemStockDataProvider;
        private PatternDataProvider _patternDataProvider;
        private ReportCastingRateHistoryDataProvider _reportCastingRateHistoryProvider;
        private AccountDataProvider _AccountDataProvider;
        private SupplierEvaluationDataProvider _SupplierEvaluationDataProvider;
        private SandTypeDataProvider _sandTypeDataProvider;
        private MoldLineDataProvider _moldLineDataProvider;
        private CastingStockDataProvider _castingStockDataProvider;
        private EmployeeDataProvider _employeeDataProvider;
        private ExportDataProvider _exportDataProvider;
        private MaintenanceDataProvider _maintenanceDataProvider;
        private SeriesDataProvider _seriesDataProvider;
        private CastingDataProvider _castingDataProvider;
        private AnalysisDataProvider _analysisDataProvider;
        private PowerDataProvider _powerDataProvider;
        private PlanningDataProvider _planningDataProvider;
        private MeltingDataProvider _meltingDataProvider;
        private CommonService _commonService;
        private PlantDataProvider _PlantDataProvider;

        /// <summary>
        /// The mapper goes to ServiceBase, and the providers are copied into the matching fields so
        /// the report methods can reach them without further lookups.
        /// </summary>
        public ReportsServiceAsync(IMapper mapper,
                                   PurchaseDataProvider purchaseDataProvider,
                                   SalesDataProvider salesDataProvider,
                                   ProductionDataProvider productionDataProvider,
                                   JobWorkDataProvider jobWorkDataProvider,
                                   OrderDataProvider orderDataProvider,
                                   StoreDataProvider storeDataProvider,
                                   AppDataProvider appDataProvider,
                                   ImageDataProvider imageDataProvider,
                                   DataProviderFactory dataProviderFactory,
                                   CustomLabelDataProvider customLabelDataProvider,
                                   CommonDataProvider commonDataProvider,
                                   UserDataProvider userDataProvider,
                                   CustomerDataProvider customerDataProvider,
                                   ISONumberingDataProvider isoNumberingDataProvider,
                                   MetalDataProvider metalDataProvider,
                                   SignatureDataProvider signatureDataProvider,
                                   CompanyDataProvider companyDataProvider,
                                   ItemStockDataProvider itemStockDataProvider,
                                   PatternDataProvider patternDataProvider,
                                   ReportCastingRateHistoryDataProvider reportCastingRateHistoryProvider,
                                   AccountDataProvider accountDataProvider,
                                   SupplierEvaluationDataProvider supplierEvaluationDataProvider,
                                   SandTypeDataProvider sandTypeDataProvider,
                                   MoldLineDataProvider moldLineDataProvider,
                                   CastingStockDataProvider castingStockDataProvider,
                                   EmployeeDataProvider employeeDataProvider,
                                   ExportDataProvider exportDataProvider,
                                   MaintenanceDataProvider maintenanceDataProvider,
                                   SeriesDataProvider seriesDataProvider,
                                   CastingDataProvider castingDataProvider,
                                   AnalysisDataProvider analysisDataProvider,
                                   PowerDataProvider powerDataProvider,
                                   PlanningDataProvider planningDataProvider,
                                   MeltingDataProvider meltingDataProvider,
                                   CommonService commonService,
                                   PlantDataProvider plantDataProvider) : base(mapper)
        {
            this._PurchaseDataProvider = purchaseDataProvider;
            this._SalesDataProvider = salesDataProvider;
            this._ProductionDataProvider = productionDataProvider;
            this._JobWorkDataProvider = jobWorkDataProvider;
            this._OrderDataProvider = orderDataProvider;
            this._StoreDataProvider = storeDataProvider;
            this._AppDataProvider = appDataProvider;
            this._ImageDataProvider = imageDataProvider;
            this._DataProviderFactory = dataProviderFactory;
            this._CustomLabelDataProvider = customLabelDataProvider;
            this._commonDataProvider = commonDataProvider;
            this._userDataProvider = userDataProvider;
            this._customerDataProvider = customerDataProvider;
            this._isoNumberingDataProvider = isoNumberingDataProvider;
            this._metalDataProvider = metalDataProvider;
            this._signatureDataProvider = signatureDataProvider;
            this._CompanyDataProvider = companyDataProvider;
            this._itemStockDataProvider = itemStockDataProvider;
            this._patternDataProvider = patternDataProvider;
            this._reportCastingRateHistoryProvider = reportCastingRateHistoryProvider;
            this._AccountDataProvider = accountDataProvider;
            this._SupplierEvaluationDataProvider = supplierEvaluationDataProvider;
            this._sandTypeDataProvider = sandTypeDataProvider;
            this._commonService = commonService;
            this._moldLineDataProvider = moldLineDataProvider;
            this._castingStockDataProvider = castingStockDataProvider;
            this._employeeDataProvider = employeeDataProvider;
            this._exportDataProvider = exportDataProvider;
            this._maintenanceDataProvider = maintenanceDataProvider;
            this._castingDataProvider = castingDataProvider;
            this._analysisDataProvider = analysisDataProvider;
            this._powerDataProvider = powerDataProvider;
            this._planningDataProvider = planningDataProvider;
            this._meltingDataProvider = meltingDataProvider;
            this._PlantDataProvider = plantDataProvider;
        }

        /// <summary>
        /// The long entityId is narrowed with Convert.ToInt32, which throws OverflowException for
        /// values outside the int range (for example, 3000000000). Convert.ToInt32 does not wrap
        /// such values. The provider call runs synchronously, and the finished list is wrapped in a
        /// completed task.
        /// </summary>
        public async Task<IEnumerable<SetPOFollowUpList>> POFollowUpList(Guid customerId, long entityId, string plantId)
        {
            var dt = _PurchaseDataProvider.GetPOFollowUpDetail(customerId, Convert.ToInt32(entityId), plantId);
            var response = dt.ToList<SetPOFollowUpList>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Every filter on the request is forwarded to the stock-out query in the provider's
        /// positional order. Several of these filters are text values, so swapping two arguments
        /// would still compile but would filter on the wrong column.
        /// </summary>
        public async Task<IEnumerable<SetStockOutItems>> StockOutItems(GetPOFollowUpList getPOFollowUpList)
        {
            var dt = _itemStockDataProvider.GetStockOutItemList((Int32)getPOFollowUpList.EntityId, getPOFollowUpList.PlantId, getPOFollowUpList.ItemID, getPOFollowUpList.ItemName,
                                                                getPOFollowUpList.ItemGroup, getPOFollowUpList.ItemCategory, getPOFollowUpList.Itemtype);
            List<SetStockOutItems> response = dt.ToList<SetStockOutItems>();
            return await Task.FromResult(response);
        }


        /// <summary>
        /// The request fields are passed positionally to the provider. The order must match the
        /// provider's parameter list, because the ID and name arguments can share types and a
        /// mismatch would not be caught at compile time.
        /// </summary>
        public async Task<IEnumerable<SetCastingWIP>> CastingWIP(GetCastingWIP getCastingWip)
        {
            var dt = _AppDataProvider.CastingWIP(getCastingWip.CastingName, getCastingWip.CastingId, getCastingWip.CustomerId,
                getCastingWip.entityId, getCastingWip.metalId, getCastingWip.plantId);

            var response = dt.ToList<SetCastingWIP>();

            return await Task.FromResult(response);
        }
        /// <summary>
        /// Only the casting ID and the metal ID reach the detail query. MetalId is cast to int
        /// before the call, and the rest of the request is ignored.
        /// </summary>
        public async Task<IEnumerable<SetCastingWIPDetail>> CastingWIPDetail(GetCastingWIPDetail getCastingWipDetail)
        {
            var dt = _AppDataProvider.CastingWIPDetail(getCastingWipDetail.CastingId,  (int)getCastingWipDetail.MetalId);

            var response = dt.ToList<SetCastingWIPDetail>();

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Every filter, including includeZero, the page type and the casting name, is passed
        /// straight through to the inventory query. entityId is narrowed with Convert.ToInt32 and
        /// throws OverflowException when it is out of int range.
        /// </summary>
        public async Task<IEnumerable<SetInventoryRM>> InventoryRM(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, Guid itemSubGroup,
                                                                     long entityId, string plantId, string PageType, string CastingName)
        {
            var dt = _StoreDataProvider.GetInventoryDetails(includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, Convert.ToInt32(entityId), plantId, PageType, CastingName);
            var response = dt.ToList<SetInventoryRM>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike most methods here, this one awaits the provider's asynchronous query.
        /// ConfigureAwait(false) stops the continuation from resuming on any captured
        /// synchronization context. Nineteen arguments are positional: seventeen come from the
        /// request, while userId and printCustomerCode come from the caller.
        /// </summary>
        public async Task<IEnumerable<SetPendingOrderStatus>> PendingOrderStatus(GetCastingWIP getCastingWip, Int32 userId, Int32 printCustomerCode)
        {
            return await _OrderDataProvider.GetPendingOrderDetailsAsync<SetPendingOrderStatus>(getCastingWip.customerOrderNo, getCastingWip.CastingName,
                getCastingWip.CastingId, getCastingWip.CustomerId, getCastingWip.moldLineId, getCastingWip.priority, getCastingWip.sandTypeId, getCastingWip.core,
                getCastingWip.seriesId, getCastingWip.entityId, getCastingWip.plantId, getCastingWip.isDelivered, getCastingWip.pageType, getCastingWip.fromDate,
                getCastingWip.toDate, getCastingWip.metalType, getCastingWip.metalId, userId, printCustomerCode).ConfigureAwait(false);
        }

        /// <summary>
        /// A dispatch detail set is selected by casting, customer order and serial number, and
        /// nothing else from the request is used. The provider's task is awaited directly, without
        /// a synchronous wrapper.
        /// </summary>
        public async Task<IEnumerable<SetPendingOrderDispatchDetail>> PendingOrderDispatchDetails(GetPendingOrderDispatchDetail getPendingOrderDispatchDetail)
        {
            return await _OrderDataProvider.GetPendingOrderDispatchDetailsAsync<SetPendingOrderDispatchDetail>(getPendingOrderDispatchDetail.CastingId,
                getPendingOrderDispatchDetail.CustomerOrderId, getPendingOrderDispatchDetail.SerialNo).ConfigureAwait(false);
        }

        /// <summary>
        /// Only four fields of the shared GetCastingWIP request are used, together with the
        /// caller's userId and printCustomerCode. Other filters on the request, such as dates or
        /// metal, do not affect this report.
        /// </summary>
        public async Task<IEnumerable<SetReadyForDispatch>> ReadyForDispatch(GetCastingWIP getCastingwip, Int32 userId, Int32 printCustomerCode)
        {
            var dt = _OrderDataProvider.GetReadyForDispatchReport(getCastingwip.CastingId, getCastingwip.CustomerId,
                getCastingwip.entityId, getCastingwip.plantId, userId, printCustomerCode);
            var response = dt.ToList<SetReadyForDispatch>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds a purchase-order query context from the request. It is the only summary that sets
        /// IsPendingInward, and it then maps each result row by hand instead of with ToList.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseSummary>> PurchaseSummary(GetPurchaseSummary getPurchaseSummary)
        {
            PODetailsRequestContext objPODetailsRequestContext = new PODetailsRequestContext();
            // This flag marks the only difference in the query context between this method and the
            // item-wise and supplier-wise summaries, which do not set it.
            objPODetailsRequestContext.IsPendingInward = true;
            objPODetailsRequestContext.EntityId = Convert.ToInt32(getPurchaseSummary.EntityId);
            objPODetailsRequestContext.PlantId = getPurchaseSummary.PlantId;
            // The request's CustomerId is the value used as the supplier filter.
            objPODetailsRequestContext.SupplierId = getPurchaseSummary.CustomerId;
            objPODetailsRequestContext.GroupId = getPurchaseSummary.PurchaseItemGroupId;
            objPODetailsRequestContext.SubGroupId = getPurchaseSummary.PurchaseItemSubGroupId;
            objPODetailsRequestContext.TypeId = getPurchaseSummary.PurchaseItemTypeId;
            objPODetailsRequestContext.Itemid = getPurchaseSummary.ItemId;
            objPODetailsRequestContext.ItemName = getPurchaseSummary.ItemName;
            objPODetailsRequestContext.OrderDateFrom = getPurchaseSummary.OrderFromDate;
            objPODetailsRequestContext.OrderDateTo = getPurchaseSummary.OrderToDate;
            objPODetailsRequestContext.POStatus = getPurchaseSummary.POStatus;
            objPODetailsRequestContext.PurchaseOrderId = getPurchaseSummary.purchaseOrderId;
            objPODetailsRequestContext.CastingId = getPurchaseSummary.castingId;
            objPODetailsRequestContext.CastingName = getPurchaseSummary.castingName;
            objPODetailsRequestContext.SeriesId = getPurchaseSummary.seriesId;

            // The returned table must contain every column named below. Reading a missing column
            // name throws ArgumentException from the DataRow indexer.
            var dt = _PurchaseDataProvider.GetPoDetails(objPODetailsRequestContext);
            List<SetPurchaseSummary> response = new List<SetPurchaseSummary>();
            // Each column is read as text and then parsed. A DBNull value becomes an empty string,
            // so the decimal, double, Guid and DateTime parses below throw FormatException on a
            // null cell rather than yielding a default.
            foreach (DataRow row in dt.Rows)
            {
                SetPurchaseSummary setMaterialIssueValueWiseReport = new SetPurchaseSummary();
                // SrNo goes through text to Convert.ToInt64, so a numeric cell such as 7 becomes
                // "7" and then 7L. A fractional or empty cell throws.
                setMaterialIssueValueWiseReport.SrNo = Convert.ToInt64(row["SrNo"].ToString());
                setMaterialIssueValueWiseReport.CustomerName = row["CustomerName"].ToString();
                setMaterialIssueValueWiseReport.PONO = row["PONO"].ToString();
                // OrderDate stays as text, in whatever form the cell's ToString produces under the
                // current culture.
                setMaterialIssueValueWiseReport.OrderDate = row["OrderDate"].ToString();
                setMaterialIssueValueWiseReport.ItemCode = row["ItemCode"].ToString();
                setMaterialIssueValueWiseReport.ItemName = row["ItemName"].ToString();
                setMaterialIssueValueWiseReport.UOM = row["UOM"].ToString();
                // decimal.Parse uses the current culture. The text a cell produces and the way it
                // is parsed therefore follow the same culture settings on the server.
                setMaterialIssueValueWiseReport.OrderQuantity = decimal.Parse(row["OrderQuantity"].ToString());
                setMaterialIssueValueWiseReport.ReceivedQty = decimal.Parse(row["ReceivedQty"].ToString());
                setMaterialIssueValueWiseReport.OrderQuantity = decimal.Parse(row["OrderQuantity"].ToString());
                setMaterialIssueValueWiseReport.ReceivedQty = decimal.Parse(row["ReceivedQty"].ToString());
                // PendingQty is parsed as double, while the other quantities and values are
                // decimal. The response type decides which numeric type each field holds.
                setMaterialIssueValueWiseReport.PendingQty = double.Parse(row["PendingQty"].ToString());
                setMaterialIssueValueWiseReport.Rates = decimal.Parse(row["Rates"].ToString());
                setMaterialIssueValueWiseReport.PendingValue = decimal.Parse(row["PendingValue"].ToString());
                // Guid.Parse throws FormatException unless the cell text is a recognizable GUID
                // format.
                setMaterialIssueValueWiseReport.PurchaseOrderId = Guid.Parse(row["PurchaseOrderId"].ToString());
                // Convert.ToDateTime parses the cell text under the current culture, and an empty
                // string from a null cell throws FormatException.
                setMaterialIssueValueWiseReport.DeliveryDate = Convert.ToDateTime(row["DeliveryDate"].ToString());
                setMaterialIssueValueWiseReport.Stock = decimal.Parse(row["Stock"].ToString());
                setMaterialIssueValueWiseReport.Date = row["Date"].ToString();
                response.Add(setMaterialIssueValueWiseReport);
            }
            // An empty table produces an empty list rather than null.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Same filter mapping as PurchaseSummary, but IsPendingInward is not set. The item-wise
        /// query converts its rows with ToList rather than field by field.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseSummaryItemWise>> PurchaseSummaryItemWise(GetPurchaseSummary getPurchaseSummary)
        {
            PODetailsRequestContext objPODetailsRequestContext = new PODetailsRequestContext();
            objPODetailsRequestContext.EntityId = Convert.ToInt32(getPurchaseSummary.EntityId);
            objPODetailsRequestContext.PlantId = getPurchaseSummary.PlantId;
            objPODetailsRequestContext.SupplierId = getPurchaseSummary.CustomerId;
            objPODetailsRequestContext.GroupId = getPurchaseSummary.PurchaseItemGroupId;
            objPODetailsRequestContext.SubGroupId = getPurchaseSummary.PurchaseItemSubGroupId;
            objPODetailsRequestContext.TypeId = getPurchaseSummary.PurchaseItemTypeId;
            objPODetailsRequestContext.Itemid = getPurchaseSummary.ItemId;
            objPODetailsRequestContext.ItemName = getPurchaseSummary.ItemName;
            objPODetailsRequestContext.OrderDateFrom = getPurchaseSummary.OrderFromDate;
            objPODetailsRequestContext.OrderDateTo = getPurchaseSummary.OrderToDate;
            objPODetailsRequestContext.POStatus = getPurchaseSummary.POStatus;
            objPODetailsRequestContext.PurchaseOrderId = getPurchaseSummary.purchaseOrderId;
            objPODetailsRequestContext.CastingId = getPurchaseSummary.castingId;
            objPODetailsRequestContext.CastingName = getPurchaseSummary.castingName;
            objPODetailsRequestContext.SeriesId = getPurchaseSummary.seriesId;

            // ToList fills SetPurchaseSummaryItemWise from the table's columns. Column names
            // returned by the query and property names on the response type need to line up.
            var dt = _PurchaseDataProvider.GetPoDetailsItemWise(objPODetailsRequestContext);
            var response = dt.ToList<SetPurchaseSummaryItemWise>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// The supplier-wise grouping fills the same context as the other two summaries. It maps
        /// CustomerId to SupplierId, and its rows convert into SetPurchaseSummaryCustomerWise.
        /// </summary>
        public async Task<IEnumerable<SetPurchaseSummaryCustomerWise>> PurchaseSummarySupplierWise(GetPurchaseSummary getPurchaseSummary)
        {
            PODetailsRequestContext objPODetailsRequestContext = new PODetailsRequestContext();
            objPODetailsRequestContext.EntityId = Convert.ToInt32(getPurchaseSummary.EntityId);
            objPODetailsRequestContext.PlantId = getPurchaseSummary.PlantId;
            objPODetailsRequestContext.SupplierId = getPurchaseSummary.CustomerId;
            objPODetailsRequestContext.GroupId = getPurchaseSummary.PurchaseItemGroupId;
            objPODetailsRequestContext.SubGroupId = getPurchaseSummary.PurchaseItemSubGroupId;
            objPODetailsRequestContext.TypeId = getPurchaseSummary.PurchaseItemTypeId;
            objPODetailsRequestContext.Itemid = getPurchaseSummary.ItemId;
            objPODetailsRequestContext.ItemName = getPurchaseSummary.ItemName;
            objPODetailsRequestContext.OrderDateFrom = getPurchaseSummary.OrderFromDate;
            objPODetailsRequestContext.OrderDateTo = getPurchaseSummary.OrderToDate;
            objPODetailsRequestContext.POStatus = getPurchaseSummary.POStatus;
            objPODetailsRequestContext.PurchaseOrderId = getPurchaseSummary.purchaseOrderId;
            objPODetailsRequestContext.CastingId = getPurchaseSummary.castingId;
            objPODetailsRequestContext.CastingName = getPurchaseSummary.castingName;
            objPODetailsRequestContext.SeriesId = getPurchaseSummary.seriesId;

            var dt = _PurchaseDataProvider.GetPoDetailsSupplierWise(objPODetailsRequestContext);
            var response = dt.ToList<SetPurchaseSummaryCustomerWise>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// MelterId, BatchId and EntityId each round-trip through ToString before Convert.ToInt32.
        /// Each value's text must therefore be a whole number within int range: 12 becomes "12" and
        /// then 12, while text such as "1.5" throws FormatException. The final provider argument is
        /// always null here.
        /// </summary>
        public async Task<IEnumerable<SetMeltingSummary>> MeltingSummary(GetMeltingSummary getMeltingSummary)
        {
            var dt = _ProductionDataProvider.GetMeltingSummaryData(Convert.ToInt32(getMeltingSummary.MelterId.ToString()),
                                                                  Convert.ToInt32(getMeltingSummary.BatchId.ToString()),
                                                                  getMeltingSummary.Furnace, getMeltingSummary.Shift,
                                                                  getMeltingSummary.MeltingFromDate,
                                                                  getMeltingSummary.MeltingToDate,
                                                                  Convert.ToInt32(getMeltingSummary.EntityId.ToString()),
                                                                  null);
            var response = dt.ToList<SetMeltingSummary>();
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Runs the same melting query with the same argument order as MeltingSummary, so a filter
        /// change there needs the same change here to keep the exported file and the on-screen
        /// summary in step.
        /// </summary>
        public async Task<String> MeltingSummaryExport(GetMeltingSummary getMeltingSummary)
        {
            var dt = _ProductionDataProvider.GetMeltingSummaryData(Convert.ToInt32(getMeltingSummary.MelterId.ToString()),
                                                                  Convert.ToInt32(getMeltingSummary.BatchId.ToString()),
                                                                  getMeltingSummary.Furnace, getMeltingSummary.Shift,
                                                                  getMeltingSummary.MeltingFromDate,
                                                                  getMeltingSummary.MeltingToDate,
                                                                  Convert.ToInt32(getMeltingSummary.EntityId.ToString()),
                                                                  null);

            // The report receives the table under this key name. Changing the string changes which
            // data set the report receives.
            Dictionary<string, DataTable> dataSources = new Dictionary<string, DataTable>();
            dataSources.Add("DsMeltingSummary", dt);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // Both dates are formatted month first with slashes under InvariantCulture. The
            // Filters text therefore looks the same whatever the server's culture, and it is
            // passed to the report as a single string parameter.
            parameters.Add("Filters", "ProductionDateFrom : " + getMeltingSummary.MeltingFromDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " ProductionDateTo : " + getMeltingSummary.MeltingToDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            parameters.Add("name", "Melting Summary Report");

            // Report definitions are looked up under a Reports folder in the system temp
            // directory, and the export is written to the temp directory itself. PageCode selects
            // the report alongside EntityId, and the user name on the output is a fixed literal
            // rather than the caller.
            var reportContext = new ReportContext { ReportPath = Path.Combine(Path.GetTempPath(), "Reports"), ExportPath = Path.GetTempPath(), EntityId = (int)getMeltingSummary.EntityId, PageCode = "MLS", Parameters = parameters, DataSources = dataSources, UserName = "Auto Generated" };
            // The factory builds the report object from the context and the shared provider
            // factory. The Viewer then performs the rendering.
            var report = ReportFactory.GetReport(reportContext, _DataProviderFactory);
            var reportViewer = new Viewer(report);
            // Export writes the file and returns its location. That path, rather than the file
            // contents, is what the caller receives.
            var exportPath = reportViewer.Export();
            return await Task.FromResult(exportPath);
        }
    }
}
