using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class CustomLabelDataProvider
    {
        public DataTable GetCustomLabel(string cmName, long entityId) =>
            GetDataTable("GetCustomLabel", p => { p.AddWithValue("@CmName", cmName); p.AddWithValue("@EntityId", entityId); });

        public DataTable GetCustomLabel(string cmName, int entityId) =>
            GetDataTable("GetCustomLabel", p => { p.AddWithValue("@CmName", cmName); p.AddWithValue("@EntityId", entityId); });
    }
}
