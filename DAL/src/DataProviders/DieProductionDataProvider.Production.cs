using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    /// <summary>
    /// Die (shot) production: the castings a die gives per shot, the production saved against a batch
    /// (CastingProduction rows; OK pieces go into the finished stock, rejected ones into RejectionEntry)
    /// and the lookups of its edit screen. Production rows reach the procedures as JSON
    /// ({"Batch": [...], "Casting": [...]}).
    /// </summary>
    public partial class DieProductionDataProvider
    {
        public Task<DataTable> GetCastingCavityDetailsfromDieID(DieProductionRequestContext obj) =>
            GetDataTableAsync("GetCastingCavityDetailsfromDieID", p => { p.AddWithValue("@DieId", obj.DieId); p.AddWithValue("@MetalId", obj.MetalId); });

        /// <summary>Saves one die's shots (the Items grid) against the batch; returns the casting rows stored.</summary>
        public Task<int> SaveProduction(DieProductionRequestContext obj, bool isInwardBatchWise, bool isConsumptionMethod, bool orderWisePouring, bool singlePieceCastingTraceability, bool isHeatwise)
        {
            var uniqueId = Guid.NewGuid().ToString();
            var rows = new
            {
                Batch = new[] { new { SrNo = 1, BatchNo = obj.HeatNo, ProductionDate = obj.ProductionDate, OurEntryNo = obj.EntryNo, NoOfShots = obj.NoOfShots, DieID = obj.DieId,
                    MetalId = obj.MetalId, MachineId = obj.MachineId, OperatorID = obj.OperatorId, UniqueId = uniqueId } },
                Casting = (obj.Items ?? new List<dgvitementry>()).Select(i => new { Casting_ID = i.CastingId, ProductionQty = i.ProductionQty, OK_Qty = i.OKQty, Rejected_qty = i.RejectedQty,
                    Weight = i.CastingnetWeight, ReasonID = i.Reason, ReferanceId = i.ReferanceId, SerialNo = 1, UniqueId = uniqueId, Batch_No = obj.HeatNo })
            };
            return Task.FromResult(Convert.ToInt32(ExecuteScalar("SaveProductionRows", p =>
            {
                p.AddWithValue("@BatchId", obj.batchid); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@UserId", obj.UserId); p.AddWithValue("@BatchTable", JsonConvert.SerializeObject(rows)); p.AddWithValue("@TimeDetail", "[]");
            })));
        }

        /// <summary>The batch's production rows (one per die run) for editing.</summary>
        public Task<DataTable> ProductionEditData(DieProductionRequestContext obj) => GetDataTableAsync("ProductionEditData", p => AddBatch(p, obj));

        /// <summary>The castings of the batch's production for editing.</summary>
        public Task<DataTable> GetProductionCastingEditData(DieProductionRequestContext obj) => GetDataTableAsync("GetProductionCastingEditData", p => AddBatch(p, obj));

        public Task<DataTable> GetCustomerOrderdetailsPouringForMelting(DieProductionRequestContext obj, bool printOrderNo) =>
            GetDataTableAsync("FetchCustomerOrderDetailsPouringForMelting", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        /// <summary>Core boxes of the castings the batch produced, with their stock.</summary>
        public Task<DataTable> FetchCoreDetailAsync(DieProductionRequestContext obj) => GetDataTableAsync("FetchProductionCoreDetail", p => AddBatch(p, obj));

        public Task<DataTable> HeatCodeHistory(DieProductionRequestContext obj) => GetDataTableAsync("ProductionHeatCodeHistory", p => AddBatch(p, obj));

        /// <summary>Delays booked against the batch's production.</summary>
        public Task<DataTable> FetchReasonDetails(DieProductionRequestContext obj) => GetDataTableAsync("FetchProductionReasonDetails", p => AddBatch(p, obj));

        /// <summary>Stores the production grids of the entry against the batch; returns the casting rows stored.</summary>
        public Task<int> InsertProductionEntry(PouringRequestContext obj, DataTable rrEntry, DataTable heatCodeDetails, DataTable timeDetail, DataTable boq) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("SaveProductionRows", p => AddEntry(p, obj, timeDetail))));

        /// <summary>Replaces the batch's production with the edited grids (stock and rejections follow); returns the casting rows stored.</summary>
        public Task<int> UpdateProductionEntry(PouringRequestContext obj, DataTable rrEntry, DataTable heatCodeDetails, DataTable timeDetail, DataTable boq) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("UpdateProductionEntry", p => AddEntry(p, obj, timeDetail))));

        /// <summary>The batch's number, or the next free one for a new batch.</summary>
        public Task<string> FetchBatchNoAsync(DieProductionRequestContext obj) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("FetchBatchNo", p => AddBatch(p, obj))));

        /// <summary>Finished stock of the casting (of the heat when stock is kept heat-wise).</summary>
        public Task<int> CheckStockByCastingId(DieProductionRequestContext obj, bool isHeatwise, bool isCastCodeEnable) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckStockByCastingId", p =>
            {
                p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@HeatNo", isHeatwise ? obj.HeatNo : null); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
            })));

        /// <summary>Dies run on the machine (every die when no machine is given).</summary>
        public Task<DataTable> FetchDiecodeFromMachineIdAsync(DieProductionRequestContext obj) =>
            GetDataTableAsync("FetchDiecodeFromMachineId", p => { p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>Pieces of the casting's production in the batch still in stock (what an edit may take back).</summary>
        public Task<int> CheckStockEditProductionAsync(DieProductionRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckStockEditProduction", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); })));

        public Task<DataTable> FetchCoreByCastingID(DieProductionRequestContext obj) =>
            GetDataTableAsync("FetchCoreByCastingID", p => { p.AddWithValue("@CastingId", string.IsNullOrEmpty(obj.CastingIdString) ? obj.CastingId.ToString() : obj.CastingIdString); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>Tables: [0] start and end time of the batch, [1] the production process.</summary>
        public Task<DataSet> GetTImeOfbatch(DieProductionRequestContext obj) => Task.FromResult(GetDataSet("GetTImeOfbatch", p => AddBatch(p, obj)));

        private static void AddBatch(MySqlParameterCollection p, DieProductionRequestContext obj)
        {
            p.AddWithValue("@BatchId", obj.batchid); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
        }

        private static void AddEntry(MySqlParameterCollection p, PouringRequestContext obj, DataTable timeDetail)
        {
            p.AddWithValue("@BatchId", obj.BatchId); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", 0);
            p.AddWithValue("@BatchTable", obj.BatchTable); p.AddWithValue("@TimeDetail", JsonConvert.SerializeObject(timeDetail ?? new DataTable()));
        }
    }
}
