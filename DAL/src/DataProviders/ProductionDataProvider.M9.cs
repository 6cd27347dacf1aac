using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        public DataTable GetRejectionHeatNo(HeatNumber obj) =>
            GetDataTable("GetRejectionHeatNo", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PageType", obj.PageType); });
    }
}
