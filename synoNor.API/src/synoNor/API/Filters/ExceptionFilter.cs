/*
 * Catches unhandled Web API action exceptions. It writes each one to a log file in the site's Logs
 * folder and replaces the response with a ServerError body carrying a generic message.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Web.Http.Filters;
using synoNor.Common;
using synoNor.Common.Models.Response;

namespace synoNor.API.Filters
{
    public class ExceptionFilter : ExceptionFilterAttribute
    {
        private IExceptionLogger _ExceptionLogger;

        public override void OnException(HttpActionExecutedContext context)
        {
            // The logger is created on the first exception and reused for later ones on the same
            // filter instance.
            if (_ExceptionLogger == null)
                _ExceptionLogger = new FileExceptionLogger(
                    filePrefix: "Api-Error-",
                    filePath: Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~"), "Logs")
                );

            _ExceptionLogger.Log(context.Exception);

            // The status stays 200 OK, so clients read the failure from the ResponseStatus in the
            // body, as with ControllerBase responses.
            context.Response = context.Request.CreateResponse(
                statusCode: System.Net.HttpStatusCode.OK, 
                value : new HttpResponse(ResponseStatus.ServerError) {
                    Message = "Internal server error occured. Please check error logs for more details."
                }
            );
        }
    }
}
