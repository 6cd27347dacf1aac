/*
 * Exposes one authorized POST action that reads a series request from the body and hands its
 * fields to the invoice series service, returning the result with ResponseStatus.Ok.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.Common.Models;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/InvoiceSeries")]
    [CustomAuthorizationFilter]
    public class InvoiceSeriesController : ControllerBase
    {
        IInvoiceSeriesServiceAsync _InvoiceSeriesService;
        public InvoiceSeriesController(IInvoiceSeriesServiceAsync InvoiceSeriesService)
        {
            //Initialization
            this._InvoiceSeriesService = InvoiceSeriesService;
        }

        #region API Methods

        /// <summary>
        /// GetPOSeries
        /// </summary>
        [HttpPost]
        [Route("GetPOSeries")]
        public async Task<HttpResponseMessage> GetPOSeries([FromBody]GetInvoiceSeriesDetail invseriesdet)
        {
            try
            {
                // All fourteen fields are passed by position, so their order must match the
                // service method's parameters, and swapping two neighbours of the same type still
                // compiles. PlantId and pi_PlantID are separate fields in separate positions. A
                // null body throws here when Dispatch_ID is read.
                var response = await _InvoiceSeriesService.GetPOSeries(invseriesdet.Dispatch_ID, invseriesdet.SeriesType, invseriesdet.IsRejection, invseriesdet.IsExport, invseriesdet.IsCasting, invseriesdet.PlantId, invseriesdet.IsMatInwForJobWork, invseriesdet.IsSRNDetailWiseSeries, invseriesdet.IsInwardForPlant, invseriesdet.EntityId, invseriesdet.pi_PlantID, invseriesdet.isPOImport, invseriesdet.isReturnAgainstTransfer, invseriesdet.IsSeriesActive).ConfigureAwait(false);
                return this.GetHttpResponse(ResponseStatus.Ok, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
