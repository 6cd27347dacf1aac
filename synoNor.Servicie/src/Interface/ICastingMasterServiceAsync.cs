/*
 * Declares the asynchronous casting-master service, where nearly every member takes a
 * CastingMasterRequestContext and returns untyped rows, a bool check or an int result. Only
 * GetLedgerMasterAsync takes nothing, only CheckCastingPartFurtherUsed takes raw Guids, and only
 * GetProcessAndRouteCardAsync returns named DataTables instead of an object sequence.
 */
using DAL.Models.Request;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICastingMasterServiceAsync
    {
        Task<IEnumerable<object>> FetchMetalNameFromMetalTypeAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> FetchComponentAsync(CastingMasterRequestContext obj);
        /// <summary>
        /// These are two separate bool checks over the same request type, one of them named for
        /// update, so a caller has to choose which one to await.
        /// </summary>
        Task<bool> IsValidCastingCodeAsync(CastingMasterRequestContext obj);
        Task<bool> IsValidCastingCodeForUpdate(CastingMasterRequestContext obj);
        Task<int> InsertCastingMasterAsync(CastingMasterRequestContext obj);
        Task<int> UpdateCastingMasterAsync(CastingMasterRequestContext obj);
        Task<int> UpdateGrossWeightAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> FetchComponentCodeAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> FetchComponentDetailsAsync(CastingMasterRequestContext obj);
        /// <summary>
        /// Insert, update and delete of component details each take the whole request context and
        /// return an int, so the context must carry whatever fields the chosen operation reads.
        /// </summary>
        Task<int> InsertComponentDetailsAsync(CastingMasterRequestContext obj);
        Task<int> UpdateComponentDetailsAsync(CastingMasterRequestContext obj);
        Task<int> DeleteComponentDetailsAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetLedgerMasterAsync();
        /// <summary>
        /// Takes two Guid identifiers directly, part first and then casting. Swapping them still
        /// compiles, because both are Guid.
        /// </summary>
        Task<int> CheckCastingPartFurtherUsed(Guid partId, Guid castingId);
        Task<IEnumerable<object>> GetCastingDetailsAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetCastingMetalGradesAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetProcessAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetSpecificationAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetPartDetailAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetFetchImageFilesAsync(CastingMasterRequestContext obj);
        /// <summary>
        /// Results are keyed by string name, each one a System.Data.DataTable, so callers look
        /// tables up by key instead of enumerating one sequence. Reading a missing key through the
        /// Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        Task<Dictionary<string, DataTable>> GetProcessAndRouteCardAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetDrawingNoAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> GetCustomerPatternMappingAsync(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> Fetch_Code_Name_With_Filters(CastingMasterRequestContext obj);
        Task<IEnumerable<object>> Fetch_Customer_Name_With_Filters(CastingMasterRequestContext obj);
    }
}
