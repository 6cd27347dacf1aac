/*
 * Reads and writes the molding rejection register through named procedures, each result wrapped in
 * an already completed Task. The list, count and download calls share Filters, so a paged list and
 * its total count send the same seven filters and differ only in @PageNumber and @PageSize.
 * Single-record lookups, the assembly insert and the cavity delete build their own parameters
 * instead.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MoldingRejectionRegisterDataProvider
    {
        public Task<DataTable> GetCastingName(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetCastingName", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetCastingCode(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetCastingCode", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// Narrows patterns by CastingId in addition to the entity.
        /// </summary>
        public Task<DataTable> GetPatternCode(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetPatternCode", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@CastingId", obj.CastingId); }));

        /// <summary>
        /// Sends no parameters at all, so its result does not vary with entity or plant.
        /// </summary>
        public Task<DataTable> GetSandType() => Task.FromResult(GetDataTable("MoldingRejectionGetSandType"));

        /// <summary>
        /// Paged list; GetTotalRecords sends the same filters without paging, so the two pair up
        /// for page counts.
        /// </summary>
        public Task<DataTable> GetMoldingRejectionDetails(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetDetails", p => Filters(p, obj, true)));

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0 and throws InvalidCastException on DBNull.
        /// </summary>
        public Task<int> GetTotalRecords(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MoldingRejectionTotalRecords", p => Filters(p, obj, false))));

        /// <summary>
        /// Looked up by entry id and heat code together, the same pair GetAssemblyDetailforPopup
        /// sends.
        /// </summary>
        public Task<DataTable> GetHeatCodeRejectionDetails(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetHeatCodeDetails", p => { p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId); p.AddWithValue("@HeatCode", obj.HeatCode); }));

        public Task<DataTable> GetAssemblyDetail(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetAssemblyDetail", p => Filters(p, obj, true)));

        public Task<DataTable> GetAssemblyDetailforPopup(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetAssemblyDetailForPopup", p => { p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId); p.AddWithValue("@HeatCode", obj.HeatCode); }));

        /// <summary>
        /// Returns whatever ExecuteNonQuery reports, passed through unchanged.
        /// </summary>
        public Task<int> InsertAssemblyDetail(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("MoldingRejectionInsertAssemblyDetail", p =>
            {
                p.AddWithValue("@MoldingEntryId", obj.MoldingEntryId);
                p.AddWithValue("@HeatCode", obj.HeatCode);
                p.AddWithValue("@Cavity", obj.Cavity);
                p.AddWithValue("@AssembledQty", obj.AssembledQty);
                p.AddWithValue("@RejectedQty", obj.RejectedQty);
                p.AddWithValue("@ReasonId", obj.ReasonId);
                p.AddWithValue("@Remarks", obj.Remarks);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@UserId", obj.UserId);
            }));

        public Task<DataTable> GetCavityDetails(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetCavityDetails", p => Filters(p, obj, true)));

        /// <summary>
        /// Unpaged count over the same seven filters GetCavityDetails sends.
        /// </summary>
        public Task<int> GetTotalCavityDetails(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("MoldingRejectionTotalCavityDetails", p => Filters(p, obj, false))));

        /// <summary>
        /// Deletes by AssemblyId with UserId sent alongside; no date, plant or other filter is
        /// passed.
        /// </summary>
        public Task<int> DeleteCavityDetails(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("MoldingRejectionDeleteCavityDetails", p => { p.AddWithValue("@AssemblyId", obj.AssemblyId); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// Sends no paging parameters, unlike GetCavityDetails, while keeping the same seven
        /// filters.
        /// </summary>
        public Task<DataTable> GetCavityDetailsDownLoad(MoldingRegisterRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("MoldingRejectionGetCavityDetailsDownload", p => Filters(p, obj, false)));

        private static void Filters(MySqlParameterCollection p, MoldingRegisterRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@PatternId", obj.PatternId);
            p.AddWithValue("@SandTypeId", obj.SandTypeId);
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}
