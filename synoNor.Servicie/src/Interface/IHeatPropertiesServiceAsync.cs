/*
 * Heat-properties contract of fifteen members, all taking a HeatPropertiesRequestContext. Thirteen
 * return untyped rows, UpdateProductionDetailsByBatchID returns an int, and
 * FetchChemicalAnalysisFormatted returns one object rather than a sequence. No member receives
 * anything beyond the request context, so every filter or value a call needs must travel inside
 * that object.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IHeatPropertiesServiceAsync
    {
        Task<IEnumerable<object>> FetchProductionDetailsByBatchID(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> GetHeatCodeHeatPropertiesEntryRegister(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchCastingCodeBatchNo(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchAvgHeatTime(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchGradeFromBatchID(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchChargeEquationWithEquation(HeatPropertiesRequestContext obj);
        Task<int> UpdateProductionDetailsByBatchID(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchMicroStructureElementDetails(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchHeatRecord(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> GetMinMaxpropertyOfMicrostructure(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchSpectroMechanicalDetails(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchSpectroDetails(HeatPropertiesRequestContext obj);
        /// <summary>
        /// The Formatted variants share their plain counterparts' signatures, so the two differ
        /// only in what the implementation returns.
        /// </summary>
        Task<IEnumerable<object>> FetchSpectroDetailsFormatted(HeatPropertiesRequestContext obj);
        Task<IEnumerable<object>> FetchSpectroMechanicalDetailsFormatted(HeatPropertiesRequestContext obj);
        /// <summary>
        /// Returns a single object, not a sequence, so callers receive one value instead of
        /// enumerating rows.
        /// </summary>
        Task<object> FetchChemicalAnalysisFormatted(HeatPropertiesRequestContext obj);
    }
}
