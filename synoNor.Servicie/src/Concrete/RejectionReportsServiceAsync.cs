/*
 * Exposes rejection and quality reports as async methods. Each one copies request values into a
 * request context or a positional argument list, runs one query on ProductionDataProvider or
 * CastingFinalRejectionDataProvider, and flattens the returned DataTable or DataSet through
 * GlobleFunctionsHelper. No state is shared between calls apart from the injected providers, so
 * the methods can be called in any order. The database work runs on the calling thread before any
 * await, and each result is wrapped with Task.FromResult, so callers always receive an already
 * completed task. Several reports reuse one date window for both the production and the rejection
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using synoNor.Common.Helper;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using AutoMapper;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using synoNor.Common.Models;
using System.Data;
using DAL;
using DAL.Models;
using CommonUtilities;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Passes the mapper to ServiceBase, but the methods here do not use it. They build the
    /// provider contexts by hand, one property at a time.
    /// </summary>
    public class RejectionReportsServiceAsync : ServiceBase, IRejectionReportsServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Serves most of the reports here. Its results are used directly without awaiting, so each
        /// query blocks the caller until the rows are loaded.
        /// </summary>
        private ProductionDataProvider _ProductionDataProvider;
        /// <summary>
        /// Serves the component list, the plant data and the customer rejection report.
        /// </summary>
        private CastingFinalRejectionDataProvider _CastingFinalRejectionDataProvider;

        /// <summary>
        /// No argument is checked for null here, so a null provider fails only when a method that
        /// uses it is called.
        /// </summary>
        public RejectionReportsServiceAsync(IMapper mapper,
            IGenericQueryServiceAsync QueryService,
            ProductionDataProvider productionDataProvider,
            CastingFinalRejectionDataProvider castingFinalRejectionDataProvider) : base(mapper)
        {
            _QueryService = QueryService;
            _ProductionDataProvider = productionDataProvider;
            _CastingFinalRejectionDataProvider = castingFinalRejectionDataProvider;
        }

        /// <summary>
        /// Loose-argument entry point for the defect pareto chart. The values are converted to the
        /// types RejectionRequestContext expects and sent to the same GetDefectWisePareToChart
        /// query as GetRejectionParetoChart. EmployeeId and ShowData are not set and keep their
        /// defaults.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> ReasonwiseRejectionParetoChart(int isProductionDate, Guid castingId, string furnace, long metalId, Guid customerId,
            string startDate, string endDate, long entityId, string plantId, string CastingName, string Shift, string MetalType, Guid ComponentId, bool IsCastingWise, string HeatCode, int BatchId, int isInhouse, int isQtywise)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = customerId;
            rejectionRequestContext.CastingId = castingId;
            rejectionRequestContext.CastingName = CastingName;
            rejectionRequestContext.Furnace = furnace;
            rejectionRequestContext.Shift = Shift;
            // Convert.ToInt32 on a long throws OverflowException outside the int range; for
            // example, 3000000000 fails while 42 passes through unchanged. EntityId below narrows
            // the same way.
            rejectionRequestContext.MetalId = Convert.ToInt32(metalId);
            // Any nonzero integer becomes true, so 1 and 2 both set the flag; only 0 gives false.
            rejectionRequestContext.IsProductionDate = Convert.ToBoolean(isProductionDate);
            // Convert.ToDateTime parses with the current culture, so a day-month string can be
            // read as month-day. A null string yields DateTime.MinValue, and an unparseable string
            // throws FormatException before any query runs.
            rejectionRequestContext.ProductionDateFrom = Convert.ToDateTime(startDate);
            rejectionRequestContext.ProductionDateTo = Convert.ToDateTime(endDate);
            // The rejection window reuses the same start and end strings, so both date filters
            // always carry identical bounds.
            rejectionRequestContext.RejectionDateFrom = Convert.ToDateTime(startDate);
            rejectionRequestContext.RejectionDateTo = Convert.ToDateTime(endDate);
            rejectionRequestContext.EntityId = Convert.ToInt32(entityId);
            rejectionRequestContext.PlantidString = plantId;
            rejectionRequestContext.MetalType = MetalType;
            rejectionRequestContext.ComponentId = ComponentId;
            rejectionRequestContext.IsCastingWise = IsCastingWise;
            rejectionRequestContext.HeatCode = HeatCode;
            rejectionRequestContext.BatchId = BatchId;
            rejectionRequestContext.isInhouse = isInhouse;
            rejectionRequestContext.isQtywise = isQtywise;

            // Runs synchronously. The converter then turns the table into a sequence of
            // string-keyed dictionaries, which is the shape the return type requires.
            var dt = _ProductionDataProvider.GetDefectWisePareToChart(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Task.FromResult wraps the finished list, so the await completes at once and no work
            // is moved to another thread.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Uses the ToList&lt;SetFetchComponent&gt; extension instead of the dictionary helper, so
        /// callers get typed items rather than row dictionaries.
        /// </summary>
        public async Task<IEnumerable<SetFetchComponent>> FetchComponent()
        {
            var dt = _CastingFinalRejectionDataProvider.FetchComponent();
            var response = dt.ToList<SetFetchComponent>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> FetchPlantDataForCastingWiseRejection(FetchPlantDataForCastingWiseRejection fetchPlantDataForCastingWiseRejection)
        {
            // Only UserId, EntityID and PlantId are read from the request. A null request throws
            // NullReferenceException at the first property access.
            var dt = _CastingFinalRejectionDataProvider.FetchPlantData(fetchPlantDataForCastingWiseRejection.UserId, fetchPlantDataForCastingWiseRejection.EntityID, fetchPlantDataForCastingWiseRejection.PlantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetCoreRejReport(GetCoreRejReport getCoreRejReport)
        {
            // Ten values are passed by position, so their order must match the CoreRejReport
            // parameter list. Swapping two values of the same type, such as fromDate and toDate,
            // would still compile but filter on the wrong values.
            var dt = _ProductionDataProvider.CoreRejReport(getCoreRejReport.machineId, getCoreRejReport.castingId, getCoreRejReport.castingName, getCoreRejReport.fromDate, getCoreRejReport.toDate,
                getCoreRejReport.plantIdString, getCoreRejReport.entityId, getCoreRejReport.shellFlag, getCoreRejReport.isUsedForProduction, getCoreRejReport.isSummary);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetCustomerRejectionReport(GetCustomerRejectionReport getCustomerRejectionReport)
        {
            // Uses CastingRequestContext instead of RejectionRequestContext. Only the seven fields
            // below are set, and every other property keeps its default.
            CastingRequestContext castingRequestContext = new CastingRequestContext();
            castingRequestContext.DateFrom = getCustomerRejectionReport.dateFrom;
            castingRequestContext.DateTo = getCustomerRejectionReport.dateTo;
            castingRequestContext.EntityId = getCustomerRejectionReport.entityId;
            castingRequestContext.PlantId = getCustomerRejectionReport.plantId;
            castingRequestContext.CastingId = getCustomerRejectionReport.castingId;
            castingRequestContext.CastingName = getCustomerRejectionReport.castingName;
            castingRequestContext.CustomerId = getCustomerRejectionReport.customerId;
            var dt = _CastingFinalRejectionDataProvider.GetCustomerRejectionReport(castingRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetJobWorkRejectionItemWise(GetJobWorkRejectionItemWise getJobWorkRejectionItemWise)
        {
            // Nine positional arguments; as with the core report, their order must follow the
            // provider method's signature.
            var dt = _ProductionDataProvider.GetJobWorkRejectionItemWise(getJobWorkRejectionItemWise.startDate, getJobWorkRejectionItemWise.endDate, getJobWorkRejectionItemWise.castingId, getJobWorkRejectionItemWise.castingName, getJobWorkRejectionItemWise.customerId, getJobWorkRejectionItemWise.metalId, getJobWorkRejectionItemWise.jobId, getJobWorkRejectionItemWise.entityId, getJobWorkRejectionItemWise.plantId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetRejectionWithOnHoldReasonReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            // Copies sixteen filter fields from the request. The same block is repeated in the
            // process-wise, reason-wise, pareto and item-wise methods, so a new filter has to be
            // added to each of them.
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = getRejectionWithOnHoldReasonReport.CustomerId;
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.Furnace = getRejectionWithOnHoldReasonReport.Furnace;
            rejectionRequestContext.Shift = getRejectionWithOnHoldReasonReport.Shift;
            rejectionRequestContext.MetalId = getRejectionWithOnHoldReasonReport.MetalId;
            rejectionRequestContext.EmployeeId = getRejectionWithOnHoldReasonReport.EmployeeId;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            // Rejection dates come from ProductionDateFrom and ProductionDateTo rather than
            // separate request fields, so the two ranges always match.
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            rejectionRequestContext.MetalType = getRejectionWithOnHoldReasonReport.MetalType;
            rejectionRequestContext.ComponentId = getRejectionWithOnHoldReasonReport.ComponentId;

            var dt = _ProductionDataProvider.GetRejectionWithOnHoldReasonReport(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns objects rather than dictionaries because the provider answers with a DataSet,
        /// which may hold several tables. The per-table shape of the result is decided by
        /// ConvertDataSetToDynamicList.
        /// </summary>
        public async Task<IEnumerable<object>> GetProcessWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = getRejectionWithOnHoldReasonReport.CustomerId;
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.Furnace = getRejectionWithOnHoldReasonReport.Furnace;
            rejectionRequestContext.Shift = getRejectionWithOnHoldReasonReport.Shift;
            rejectionRequestContext.MetalId = getRejectionWithOnHoldReasonReport.MetalId;
            rejectionRequestContext.EmployeeId = getRejectionWithOnHoldReasonReport.EmployeeId;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            rejectionRequestContext.MetalType = getRejectionWithOnHoldReasonReport.MetalType;
            rejectionRequestContext.ComponentId = getRejectionWithOnHoldReasonReport.ComponentId;
            var ds = _ProductionDataProvider.GetProcessWiseRejectionReport(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetReasonWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = getRejectionWithOnHoldReasonReport.CustomerId;
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.Furnace = getRejectionWithOnHoldReasonReport.Furnace;
            rejectionRequestContext.Shift = getRejectionWithOnHoldReasonReport.Shift;
            rejectionRequestContext.MetalId = getRejectionWithOnHoldReasonReport.MetalId;
            rejectionRequestContext.EmployeeId = getRejectionWithOnHoldReasonReport.EmployeeId;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            rejectionRequestContext.MetalType = getRejectionWithOnHoldReasonReport.MetalType;
            rejectionRequestContext.ComponentId = getRejectionWithOnHoldReasonReport.ComponentId;
            // IsDashboard is set to false regardless of the request, so this method always asks
            // for the non-dashboard variant.
            rejectionRequestContext.IsDashboard = false;
            // isInhouse is the only filter added here beyond the shared sixteen.
            rejectionRequestContext.isInhouse = getRejectionWithOnHoldReasonReport.isInhouse;
            var dt = _ProductionDataProvider.GetRejectionWithReasonReport(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Runs the same query as ReasonwiseRejectionParetoChart, but takes a typed request and
        /// also passes EmployeeId and ShowData.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetRejectionParetoChart(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = getRejectionWithOnHoldReasonReport.CustomerId;
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.Furnace = getRejectionWithOnHoldReasonReport.Furnace;
            rejectionRequestContext.Shift = getRejectionWithOnHoldReasonReport.Shift;
            rejectionRequestContext.MetalId = getRejectionWithOnHoldReasonReport.MetalId;
            rejectionRequestContext.EmployeeId = getRejectionWithOnHoldReasonReport.EmployeeId;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            rejectionRequestContext.MetalType = getRejectionWithOnHoldReasonReport.MetalType;
            rejectionRequestContext.ComponentId = getRejectionWithOnHoldReasonReport.ComponentId;
            // IsCastingWise, HeatCode, BatchId and isQtywise are set only by the two pareto
            // methods, and ShowData is set only here.
            rejectionRequestContext.IsCastingWise = getRejectionWithOnHoldReasonReport.IsCastingWise;
            rejectionRequestContext.ShowData = getRejectionWithOnHoldReasonReport.ShowData;
            rejectionRequestContext.HeatCode = getRejectionWithOnHoldReasonReport.HeatCode;
            rejectionRequestContext.BatchId = getRejectionWithOnHoldReasonReport.BatchId;
            rejectionRequestContext.isInhouse = getRejectionWithOnHoldReasonReport.isInhouse;
            rejectionRequestContext.isQtywise = getRejectionWithOnHoldReasonReport.isQtywise;

            var dt = _ProductionDataProvider.GetDefectWisePareToChart(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Builds the same sixteen-field context as GetRejectionWithOnHoldReasonReport; only the
        /// provider method differs.
        /// </summary>
        public async Task<IEnumerable<Dictionary<string, object>>> GetItemWiseRejectionReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CustomerId = getRejectionWithOnHoldReasonReport.CustomerId;
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.Furnace = getRejectionWithOnHoldReasonReport.Furnace;
            rejectionRequestContext.Shift = getRejectionWithOnHoldReasonReport.Shift;
            rejectionRequestContext.MetalId = getRejectionWithOnHoldReasonReport.MetalId;
            rejectionRequestContext.EmployeeId = getRejectionWithOnHoldReasonReport.EmployeeId;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            rejectionRequestContext.MetalType = getRejectionWithOnHoldReasonReport.MetalType;
            rejectionRequestContext.ComponentId = getRejectionWithOnHoldReasonReport.ComponentId;

            var dt = _ProductionDataProvider.GetItemWiseRejectionReport(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetRejectionReport(GetRejectionReport getRejectionReport)
        {
            // The report is chosen by comparing reportType with ==, which is exact and
            // case-sensitive. Any value other than the two literals, including null or a different
            // casing, leaves ds as the empty DataSet created below. The helper then receives a
            // DataSet with no tables.
            List<SetRejectionReport> rejectionReportList = new List<SetRejectionReport>();
            var ds = new DataSet();
            if (getRejectionReport.reportType == "InhouseRejection")
            {
                // Both queries take the same eleven positional arguments in the same order. Keep
                // them aligned when adding a parameter to either provider method.
                ds = _ProductionDataProvider.GetMonthWiseInhouseRejectionAndReasonReport(getRejectionReport.startDate, getRejectionReport.endDate, getRejectionReport.castingId, getRejectionReport.metalId, getRejectionReport.metalGroup, getRejectionReport.isProductionDate, getRejectionReport.entityId, getRejectionReport.batchId, getRejectionReport.heatCode, getRejectionReport.PlantId, getRejectionReport.componentId);
            }
            // This is a second if rather than an else-if. Because the two literals differ, at most
            // one branch assigns ds.
            if (getRejectionReport.reportType == "PartyRejection")
            {
                ds = _ProductionDataProvider.GetMonthWiseMachiningRejectionAndReasonReport(getRejectionReport.startDate, getRejectionReport.endDate, getRejectionReport.castingId, getRejectionReport.metalId, getRejectionReport.metalGroup, getRejectionReport.isProductionDate, getRejectionReport.entityId, getRejectionReport.batchId, getRejectionReport.heatCode, getRejectionReport.PlantId, getRejectionReport.componentId);
            }
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetSandTypeWiseReport(GetRejectionWithOnHoldReasonReport getRejectionWithOnHoldReasonReport)
        {
            List<SetSandTypeWiseReport> setSandTypeWiseReportList = new List<SetSandTypeWiseReport>();
            // Builds a narrower context: SandTypeId and PatternId are set only here. Customer,
            // furnace, shift, metal and component filters keep their defaults.
            RejectionRequestContext rejectionRequestContext = new RejectionRequestContext();
            rejectionRequestContext.CastingId = getRejectionWithOnHoldReasonReport.CastingId;
            rejectionRequestContext.SandTypeId = getRejectionWithOnHoldReasonReport.SandTypeId;
            rejectionRequestContext.PatternId = getRejectionWithOnHoldReasonReport.PatternId;
            rejectionRequestContext.CastingName = getRejectionWithOnHoldReasonReport.CastingName;
            rejectionRequestContext.IsProductionDate = getRejectionWithOnHoldReasonReport.IsProductionDate;
            rejectionRequestContext.ProductionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.ProductionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.RejectionDateFrom = getRejectionWithOnHoldReasonReport.ProductionDateFrom;
            rejectionRequestContext.RejectionDateTo = getRejectionWithOnHoldReasonReport.ProductionDateTo;
            rejectionRequestContext.EntityId = getRejectionWithOnHoldReasonReport.EntityId;
            rejectionRequestContext.PlantidString = getRejectionWithOnHoldReasonReport.PlantidString;
            // Returns a DataSet like the process-wise report, so the result is flattened with the
            // DataSet converter.
            var ds = _ProductionDataProvider.GetSandTypeWiseReport(rejectionRequestContext);
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<Dictionary<string, object>>> GetAllRejectionReport(GetRejectionReport getRejectionReport)
        {
            // Only entityId is read. The dates and every other filter on GetRejectionReport are
            // ignored by this report.
            var dt = _ProductionDataProvider.GetAllRejectionReport(getRejectionReport.entityId);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
