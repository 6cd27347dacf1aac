/*
 * Exposes invoice series operations by forwarding each call to one injected series data provider.
 * Fetch and plant-mapping checks convert the returned DataTable into a list of dynamic row
 * objects. Insert, delete, domestic-series and series-name checks return the provider's int
 * unchanged, and the auto-GRN check returns its bool unchanged. Unlike the reason service, these
 * methods have no try/catch, so provider exceptions propagate directly.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class SeriesMasterServiceAsync : ServiceBase, ISeriesMasterServiceAsync
    {
        /// <summary>
        /// This field shares its name with the provider type, so unqualified calls below resolve to
        /// the field set in the constructor.
        /// </summary>
        private SeriesMasterDataProvider SeriesMasterDataProvider;

        public SeriesMasterServiceAsync(IMapper mapper, SeriesMasterDataProvider _SeriesMasterDataProvider) : base(mapper)
        {
            SeriesMasterDataProvider = _SeriesMasterDataProvider;
        }

        #region FetchInvoiceSeriesAllDetails
        public async Task<IEnumerable<object>> FetchInvoiceSeriesAllDetailsAsync(SeriesMasterRequestContext obj)
        {
            DataTable tblResponse = await SeriesMasterDataProvider.FetchInvoiceSeriesAllDetailsAsync(obj);
            // The rows are converted without inspection, so an empty table gives an empty list.
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(tblResponse);
            return await Task.FromResult(response);
        }

        #endregion

        #region FetchInvoiceSeriesIdWise
        public async Task<IEnumerable<object>> FetchInvoiceSeriesIdWiseDetailsAsync(SeriesMasterRequestContext obj)
        {
            DataTable tblResponse = await SeriesMasterDataProvider.FetchInvoiceSeriesIdWiseDetailsAsync(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(tblResponse);
            return await Task.FromResult(response);
        }
        #endregion

        #region InsertInvoiceSeries
        public async Task<int> InsertInvoiceSeriesAsync(SeriesMasterRequestContext obj)
        {
            // The int from the provider is passed through as is; interpreting it is left to the
            // caller.
            return await SeriesMasterDataProvider.InsertInvoiceSeriesAsync(obj);
        }
        #endregion

        #region DeleteInvoiceSeries
        public async Task<int> DeleteInvoiceSeriesAsync(SeriesMasterRequestContext obj)
        {
            return await SeriesMasterDataProvider.DeleteInvoiceSeriesAsync(obj);
        }
        #endregion

        #region SPCheckDomesticSeriesExists
        public async Task<int> CheckDomesticSeriesExistsAsync(int seriesId)
        {
            // Only a bare series id is sent here, not a request context, so the check cannot use
            // any other field.
            return await SeriesMasterDataProvider.CheckDomesticSeriesExistsAsync(seriesId);
        }
        #endregion

        #region CheckIsPlantMappedANdAlreadyUsed

        /// <summary>
        /// Returns rows rather than a flag, so the caller decides what counts as mapped or used by
        /// inspecting the list.
        /// </summary>
        public async Task<IEnumerable<object>> CheckIsPlantMappedANdAlreadyUsed(SeriesMasterRequestContext obj)
        {
            DataTable tblResponse = await SeriesMasterDataProvider.CheckIsPlantMappedANdAlreadyUsed(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(tblResponse);
            return await Task.FromResult(response);
        }

        #endregion

        #region CheckSeriesName
        public async Task<int> CheckSeriesNameAsync(SeriesMasterRequestContext obj)
        {
            // The int is not turned into a boolean here, unlike the reason service checks.
            return await SeriesMasterDataProvider.CheckSeriesNameAsync(obj);
        }
        #endregion

        #region IsAutoGRNExists
        public async Task<bool> IsAutoGRNExistsAsync(SeriesMasterRequestContext obj)
        {
            // The boolean comes straight from the provider with no null or row-count logic added
            // here.
            return await SeriesMasterDataProvider.IsAutoGRNExistsAsync(obj);
        }
        #endregion
    }
}
