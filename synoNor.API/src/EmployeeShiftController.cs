/*
 * Accepts a POST that creates employee shift details, hands the request body to the injected shift
 * service, and maps the service's CommonResponse to an HTTP reply. The reply status comes from the
 * response's error details: a non-empty list gives Error, anything else gives Success, and the
 * whole response object is returned in either case.
 */
using synoNor.Common.Models.Request.EmployeeShift;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface.Employees;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/EmployeeShift")]
    public class EmployeeShiftController : ControllerBase
    {
        private IEmployeeShiftServiceAsync _employeeShiftServiceAsync;

        public EmployeeShiftController(IEmployeeShiftServiceAsync employeeShiftServiceAsync)
        {
            _employeeShiftServiceAsync = employeeShiftServiceAsync;
        }

        [HttpPost]
        [Route("Create")]
        public async Task<HttpResponseMessage> Post(
            [FromBody]EmployeeShiftCreateRequest employeeShiftCreateRequest)
        {
            try
            {
                CommonResponse response = await _employeeShiftServiceAsync.InsertEmployeeShiftDetails(employeeShiftCreateRequest).ConfigureAwait(false);
                // The as cast gives null when ErrorDetails is null or is a collection type other
                // than List<ErrorDetail>, so the check below then falls through to Success.
                List<Common.Models.ErrorDetail> errorDetails = response.ErrorDetails as List<Common.Models.ErrorDetail>;
                if (errorDetails != null && errorDetails.Any())
                {
                    return GetHttpResponse(ResponseStatus.Error, response);
                }
                else
                {
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
