/*
 * Asynchronous contract for molding entry work. It covers lookups of mold boxes, patterns, sand,
 * cores, stock and plans, followed by inserts, updates, consumption, batch assignment and checks.
 * Every member takes one MoldingEntryContext, so a single request object carries the fields for
 * the whole entry across calls. Most members return untyped rows as IEnumerable<object>.
 * GetEntryNo returns a string, CalculateBunchWeightAsync returns a double, and the three insert or
 * update methods return an int.
 */
using DAL.Models.Request;
using DAL.Models;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMoldingEntryServiceAsync
    {
        /// <summary>
        /// From here to FetchMoldboxByMatchplateAsync each member returns row sets built from the
        /// context. Several come in pattern and match plate pairs, such as
        /// FetchMoldlineByPatternAsync with FetchMoldlineByMatchplateAsync, and these pairs have
        /// identical signatures, so only the method name selects the lookup.
        /// </summary>
        Task<IEnumerable<object>> FetchMoldboxNameAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldingEntryDetailsByDateAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldingEntryDetailsAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldTypeAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchEditTimeReasonMasterForMoldingAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPatternCastingDetailForMoldingAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldingHeatCodeHistoryEditAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchCustomerOrderDetailsForMoldingAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldingImageAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchCastingNameAllDistinctAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchCastingNameFromMoldPlanAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchWeightDensityAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPatternsCastingAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPatternBOQDetailAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPatternsQtyAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchCoreNoOfCorePerCastingByPatternIdAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldingEntryTransAsync(MoldingEntryContext context);   
        Task<IEnumerable<object>> FetchMoldboxVolumeAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMatchPlateCodeByPatternAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPatternCodeQtyAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldlineByPatternAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldboxByPatternAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldBoxDetailsAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchSandWeightByPatternAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchAvailableStockAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchSandtypeByPatternAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchSandDensityAndConsumptionAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldlineByMatchplateAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldboxByMatchplateAsync(MoldingEntryContext context);
        
        /// <summary>
        /// This group of four takes the same context and returns rows for planning records, mold
        /// plan details and on-floor stock.
        /// </summary>
        Task<IEnumerable<object>> FetchPlanningRecordMoldProductionAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchPlanningRecordFromMoldPlanAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchOnFloorStockAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FetchMoldPlanDetailsByMolderAndShiftAndPlantDateAsync(MoldingEntryContext context);
        
        /// <summary>
        /// Lacks the Async suffix but still returns a Task that must be awaited.
        /// </summary>
        Task<IEnumerable<object>> GetMoldingRejection(MoldingEntryContext context);
        /// <summary>
        /// Returns one string rather than rows, so the caller receives the value itself, not a list
        /// to search.
        /// </summary>
        Task<string> GetEntryNo(MoldingEntryContext context);
        Task<IEnumerable<object>> GetMoldPlanPatternAsync(MoldingEntryContext context);

        /// <summary>
        /// This member, the update below and InsertMoldingEntry return an int, while
        /// AddUpdateMolding and AddUpdateAssembly return row sets. Callers must read each write by
        /// its own return type.
        /// </summary>
        Task<int> InsertMoldingEntryMasterAsync(MoldingEntryContext context);
        Task<int> UpdateMoldingEntryMasterAsync(MoldingEntryContext context);
        /// <summary>
        /// The parameter is named obj from here on but has the same MoldingEntryContext type as
        /// above.
        /// </summary>
        Task<IEnumerable<object>> ManageCoreConsumption(MoldingEntryContext obj);
        Task<IEnumerable<object>> checkStockStatusofPatternBOQ(MoldingEntryContext obj);
        Task<IEnumerable<object>> CalculateSandweight(MoldingEntryContext obj);
        Task<IEnumerable<object>> AddUpdateMolding(MoldingEntryContext obj);
        Task<IEnumerable<object>> AddUpdateAssembly(MoldingEntryContext obj);
        Task<int> InsertMoldingEntry(MoldingEntryContext obj);
        Task<IEnumerable<object>> GetBlockPattern(MoldingEntryContext obj);
        Task<IEnumerable<object>> MoldingMaterialConsumptionAsync(MoldingEntryContext obj);
        Task<IEnumerable<object>> AssignBatchQtyAsync(MoldingEntryContext obj);
        /// <summary>
        /// The only member that returns a double, a single numeric result instead of rows.
        /// </summary>
        Task<double> CalculateBunchWeightAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> CheckForCasting_PlanAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> Reset_Reason_MasterAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> FillUpPlanningRecordAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> CheckDiffAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> GetCastingWiseOrderTableAsync(MoldingEntryContext context);
        Task<IEnumerable<object>> GetAddedCastingsDataAsync(MoldingEntryContext context);
        /// <summary>
        /// The last of the row-returning checks, and like the others it reads from the same shared
        /// context.
        /// </summary>
        Task<IEnumerable<object>> FetchMaxAndDuplicateHeatCodeAsync(MoldingEntryContext context);
    }
}
