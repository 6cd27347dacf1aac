/*
 * Fetches machine scrap rows for one register: entity, plant, item and a from–to date range go by
 * name into the GetMachineScrapForRegister procedure, and its rows come back as a DataTable.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class PurchaseDataProvider
    {
        public DataTable GetMachineScrapForRegister(int entityId, string plantId, Guid itemId, DateTime fromDate, DateTime toDate) =>
            GetDataTable("GetMachineScrapForRegister", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@ItemId", itemId);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
            });
    }
}
