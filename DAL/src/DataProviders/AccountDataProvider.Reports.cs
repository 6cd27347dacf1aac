/*
 * Payable and receivable report queries of AccountDataProvider. Six of the seven methods share one
 * filter set: a date range, one customer id, the All, Due and OverDue flags, the entity and the
 * plant. They differ only in the procedure they call, and each returns the procedure's first
 * result set as a DataTable.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class AccountDataProvider
    {
        /// <summary>
        /// The three flags are sent side by side, unchanged; how All, Due and OverDue combine is
        /// left to the procedure. The dates go out as DateTime values with any time part they
        /// carry.
        /// </summary>
        public DataTable GetAccountPaybleData(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountPaybleData", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same eight parameters as GetAccountPaybleData, sent to the details procedure.
        /// </summary>
        public DataTable GetAccountPaybleDetails(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountPaybleDetails", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same eight parameters again, sent to the payable report procedure.
        /// </summary>
        public DataTable GetAccountPaybleReport(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountPaybleReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Receivable counterpart, with the same eight parameters in the same order.
        /// </summary>
        public DataTable GetAccountReceivable(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountReceivable", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same receivable filter set, sent to the report procedure.
        /// </summary>
        public DataTable GetAccountReceivableReport(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountReceivableReport", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Same receivable filter set, sent to the customer-wise report procedure.
        /// </summary>
        public DataTable GetAccountReceivableReportCustomrtWise(DateTime startDate, DateTime endDate, Guid customerId, bool all, bool due, bool overDue, int entityId, string plantId) =>
            GetDataTable("GetAccountReceivableReportCustomrtWise", p => { p.AddWithValue("@StartDate", startDate); p.AddWithValue("@EndDate", endDate); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@All", all); p.AddWithValue("@Due", due); p.AddWithValue("@OverDue", overDue); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Takes only the customer, entity and plant, with no date range or due flags.
        /// </summary>
        public DataTable GetCustomerPaymentDetails(Guid customerId, int entityId, string plantId) =>
            GetDataTable("GetCustomerPaymentDetails", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}
