/*
 * Exposes reminder and notification operations as POST endpoints that bind a JSON body and
 * delegate to the reminder service. Each action passes selected request fields to one service
 * call, then wraps either the result or a fixed message with GetHttpResponse from the base class.
 * Most actions share the GetReminderDetail model but read different fields of it, so a client must
 * fill the fields its chosen route uses.
 */
namespace synoNor.API.Controllers.v1
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;
    using synoNor.Servicie.Interface;
    using synoNor.Common.Models.Response;
    using synoNor.Common.Models.Request;
    using synoNor.API.CustomAuthorization;
    using synoNor.Db.Entities;
    using System.Collections.Generic;

    /// <summary>
    /// The {namespace} segment is a route parameter taken from the URL that no action binds, and
    /// the class-level filter covers every action.
    /// </summary>
    [RoutePrefix("api/{namespace}/Reminder")]
    [CustomAuthorizationFilter]
    public class ReminderController : ControllerBase
    {
        #region Private Fields

        private IGenericQueryServiceAsync _QueryService;
        private IReminderServiceAsync _ReminderService;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queryService">IGenericQueryService</param>
        public ReminderController(IGenericQueryServiceAsync queryService, IReminderServiceAsync ReminderService)
                                : base()
        {
            // Both services arrive through the constructor, so the dependency resolver must be
            // able to build them or the controller cannot be created.
            _QueryService = queryService;
            _ReminderService = ReminderService;
        }

        #endregion

        [HttpPost]
        [Route("InsertReminder")]
        public async Task<HttpResponseMessage> InsertReminder([FromBody] Reminder reminder)
        {
            try
            {
				// With ConfigureAwait(false) the continuation may run without the request context,
				// so code after the await must not rely on HttpContext.Current.
				var response = await  _ReminderService.InsertReminder(reminder).ConfigureAwait(continueOnCapturedContext: false);
				// The result is treated as a count: 1 or more means success, while 0 or a negative
				// value returns the Error status with a generic message instead of throwing.
				if (response >= 1)
				return GetHttpResponse(ResponseStatus.Success, "Data saved successfully");
				return GetHttpResponse(ResponseStatus.Error, "The application has encountered an unknown error.");
			}
            catch (Exception ex)
            {
                // Service exceptions leave the action and are handled further up the Web API
                // pipeline rather than becoming an Error response here.
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetSendReminders")]
        public async Task<HttpResponseMessage> GetSendReminders([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
                // Sender id, read and unread flags, created date range, title and paging values
                // pass straight through, and the service does the filtering and paging.
                var response = await _ReminderService.GetSendReminders(getreminderdetail.ReminderFromUserId, getreminderdetail.ReadReminders, getreminderdetail.UnReadReminders, getreminderdetail.CreatedStartDate, getreminderdetail.CreatedEndDate, getreminderdetail.Title,getreminderdetail.PageSize,getreminderdetail.PageNumber).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse<IEnumerable<SetReminderDetail>>(ResponseStatus.Success, response);
				}
            catch (Exception ex)
            {
                throw ex;
            }
        }


        [HttpPost]
        [Route("GetReceivedReminders")]
        public async Task<HttpResponseMessage> GetReceivedReminders([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
                // Keys on the recipient id, cast to long, and passes AllNotification where the
                // sent list passes Title.
                var response = await _ReminderService.GetReceivedReminders((long)getreminderdetail.ReminderToUserId, getreminderdetail.ReadReminders, getreminderdetail.UnReadReminders, getreminderdetail.CreatedStartDate, getreminderdetail.CreatedEndDate,getreminderdetail.AllNotification, getreminderdetail.PageSize, getreminderdetail.PageNumber).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse<IEnumerable<SetReminderDetail>>(ResponseStatus.Success, response);
				}
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetReminderDetail")]
        public async Task<HttpResponseMessage> GetReminderDetail([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
                var response = await _ReminderService.GetReminderDetail(getreminderdetail.ReminderId).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse<Reminder>(ResponseStatus.Success, response);
				}
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateReminderIsRead")]
        public async Task<HttpResponseMessage> UpdateReminderIsRead([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
				var response = await _ReminderService.UpdateReminderIsRead(getreminderdetail.ReminderId).ConfigureAwait(continueOnCapturedContext: false);
				// The returned value is not inspected, so Success is reported whenever the call
				// completes without throwing.
				return GetHttpResponse(ResponseStatus.Success, "Data updated successfully");
				}
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateNotificationIsRead")]
        public async Task<HttpResponseMessage> UpdateNotificationIsRead([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
				// Unlike UpdateReminderIsRead, this call also needs ReminderFromUserId in the
				// request.
				var response = await _ReminderService.UpdateNotificationIsRead(getreminderdetail.ReminderFromUserId, getreminderdetail.ReminderId).ConfigureAwait(continueOnCapturedContext: false);
				return GetHttpResponse(ResponseStatus.Success, "Data updated successfully");
				}
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("NotificationConfirmationLog")]
        public async Task<HttpResponseMessage> NotificationConfirmationLog([FromBody] GetNotificationLog getNotificationLog)
        {
            try
            {
                // Uses its own GetNotificationLog model, and because there is no ConfigureAwait
                // here, the continuation resumes on the request context.
                IEnumerable<SetReminderDetail> NotificationLog = await _ReminderService.GetNotificationLog(getNotificationLog.UserId, getNotificationLog.UserIdTo, getNotificationLog.StartDate, getNotificationLog.EndDate);
                return GetHttpResponse<IEnumerable<SetReminderDetail>>(ResponseStatus.Success, NotificationLog);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UpdateNotificationLogIsRead")]
        public async Task<HttpResponseMessage> UpdateNotificationLogIsRead([FromBody] GetReminderDetail getreminderdetail)
        {
            try
            {
                var response = await _ReminderService.UpdateNotificationLogIsRead(getreminderdetail.ReminderId).ConfigureAwait(continueOnCapturedContext: false);
                return GetHttpResponse(ResponseStatus.Success, "Data updated successfully");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

}
