/*
 * Reads and writes the reason master through DataProviderBase, each call completing synchronously
 * inside Task.FromResult. Two duplicate checks, one on short code and one on name, sit beside the
 * insert-or-update call. Delete and restore both go through SetDeleted, which runs one routine and
 * differs only in the IsDelete flag.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class ReasonMasterDataProvider
    {
        public Task<DataTable> FetchReasonMasterAsync(ReasonMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchReasonMaster", p => { p.AddWithValue("@ReasonType", obj.ReasonType); p.AddWithValue("@ShowDeleted", obj.ShowDeleted); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Sends ReasonId with the short code and entity but no ReasonType, so this check is not
        /// split by type, unlike the name check.
        /// </summary>
        public Task<DataTable> CheckReasonShortCodeDuplicateAsync(ReasonMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckReasonShortCodeDuplicate", p => { p.AddWithValue("@ReasonId", obj.ReasonId); p.AddWithValue("@ShortCode", obj.ShortCode); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>Inserts the reason (ReasonId 0) or updates it.</summary>
        public Task<int> InsertReasonMasterAsync(ReasonMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertReasonMaster", p =>
            {
                p.AddWithValue("@ReasonId", obj.ReasonId); p.AddWithValue("@ReasonName", obj.ReasonName); p.AddWithValue("@ShortCode", obj.ShortCode);
                p.AddWithValue("@ReasonType", obj.ReasonType); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId);
            }));

        /// <summary>
        /// Takes ReasonType as well as ReasonId, name and entity.
        /// </summary>
        public Task<DataTable> CheckReasonNameDuplicateAsync(ReasonMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckReasonNameDuplicate", p => { p.AddWithValue("@ReasonId", obj.ReasonId); p.AddWithValue("@ReasonName", obj.ReasonName); p.AddWithValue("@ReasonType", obj.ReasonType); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<int> DeleteReasonMasterAsync(ReasonMasterRequestContext obj) => SetDeleted(obj, true);

        public Task<int> RestoreReasonMasterAsync(ReasonMasterRequestContext obj) => SetDeleted(obj, false);

        /// <summary>The rejection entries that name the reason.</summary>
        public Task<DataTable> CheckReasonUsageInProductionAsync(ReasonMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckReasonUsageInProduction", p => p.AddWithValue("@ReasonId", obj.ReasonId)));

        /// <summary>
        /// Shared by DeleteReasonMasterAsync (true) and RestoreReasonMasterAsync (false); only
        /// ReasonId, the flag and UserId are sent, with no EntityId.
        /// </summary>
        private Task<int> SetDeleted(ReasonMasterRequestContext obj, bool isDelete) =>
            Task.FromResult(ExecuteNonQuery("SetReasonMasterDeleted", p => { p.AddWithValue("@ReasonId", obj.ReasonId); p.AddWithValue("@IsDelete", isDelete); p.AddWithValue("@UserId", obj.UserId); }));
    }
}
