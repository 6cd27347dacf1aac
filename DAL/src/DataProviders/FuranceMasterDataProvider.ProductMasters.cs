/*
 * Backs the furnace master: duplicate checks on name and short code, a usage check, save and
 * delete. The duplicate checks send the furnace's own id together with the name or short code and
 * the entity. Save and delete return ExecuteNonQuery's row count, wrapped with Task.FromResult
 * after the call has completed. Capacity, plant and user go only to save.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class FuranceMasterDataProvider
    {
        public Task<DataTable> GetDuplicateFurnace(FuranceMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDuplicateFurnace", p => { p.AddWithValue("@FurnaceId", obj.FurnaceId); p.AddWithValue("@FurnaceName", obj.FurnaceName); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>The melting batches that name the furnace; a used furnace is not deleted.</summary>
        public Task<DataTable> FurnaceUsed(FuranceMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FurnaceUsed", p => p.AddWithValue("@FurnaceId", obj.FurnaceId)));

        /// <summary>
        /// Runs the GetDuplicateFurnaceShortCode routine, whose name differs from the method's.
        /// </summary>
        public Task<DataTable> GetDuplicateShortCode(FuranceMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetDuplicateFurnaceShortCode", p => { p.AddWithValue("@FurnaceId", obj.FurnaceId); p.AddWithValue("@ShortCode", obj.ShortCode); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>Inserts the furnace (FurnaceId 0) or updates it.</summary>
        public Task<int> SaveFurnacemaster(FuranceMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("SaveFurnacemaster", p =>
            {
                // One call covers both insert and update; capacity, plant and user appear nowhere
                // else in these methods.
                p.AddWithValue("@FurnaceId", obj.FurnaceId); p.AddWithValue("@FurnaceName", obj.FurnaceName); p.AddWithValue("@ShortCode", obj.ShortCode);
                p.AddWithValue("@Capacity", obj.Capacity); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
            }));

        public Task<int> DeleteFurnace(FuranceMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteFurnace", p => p.AddWithValue("@FurnaceId", obj.FurnaceId)));
    }
}
