/*
 * Three rate-history queries for castings, each passing casting, customer, metal and a date range
 * to its own command.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>
        /// Sends both castingId and castingName, with metalId as an int. The fromDate and toDate
        /// values are not checked for order, so a reversed range is passed on unchanged.
        /// </summary>
        public DataTable GetCastingRateHistory(Guid castingId, string castingName, Guid customerId, int metalId, int entityId, string plantId, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetCastingRateHistory", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
            });

        /// <summary>
        /// Narrower than GetCastingRateHistory: it sends no casting name, entity or plant, only
        /// casting, customer, metal and dates.
        /// </summary>
        public DataTable GetCastingRateHistorySub(Guid castingId, Guid customerId, int metalId, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetCastingRateHistorySub", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
            });

        /// <summary>
        /// Takes the same filters as GetCastingRateHistory plus the showHistory boolean. Here
        /// metalId is an int, while the production-process lookups take a long.
        /// </summary>
        public DataTable GetCastingRateHistoryViewReport(Guid castingId, string castingName, Guid customerId, int metalId, bool showHistory, int entityId, string plantId, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetCastingRateHistoryViewReport", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@CustomerId", customerId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@ShowHistory", showHistory);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
            });
    }
}
