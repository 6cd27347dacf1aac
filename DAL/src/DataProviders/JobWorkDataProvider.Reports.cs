/*
 * Feeds the job-work reports: each method binds its arguments one for one as parameters of a named
 * query and returns the DataTable. No helper is shared between them, so each parameter list is
 * written inline on one line and must be edited there. None of them page or count; each returns
 * the whole report at once.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class JobWorkDataProvider
    {
        /// <summary>
        /// showHeatWise, showHeatCodeWise and showInMatrix are bound as bools next to the job-out
        /// date range and the casting, supplier and process ids.
        /// </summary>
        public DataTable GetItemWiseJobOutAndJobReturnDetail(DateTime jOFromDate, DateTime jOToDate, Guid castingId, Guid supplierId, Guid processId, bool showHeatWise, bool showHeatCodeWise, int entityId, string plantId, bool showInMatrix) =>
            GetDataTable("GetItemWiseJobOutAndJobReturnDetail", p => { p.AddWithValue("@JOFromDate", jOFromDate); p.AddWithValue("@JOToDate", jOToDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@ShowHeatWise", showHeatWise); p.AddWithValue("@ShowHeatCodeWise", showHeatCodeWise); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ShowInMatrix", showInMatrix); });

        public DataTable GetJoNo(Guid customerID, DateTime joDateFrom, DateTime joDateTo, int jOID, Guid castingID, string castingName, string plantIdString, int entityId, Guid processId, Guid supplierId, Guid itemId, DateTime dateFrom, DateTime dateTo, string reportType) =>
            GetDataTable("GetJoNo", p => { p.AddWithValue("@CustomerID", customerID); p.AddWithValue("@JoDateFrom", joDateFrom); p.AddWithValue("@JoDateTo", joDateTo); p.AddWithValue("@JOID", jOID); p.AddWithValue("@CastingID", castingID); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@ReportType", reportType); });

        public DataTable GetJobOutANDJobReturnTransaction(Guid castingId, string plantId, int entityId, DateTime fromDate, DateTime toDate, Guid supplierId) =>
            GetDataTable("GetJobOutANDJobReturnTransaction", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@FromDate", fromDate); p.AddWithValue("@ToDate", toDate); p.AddWithValue("@SupplierId", supplierId); });

        /// <summary>
        /// Takes only the entity; no plant or date narrows the call.
        /// </summary>
        public DataTable GetJobOutConsumedItem(int entityId) =>
            GetDataTable("GetJobOutConsumedItem", p => { p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// joId is an int here, while JobWorkDataProvider.MachineShop keys job-outs by long; a long
        /// id must be cast, and one above int.MaxValue would not fit.
        /// </summary>
        public DataTable GetJobOutConsumedMaterial(string plantId, int entityId, Guid supplierId, int joId, Guid itemId, DateTime dateFrom, DateTime dateTo, Guid jOBOrderID, string pageName) =>
            GetDataTable("GetJobOutConsumedMaterial", p => { p.AddWithValue("@PlantId", plantId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@JoId", joId); p.AddWithValue("@ItemId", itemId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@JOBOrderID", jOBOrderID); p.AddWithValue("@PageName", pageName); });

        /// <summary>
        /// jobId is a long and customerId a Guid; both are bound beside the casting name, plant and
        /// process id.
        /// </summary>
        public DataTable GetJobWorkPaymentReport(DateTime startDate, DateTime endDate, Guid castingId, Guid customerId, long jobId, string castingName, int entityId, string plantId, Guid processId) =>
            GetDataTable("GetJobWorkPaymentReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@JobId", jobId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@ProcessId", processId); });
    }
}
