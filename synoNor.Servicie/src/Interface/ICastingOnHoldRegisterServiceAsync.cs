/*
 * Declares an asynchronous on-hold register service in which all eight members take a
 * CastingOnHoldRegisterRequestContext. Six of them return rows as IEnumerable<object> and two
 * return an int.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICastingOnHoldRegisterServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> GetRejectionData(CastingOnHoldRegisterRequestContext obj);
        /// <summary>
        /// Shares its request type with GetRejectionData, so one filter object can drive both the
        /// rows and this int.
        /// </summary>
        Task<int> GetTotalRecords(CastingOnHoldRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingName(CastingOnHoldRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingCode(CastingOnHoldRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetRejectionHeatNo(CastingOnHoldRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetHeatCode(CastingOnHoldRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetJobOutNumberDate(CastingOnHoldRegisterRequestContext obj);
        /// <summary>
        /// Returns an int, as GetTotalRecords does, so the two int results can be told apart only
        /// by which member produced them.
        /// </summary>
        Task<int> UpdateCastingRejFileUpload(CastingOnHoldRegisterRequestContext obj);
    }
}
