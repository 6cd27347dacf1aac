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
    /// Exposes the metods and funcationalities related to JobOutDetails
    /// This is done by deriving ControllerBase
    /// </summary>
    /// <seealso cref="synoNor.API.Controllers.ControllerBase" />
    [RoutePrefix("api/{namespace}/JobOutDetails")]
    [CustomAuthorizationFilter]
    public class JobOutCastingRegController : ControllerBase
    {
        /// <summary>
        /// The iJobOutCastingRegAsync
        /// </summary>
        private IJobOutCastingRegAsync _iJobOutCastingRegAsync;

        /// <summary>
        /// Initializes a new instance of the <see cref="JobOutCastingRegController"/> class.
        /// </summary>
        /// <param name="iJobOutCastingRegAsync">The iJobOutCastingRegAsync.</param>
        public JobOutCastingRegController(IJobOutCastingRegAsync iJobOutCastingRegAsync)
        {
            // Set once from the constructor argument; every action below goes through this one
            // instance, so a null here fails on the first call rather than at construction.
            _iJobOutCastingRegAsync = iJobOutCastingRegAsync;
        }

        /// <summary>
        /// Gets the customer name or code.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the customer name as well as the code
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This is used to get the customer name and the customer code
        [HttpPost]
        [Route("GetCustomerNameOrCode")]
        public async Task<HttpResponseMessage> GetCustomerNameOrCode([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the action resume off the request
                // context, so nothing after an await here should read per-request ambient state.
                var values = await _iJobOutCastingRegAsync.GetCustomerNameOrCode(obj).ConfigureAwait(false);

                var response = values;

                // The service result is first turned into a JSON string by the base-class helper,
                // and that string is then parsed back into a dynamic object for the response.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                // Parsing the helper's JSON back to a dynamic object means the client gets
                // whatever shape the helper's settings produced. A plain object passed straight in
                // would be serialized again under other rules.
                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                // Any service or serialization failure leaves the action as an exception. No error
                // status is built here, so the caller sees whatever the pipeline does with
                // unhandled exceptions.
                throw ex;
            }
        }

        /// <summary>
        /// Gets the custoemr name for rate contract.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the customer name as well as the customer code for the rate contract
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This is used to get the customer name and the customer code for the rate contract
        [HttpPost]
        [Route("GetCustomerNameForRateContract")]
        public async Task<HttpResponseMessage> GetCustomerNameForRateContract([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // This has the same request type and pattern as GetCustomerNameOrCode; the
                // rate-contract filtering is decided entirely by the service call.
                var values = await _iJobOutCastingRegAsync.GetCustomerNameForRateContract(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Jobs the return combofill.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the challan information like challan nubmer and date
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the challan information like challan nubmer and date
        [HttpPost]
        [Route("JobReturnCombofill")]
        public async Task<HttpResponseMessage> JobReturnCombofill([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The challan number and date list comes back unchanged from the service. An empty
                // result is still returned as OK with an empty JSON value.
                var values = await _iJobOutCastingRegAsync.JobReturnCombofill(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the job out details.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// returns the list of job out casting as well as spindle records
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Get the list of job out casting as well as spindle records
        [HttpPost]
        [Route("GetJobOutDetails")]
        public async Task<HttpResponseMessage> GetJobOutDetails([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The record list and the total count come from separate endpoints. A caller
                // paging through results should send the same request fields to both so the count
                // matches the rows.
                var values = await _iJobOutCastingRegAsync.GetJobOutDetails(obj).ConfigureAwait(false);

                var response = values;

                // The result has the same serialize-then-parse shape as the other list endpoints,
                // so the casting and spindle records reach the client with the helper's property
                // naming.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Gets the job out details total records.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the total count of records for job out casting
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        ///  Gets the total count of records for job out casting
        [HttpPost]
        [Route("GetJobOutDetailsTotalRecords")]
        public async Task<HttpResponseMessage> GetJobOutDetailsTotalRecords([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The count result is handed to GetHttpResponse as it is, skipping the string
                // round trip used by the other actions.
                var values = await _iJobOutCastingRegAsync.GetJobOutDetailsTotalRecords(obj).ConfigureAwait(false);

                var response = values;

                // Because the helper round trip is skipped here, this value is serialized only by
                // GetHttpResponse. Its JSON form follows that method's rules rather than the
                // helper's.
                return GetHttpResponse(ResponseStatus.OK, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the job out details download.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the job out details which needs to be printed
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the job out details which needs to be printed
        [HttpPost]
        [Route("GetJobOutDetailsDownload")]
        public async Task<HttpResponseMessage> GetJobOutDetailsDownload([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The data for printing uses the same request type as GetJobOutDetails. Only the
                // service decides whether paging fields are applied or ignored here.
                var values = await _iJobOutCastingRegAsync.GetJobOutDetailsDownload(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Gets the job details report challan.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns the job details report challan
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the job details report challan
        [HttpPost]
        [Route("GetJobDetailsReportChallan")]
        public async Task<HttpResponseMessage> GetJobDetailsReportChallan([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The challan report data is passed through unchanged. Any grouping or totals must
                // come from the service, because none are computed in this action.
                var values = await _iJobOutCastingRegAsync.GetJobDetailsReportChallan(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        
        /// <summary>
        /// Gets the job get job out GST details report challan details report challan.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns GST details report challan
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the GST details report challan
        [HttpPost]
        [Route("GetJobOutGSTDetailsReportChallan")]
        public async Task<HttpResponseMessage> GetJobGetJobOutGSTDetailsReportChallanDetailsReportChallan([FromBody]JobOutCastingRRequestContext obj)
        {
            // The method name differs from the route. Clients reach this action through
            // "GetJobOutGSTDetailsReportChallan", so renaming the method does not change the URL.
            try
            {
                // This is the service call behind the GST challan report; the action adds no tax
                // logic of its own.
                var values = await _iJobOutCastingRegAsync.GetJobOutGSTDetailsReportChallan(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Ewaies the data.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Return EWAY Bill data
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the EWAY bill information
        [HttpPost, Route("EwayData")]
        public async Task<HttpResponseMessage> EwayData([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The e-way bill data is returned as the service gives it. This action checks no
                // required fields, so incomplete data reaches the client unchanged.
                var values = await _iJobOutCastingRegAsync.EwayData(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the editlog job out.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns Job out edit log records
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the job out edit log records
        [HttpPost]
        [Route("GetEditlogJobOut")]
        public async Task<HttpResponseMessage> GetEditlogJobOut([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The edit log records are read-only here; this endpoint performs no write.
                var values = await _iJobOutCastingRegAsync.GetEditlogJobOut(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the casting details of job out.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns Job work return valuation details
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the job work return valuation details
        [HttpPost]
        [Route("GetCastingDetailsOfJobOut")]
        public async Task<HttpResponseMessage> GetCastingDetailsOfJobOut([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The summary names this casting details, but the returns text describes job work
                // return valuation. The service call alone decides what is returned.
                var values = await _iJobOutCastingRegAsync.GetCastingDetailsOfJobOut(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks the job return genetare.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// returns the list of job out details
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Gets the list of job work details
        [HttpPost]
        [Route("CheckJobReturnGenetare")]
        public async Task<HttpResponseMessage> CheckJobReturnGenetare([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // Despite the name, this action only forwards the request and returns the service
                // result as JSON. Any check or generation happens inside the service.
                var values = await _iJobOutCastingRegAsync.CheckJobReturnGenetare(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Alls the configaration settings.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Return  the configurable settings
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Returns the configurable settings
        [HttpPost]
        [Route("AllConfigarationSettings")]
        public async Task<HttpResponseMessage> AllConfigarationSettings([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The settings are read through the same job-out request type, so whichever fields
                // the service needs must be set on that request body.
                var values = await _iJobOutCastingRegAsync.AllConfigarationSettings(obj).ConfigureAwait(false);

                var response = values;

                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(ResponseStatus.OK, JsonConvert.DeserializeObject<dynamic>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the heat no_ job out.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>
        /// Returns Heat nubmber records
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// Returns the heat number 
        [HttpPost]
        [Route("GetHeatNo_JobOut")]
        public async Task<HttpResponseMessage> GetHeatNo_JobOut([FromBody]JobOutCastingRRequestContext obj)
        {
            try
            {
                // The heat number lookup is forwarded unchanged; any filtering by the request
                // fields happens in the service.
                var values = await _iJobOutCastingRegAsync.GetHeatNo_JobOut(obj).ConfigureAwait(false);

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
