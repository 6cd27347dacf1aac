/*
 * Asynchronous contract for metal master data, grades, equations, and chemical, mechanical and
 * microstructure elements. Nearly every member takes a MetalMasterRequestContext, so one request
 * object carries the fields each call reads. Reads return untyped rows as IEnumerable<object>.
 * Inserts, updates, deletes and CheckElementInUseAsync return an int, and DeleteDetailAsync
 * returns a bool.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMetalMasterServiceAsync
    {
        Task<IEnumerable<object>> FetchMetalnameDuplicateCheckAsync(MetalMasterRequestContext obj);

        /// <summary>
        /// Takes no context, unlike most of its neighbours, so request fields cannot narrow its
        /// rows.
        /// </summary>
        Task<IEnumerable<object>> FetchDetailsAsync();

        Task<IEnumerable<object>> SelectDistinctMetalInvoiceGroupAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMicrostrucutreGradePropertyAsync(MetalMasterRequestContext obj);

        Task<int> InsertMetalMasterAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> GetGradePropertyAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> GetMechGradePropertyAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMetalMaterialMappingAsync(MetalMasterRequestContext obj);

        Task<int> DeleteFromMetalMasterAsync(MetalMasterRequestContext obj);

        Task<int> UnBlockFromMetalMasterAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMetalMasterLastDensityAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchProductionGradeAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchHTCycleDetailAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMechElementDetailsAsync();

        Task<IEnumerable<object>> FetchEquivalentEquationAsync(MetalMasterRequestContext obj);

        Task<int> DeleteEquationAsync(MetalMasterRequestContext obj);

        Task<int> InsertEquationAsync(MetalMasterRequestContext obj);

        Task<int> UpdateEquivalentAsync(MetalMasterRequestContext obj);

        Task<int> InsertMechElemetMasterAsync(MetalMasterRequestContext obj);

        /// <summary>
        /// Returns an int, whereas CheckNameAlreadyExistsAsync and CheckHTIsMappedWtMetalAsync
        /// return row sets, so a caller must read each check by its own return type.
        /// </summary>
        Task<int> CheckElementInUseAsync(MetalMasterRequestContext obj);

        Task<int> DeleteElemetMasterAsync(MetalMasterRequestContext obj);

        Task<int> UpdateMechElementSeqAsync(MetalMasterRequestContext obj);

        Task<int> InsertElemetMasterAsync(MetalMasterRequestContext obj);

        Task<int> UpdateChemicalElementSeqAsync(MetalMasterRequestContext obj);

        Task<int> UpdateMicrostructureElemetMasterAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> FetchMicroStructureElementDetailsAsync();

        Task<IEnumerable<object>> CheckNameAlreadyExistsAsync(MetalMasterRequestContext obj);

        Task<int> SaveDetailsAsync(MetalMasterRequestContext obj);

        Task<int> UpdateDetailsAsync(MetalMasterRequestContext obj);

        Task<IEnumerable<object>> CheckHTIsMappedWtMetalAsync(MetalMasterRequestContext obj);

        /// <summary>
        /// The only member that returns a bool, so its result cannot be handled like the int
        /// results of the other deletes.
        /// </summary>
        Task<bool> DeleteDetailAsync(MetalMasterRequestContext obj);

        /// <summary>
        /// Has no Async suffix and takes no argument, yet still returns a Task that must be awaited
        /// like the rest.
        /// </summary>
        Task<IEnumerable<object>> GetElementDetails();
        /// <summary>
        /// The only member that takes an EquationValidation instead of a MetalMasterRequestContext.
        /// </summary>
        Task<IEnumerable<object>> ManageEquationValidationAsync(EquationValidation obj);
    }
}
