/*
 * Reads and maintains charge definitions for a metal; every call is synchronous and wrapped in a
 * completed Task. Several public methods are thin aliases over private helpers. ByEntity serves
 * the lookups filtered only by EntityId, ItemsByChargeName serves both item lists through an IsRR
 * flag, SetDeleted serves delete and unblock, and SaveCharge serves both insert and update.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class ChargeMasterDataProvider
    {
        public Task<DataTable> FetchChargingMaterialAsync(ChargeMasterRequestContext obj) => ByEntity("FetchChargingMaterial", obj);

        public Task<DataTable> FetchItemQualityPeraMappingAsync(ChargeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchItemQualityPeraMapping", p => p.AddWithValue("@MetalId", obj.MetalId)));

        /// <summary>
        /// Insert and update send identical parameters to one procedure, so the ChargeId in obj,
        /// not which method is called, decides between creating and updating.
        /// </summary>
        public Task<int> InsertChargeingAsync(ChargeMasterRequestContext obj) => SaveCharge(obj);

        public Task<int> UpdateChargeingAsync(ChargeMasterRequestContext obj) => SaveCharge(obj);

        public Task<DataTable> FetchIsDefaultAsync(ChargeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchChargeIsDefault", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@ChargeId", obj.ChargeId); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchAllDataAsync(ChargeMasterRequestContext obj) => ByEntity("FetchAllChargeData", obj);

        public Task<DataTable> CheckChargeNameAsync(ChargeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckChargeName", p => { p.AddWithValue("@ChargeId", obj.ChargeId); p.AddWithValue("@ChargeName", obj.ChargeName); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchRRTypeAsync(ChargeMasterRequestContext obj) => ByEntity("FetchRRType", obj);

        /// <summary>One row per item, the charge's header columns repeated on each.</summary>
        public Task<DataTable> FetchDataForChargeEditAsync(ChargeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchDataForChargeEdit", p => p.AddWithValue("@ChargeId", obj.ChargeId)));

        /// <summary>
        /// Delete and unblock differ only in the IsDelete flag sent to SetChargeDeleted; the result
        /// is the count ExecuteNonQuery returns.
        /// </summary>
        public Task<int> DeleteChargeAsync(ChargeMasterRequestContext obj) => SetDeleted(obj, true);

        public Task<int> UnBlockChargeAsync(ChargeMasterRequestContext obj) => SetDeleted(obj, false);

        /// <summary>
        /// This is the only call here with no parameters and no entity filter.
        /// </summary>
        public Task<DataTable> FetchGradeForFilterAsync() => Task.FromResult(GetDataTable("FetchGradeForFilter"));

        /// <summary>
        /// Returns all items of the named charge; the RR variant below sends IsRR true to the same
        /// procedure.
        /// </summary>
        public Task<DataTable> FetchAllItemByChargeNameAsync(ChargeMasterRequestContext obj) => ItemsByChargeName(obj, false);

        public Task<DataTable> FetchAllRRItemByChargeNameAsync(ChargeMasterRequestContext obj) => ItemsByChargeName(obj, true);

        public Task<DataTable> FetchChargeNameForFilter(ChargeMasterRequestContext obj) => ByEntity("FetchChargeNameForFilter", obj);

        public Task<DataTable> FetchItemForFilter(ChargeMasterRequestContext obj) => ByEntity("FetchChargeItemForFilter", obj);

        /// <summary>
        /// Shared by FetchChargingMaterial, FetchAllChargeData, FetchRRType and the two filter
        /// lookups, all of which send only the entity.
        /// </summary>
        private Task<DataTable> ByEntity(string procedureName, ChargeMasterRequestContext obj) =>
            Task.FromResult(GetDataTable(procedureName, p => p.AddWithValue("@EntityId", obj.EntityId)));

        private Task<DataTable> ItemsByChargeName(ChargeMasterRequestContext obj, bool isRR) =>
            Task.FromResult(GetDataTable("FetchItemByChargeName", p => { p.AddWithValue("@ChargeName", obj.ChargeName); p.AddWithValue("@IsRR", isRR); p.AddWithValue("@EntityId", obj.EntityId); }));

        private Task<int> SetDeleted(ChargeMasterRequestContext obj, bool isDelete) =>
            Task.FromResult(ExecuteNonQuery("SetChargeDeleted", p => { p.AddWithValue("@ChargeId", obj.ChargeId); p.AddWithValue("@IsDelete", isDelete); }));

        /// <summary>Inserts the charge (ChargeId 0) or updates it, replacing its items.</summary>
        private Task<int> SaveCharge(ChargeMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("SaveChargeing", p =>
            {
                p.AddWithValue("@ChargeId", obj.ChargeId); p.AddWithValue("@ChargeName", obj.ChargeName); p.AddWithValue("@MetalId", obj.MetalId);
                // The whole item list travels in the single @Items parameter built by M6Xml.Rows,
                // so header and items reach the procedure in one call.
                p.AddWithValue("@IsDefault", obj.IsDefault); p.AddWithValue("@RRType", obj.RRType); p.AddWithValue("@Items", M6Xml.Rows(obj.Items));
                p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
            }));
    }
}
