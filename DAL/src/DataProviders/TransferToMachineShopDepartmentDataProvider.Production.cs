/*
 * Builds the inward register download for the machine shop transfer provider. Every filter
 * argument becomes a named parameter for GetDataTable, and the table comes back synchronously on
 * the calling thread.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class TransferToMachineShopDepartmentDataProvider
    {
        /// <summary>Inward register rows with their items, for download: the register's first table, unpaged.</summary>
        public DataTable RegisterInwardDownloadData(int inwardNoId, DateTime dateFrom, DateTime dateTo, Guid castingId, string checkedBy, int entityId, string plantIdString,
            int fromPlant, int toPlant, string heatNo, string heatCode, string castingName) =>
            GetDataTable("RegisterInwardData", p =>
            {
                p.AddWithValue("@InwardNoId", inwardNoId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo);
                p.AddWithValue("@CastingId", castingId); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@CheckedBy", checkedBy);
                p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantIdString); p.AddWithValue("@FromPlant", fromPlant);
                p.AddWithValue("@ToPlant", toPlant); p.AddWithValue("@HeatNo", heatNo); p.AddWithValue("@HeatCode", heatCode);
                // Both paging parameters are still sent, fixed at 0, because the signature offers
                // no paging arguments and callers cannot page this download.
                p.AddWithValue("@PageNumber", 0); p.AddWithValue("@PageSize", 0);
            });
    }
}
