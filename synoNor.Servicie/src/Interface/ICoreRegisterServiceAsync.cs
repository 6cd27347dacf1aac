/*
 * Declares asynchronous core register reads that each take a CoreRegisterRequestContext.
 * GetTotalCoreDetails gives an int count, and the other five give untyped rows.
 */
using DAL.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICoreRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetCoreDetails(CoreRegisterRequestContext obj);

        Task<int> GetTotalCoreDetails(CoreRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreDetailForDownload(CoreRegisterRequestContext obj);

        /// <summary>
        /// Returns untyped rows, not a byte array as GetCompanyImageByType does.
        /// </summary>
        Task<IEnumerable<object>> GetImage(CoreRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreBoxName(CoreRegisterRequestContext obj);

        Task<IEnumerable<object>> GetCoreName(CoreRegisterRequestContext obj);
    }
}
