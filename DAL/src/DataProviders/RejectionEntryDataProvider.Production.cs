/*
 * Serves the production rejection entry screen with lookups of castings, dies, processes, machines
 * and operators, the rejection list, and the insert and delete calls that change stage stock.
 * Reads go through the base class's async DataTable and int helpers. Insert and delete run
 * ExecuteNonQuery synchronously inside Task.FromResult, so their tasks are complete on return.
 * Entity and Search build the two parameter pairs that most calls share.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class RejectionEntryDataProvider
    {
        /// <summary>
        /// Entity adds EntityId and PlantId first, then the casting and both dates follow.
        /// </summary>
        public Task<DataTable> FetchRejectionAsync(RejectionEntryContext obj) =>
            GetDataTableAsync("FetchRejection", p => { Entity(p, obj); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); });

        /// <summary>
        /// The die and casting record lookups here and in FetchCastCodeAsync are keyed by a single
        /// id, with no entity scope.
        /// </summary>
        public Task<DataTable> FetchDieAllDetailsByIdAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchDieAllDetailsById", p => p.AddWithValue("@DieId", obj.DieId));

        public Task<DataTable> FetchCastingRecordAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchCastingRecord", p => p.AddWithValue("@CastingId", obj.CastingId));

        /// <summary>
        /// The three search lookups (casting name, die detail, casting code) send the same
        /// SearchText and EntityId pair through Search, so changing Search changes all three.
        /// </summary>
        public Task<DataTable> FetchCastingNameRejectionAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchCastingNameRejection", p => Search(p, obj));

        public Task<DataTable> FetchDieDetailAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchDieDetail", p => Search(p, obj));

        public Task<DataTable> FetchCastingCodeRejectionAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchCastingCodeRejection", p => Search(p, obj));

        /// <summary>
        /// Sends EntityId but not PlantId, whereas the machine lookup below adds both through
        /// Entity.
        /// </summary>
        public Task<DataTable> FetchMachineOperatorByProcessAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchMachineOperatorByProcess", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); });

        public Task<DataTable> FetchMachineRecordByProcessAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchMachineRecordByProcess", p => { p.AddWithValue("@ProcessId", obj.ProcessId); Entity(p, obj); });

        public Task<DataTable> FetchCastCodeAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchCastCode", p => p.AddWithValue("@DieId", obj.DieId));

        /// <summary>
        /// Process names are listed per entity, with no plant value sent.
        /// </summary>
        public Task<DataTable> ShowAllProcessNameAsync(RejectionEntryContext obj) => GetDataTableAsync("ShowAllProcessName", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>1 when the casting is made on a die, 0 when on a pattern.</summary>
        public Task<int> IsPatternOrDie(RejectionEntryContext obj) => GetIntAsync("IsPatternOrDie", p => p.AddWithValue("@CastingId", obj.CastingId));

        /// <summary>Stores the rejection and takes the quantity out of the stage's stock; returns the rows stored.</summary>
        public Task<int> InsertRejectionAsync(RejectionEntryContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertRejection", p =>
            {
                // InsertRejectionAsync does not call CheckStageAsync, so a caller that wants the
                // stock check runs it first with the same CastingId, HeatNo, Stage, Quantity and
                // EntityId. The insert then sends sixteen values, entity and plant first.
                Entity(p, obj);
                p.AddWithValue("@BatchId", obj.BatchId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@DieId", obj.DieId);
                p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@MachineId", obj.MachineId); p.AddWithValue("@OperatorId", obj.OperatorId);
                p.AddWithValue("@ReasonId", obj.ReasonId); p.AddWithValue("@Quantity", obj.Quantity); p.AddWithValue("@RejectionDate", obj.RejectionDate);
                p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@Stage", obj.Stage); p.AddWithValue("@Status", obj.Status); p.AddWithValue("@Remark", obj.Remark);
                p.AddWithValue("@UserId", obj.UserId);
            }));

        /// <summary>
        /// Only BatchId is sent, with no entity scope.
        /// </summary>
        public Task<DataTable> FetchCastCodeListOfBatchAsync(RejectionEntryContext obj) => GetDataTableAsync("FetchCastCodeListOfBatch", p => p.AddWithValue("@BatchId", obj.BatchId));

        /// <summary>1 when the stage holds the quantity to reject, else 0.</summary>
        public Task<int> CheckStageAsync(RejectionEntryContext obj) =>
            GetIntAsync("CheckStage", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@Stage", obj.Stage); p.AddWithValue("@Quantity", obj.Quantity); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>Flags the rejection deleted and puts its quantity back in the stage's stock.</summary>
        public Task<int> DeleteRejectionAsync(RejectionEntryContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteRejection", p => { p.AddWithValue("@RejectionId", obj.RejectionId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>Counts the on-hold rejections of the casting and heat booked by in-house processes.</summary>
        public Task<int> CheckOnHoldRejctionFromInhouse(RejectionEntryContext obj) =>
            GetIntAsync("CheckOnHoldRejctionFromInhouse", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@EntityId", obj.EntityId); });

        /// <summary>
        /// Adds the EntityId and PlantId pair used by the rejection list, the machine lookup and
        /// the insert.
        /// </summary>
        private static void Entity(MySqlParameterCollection p, RejectionEntryContext obj) { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); }

        /// <summary>
        /// Adds the SearchText and EntityId pair for the three typed-search lookups.
        /// </summary>
        private static void Search(MySqlParameterCollection p, RejectionEntryContext obj) { p.AddWithValue("@SearchText", obj.SearchText); p.AddWithValue("@EntityId", obj.EntityId); }
    }
}
