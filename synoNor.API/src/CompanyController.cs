/*
 * Exposes company insert, update and delete as POST actions under the Company route, each run
 * behind the custom authorization filter. Every action hands the body-bound request straight to
 * the injected async company service, awaits it, and wraps the result in a Success response
 * through GetHttpResponse. Exceptions from the service are rethrown, not turned into error
 * responses.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Threading.Tasks;
using synoNor.Servicie.Interface;
using synoNor.Common.Models.Response;
using DAL.Models;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Company")]
    [CustomAuthorizationFilter]
    public class CompanyController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and shared by all three actions.
        /// </summary>
        private ICompanyServiceAsync _companyService;
        public CompanyController(ICompanyServiceAsync companyService)
        {
            this._companyService = companyService;
        }

        [HttpPost]
        [Route("InsertData")]
        public async Task<HttpResponseMessage> InsertDataAsync([FromBody]CompanyRequestContext obj)
        {
            try
            {
                // ConfigureAwait(false) lets the continuation run without resuming on the captured
                // request context.
                var response = await _companyService.InsertDataAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("UpdateData")]
        public async Task<HttpResponseMessage> UpdateDataAsync([FromBody]CompanyRequestContext obj)
        {
            try
            {
                var response = await _companyService.UpdateDataAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("DeleteCompany")]
        public async Task<HttpResponseMessage> DeleteCompanyAsync([FromBody]CompanyRequestContext obj)
        {
            try
            {
                // Delete also takes the full request object in the body, like insert and update.
                var response = await _companyService.DeleteCompanyAsync(obj).ConfigureAwait(false);
                return this.GetHttpResponse<object>(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
