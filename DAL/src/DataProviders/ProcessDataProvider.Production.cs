using System;
using System.Data;

namespace DAL
{
    public partial class ProcessDataProvider
    {
        /// <summary>Processes a process-perform entry can come from: every process when fetchAll, else those before the automatic ones.</summary>
        public DataTable GetPrevProcessProcessPerform(int fetchAll, bool autoProcess, int cycleId) =>
            GetDataTable("GetPrevProcessProcessPerform", p => { p.AddWithValue("@FetchAll", fetchAll); p.AddWithValue("@AutoProcess", autoProcess); p.AddWithValue("@CycleId", cycleId); });

        /// <summary>The casting's route-card processes that hold stock.</summary>
        public DataTable GetFromProcessNameOfAllFlag(Guid castingId, int metalId, int cycleId) =>
            GetDataTable("GetFromProcessNameOfAllFlag", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@CycleId", cycleId); });

        /// <summary>Sub-processes of the process.</summary>
        public DataTable GetSubProcess(Guid castingId, int metalId, Guid processId) =>
            GetDataTable("GetSubProcessOfProcess", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@ProcessId", processId); });
    }
}
