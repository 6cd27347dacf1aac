/*
 * Exposes maintenance endpoints that each read a POST body, pass selected fields to the injected
 * maintenance service, and wrap the result with GetHttpResponse. The two equipment lookups share
 * the GetDashboardData body and use its entity, inactive flag and department fields, while
 * GetEntryNo uses entity and financial month. Lookup results are returned unchanged under Success,
 * and only InsertMaintenanceEntry interprets the service's result. Exceptions are rethrown from
 * each action instead of being mapped to a status.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The class-level authorization filter applies to every action below, and {namespace} is a
    /// route parameter in each action's URL.
    /// </summary>
    [RoutePrefix("api/{namespace}/Maintenance")]
    [CustomAuthorizationFilter]
    public class MaintenanceController : ControllerBase
    {
        private IMaintenanceServiceAsync _MaintenanceService;
        public MaintenanceController(IMaintenanceServiceAsync MaintenanceService)
        {
            _MaintenanceService = MaintenanceService;
        }
        [HttpPost]
        [Route("FetchEquipmentCode")]
        public async Task<HttpResponseMessage> FetchEquipmentCode(
            [FromBody]GetDashboardData getdashboarddata)
        {
            try
            {
                // If the body is missing, the parameter is null, so reading its fields throws
                // before the service is called.
                var response = await _MaintenanceService.FetchEquipmentCode(getdashboarddata.EntityID, getdashboarddata.IsInActive, getdashboarddata.SysDepartmentId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetEntryNo")]
        public async Task<HttpResponseMessage> GetEntryNo(
          [FromBody]GetEntryNo getEntryNo)
        {
            try
            {
                var response = await _MaintenanceService.GetEntryNo(getEntryNo.EntityId, getEntryNo.FinancialMonth).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchEquipmentName")]
        public async Task<HttpResponseMessage> FetchEquipmentName(
          [FromBody]GetDashboardData getdashboarddata)
        {
            try
            {
                var response = await _MaintenanceService.FetchEquipmentName(getdashboarddata.EntityID, getdashboarddata.IsInActive, getdashboarddata.SysDepartmentId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("InsertMaintenanceEntry")]
        public async Task<HttpResponseMessage> InsertMaintenanceEntry(
            [FromBody]InsertMaintenanceEntry insertMaintenanceEntry)
        {
            try
            {
                var response = await _MaintenanceService.InsertMaintenanceEntry(insertMaintenanceEntry).ConfigureAwait(false);
                // Only a result of exactly 1 counts as saved. A result of 0 or any other value,
                // such as 2, yields UnknownError with a fixed message, and the numeric result is
                // not sent back.
                if (response == 1)
                    return GetHttpResponse(ResponseStatus.Success, "Data saved successfully");
                else
                    return GetHttpResponse(ResponseStatus.UnknownError, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
      }
}
