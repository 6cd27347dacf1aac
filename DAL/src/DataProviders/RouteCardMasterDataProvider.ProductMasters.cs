/*
 * Manages route card processes through DataProviderBase, every call completing synchronously
 * inside Task.FromResult. Insert and update share SaveProcess, which sends the same eight fields
 * and differs only in the routine named. Delete is read through GetDataTable rather than
 * ExecuteNonQuery, so rows come back to the caller instead of a count.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class RouteCardMasterDataProvider
    {
        /// <summary>
        /// Sends no parameters, so unlike FetchProcessAsync this list is fetched without an entity.
        /// </summary>
        public Task<DataTable> FetchProcessForRouteAsync() => Task.FromResult(GetDataTable("FetchProcessForRoute"));

        public Task<int> InsertRouteMasterAsync(RouteCardMasterRequestContext obj) => SaveProcess("InsertRouteMaster", obj);

        public Task<int> UpdateRouteMasterAsync(RouteCardMasterRequestContext obj) => SaveProcess("UpdateRouteMaster", obj);

        public Task<DataTable> FetchProcessAsync(RouteCardMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchRouteProcess", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>Flags the process deleted unless a route card uses it; answers the route cards that hold it.</summary>
        public Task<DataTable> DeleteProcessAsync(RouteCardMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("DeleteRouteProcess", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@UserId", obj.UserId); }));

        public Task<DataTable> FetchProcessUsingIdAsync(RouteCardMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchProcessUsingId", p => p.AddWithValue("@ProcessId", obj.ProcessId)));

        public Task<DataTable> FetchTitleAsync(RouteCardMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchRouteTitle", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>How many other processes are already the default.</summary>
        public Task<int> ChkDefaultValueAsync(RouteCardMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("ChkDefaultValue", p => { p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@EntityId", obj.EntityId); })));

        /// <summary>
        /// Also sends no parameters, so the default process is not looked up per entity.
        /// </summary>
        public Task<DataTable> FetchDefaultProcessAsync() => Task.FromResult(GetDataTable("FetchDefaultProcess"));

        /// <summary>
        /// procedureName is InsertRouteMaster or UpdateRouteMaster; the eight values from ProcessId
        /// to UserId are the same for both, so a field added here reaches both routines.
        /// </summary>
        private Task<int> SaveProcess(string procedureName, RouteCardMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery(procedureName, p =>
            {
                p.AddWithValue("@ProcessId", obj.ProcessId); p.AddWithValue("@ProcessName", obj.ProcessName); p.AddWithValue("@Title", obj.Title);
                p.AddWithValue("@Sequence", obj.Sequence); p.AddWithValue("@IsDefault", obj.IsDefault); p.AddWithValue("@IsInspection", obj.IsInspection);
                p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId);
            }));
    }
}
