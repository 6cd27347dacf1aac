/*
 * Declares asynchronous lookups, charts, reports and one insert. Many of them take a casting id,
 * metal id, entity id or plant id, and they return typed row sets, a few single objects, dynamic
 * rows or string-keyed dictionaries. The interface ties no call to another, so any sequence
 * between the series, entry number and prefix lookups is the caller's choice.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IQcServiceAsync
    {
        /// <summary>
        /// Eight scalar arguments of mixed types are passed positionally; isMatInwForJobWork is an
        /// int while its neighbours isSRNDetailWiseSeries and isInwardForPlant are bool.
        /// </summary>
        Task<IEnumerable<SetSeries>> GetSeries(long EntityID, string PlantId, long SeriesType, int isMatInwForJobWork, bool isSRNDetailWiseSeries, bool isInwardForPlant, long IsRejection, long IsCasting);
        /// <summary>
        /// Returns one SetEntryNo rather than a list; Date is a string here, while
        /// FetchPrefixSuffixSeparator takes its apply date as a DateTime.
        /// </summary>
        Task<SetEntryNo> GetEntryNo(string Date, long EntityID, int FinancialMonth, long SeriesId);
        Task<IEnumerable<SetOrderDetails>> GetAllOrderDetails(Guid CastingId, long MetalId, bool PrintOrderNo);
        Task<IEnumerable<SetDrawingNo>> GetDrawingNo(Guid CastingId, long MetalId);
        Task<IEnumerable<SetCastingParameter>> GetCastingParameter(Guid CastingId);
        Task<IEnumerable<SetPrefixSuffixSeparator>> FetchPrefixSuffixSeparator(Int64 SeriesId, DateTime ApplyDate);
        Task<IEnumerable<SetProcessDetail>> RouteCardWisePrevProcess(Guid CastingId, long MetalId, long UserId);
        /// <summary>
        /// IsProductionDate is a bool here, while ReasonwiseRejectionParetoChart in
        /// IRejectionReportsServiceAsync takes it as an int.
        /// </summary>
        Task<IEnumerable<SetReasonWiseRejectionData>> ReasonWiseRejectionChart(bool IsProductionDate, Guid CastingId, string CastingName, string Furnace, long MetalID, Guid CustomerId, string ProductionFrom, string ProductionTo, long EntityID, string PlantId);
        Task<IEnumerable<SetProductionVsRejectionData>> ProductionVsRejectionTrendChart(Guid CastingId, string CastingName, long MetalID, Guid CustomerId, long EntityID, string PlantId);
        Task<IEnumerable<SetProductionVsRejectionTrendDrillThroughData>> ProductionVsRejectionTrendChartDrillThrough(Guid CastingId, string CastingName, long MetalID, Guid CustomerId, long EntityID, int StartYear, string ProductionMonth, string PlantId);
        Task<IEnumerable<SetOrderVsSalesDetails>> OrderVsSalesChart(Guid CastingId, Guid CustomerId, long EntityId, string PlantId);
        Task<IEnumerable<SetSalesAnalysisChart>> SalesAnalysisChart(long EntityId, string PlantId);
        /// <summary>
        /// Both dates are strings and positional, so callers only need to keep the start date
        /// before the end date.
        /// </summary>
        Task<IEnumerable<SetGradeWiseProductionChart>> GradeWiseProductionChart(string StartDate, string EndtDate, Guid CustomerId, long EntityId, string PlantId);
        Task<IEnumerable<SetPartDetail>> IsRouteCardAvaible(Guid CastingId, Guid ProcessId, long MetalId, string ISOCode);
        Task<int> InsertCastingDimInspEntry(InsertCastingDimInsp insertCastingDimInsp);
        /// <summary>
        /// Returns one SetDailyProductionData object rather than a sequence.
        /// </summary>
        Task<SetDailyProductionData> DailyProductionChartMultiQuery(string StartDate, string EndtDate, string Furnace, string Shift, long EntityID);
        /// <summary>
        /// Dynamic rows expose their members only at run time, so a misspelled member shows up as a
        /// runtime binder error, not a compile error.
        /// </summary>
        Task<IEnumerable<dynamic>> GetCastingDimRejDetail(GetCastingDimRejDetail getCastingDimRejDetail);

        /// <summary>
        /// This member and the two dictionary-returning members below give rows with string keys,
        /// and reading an absent key through the indexer throws KeyNotFoundException.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetPendingInspection(GetPendingInspection getPendingInspection);


        Task<IEnumerable<Dictionary<string, dynamic>>> GetPenddingRejectionReport(GetPenddingRejectionReport getPenddingRejectionReport);
        Task<IEnumerable<Dictionary<string, dynamic>>> GetSupplierDeliveryPerfomance(GetSupplierDeliveryPerfomance getSupplierDeliveryPerfomance);
        Task<IEnumerable<SetGRNNo>> GetGRNNo(GetGRNNo getGRNNo);
    }
}
