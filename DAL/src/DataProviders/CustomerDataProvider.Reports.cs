/*
 * Supplies report data for customers: tonnage by customer and casting over a date range, order
 * numbers for a page, a customer's rate sets, and their rate history with a sub-report. Each
 * method passes its arguments unchanged as named parameters to GetDataTable or GetDataSet.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CustomerDataProvider
    {
        /// <summary>
        /// Sends nine parameters. Tonnage comes back as a DataSet, so the procedure can return
        /// several tables. fYMonth and isSummary are passed as plain ints.
        /// </summary>
        public DataSet GetCustomerTonnage(string castName, Guid custID, Guid castingID, DateTime datefrom, DateTime dateTo, string plantID, int entityID, int fYMonth, int isSummary) =>
            GetDataSet("GetCustomerTonnage", p => { p.AddWithValue("@CastName", castName); p.AddWithValue("@CustID", custID); p.AddWithValue("@CastingID", castingID); p.AddWithValue("@Datefrom", datefrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@PlantID", plantID); p.AddWithValue("@EntityID", entityID); p.AddWithValue("@FYMonth", fYMonth); p.AddWithValue("@IsSummary", isSummary); });

        public DataTable GetOrderNo(string pageName, int entityId, string plantId, string orderNo, bool orderApprovalRequire) =>
            GetDataTable("GetOrderNo", p => { p.AddWithValue("@PageName", pageName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); p.AddWithValue("@OrderNo", orderNo); p.AddWithValue("@OrderApprovalRequire", orderApprovalRequire); });

        public DataTable GetSetName(Guid customerId, int entityId) =>
            GetDataTable("GetSetName", p => { p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// Sends the set id, customer id and set name together with entity and plant. The
        /// sub-report call below needs only the set and customer ids.
        /// </summary>
        public DataTable GetSetRateHistoryReportData(Guid setId, Guid customerId, string setName, int entityId, string plantId) =>
            GetDataTable("GetSetRateHistoryReportData", p => { p.AddWithValue("@SetId", setId); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@SetName", setName); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        public DataTable GetSetRateHistorySubReportdata(Guid setId, Guid customerId) =>
            GetDataTable("GetSetRateHistorySubReportdata", p => { p.AddWithValue("@SetId", setId); p.AddWithValue("@CustomerId", customerId); });
    }
}
