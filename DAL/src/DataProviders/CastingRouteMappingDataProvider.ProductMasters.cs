/*
 * Reads and edits the route card of a casting, a list of processes that each carry a Sequence
 * value when inserted. It can fetch the processes, read the stock held at one process, and add or
 * remove a process step. Insert and delete return the text the procedure yields rather than a row
 * count, so callers show or test that message instead of a number.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class CastingRouteMappingDataProvider
    {
        public Task<DataTable> Fetch_CastingProcess(CastingRouteMappingRequestContext obj) =>
            Task.FromResult(GetDataTable("Fetch_CastingProcess", p => p.AddWithValue("@CastingId", obj.CastingId)));

        /// <summary>
        /// Returns the stock count for one casting at one process in one plant; a null scalar
        /// becomes 0.
        /// </summary>
        public Task<int> Fetch_Casting_Stock_WithProcess(CastingRouteMappingRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("Fetch_Casting_Stock_WithProcess", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@PlantId", obj.PlantId); })));

        /// <summary>Answers the procedure's message: saved, or why not.</summary>
        public Task<string> InsertRouteCard(CastingRouteMappingRequestContext obj) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("InsertRouteCard", p =>
            {
                p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@Sequence", obj.Sequence);
                p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId); p.AddWithValue("@UserId", obj.UserId);
            })));

        /// <summary>
        /// Sends only CastingId and ProcessId; no Sequence, plant or user value is passed.
        /// </summary>
        public Task<string> DeleteRouteCard(CastingRouteMappingRequestContext obj) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("DeleteRouteCard", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@ProcessId", obj.ProcessId); })));

        public Task<DataTable> FetchCastingDetailsForRouteCardMapping(CastingRouteMappingRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchCastingDetailsForRouteCardMapping", p => p.AddWithValue("@EntityId", obj.EntityId)));
    }
}
