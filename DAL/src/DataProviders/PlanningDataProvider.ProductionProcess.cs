/*
 * Runs the mold-line-wise planning analysis for one set of customer, casting, metal, date and
 * plant filters and returns one table.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PlanningDataProvider
    {
        public DataTable MoldLineWisePlanningAnalysis(Guid customerId, Guid castingId, int metalId, string metalType, string castingName, DateTime dateFrom, DateTime dateTo, int entityId, string plantIdString) =>
            GetDataTable("MoldLineWisePlanningAnalysis", p =>
            {
                // All plants travel in the single plantIdString value, not as one parameter per
                // plant.
                p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@MetalType", metalType); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@DateFrom", dateFrom);
                p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString);
            });
    }
}
