using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class PlanningDataProvider
    {
        public DataTable GetMonthPlaningDetails(int entityId, DateTime planStartDate, DateTime planEndDate) =>
            GetDataTable("GetMonthPlaningDetails", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlanStartDate", planStartDate); p.AddWithValue("@PlanEndDate", planEndDate); });
    }
}
