/*
 * Lookups about inspection processes: the inspection sequence, whether a process is used or is an
 * inspection, and whether a sequence number clashes with a block process. Scalar checks pass
 * through Convert.ToInt32, so a null result reads as 0.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class ProcessDataProvider
    {
        /// <summary>
        /// Uses the overload with no parameter callback, since the procedure takes no keys.
        /// </summary>
        public DataTable GetInspectionSeq() => GetDataTable("GetInspectionSeq");

        public int CheckInspProcessIsUsed(Guid processId) =>
            Convert.ToInt32(ExecuteScalar("CheckInspProcessIsUsed", p => p.AddWithValue("@ProcessId", processId)));

        public DataTable CheckProcessIsInspection(Guid processId) =>
            GetDataTable("CheckProcessIsInspection", p => p.AddWithValue("@ProcessId", processId));

        public int CheckSeqAlreadyExistSameAsBlockProcess(Guid processId, int seq) =>
            Convert.ToInt32(ExecuteScalar("CheckSeqAlreadyExistSameAsBlockProcess", p => { p.AddWithValue("@ProcessId", processId); p.AddWithValue("@SequenceNo", seq); }));
    }
}
