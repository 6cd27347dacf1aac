/*
 * Starts Web API once at application start. It then runs a per-request connection setup and turns
 * any failure into a JSON 400 response that ends the request.
 */
using synoNor.Common.App_Code;
using synoNor.Common.Helper;
using System;
using System.Web;
using System.Web.Http;

namespace synoNor.API
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);



        }

        protected void Application_BeginRequest()
        {
            try
            {
                // The name is fully qualified because synoNor.API also declares a WebApiConfig
                // class.
                synoNor.Common.App_Code.WebApiConfig.InitializeRequestConnection();

            }
            catch (Exception ex)
            {
                var response = System.Web.HttpContext.Current.Response;
                // Without this flag, IIS may replace the body with its own error page for a 400
                // status.
                response.TrySkipIisCustomErrors = true;
                response.StatusCode = 400;
                response.ContentType = "application/json";
                // JavaScriptStringEncode escapes quotes and backslashes in the message, so the
                // body stays a valid JSON string.
                response.Write("{\"success\": false, \"statusCode\": 400, \"message\": \"" + HttpUtility.JavaScriptStringEncode(ex.Message) + "\"}");
                // Ending the response stops the pipeline, so no controller runs for the failed
                // request.
                response.End();
            }
        }
    }
}
