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
    /// Exposes the options related to Job Loss - Casting - Inward Register
    /// This is done by deriving ControllerBase
    /// </summary>
    /// <seealso cref="synoNor.API.Controllers.ControllerBase" />
    [RoutePrefix("api/{namespace}/JobWorkInwardRegister")]
    [CustomAuthorizationFilter]
    public class JobLossCastingRegController : ControllerBase
    {
        /// <summary>
        /// The i job loss casting reg asynchronous
        /// </summary>
        private IJobLossCastingRegAsync _iJobLossCastingRegAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="JobLossCastingRegController"/> class.
        /// </summary>
        /// <param name="_ijobLossCastingRegAsync">The i job loss casting reg asynchronous.</param>
        public JobLossCastingRegController(IJobLossCastingRegAsync _ijobLossCastingRegAsync)
        {
            // Set from the constructor argument, whose name differs from the field only by the
            // leading underscore and letter case, so the assignment direction matters.
            _iJobLossCastingRegAsync = _ijobLossCastingRegAsync;
        }
        /// <summary>
        /// Gets the casting code of rejection.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns the Rejection code of casting
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This Methos helps to return the rejection code of casting
        [HttpPost]
        [Route("GetCastingCodeOfRejection")]
        public async Task<HttpResponseMessage> GetCastingCodeOfRejection([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // The rejection code and rejection name lookups are separate service calls. A
                // client that needs both must make two requests with the same body.
                var values = await _iJobLossCastingRegAsync.GetCastingCodeOfRejection(obj).ConfigureAwait(false);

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
        /// Gets the casting name of rejection.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns the rejection name of casting
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This Methos helps to return the rejection name of casting
        [HttpPost]
        [Route("GetCastingNameOfRejection")]
        public async Task<HttpResponseMessage> GetCastingNameOfRejection([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // The pattern matches GetCastingCodeOfRejection; only the service method differs.
                var values = await _iJobLossCastingRegAsync.GetCastingNameOfRejection(obj).ConfigureAwait(false);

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
        /// Gets the name of the metal.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns the metal name like white iron, steel, ductile iron
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        [HttpPost]
        [Route("GetMetalName")]
        /// This Methos helps to return the metal name like white iron, steel, ductile iron
        public async Task<HttpResponseMessage> GetMetalName([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // The metal name list is returned through the same JSON round trip, so its
                // property names follow the helper's settings.
                var values = await _iJobLossCastingRegAsync.GetMetalName(obj).ConfigureAwait(false);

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
        /// Gets the job out number date.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns Get the value number and its date
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This Methos helps to return Get the value number and its date
        [HttpPost]
        [Route("GetJobOutNumberDate")]
        public async Task<HttpResponseMessage> GetJobOutNumberDate([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // The job-out number and date come back as the service supplies them. Any date
                // format seen by the client comes from serialization, not from this action.
                var values = await _iJobLossCastingRegAsync.GetJobOutNumberDate(obj).ConfigureAwait(false);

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
        /// Gets the customer name or code.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns the customer name and its code
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This Methos helps to return the customer name and its code
        [HttpPost]
        [Route("GetCustomerNameOrCode")]
        public async Task<HttpResponseMessage> GetCustomerNameOrCode([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // This route name also exists on JobOutCastingRegController. The two do not clash
                // because each class has its own route prefix, but the request types differ.
                var values = await _iJobLossCastingRegAsync.GetCustomerNameOrCode(obj).ConfigureAwait(false);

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
        /// Gets the job work loss data.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// Returns the view of job loss data as records
        /// </returns>
        /// <exception cref="System.Exception"></exception>
        /// This Methos helps to return the view of job loss data as records
        [HttpPost]
        [Route("GetJobWorkLossData")]
        public async Task<HttpResponseMessage> GetJobWorkLossData([FromBody]JobLossCastingRRequestContext obj)
        {
            try
            {
                // The loss records are returned as a single list. Nothing in this action pages or
                // counts them.
                var values = await _iJobLossCastingRegAsync.GetJobWorkLossData(obj).ConfigureAwait(false);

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
