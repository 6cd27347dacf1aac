using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable GetCommonDataTable(string groupName) =>
            GetDataTable("GetCommonDataTable", p => { p.AddWithValue("@GroupName", groupName); });

        public DataTable GetOrderWiseFlagForPendingProduction() =>
            GetDataTable("GetOrderWiseFlagForPendingProduction");
    }
}
