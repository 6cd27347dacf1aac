/*
 * Accepts a new notification by POST and passes it to a notification repository. The repository's
 * true or false answer becomes a Success or Failed response, and a request with no body gets a
 * separate Error response. Exceptions are not turned into responses here.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using synoNor.Common.Models.Response;
using synoNor.API.Repositories.Web;
using synoNor.Common.Models.Request;
using synoNor.API.CustomAuthorization;
using synoNor.Common;


namespace synoNor.API.Controllers.v1
{
    [RoutePrefix("api/{namespace}/Notifications")]
    [CustomAuthorizationFilter]
    public class NotificationsController : ControllerBase
    {
        private INotificationRepository _NotificationRepository;        
        /// <summary>
        /// The parameterless constructor builds the concrete NotificationRepository itself, while
        /// the constructor below lets a caller supply any INotificationRepository instead.
        /// </summary>
        public NotificationsController() { _NotificationRepository = new NotificationRepository(); }


        public NotificationsController(INotificationRepository notificationRepository)
        {
            _NotificationRepository = notificationRepository;
        }

        [HttpPost, Route("CreateNotification")]
        public async Task<HttpResponseMessage> CreateNotification(NewNotification newNotification)
        {
            try
            {
                // A missing or empty request body binds as null, which is reported as Error before
                // the repository is ever called.
                if (newNotification == null)
                    return GetHttpResponse(ResponseStatus.Error, "New notification's information required");
                if (await _NotificationRepository.CreateNotification(newNotification).ConfigureAwait(false))
                    return GetHttpResponse(ResponseStatus.Success);
                else
                    return GetHttpResponse(ResponseStatus.Failed);
            }
            catch (Exception ex)
            {
                // Rethrows whatever the repository raised, so the exception leaves the action
                // instead of becoming a Failed response.
                throw ex;
            }
        }

    }

}
