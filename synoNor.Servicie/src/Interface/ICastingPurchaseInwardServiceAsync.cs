/*
 * Declares an asynchronous casting purchase-inward service in which every member takes a
 * CastingPurchaseInwadRequestContext. Six members return untyped rows and three return ints.
 */
using DAL.Models.Request;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICastingPurchaseInwardServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<object>> GetSeries(CastingPurchaseInwadRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> SearchingAllDataforCastingPurchase(CastingPurchaseInwadRequestContext obj);
        /// <summary>
        /// Takes the same request type as SearchingAllDataforCastingPurchase, letting one filter
        /// object drive both the row query and this int.
        /// </summary>
        Task<int> GetTotalRecordsforCastingPurchase(CastingPurchaseInwadRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> DownloadCastingPurchaseInward(CastingPurchaseInwadRequestContext obj);
        /// <summary>
        /// These two checks return int rather than bool, so callers have to interpret the numeric
        /// value themselves instead of relying on true or false.
        /// </summary>
        Task<int> CheckForSeriesSalesReturorNot(CastingPurchaseInwadRequestContext obj);
        Task<int> CheckForChallanNoDoneReturnToCustomer(CastingPurchaseInwadRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> CheckPurchaseInvoiceForInward(CastingPurchaseInwadRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> FillCombo(CastingPurchaseInwadRequestContext obj);
        Task<System.Collections.Generic.IEnumerable<object>> GetCastingInwardHeatDetails(CastingPurchaseInwadRequestContext obj);
    }
}
