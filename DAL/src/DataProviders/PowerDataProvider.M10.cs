using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class PowerDataProvider
    {
        public DataTable GetMeterName(int entityId, string plantId) =>
            GetDataTable("GetMeterName", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}
