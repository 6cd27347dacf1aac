/*
 * Declares asynchronous core material consumption reads, each taking a
 * CoreMaterialConsumptionRequestContext. GetTotalRecords resolves to an int, while the other four
 * resolve to untyped rows whose shape callers must know.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICoreMaterialConsumptionRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetItemNameItemCode(CoreMaterialConsumptionRequestContext obj);

        Task<IEnumerable<object>> GethPatternCode(CoreMaterialConsumptionRequestContext obj);

        Task<IEnumerable<object>> GetCoreConsumptionData(CoreMaterialConsumptionRequestContext obj);

        Task<int> GetTotalRecords(CoreMaterialConsumptionRequestContext obj);

        Task<IEnumerable<object>> GetCoreConsumptionDownloadData(CoreMaterialConsumptionRequestContext obj);
    }
}
