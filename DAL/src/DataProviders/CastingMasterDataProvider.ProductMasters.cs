/*
 * Reads and writes casting master data: metal names, components, casting details, processes, route
 * cards, drawing numbers, customer pattern mappings, and code or name searches. Every method takes
 * the same CastingMasterRequestContext and reads only the members its command needs, so a caller
 * fills just those. Each runs its helper synchronously and returns the result in a completed task.
 * Casting insert and update share AddCasting, and component insert and update share AddComponent,
 * so each pair's field lists stay in step.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class CastingMasterDataProvider
    {
        public Task<DataTable> FetchMetalNameFromMetalTypeAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMetalNameFromMetalType", p => { p.AddWithValue("@MetalType", obj.MetalType); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchComponentAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchComponent", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// True only when the scalar converts to 0; a result of 1 or more gives false.
        /// Convert.ToInt32 turns a null scalar into 0, so no value at all also gives true. A DBNull
        /// value throws InvalidCastException.
        /// </summary>
        public Task<bool> IsValidCastingCodeAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsValidCastingCode", p => { p.AddWithValue("@CastingCode", obj.CastingCode); p.AddWithValue("@EntityId", obj.EntityId); })) == 0);

        /// <summary>
        /// Uses the same zero test as IsValidCastingCodeAsync, but also sends CastingId alongside
        /// the code and entity.
        /// </summary>
        public Task<bool> IsValidCastingCodeForUpdate(CastingMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("IsValidCastingCodeForUpdate", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingCode", obj.CastingCode); p.AddWithValue("@EntityId", obj.EntityId); })) == 0);

        public Task<int> InsertCastingMasterAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertCastingMaster", p => { AddCasting(p, obj); p.AddWithValue("@PlantId", obj.PlantId); }));

        public Task<int> UpdateCastingMasterAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateCastingMaster", p => AddCasting(p, obj)));

        /// <summary>
        /// Sends gross weight alone with CastingId and UserId, rather than resending every field
        /// through AddCasting.
        /// </summary>
        public Task<int> UpdateGrossWeightAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateGrossWeight", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@GrossWeight", obj.GrossWeight); p.AddWithValue("@UserId", obj.UserId); }));

        public Task<DataTable> FetchComponentCodeAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchComponentCode", p => { p.AddWithValue("@SearchText", obj.SearchText); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchComponentDetailsAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchComponentDetails", p => p.AddWithValue("@CastingId", obj.CastingId)));

        /// <summary>
        /// Insert and update send the same five component fields through AddComponent, ComponentId
        /// included.
        /// </summary>
        public Task<int> InsertComponentDetailsAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertComponentDetails", p => AddComponent(p, obj)));

        public Task<int> UpdateComponentDetailsAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateComponentDetails", p => AddComponent(p, obj)));

        /// <summary>
        /// Deletes by ComponentId alone; no casting or entity is sent.
        /// </summary>
        public Task<int> DeleteComponentDetailsAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteComponentDetails", p => p.AddWithValue("@ComponentId", obj.ComponentId)));

        public Task<DataTable> GetCastingDetailsAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingDetails", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// GetCastingMetalGradesAsync, GetProcessAsync and GetDrawingNoAsync take only EntityId, so
        /// none of them is narrowed to a casting.
        /// </summary>
        public Task<DataTable> GetCastingMetalGradesAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingMetalGrades", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetProcessAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingProcess", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetSpecificationAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingSpecification", p => p.AddWithValue("@CastingId", obj.CastingId)));

        public Task<DataTable> GetPartDetailAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetPartDetail", p => p.AddWithValue("@PartId", obj.PartId)));

        public Task<DataTable> GetFetchImageFilesAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetFetchImageFiles", p => p.AddWithValue("@CastingId", obj.CastingId)));

        /// <summary>Four result sets: processes, the casting's route card, sub-processes, process parameters.</summary>
        public Task<DataSet> GetProcessAndRouteCardAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetProcessAndRouteCard", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> GetDrawingNoAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCastingDrawingNo", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> GetCustomerPatternMappingAsync(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCustomerPatternMapping", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Sends search text, customer and entity. Fetch_Customer_Name_With_Filters below sends the
        /// same minus the customer.
        /// </summary>
        public Task<DataTable> Fetch_Code_Name_With_Filters(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("Fetch_Code_Name_With_Filters", p => { p.AddWithValue("@SearchText", obj.SearchText); p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> Fetch_Customer_Name_With_Filters(CastingMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("Fetch_Customer_Name_With_Filters", p => { p.AddWithValue("@SearchText", obj.SearchText); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Reads the context with no null check, so a null obj throws NullReferenceException when
        /// the parameter lambda runs. GrossWeight is bound here and also, on its own, by
        /// UpdateGrossWeightAsync.
        /// </summary>
        private static void AddCasting(MySqlParameterCollection p, CastingMasterRequestContext obj)
        {
            p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingCode", obj.CastingCode); p.AddWithValue("@CastingName", obj.CastingName);
            p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@CustomerId", obj.CustomerId); p.AddWithValue("@DrawingNo", obj.DrawingNo);
            p.AddWithValue("@GrossWeight", obj.GrossWeight); p.AddWithValue("@NetWeight", obj.NetWeight); p.AddWithValue("@Specification", obj.Specification);
            p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId);
        }

        /// <summary>
        /// ComponentId is sent on insert as well as update, so the insert command receives whatever
        /// value the context holds.
        /// </summary>
        private static void AddComponent(MySqlParameterCollection p, CastingMasterRequestContext obj)
        {
            p.AddWithValue("@ComponentId", obj.ComponentId); p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@PartId", obj.PartId);
            p.AddWithValue("@Quantity", obj.Quantity); p.AddWithValue("@UserId", obj.UserId);
        }
    }
}
