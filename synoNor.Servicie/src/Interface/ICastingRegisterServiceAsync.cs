/*
 * Declares an asynchronous casting-register service in which every member takes a
 * CastingRegisterRequestContext. The search and access-detail members come in parallel variants:
 * suffixed _ALL/_All, suffixed Sand, or unsuffixed. Each search variant is paired with an
 * int-returning total member, and the last two members also return an int.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICastingRegisterServiceAsync
    {
        /// <summary>
        /// In each of these three pairs, the row member sits next to a total member with the
        /// matching suffix. Passing the same request object to both halves keeps the rows and the
        /// int on one set of filters.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> SearchingCastingRegister_ALL(CastingRegisterRequestContext obj);
        Task<int> GetTotalCastingRecords_ALL(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetSearchingCastingRegister(CastingRegisterRequestContext obj);
        Task<int> GetTotalCastingRecords(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> SearchingCastingRegisterSand(CastingRegisterRequestContext obj);
        Task<int> GetTotalCastingRecordsSand(CastingRegisterRequestContext obj);
        /// <summary>
        /// These three access-detail variants carry suffixes that match the search pairs above. All
        /// of them return IEnumerable&lt;object&gt;, so the type does not enforce a row shape for
        /// any variant.
        /// </summary>
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingAccessDetailsFromCastingMaster_All(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingAccessDetailsFromCastingMaster(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingAccessDetailsFromCastingMasterSand(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> SelectCastingMetalDetailsByCastingID(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingDetailExcel(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetImage(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetPartsDetailsForReports(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingDetailWithCore(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingRemark(CastingRegisterRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> Fetch_CastingCode_From_PatternID(CastingRegisterRequestContext obj);
        /// <summary>
        /// Both take the full request context and return an int. Their signatures match, so only
        /// the member name distinguishes them.
        /// </summary>
        Task<int> Delete_From_CastingMaster(CastingRegisterRequestContext obj);
        Task<int> UnBlock_From_CastingMaster(CastingRegisterRequestContext obj);
    }
}
