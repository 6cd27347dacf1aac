/*
 * Handles de-assembly entries: lookup data for the entry screen, insert, edit, delete, the edit
 * log, and a paged register with its count and download. Reads use the base class's
 * GetDataTableAsync, while writes and counts wrap a synchronous ExecuteScalar in a completed task.
 * Insert and update share AddEntry, which packs the item rows into one JSON parameter. The
 * register, download, count, number lookup and rejection lookup share AddFilters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    public partial class DeAssembleDataProvider
    {
        public Task<DataTable> GetRejectionDataForDeAssemble(DeAssembleRequestContext obj) => GetDataTableAsync("GetRejectionDataForDeAssemble", p => AddFilters(p, obj));

        public Task<DataTable> GetItemDataForDeAssemble(DeAssembleRequestContext obj) => GetDataTableAsync("GetItemDataForDeAssemble", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        /// <summary>Stores the de-assembly with its items and adds the items to the batch stock; returns the new id.</summary>
        public Task<int> InsertDeAssemble(DeAssembleRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertDeAssemble", p => AddEntry(p, obj))));

        /// <summary>
        /// The rate and batch-wise stock lookups are keyed on the purchase item; only the stock
        /// lookup is also narrowed by plant.
        /// </summary>
        public Task<DataTable> GetItemRate(DeAssembleRequestContext obj) => GetDataTableAsync("GetDeAssembleItemRate", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@EntityId", obj.EntityId); });

        public Task<DataTable> GetDeAssembleNo(DeAssembleRequestContext obj) => GetDataTableAsync("GetDeAssembleNo", p => AddFilters(p, obj));

        public Task<DataTable> GetDeAssembleRegisterData(DeAssembleRequestContext obj) =>
            GetDataTableAsync("GetDeAssembleRegisterData", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });

        public Task<DataTable> GetDeAssembleDownload(DeAssembleRequestContext obj) => GetDataTableAsync("GetDeAssembleDownload", p => AddFilters(p, obj));

        /// <summary>
        /// Uses the same filters as the register without paging, so the count covers every page.
        /// </summary>
        public Task<int> GetDeAssembleRegisterTotalRecords(DeAssembleRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GetDeAssembleRegisterTotalRecords", p => AddFilters(p, obj))));

        /// <summary>
        /// Item info, edit data and the edit log are keyed only on the de-assembly id.
        /// </summary>
        public Task<DataTable> GetDeAssembleItemInfo(DeAssembleRequestContext obj) => GetDataTableAsync("GetDeAssembleItemInfo", p => p.AddWithValue("@DeAssembleId", obj.DeAssembleId));

        public Task<DataTable> GetDeAssembleDataForEdit(DeAssembleRequestContext obj) => GetDataTableAsync("GetDeAssembleDataForEdit", p => p.AddWithValue("@DeAssembleId", obj.DeAssembleId));

        /// <summary>Replaces the entry and its items (stock moved back and forth); returns the rows changed.</summary>
        public Task<int> UpdateDeAssemble(DeAssembleRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("UpdateDeAssemble", p => { AddEntry(p, obj); p.AddWithValue("@DeAssembleId", obj.DeAssembleId); })));

        /// <summary>Flags the entry deleted and takes its items back out of stock.</summary>
        public Task<int> DeleteDeAssemble(DeAssembleRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("DeleteDeAssemble", p => { p.AddWithValue("@DeAssembleId", obj.DeAssembleId); p.AddWithValue("@UserId", obj.UserId); })));

        public Task<DataTable> EditLogDeAssemble(DeAssembleRequestContext obj) => GetDataTableAsync("EditLogDeAssemble", p => p.AddWithValue("@DeAssembleId", obj.DeAssembleId));

        public Task<DataTable> GetItemStockForBatchwiseOff(DeAssembleRequestContext obj) =>
            GetDataTableAsync("GetItemStockForBatchwiseOff", p => { p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); });

        private static void AddEntry(MySqlParameterCollection p, DeAssembleRequestContext obj)
        {
            p.AddWithValue("@DeAssembleNo", obj.DeAssembleNo); p.AddWithValue("@DeAssembleDate", obj.DeAssembleDate); p.AddWithValue("@RejectionId", obj.RejectionId);
            p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@Qty", obj.Qty); p.AddWithValue("@Remark", obj.Remark);
            // Items are free-form dictionaries serialized with Json.NET defaults, so their dates
            // are in ISO form, and a null list is sent as "[]".
            p.AddWithValue("@Items", JsonConvert.SerializeObject(obj.Items ?? new List<Dictionary<string, object>>()));
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
        }

        /// <summary>
        /// Filter set for the lookups and the register; only GetDeAssembleRegisterData adds paging.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, DeAssembleRequestContext obj)
        {
            p.AddWithValue("@DeAssembleId", obj.DeAssembleId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@HeatNo", obj.HeatNo);
            p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }
    }
}
