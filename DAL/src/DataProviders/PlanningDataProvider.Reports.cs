/*
 * Reads an entity's month plan details between a plan start date and end date as one table.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PlanningDataProvider
    {
        public DataTable GetMonthPlaningDetails(int entityId, DateTime planStartDate, DateTime planEndDate) =>
            GetDataTable("GetMonthPlaningDetails", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlanStartDate", planStartDate); p.AddWithValue("@PlanEndDate", planEndDate); });
    }
}
