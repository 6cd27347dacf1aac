/*
 * Declares the asynchronous service contract for melting heat work. Two insert operations return a
 * CommonResponse. The read and calculation calls mostly return untyped rows as
 * IEnumerable<object>, and two return typed MinMax and configuration rows. The alias above fixes
 * the insert parameter to the DAL.Models type, so a type with the same name in the imported Common
 * namespaces cannot make that reference ambiguous.
 */
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using MeltingHeatProperties = DAL.Models.MeltingHeatProperties;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMeltingHeatServiceAsync
    {
        Task<CommonResponse> MeltingHeatProperties_Insert(MeltingHeatProperties meltingHeatProperties);
        /// <summary>
        /// MeltingMasterEntries is the input both for this insert and for each lookup from
        /// GetMeltingStartTime onward, so one populated entries object can be passed to either kind
        /// of call.
        /// </summary>
        Task<CommonResponse> MeltingMasterTransactions_Insert(MeltingMasterEntries meltingMasterEntries);
        Task<IEnumerable<object>> GetMeltingLogSheet(GetMeltingLogSheet GetMeltingLogSheet);
        /// <summary>
        /// Takes the same GetMeltingLogSheet request as GetMeltingLogSheet, so a caller can reuse
        /// one request object for the log sheet and for these readings.
        /// </summary>
        Task<IEnumerable<object>> GetHeatPropertyReading(GetMeltingLogSheet GetMeltingLogSheet);
        Task<IEnumerable<SetMinMaxpropertyOfMicrostructure>> GetMinMaxpropertyOfMicrostructure(GetMinMaxpropertyOfMicrostructure getMinMaxpropertyOfMicrostructure);
        Task<IEnumerable<object>> GetSignatureDetails(GetSignatureDetails getSignatureDetails);
        /// <summary>
        /// Takes no argument, so the caller supplies no filter and gets back whatever rows the
        /// implementation returns.
        /// </summary>
        Task<IEnumerable<SetFetchAllConfigarationSettingsProdcutinMethod>> FetchAllConfigarationSettingsProdcutinMethod();

        Task<IEnumerable<object>> GetMeltingStartTime(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> GetFurnaceAvgMin(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> FetchConsumptionPlanWise(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> FetchConsumptionBatchPlanItemWise(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> GetFromPreviousEntry(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> GetDateWiseHeatDtl(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> MeltingSetCalculation(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> AssignBatchByPlan(MeltingMasterEntries getSignatureDetails);
        Task<IEnumerable<object>> GetPendingHeatDetails(MeltingMasterEntries obj);
        Task<IEnumerable<object>> GetBatchWiseCorrection(MeltingMasterEntries obj);
        Task<IEnumerable<object>> GetBatchWiseCorrectionDetails(MeltingMasterEntries obj);
    }
}
