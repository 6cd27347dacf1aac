/*
 * Runs quality-control and production chart procedures. Most methods pass typed values straight
 * through, but the inspection entry and grade-wise chart take strings and send blank ones as
 * DBNull through Value. InsertCastingDimInspEntry turns its two DataTables into JSON text, so a
 * report with its parameters and heats goes in one scalar call. Three inward reports share
 * AddInward for their date, supplier, order and inward filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DAL
{
    public partial class QCDataProvider
    {
        /// <summary>Processes of the casting's route card up to the user's, with their stock.</summary>
        public Task<IEnumerable<T>> RouteCardWisePrevProcessAsync<T>(Guid castingId, long metalId, long userId) =>
            GetListAsync<T>("RouteCardWisePrevProcess", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@UserId", userId); });

        /// <summary>Every process, for castings without a route card.</summary>
        public Task<IEnumerable<T>> RouteCardWisePrevProcess2Async<T>() => GetListAsync<T>("RouteCardWisePrevProcess2");

        /// <summary>
        /// Sends casting, customer, entity and plant as given; Guid.Empty is passed as a value, not
        /// as DBNull.
        /// </summary>
        public DataTable OrderVsSalesChart(Guid castingId, Guid customerId, long entityId, string plantId) =>
            GetDataTable("OrderVsSalesChart", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable SalesAnalysisChart(long entityId, string plantId) =>
            GetDataTable("App_ManagCharts", p => { p.AddWithValue("@P_Parameter", 4); p.AddWithValue("@EntityID", entityId); p.AddWithValue("@PlantIdString", plantId); });

        /// <summary>Stores the inspection report with its parameters and heats; answers 1 once stored (the procedure selects the new inspection id).</summary>
        public int InsertCastingDimInspEntry(string reportNo, string inspectionDate, string castingId, string entryNo, string createdBy, string entityId, long seriesId, string orderId,
            string inspectionQty, string note, int updateSrNo, string sampleQty, string drawingNo, string isStatic, string userId, string isCastCodeEnable, string processId,
            string metalId, string surfaceCondition, DataTable inspectionDetail, DataTable heatWiseEntry) =>
            Convert.ToInt64(ExecuteScalar("InsertCastingDimInspEntry", p =>
            {
                // Report number, entry number, note, drawing number and surface condition go in as
                // raw strings. Id, date and quantity strings pass through Value, so a blank field
                // reaches the procedure as DBNull rather than as empty text.
                p.AddWithValue("@ReportNo", reportNo); p.AddWithValue("@InspectionDate", Value(inspectionDate)); p.AddWithValue("@CastingId", Value(castingId));
                // createdBy falls back to userId only when it is null. Null with userId "7" sends
                // "7", but an empty createdBy stays empty and Value turns it into DBNull without
                // trying userId.
                p.AddWithValue("@EntryNo", entryNo); p.AddWithValue("@CreatedBy", Value(createdBy ?? userId)); p.AddWithValue("@EntityId", Value(entityId));
                p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@OrderId", Value(orderId)); p.AddWithValue("@InspectionQty", Value(inspectionQty));
                p.AddWithValue("@Note", note); p.AddWithValue("@UpdateSrNo", updateSrNo); p.AddWithValue("@SampleQty", Value(sampleQty)); p.AddWithValue("@DrawingNo", drawingNo);
                // A case-insensitive "true" or exactly "1" gives true; "yes", "0", " 1" or null
                // give false.
                p.AddWithValue("@IsStatic", string.Equals(isStatic, "true", StringComparison.OrdinalIgnoreCase) || isStatic == "1");
                p.AddWithValue("@ProcessId", Value(processId)); p.AddWithValue("@MetalId", Value(metalId)); p.AddWithValue("@SurfaceCondition", surfaceCondition);
                // Newtonsoft writes a DataTable as a JSON array with one object per row keyed by
                // column name. A null table is replaced by an empty one and so becomes "[]".
                p.AddWithValue("@InspectionDetail", JsonConvert.SerializeObject(inspectionDetail ?? new DataTable()));
                // The heat rows follow the same rule. The scalar then goes through
                // Convert.ToInt64, so a new id of 57 yields 1, while a null scalar (converted to
                // 0) or any value at or below 0 yields 0.
                p.AddWithValue("@HeatWiseEntry", JsonConvert.SerializeObject(heatWiseEntry ?? new DataTable()));
            })) > 0 ? 1 : 0;

        public DataTable GradeWiseProductionChart(string startDate, string endDate, Guid customerId, long entityId, string plantId) =>
            GetDataTable("GradeWiseProductionChart", p =>
            {
                // Blank start or end text becomes DBNull via Value; other text is sent unparsed
                // for the database to convert.
                p.AddWithValue("@StartDate", Value(startDate)); p.AddWithValue("@EndDate", Value(endDate)); p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>Tables: [0] the inspection reports, [1] their measured parameters.</summary>
        public DataSet CastingDimRejDetail(DateTime dateFrom, DateTime dateTo, int entityId, string plantId, Guid castingId) =>
            GetDataSet("CastingDimRejDetail", p =>
            {
                p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@CastingId", castingId);
            });

        /// <summary>
        /// Shares AddInward with the pending rejection report and GetGRNNo, so all three receive
        /// the same five inward filters.
        /// </summary>
        public DataTable GetMaterialInspectionAnalsisReport(DateTime dateFrom, DateTime dateTo, Guid supplierId, Guid purchaseOrderId, Guid inwardId) =>
            GetDataTable("GetMaterialInspectionAnalsisReport", p => AddInward(p, dateFrom, dateTo, supplierId, purchaseOrderId, inwardId));

        public DataTable GetPenddingRejectionReport(DateTime dateFrom, DateTime dateTo, Guid supplierId, Guid purchaseOrderId, Guid inwardId) =>
            GetDataTable("GetPenddingRejectionReport", p => AddInward(p, dateFrom, dateTo, supplierId, purchaseOrderId, inwardId));

        public DataTable GetIncomingInspectionReport(DateTime startDate, DateTime endDate, Guid purchaseItemId, Guid supplierId, Guid purchaseOrderId, Guid itemGroupId, Guid itemTypeId,
            Guid itemSubGroupId, int entityId, string plantIdString) =>
            GetDataTable("GetIncomingInspectionReport", p =>
            {
                p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@PurchaseItemId", purchaseItemId); p.AddWithValue("@SupplierId", supplierId);
                p.AddWithValue("@PurchaseOrderId", purchaseOrderId); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@ItemTypeId", itemTypeId);
                p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantIdString);
            });

        public DataTable GetGRNNo(DateTime dateFrom, DateTime dateTo, Guid purchaseOrderId, Guid supplierId, Guid inwardId, string reportType) =>
            GetDataTable("GetQcGRNNo", p => { AddInward(p, dateFrom, dateTo, supplierId, purchaseOrderId, inwardId); p.AddWithValue("@ReportType", reportType); });

        private static void AddInward(MySqlConnector.MySqlParameterCollection p, DateTime dateFrom, DateTime dateTo, Guid supplierId, Guid purchaseOrderId, Guid inwardId)
        {
            p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@SupplierId", supplierId);
            p.AddWithValue("@PurchaseOrderId", purchaseOrderId); p.AddWithValue("@InwardId", inwardId);
        }

        /// <summary>
        /// Null, empty or all-whitespace text becomes DBNull. Anything else is returned untrimmed,
        /// so " 12 " is sent with its spaces.
        /// </summary>
        private static object Value(string text) => string.IsNullOrWhiteSpace(text) ? (object)DBNull.Value : text;
    }
}
