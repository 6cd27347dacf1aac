namespace synoNor.API.Controllers.v1
{
    #region Usings
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;
    using Common.Models.Response;
    using CustomAuthorization;
    using DAL.Models.Request;
    using Newtonsoft.Json;
    using Servicie.Interface;
    #endregion

    /// <summary>
    /// Exposes the metods and functionalities related to Machine Shop Scrap
    /// This is done by deriving ControllerBase
    /// </summary>
    /// <seealso cref="synoNor.API.Controllers.ControllerBase" />
    [RoutePrefix("api/{namespace}/MSscrap")]
    [CustomAuthorizationFilter]
    public class MachineShopScrapController : ControllerBase
    {
        /// <summary>
        /// The i machine shop scrap asynchronous
        /// </summary>
        private IMachineShopScrapAsync _IMachineShopScrapAsync;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineShopScrapController"/> class.
        /// </summary>
        /// <param name="_imachineShopScrapAsync">The i machine shop scrap asynchronous.</param>
        public MachineShopScrapController(IMachineShopScrapAsync _imachineShopScrapAsync)
        {
            // Assigned from the constructor argument; the field and parameter differ only by
            // letter case, so swapping them would leave the field null.
            _IMachineShopScrapAsync = _imachineShopScrapAsync;
        }

        /// <summary>
        /// Gets the charging rritem.
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>
        /// Returns a list of scrap added
        /// </returns>  
        /// <exception cref="System.Exception">
        /// Reads a list of scrap added is returned as an output
        /// </exception>
        [HttpPost]
        [Route("GetChargingRRItem")]
        public async Task<HttpResponseMessage> GetChargingRRItem([FromBody]MachineShopScrapRequestContext obj)
        {
            try
            {
                // The scrap items are read through the service; this action adds no validation of
                // the request body, so a null body is passed on as null.
                var values = await _IMachineShopScrapAsync.GetChargingRRItem(obj).ConfigureAwait(false);

                var response = values;

                // The result goes through the same serialize-then-parse round trip as the other
                // controllers, so the client sees the helper's JSON shape.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the machine scrap for register.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// returns the machine shop scrap details
        /// </returns>
        /// <exception cref="System.Exception">
        /// This method reterns the machine shop scrap details
        /// </exception>
        [HttpPost]
        [Route("GetMachineScrapForRegister")]
        public async Task<HttpResponseMessage> GetMachineScrapForRegister([FromBody]MachineShopScrapRequestContext obj)
        {
            try
            {
                // The register listing for machine shop scrap is decided entirely by the service;
                // an empty result still returns OK.
                var values = await _IMachineShopScrapAsync.GetMachineScrapForRegister(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
