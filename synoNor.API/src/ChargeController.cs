/*
 * Serves three POST endpoints that read charge entry data through the injected charge service and
 * wrap the result in a success response via GetHttpResponse. Two of the endpoints post-process
 * each returned row, turning its BatchDetails XML text into a JSON string before returning the
 * list. The correction endpoint passes the service result through unchanged. Exceptions are
 * rethrown in every endpoint; the plan-wise one also writes them to a log file first.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Xml;
using System.Linq;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using synoNor.Servicie;
using synoNor.API.CustomAuthorization;

using synoNor.Common;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every route sits under api/{namespace}/Charge, and CustomAuthorizationFilter applies to each
    /// action in the class.
    /// </summary>
    [RoutePrefix("api/{namespace}/Charge")]
    [CustomAuthorizationFilter]
    public class ChargeController : ControllerBase
    {
        /// <summary>
        /// Set once in the constructor and shared by all three actions.
        /// </summary>
        private IChargeServiceAsync _ChargeService;
       

        public ChargeController(IChargeServiceAsync ChargeService)
        {
            
            _ChargeService = ChargeService;
        }


        [HttpPost]
        [Route("GetChargeEntryDetails")]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetChargeEntryDetails([FromBody] synoNor.Common.Models.Request.GetChargeDetail getchargedetail)
        {

            try
            {
                // The cast on the next line requires the service result to be a
                // List<SetChargeDetail>; any other runtime type throws InvalidCastException, which
                // reaches the catch block.
                var response = await _ChargeService.GetChargeEntryDetails(getchargedetail.initialLoad, getchargedetail.MetalId, getchargedetail.ChargeName, getchargedetail.PlantId, getchargedetail.CM).ConfigureAwait(false);
                List<SetChargeDetail> SetChargeDetailList = (List<SetChargeDetail>)response;
                SetChargeDetailList.ForEach(x => {
                    // Rows whose BatchDetails is null or empty are left untouched.
                    if (!string.IsNullOrEmpty(x.BatchDetails))
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, external resources referenced by the XML are not
                        // fetched while it loads.
                        doc.XmlResolver = null;
                        doc.LoadXml(x.BatchDetails);
                        XmlNodeList nodes = doc.GetElementsByTagName("row");
                        // Json.NET turns a lone repeated element into an object rather than an
                        // array. Marking the single row with json:Array="true" keeps the shape
                        // stable: one row gives "row":[{...}], just as three rows give a
                        // three-item array.
                        if (nodes.Count == 1)
                        {
                            var attr = (XmlAttribute)doc.CreateAttribute("json", "Array", "http://james.newtonking.com/projects/json");
                            attr.InnerText = "true";
                            var ele = nodes.Item(0) as XmlElement;
                            ele.Attributes.Append(attr);
                        }
                        // The whole XML document, including its root, is serialized, and the JSON
                        // string replaces the XML in the same row object. Every backslash is then
                        // removed from that string.
                        x.BatchDetails = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc).Replace(@"\", "");
                    }


                });
                return GetHttpResponse(ResponseStatus.Success, SetChargeDetailList);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        [HttpPost]
        [Route("GetPlanWiseChargeEntryDetails")]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetPlanWiseChargeEntryDetails([FromBody] synoNor.Common.Models.Request.GetChargeDetail getchargedetail)
        {

            try
            {
                // Unlike GetChargeEntryDetails, this call also passes PlanMasterID, EntityId and
                // BatchId to the service.
                var response = await _ChargeService.GetPlanWiseChargeEntryDetails(getchargedetail.initialLoad, getchargedetail.MetalId, getchargedetail.ChargeName, getchargedetail.PlanMasterID, getchargedetail.PlantId, getchargedetail.CM, getchargedetail.EntityId, getchargedetail.BatchId).ConfigureAwait(false);
                List<SetChargeDetail> SetChargeDetailList = (List<SetChargeDetail>)response;
                // Applies the same BatchDetails XML-to-JSON conversion as GetChargeEntryDetails,
                // including the single-row array marking.
                SetChargeDetailList.ForEach(x => {
                    if (!string.IsNullOrEmpty(x.BatchDetails))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(x.BatchDetails);
                        XmlNodeList nodes = doc.GetElementsByTagName("row");
                        if (nodes.Count == 1)
                        {
                            var attr = (XmlAttribute)doc.CreateAttribute("json", "Array", "http://james.newtonking.com/projects/json");
                            attr.InnerText = "true";
                            var ele = nodes.Item(0) as XmlElement;
                            ele.Attributes.Append(attr);
                        }
                        x.BatchDetails = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc).Replace(@"\", "");
                    }


                });

              
                return GetHttpResponse(ResponseStatus.Success, SetChargeDetailList);
            }
            catch (Exception ex)
            {
                
                    // Only this endpoint logs failures: the request body as JSON plus the
                    // exception, to a file under the site's Logs folder.
                    IExceptionLogger _ExceptionLogger = new FileExceptionLogger("Api-Error-", Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~"), "Logs"));
                // A new logger is created on each failure. The request body is serialized to JSON
                // so the failing input is recorded alongside the exception before it is rethrown.
                _ExceptionLogger.Log(JsonConvert.SerializeObject(getchargedetail), ex);
                throw ex;
            }


        }

        [HttpPost]
        [Route("GetChargeCorrectionEntryDetails")]
        public async System.Threading.Tasks.Task<HttpResponseMessage> GetChargeCorrectionEntryDetails([FromBody] synoNor.Common.Models.Request.GetChargeDetail getchargedetail)
        {

            try
            {
                var response = await _ChargeService.GetChargeCorrectionEntryDetails(getchargedetail.initialLoad, getchargedetail.MetalId, getchargedetail.ChargeName, getchargedetail.PlanMasterID, getchargedetail.PlantId, getchargedetail.CM, getchargedetail.EntityId, getchargedetail.BatchId).ConfigureAwait(false);
               
                // Returned as the service produced it, with no BatchDetails conversion.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

    }
}
