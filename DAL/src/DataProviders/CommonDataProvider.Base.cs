using System;
using System.Collections.Generic;
using System.Data;
using DAL.Entities;

namespace DAL
{
    public partial class CommonDataProvider
    {
        /// <summary>
        /// One row, one column per module switch (FR, ES, IN, ...).
        /// </summary>
        public DataTable GetAppConfigurations() => GetDataTable("GetAppConfigurations");

        public DataTable GetPageConfigurations(int entityId) =>
            GetDataTable("GetPageConfigurations", p => p.AddWithValue("@EntityId", entityId));

        public DataTable GetServerConfigurations() => GetDataTable("GetServerConfigurations");

        /// <summary>
        /// How many days before today the page may still date an entry (back-date lock).
        /// </summary>
        public int GetDateBefore(string pageCode) =>
            Convert.ToInt32(ExecuteScalar("GetDateBefore", p => p.AddWithValue("@PageCode", pageCode)));

        /// <summary>
        /// How many days after today the page may date an entry (forward-date lock).
        /// </summary>
        public int GetDateForward(string pageCode) =>
            Convert.ToInt32(ExecuteScalar("GetDateForward", p => p.AddWithValue("@PageCode", pageCode)));

        public IEnumerable<CurrencyMaster> GetCurrency() => GetListAsync<CurrencyMaster>("GetCurrency").Result;

        public IEnumerable<UQCMaster> GetUqcData() => GetListAsync<UQCMaster>("GetUqcData").Result;
    }
}
