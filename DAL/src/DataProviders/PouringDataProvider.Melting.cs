/*
 * Builds the parameter sets for the pouring entry's reads and for its insert and update. AddBatch
 * supplies the batch, entity and plant keys. ByBatch wraps reads that need only those keys, and
 * ByCasting adds the casting and metal. The insert and update share AddPouring for the header
 * fields and AddGrids for nine grids, each turned into a JSON string by Json, so both procedures
 * receive the same parameter names; only the update adds @DeleteImages. Each Task-returning method
 * runs synchronously and hands back an already finished task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL.DataProviders.ProductionModule
{
    /// <summary>
    /// The pouring entry's lookups and saves. Grids go to the procedures as JSON arrays of rows.
    /// </summary>
    public partial class PouringDataProvider
    {
        /// <summary>
        /// A null or column-less table becomes [] without calling the serializer. Any other table
        /// becomes one JSON object per row, keyed by column name: columns ItemId and Qty with one
        /// row holding 5 and 2.5 give [{"ItemId":5,"Qty":2.5}]. A table with columns but no rows
        /// also gives [].
        /// </summary>
        private static string Json(DataTable dt) => dt == null || dt.Columns.Count == 0 ? "[]" : JsonConvert.SerializeObject(dt);

        /// <summary>
        /// ByBatch, ByCasting and AddPouring all start from these three keys, so a change here
        /// reaches every procedure they serve.
        /// </summary>
        private static void AddBatch(MySqlParameterCollection p, PouringRequestContext obj)
        {
            p.AddWithValue("@BatchId", obj.BatchId);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
        }

        /// <summary>
        /// For reads that need only the batch, entity and plant keys.
        /// </summary>
        private Task<DataTable> ByBatch(string procedure, PouringRequestContext obj) => Task.FromResult(GetDataTable(procedure, p => AddBatch(p, obj)));

        private Task<DataTable> ByCasting(string procedure, PouringRequestContext obj) =>
            Task.FromResult(GetDataTable(procedure, p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); }));

        public Task<int> CastingFurtherProcessDone(PouringRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CastingFurtherProcessDone", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); })));

        public Task<int> CheckChemicalProperties(PouringRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckChemicalProperties", p => AddBatch(p, obj))));

        /// <summary>
        /// Any positive scalar gives true; zero or a null scalar gives false.
        /// </summary>
        public Task<bool> CheckHeatCode(PouringRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckHeatCode", p => { AddBatch(p, obj); p.AddWithValue("@HeatCode", obj.HeatCode); p.AddWithValue("@CastingId", obj.CastingId); })) > 0);

        public Task<DataTable> FetchAllMoldTypeDetailForEditByBatchIdPouringForMeltingAsync(PouringRequestContext obj) => ByBatch("FetchAllMoldTypeDetailForEditByBatchIdPouringForMelting", obj);

        /// <summary>
        /// The bill of quantities of the casting, or of the castings in CastingidString (quoted ids, comma separated).
        /// </summary>
        public Task<DataTable> FetchBOQByCastingIDAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchBOQByCastingID", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingIdString", obj.CastingidString); p.AddWithValue("@MetalId", obj.MetalId); }));

        public Task<DataTable> FetchBOQDetailAsync(PouringRequestContext obj) => ByBatch("FetchBOQDetail", obj);

        public Task<DataTable> FetchCoreDetailPouringForMeltingAsync(PouringRequestContext obj) => ByBatch("FetchCoreDetailPouringForMelting", obj);

        /// <summary>
        /// Takes the print flag from obj.PrintOrderNo. GetCustomerOrderdetailsPouringForMelting
        /// calls the same procedure but takes the flag as an argument.
        /// </summary>
        public Task<DataTable> FetchCustomerOrderDetailsPouringForMeltingAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchCustomerOrderDetailsPouringForMelting", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@PrintOrderNo", obj.PrintOrderNo); }));

        public Task<DataTable> FetchHeatCodeHistoryEditAsync(PouringRequestContext obj) => ByBatch("FetchHeatCodeHistoryEdit", obj);

        public Task<DataTable> FetchKnockoutMoldTypeIdAsync(PouringRequestContext obj) => ByBatch("FetchKnockoutMoldTypeId", obj);

        /// <summary>
        /// The mold type comes from obj.MoldTypeId; the batch keys are still sent with it.
        /// </summary>
        public Task<DataTable> FetchMoldCavityForEditAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMoldCavityForEdit", p => { AddBatch(p, obj); p.AddWithValue("@MoldTypeId", obj.MoldTypeId); }));

        public Task<DataTable> FetchPlanningRecordPouringAsync(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchPlanningRecordPouring", p => { AddBatch(p, obj); p.AddWithValue("@PlanDate", obj.Productiondate); }));

        public Task<DataTable> FetchPourQtyLaddleMappingAsync(PouringRequestContext obj) => ByBatch("FetchPourQtyLaddleMapping", obj);

        public Task<DataTable> FetchPourQtyLaddlePouringForMeltingAsync(PouringRequestContext obj) => ByBatch("FetchPourQtyLaddlePouringForMelting", obj);

        public Task<DataTable> FetchPouringPlanReasonAsync(PouringRequestContext obj) => ByBatch("FetchPouringPlanReason", obj);

        public Task<DataTable> FetchProductionBatchNoAll(PouringRequestContext obj) => ByBatch("FetchProductionBatchNoAll", obj);

        public Task<DataTable> FetchProductionCastingData(PouringRequestContext obj) => ByBatch("FetchProductionCastingData", obj);

        public Task<DataTable> FetchProductionEditDataSandPouringForMeltingAsync(PouringRequestContext obj) => ByBatch("FetchProductionEditDataSandPouringForMelting", obj);

        /// <summary>
        /// Same procedure and parameters as FetchProductionEditDataSandPouringForMeltingAsync, so
        /// both return the same table.
        /// </summary>
        public Task<DataTable> GetProductionEditData_Sand_PouringForMelting(PouringRequestContext obj) => ByBatch("FetchProductionEditDataSandPouringForMelting", obj);

        public Task<DataTable> FetchRRValueForMeltingPouringAsync(PouringRequestContext obj) => ByBatch("FetchRRValueForMeltingPouring", obj);

        /// <summary>
        /// QtyList holds the casting ids (comma separated) first and the batch id second.
        /// </summary>
        public Task<DataTable> GetBOQByCastingID(List<dynamic> QtyList, PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetBOQByCastingID", p =>
            {
                // QtyList needs at least two items, or indexing throws. The (object) casts make
                // the Convert calls bind at compile time rather than through the dynamic binder. A
                // null second item gives batch id 0, and a non-numeric string throws
                // FormatException.
                p.AddWithValue("@CastingIdString", Convert.ToString((object)QtyList[0]));
                p.AddWithValue("@BatchId", Convert.ToInt64((object)QtyList[1]));
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
            }));

        public Task<DataTable> GetCastingCodeFromMetal(PouringRequestContext obj) => ByCasting("GetCastingCodeFromMetal", obj);

        public Task<DataTable> GetCastingNameFromMetal(PouringRequestContext obj) => ByCasting("GetCastingNameFromMetal", obj);

        public Task<DataTable> GetChargeNameRecord(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetChargeNameRecord", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// All keys come from the arguments rather than a request context, no entity id is sent,
        /// and the result is a DataSet rather than a table.
        /// </summary>
        public Task<DataSet> GetCoreStockDetails(int rowIndex, long editBatchId, bool coreConsumption, int pouredQty, Guid moldTypeId, Guid castingId, long batchId, long metalId, long plantId) =>
            Task.FromResult(GetDataSet("GetCoreStockDetails", p =>
            {
                p.AddWithValue("@RowIndex", rowIndex);
                p.AddWithValue("@EditBatchId", editBatchId);
                p.AddWithValue("@CoreConsumption", coreConsumption);
                p.AddWithValue("@PouredQty", pouredQty);
                p.AddWithValue("@MoldTypeId", moldTypeId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@PlantId", plantId);
            }));

        /// <summary>
        /// Same procedure and keys as FetchCustomerOrderDetailsPouringForMeltingAsync, but the
        /// print flag comes from the printOrderNo argument.
        /// </summary>
        public Task<DataTable> GetCustomerOrderdetailsPouringForMelting(PouringRequestContext obj, bool printOrderNo) =>
            Task.FromResult(GetDataTable("FetchCustomerOrderDetailsPouringForMelting", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@PrintOrderNo", printOrderNo); }));

        public Task<DataTable> GetFurnaceCapacityForProduction(PouringRequestContext obj) => ByBatch("GetFurnaceCapacityForProduction", obj);

        public Task<DataTable> GetIsTestBarByCastingId(PouringRequestContext obj) => ByCasting("GetIsTestBarByCastingId", obj);

        public Task<DataTable> GetMoldProductionEntryList(PouringRequestContext obj) =>
            Task.FromResult(GetDataTable("GetMoldProductionEntryList", p => { AddBatch(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@PatternId", obj.PatternId); }));

        public Task<DataTable> GetPlantIdByType(PouringRequestContext obj) => ByBatch("GetPlantIdByType", obj);

        /// <summary>
        /// Saves a new pouring (heat) with its castings, consumption, returns, cores, molds, plan
        /// reasons, heat codes and images; returns the new batch id.
        /// </summary>
        public Task<int> InsertPouringEntry(PouringRequestContext obj, DataTable dtRR, DataTable dtBatch, DataTable dtBOQ, DataTable dtCoreAll, DataTable dtMoldType, DataTable dtReasonMaster, DataTable dtMoldTypeIdXML, DataTable dtHeatCodeDetails, DataTable dtImage) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("InsertPouringEntry", p =>
            {
                // Header fields first, then the grids. Both come from helpers shared with the
                // update, so the two procedures receive matching parameter names.
                AddPouring(p, obj);
                AddGrids(p, dtRR, dtBatch, dtBOQ, dtCoreAll, dtMoldType, dtReasonMaster, dtMoldTypeIdXML, dtHeatCodeDetails, dtImage);
            })));

        /// <summary>
        /// Saves the edit of a pouring; the images in dtDeleteImage are removed. Returns the batch id.
        /// </summary>
        public Task<int> UpdateProductionSandPouringForMeltingAsync(PouringRequestContext obj, DataTable dtRR, DataTable dtHeatCodeDetail, DataTable dtReasonMaster, DataTable dtBOQ, DataTable dtBatch, DataTable dtCoreAll, DataTable dtMoldType, DataTable dtMoldTypeIdXML, DataTable dtImage, DataTable dtDeleteImage) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("UpdateProductionSandPouringForMelting", p =>
            {
                AddPouring(p, obj);
                // The grid arguments of this method come in a different order from
                // InsertPouringEntry. AddGrids is still called in its own order, so each grid
                // lands on the same parameter; an edit must keep that mapping.
                AddGrids(p, dtRR, dtBatch, dtBOQ, dtCoreAll, dtMoldType, dtReasonMaster, dtMoldTypeIdXML, dtHeatCodeDetail, dtImage);
                // Also goes through Json, so a null or column-less table sends [].
                p.AddWithValue("@DeleteImages", Json(dtDeleteImage));
            })));

        /// <summary>
        /// Header fields shared by insert and update, starting from the batch, entity and plant
        /// keys.
        /// </summary>
        private static void AddPouring(MySqlParameterCollection p, PouringRequestContext obj)
        {
            AddBatch(p, obj);
            // Only a null batchno falls back to BatchName; an empty string is not null and is sent
            // as it is.
            p.AddWithValue("@BatchNo", obj.batchno ?? obj.BatchName);
            p.AddWithValue("@EntryNo", obj.EntryNo);
            p.AddWithValue("@ProductionDate", obj.Productiondate);
            p.AddWithValue("@HeatCode", obj.HeatCode);
            p.AddWithValue("@CustomerCode", obj.CustomerCode);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@ChargeName", obj.Chargename);
            p.AddWithValue("@OperatorId", obj.OperatorId);
            p.AddWithValue("@FurnaceCapacity", obj.FurnaceCapacity);
            p.AddWithValue("@PassOut", obj.PassOut);
            // A null helper list is serialised as an empty list, so @Helpers always receives a
            // JSON array string.
            p.AddWithValue("@Helpers", JsonConvert.SerializeObject(obj.ModingHelper ?? new List<PouringHelper>()));
        }

        /// <summary>
        /// Maps each grid to its fixed parameter name through Json. Adding a grid means adding it
        /// here and passing it from both public callers.
        /// </summary>
        private static void AddGrids(MySqlParameterCollection p, DataTable dtRR, DataTable dtBatch, DataTable dtBOQ, DataTable dtCoreAll, DataTable dtMoldType, DataTable dtReasonMaster, DataTable dtMoldTypeIdXML, DataTable dtHeatCodeDetails, DataTable dtImage)
        {
            p.AddWithValue("@RRItems", Json(dtRR));
            p.AddWithValue("@Castings", Json(dtBatch));
            p.AddWithValue("@BOQItems", Json(dtBOQ));
            p.AddWithValue("@Cores", Json(dtCoreAll));
            p.AddWithValue("@MoldTypes", Json(dtMoldType));
            p.AddWithValue("@Reasons", Json(dtReasonMaster));
            // dtMoldTypeIdXML is serialised to JSON, like the other grids.
            p.AddWithValue("@MoldTypeIdXML", Json(dtMoldTypeIdXML));
            p.AddWithValue("@HeatCodes", Json(dtHeatCodeDetails));
            p.AddWithValue("@Images", Json(dtImage));
        }
    }
}
