using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL.DataProviders.ProductionModule
{
    public partial class PouringDataProvider
    {
        /// <summary>
        /// The charge the batch was melted with (ChargeName).
        /// </summary>
        public Task<DataTable> GetDataForConsumptionEditqty(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDataForConsumptionEditqty", p => p.AddWithValue("@BatchId", obj.BatchId)));

        /// <summary>
        /// The items of the named charge with their type (R: runner and riser return) and ratio, and their stock.
        /// </summary>
        public Task<DataTable> GetChargingEntry(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetChargingEntry", p => { p.AddWithValue("@ChargeName", obj.Chargename); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// The runner and riser return quantities booked against the batch (RRQty).
        /// </summary>
        public Task<DataTable> GetDataForRREditQtyMeltingPouring(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDataForRREditQtyMeltingPouring", p => p.AddWithValue("@BatchId", obj.BatchId)));

        /// <summary>
        /// The batch's total charged quantity and its loss in kg and per cent.
        /// </summary>
        public Task<DataTable> GetDataForConsumptionEdit(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDataForConsumptionEdit", p => p.AddWithValue("@BatchId", obj.BatchId)));

        /// <summary>
        /// The batch's runner and riser returns (returnqty).
        /// </summary>
        public Task<DataTable> FetchDataForRREditQtyAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchDataForRREditQty", p => p.AddWithValue("@BatchId", obj.BatchId)));

        /// <summary>
        /// The yield of the castings in CastingidString (quoted ids, comma separated) for the metal in MetalIDString.
        /// </summary>
        public Task<DataTable> GetCastingMetalRecord(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingMetalRecord", p => { p.AddWithValue("@CastingIdString", obj.CastingidString); p.AddWithValue("@MetalIdString", obj.MetalIDString); }));

        /// <summary>
        /// The batches a consumption (ReferenceID) took the item from, with the stock each still holds.
        /// </summary>
        public Task<DataTable> FetchConsumptionBatchDetailAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchConsumptionBatchDetail", p =>
            {
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
                p.AddWithValue("@ReferenceId", obj.ReferenceID);
                p.AddWithValue("@EntityId", obj.EntityId);
            }));
    }
}
