/*
 * Declares asynchronous die production operations. Most take a DieProductionRequestContext.
 * ProductionAddUpdate, InsertProductionEntry and UpdateProductionEntry take a
 * PouringRequestContext, and GetNewEntryNo and FetchPouringRecord take plain ids.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDieProductionServiceAsync
    {
        Task<IEnumerable<object>> GetCastingCavityDetailsfromDieID(DieProductionRequestContext obj);
        Task<IEnumerable<object>> EditProduction(DieProductionRequestContext obj);
        Task<int> SaveProduction(DieProductionRequestContext obj);
        Task<IEnumerable<object>> ProductionAddUpdate(PouringRequestContext obj);
        /// <summary>
        /// This is the only member returning a single string.
        /// </summary>
        Task<string> FetchBatchNoAsync(DieProductionRequestContext obj);
        Task<int> CheckStockByCastingId(DieProductionRequestContext obj);
        Task<IEnumerable<object>> FetchDiecodeFromMachineIdAsync(DieProductionRequestContext obj);
        Task<IEnumerable<object>> ProductionEditData(DieProductionRequestContext obj);

        Task<IEnumerable<object>> FetchCoreDetailAsync(DieProductionRequestContext obj);
        Task<IEnumerable<object>> HeatCodeHistory(DieProductionRequestContext obj);
        Task<int> CheckStockEditProductionAsync(DieProductionRequestContext obj);

        Task<IEnumerable<object>> FetchCoreByCastingID(DieProductionRequestContext obj);
        /// <summary>
        /// p_EditId defaults to 0, so callers may leave it out. financialMonth is passed as an int
        /// alongside the long entityId.
        /// </summary>
        Task<IEnumerable<object>> GetNewEntryNo(long entityId, int financialMonth, int p_EditId = 0);
        Task<IEnumerable<object>> FetchPouringRecord(long batchId);
        Task<int> InsertProductionEntry(PouringRequestContext obj);
        Task<int> UpdateProductionEntry(PouringRequestContext obj);

    }
}
