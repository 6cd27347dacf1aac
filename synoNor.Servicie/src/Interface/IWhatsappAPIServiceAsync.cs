/*
 * Declares an asynchronous contract in which eight report operations share one request type and
 * return raw HTTP responses, beside two lookups that return untyped row sequences, one keyed by an
 * integer user id.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using synoNor.Common.Models.Request;



namespace synoNor.Servicie.Interface
{
    public interface IWhatsappAPIServiceAsync
    {
        Task<HttpResponseMessage> YesterdaysProduction(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> TodaysDispatch(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> WeeklyRejection(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> SalesPerfomance(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> PendingOrder(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> PendingInwardSupplier(GetWhatsappAPIRequest obj);
        Task<HttpResponseMessage> PendingInward(GetWhatsappAPIRequest obj);


        /// <summary>
        /// Rows are dynamic, so callers read members by name at run time, and a misspelled member
        /// fails only then.
        /// </summary>
        Task<IEnumerable<dynamic>> GetContactDetailsUserForMessage(int UserId);



        Task<IEnumerable<dynamic>> GetWhatsappLogDetails(GetWhatsappAPIRequest obj);

        Task<HttpResponseMessage> PendingJobWorkStatus(GetWhatsappAPIRequest obj);
    }
}
