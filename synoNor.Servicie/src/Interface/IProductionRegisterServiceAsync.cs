/*
 * Declares the asynchronous production-register contract, in which every member takes one
 * ProductionRegisterRequestContext and returns a Task. Most members return rows typed as dynamic,
 * whose fields are bound at run time, while GetTotalProductionRecordsAsync and
 * DeleteProductionAsync return an int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using synoNor.Common.Models.Response;
using System.Web;
using Newtonsoft.Json.Linq;
using DAL.Models.Request;
using synoNor.Db;

namespace synoNor.Servicie.Interface
{
    public interface IProductionRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> GetDieCodeProductionAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetDieNameProductionAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetCastingCodeAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetBatchNoDataAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetProductionCastingDetailsAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetProductionDetailsAsync(ProductionRegisterRequestContext request);
        /// <summary>
        /// Takes the same request type as GetProductionDetailsAsync, so one filled request can be
        /// sent to both to get the rows and an int total.
        /// </summary>
        Task<int> GetTotalProductionRecordsAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetProductionDetailsDieExcelAsync(ProductionRegisterRequestContext request);
        Task<int> DeleteProductionAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetEditLogProductionEntryAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> GetProductionCavityDetailsAsync(ProductionRegisterRequestContext request);
        /// <summary>
        /// FetchDieCodeFromMetalAsync and FetchDieNameFromMetalAsync share the request type with
        /// GetDieCodeProductionAsync and GetDieNameProductionAsync. Which fields each of them reads
        /// is left to the implementation.
        /// </summary>
        Task<IEnumerable<dynamic>> FetchDieCodeFromMetalAsync(ProductionRegisterRequestContext request);
        Task<IEnumerable<dynamic>> FetchDieNameFromMetalAsync(ProductionRegisterRequestContext request);
    }
}
