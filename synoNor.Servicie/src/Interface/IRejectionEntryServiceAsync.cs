/*
 * Declares asynchronous rejection entry operations that all take one RejectionEntryContext.
 * Lookups return dynamic rows, while the pattern-or-die check, stage check, on-hold check, insert
 * and delete return int. The contract imposes no order between lookups, checks and writes, so
 * sequencing them is up to the caller.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;


namespace synoNor.Servicie.Interface
{
    public interface IRejectionEntryServiceAsync
    {
        Task<IEnumerable<dynamic>> FetchRejectionAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchDieAllDetailsByIdAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchCastingRecordAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchCastingNameRejectionAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchDieDetailAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchCastingCodeRejectionAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchMachineOperatorByProcessAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchMachineRecordByProcessAsync(RejectionEntryContext context);
        Task<IEnumerable<dynamic>> FetchCastCodeAsync(RejectionEntryContext context);

        Task<IEnumerable<dynamic>> ShowAllProcessNameAsync(RejectionEntryContext context);

        /// <summary>
        /// Unlike most members here, this name lacks the Async suffix, as does
        /// CheckOnHoldRejctionFromInhouse, though both still return a Task.
        /// </summary>
        Task<int> IsPatternOrDie(RejectionEntryContext context);

        /// <summary>
        /// Returns an int rather than rows; because every member takes the same context type, one
        /// populated context can be reused for the checks before this call.
        /// </summary>
        Task<int> InsertRejectionAsync(RejectionEntryContext context);

        Task<IEnumerable<dynamic>> FetchCastCodeListOfBatchAsync(RejectionEntryContext context);
        Task<int> CheckStageAsync(RejectionEntryContext context);

        Task<int> DeleteRejectionAsync(RejectionEntryContext context);
        Task<int> CheckOnHoldRejctionFromInhouse(RejectionEntryContext context);
    }
}
