/*
 * Declares async invoice series maintenance: list and id-wise reads, insert, delete and several
 * existence or name checks, nearly all driven by one SeriesMasterRequestContext.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISeriesMasterServiceAsync
    {
        Task<IEnumerable<object>> FetchInvoiceSeriesAllDetailsAsync(SeriesMasterRequestContext obj);
        Task<IEnumerable<object>> FetchInvoiceSeriesIdWiseDetailsAsync(SeriesMasterRequestContext obj);
        Task<int> InsertInvoiceSeriesAsync(SeriesMasterRequestContext obj);
        Task<int> DeleteInvoiceSeriesAsync(SeriesMasterRequestContext obj);
        /// <summary>
        /// Takes a bare int id rather than the request object.
        /// </summary>
        Task<int> CheckDomesticSeriesExistsAsync(int seriesId);
        Task<IEnumerable<object>> CheckIsPlantMappedANdAlreadyUsed(SeriesMasterRequestContext obj);
        Task<int> CheckSeriesNameAsync(SeriesMasterRequestContext obj);

        /// <summary>
        /// Answers as a bool, unlike the other checks, which return an int or rows.
        /// </summary>
        Task<bool> IsAutoGRNExistsAsync(SeriesMasterRequestContext obj);
    }
}
