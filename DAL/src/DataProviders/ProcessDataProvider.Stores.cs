/*
 * Three machining and production report queries. Each sends its filters unchanged as named
 * parameters to the routine of the same name and returns the single result table.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class ProcessDataProvider
    {
        /// <summary>
        /// The only one of the three that also filters by machine. The casting is sent both as an
        /// id and as a name.
        /// </summary>
        public DataTable MachiningConsumableReport(Guid machineId, Guid castingId, string castingName, DateTime fromDate, DateTime toDate, string plantIdString, int entityId) =>
            GetDataTable("MachiningConsumableReport", p =>
            {
                p.AddWithValue("@MachineId", machineId);
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
                // The plant ids go as one string, exactly as the caller built it.
                p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@EntityId", entityId);
            });

        public DataTable MachiningTargetVSActual(Guid castingId, string castingName, DateTime fromDate, DateTime toDate, string plantIdString, int entityId) =>
            GetDataTable("MachiningTargetVSActual", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@EntityId", entityId);
            });

        /// <summary>
        /// Same filters as MachiningTargetVSActual plus a process id, sent to the production
        /// routine instead.
        /// </summary>
        public DataTable ProductionTargetVSActual(Guid castingId, string castingName, DateTime fromDate, DateTime toDate, string plantIdString, int entityId, Guid processId) =>
            GetDataTable("ProductionTargetVSActual", p =>
            {
                p.AddWithValue("@CastingId", castingId);
                p.AddWithValue("@CastingName", castingName);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@ProcessId", processId);
            });
    }
}
