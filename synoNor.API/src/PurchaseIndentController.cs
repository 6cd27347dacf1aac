/*
 * Exposes purchase indent operations as authorized HTTP POST actions, each reading a JSON body,
 * calling one method on the injected purchase indent service and wrapping the result with the base
 * class's GetHttpResponse. The read actions for indent codes, reference numbers, customer names,
 * order acknowledgement numbers and indent-wise purchase orders pass their results through
 * SerializeToJsonDefaultHeaderName and back through Json.NET before returning them. Approve and
 * disapprove turn the service's integer result into success or failure. The export action returns
 * a file built from a path the service supplies. The only state is the service reference, which
 * all actions share.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// The route prefix carries a {namespace} segment, so each action URL has the form
    /// api/{namespace}/PurchaseIndent/{action}, and the class-level filter applies to every action.
    /// </summary>
    [RoutePrefix("api/{namespace}/PurchaseIndent")]
    [CustomAuthorizationFilter]
    public class PurchaseIndentController : ControllerBase
    {
        #region Property(ies)
        /// <summary>
        /// Set once in the constructor and used by every action; no action checks it for null.
        /// </summary>
        IPurchaseIndentServiceAsync _PurchaseIndentService;
        #endregion

        #region Constructor
        /// <summary>
        /// The service is supplied from outside the class, so its lifetime and configuration are
        /// not decided here.
        /// </summary>
        public PurchaseIndentController(IPurchaseIndentServiceAsync PurchaseIndentService)
        {
            _PurchaseIndentService = PurchaseIndentService;
        }
        #endregion
        [HttpPost]
        [Route("GetPurchaseIndentRegisterList")]
        public async Task<System.Net.Http.HttpResponseMessage> GetPurchaseIndentRegisterList([FromBody]GetPurchaseIndentDetail purchaseindentdetail)
        {

            try
            {
                // The whole body object goes to the service as the filter, so the service decides
                // which of its fields matter.
                var getlist = await _PurchaseIndentService.GetPurchaseIndentRegisterList(purchaseindentdetail).ConfigureAwait(false);
                // Typing the result as IEnumerable<SetPurchaseIndentDetail> makes the compiler
                // confirm the service returns that element type before it goes out as the payload.
                IEnumerable<SetPurchaseIndentDetail> response = getlist;
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetPurchaseIndentItemList")]
        public async Task<System.Net.Http.HttpResponseMessage> GetPurchaseIndentItemList([FromBody] GetPurchaseIndentDetail purchaseindentlist)
        {

            try
            {
                // Only IndentID is read from the body, so any other fields posted with it have no
                // effect here.
                var responseAgent = await _PurchaseIndentService.GetPurchaseIndentItemList(purchaseindentlist.IndentID).ConfigureAwait(false);
                IEnumerable<SetPurchaseIndentItemList> response = responseAgent;
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("ApprovePurchaseIndent")]
        public async Task<System.Net.Http.HttpResponseMessage> ApprovePurchaseIndent([FromBody]GetPurchaseIndentDetail purchaseindentlist)
        {

            try
            {
                // The signed-in user's id comes from the base class rather than the body, so a
                // client cannot name another user as the approver.
                var responseAgent = await _PurchaseIndentService.ApprovePurchaseIndent(purchaseindentlist.IndentID, SignedInUserId).ConfigureAwait(false);
                int response = responseAgent;
                // A positive count is treated as success; for example a result of 1 gives Success,
                // while 0 or a negative value gives Failure with a generic message and no detail.
                if (response > 0)
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Success);
                else
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Failure, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("DisapprovePurchaseIndent")]
        public async Task<System.Net.Http.HttpResponseMessage> DisapprovePurchaseIndent([FromBody] GetPurchaseIndentDetail purchaseIndentlist)
        {

            try
            {
                // Same as approval, with the Reason from the body passed along as well.
                var responseAgent = await _PurchaseIndentService.DisapprovePurchaseIndent(purchaseIndentlist.IndentID, SignedInUserId, purchaseIndentlist.Reason).ConfigureAwait(false);
                int response = responseAgent;
                // A result of 0 means nothing was recorded as disapproved, and the client receives
                // the same generic failure text as for approval.
                if (response > 0)
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Success);
                else
                    return GetHttpResponse(Common.Models.Response.ResponseStatus.Failure, "The application has encountered an unknown error.");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentCode")]
        public async Task<System.Net.Http.HttpResponseMessage> GetIndentCode([FromBody] GetPurchaseIndentDetail purchaseIndentlist)
        {

            try
            {
                // Convert.ToInt32 turns EntityId into an int: a string "12" becomes 12, a null
                // becomes 0, and text that is not a number throws a FormatException out of the
                // action.
                var getresponse = await _PurchaseIndentService.GetIndentCode(Convert.ToInt32(purchaseIndentlist.EntityId), purchaseIndentlist.PlantId).ConfigureAwait(false);

                IEnumerable<object> response = getresponse;
                // The rows are serialized by the base helper and then parsed by Json.NET into a
                // generic token tree, so the client receives the JSON shape the helper produced
                // rather than the service objects as they stand.
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetReferenceDocNumber")]
        public async Task<System.Net.Http.HttpResponseMessage> GetReferenceDocNumber([FromBody] GetPurchaseIndentDetail purchaseIndentlist)
        {

            try
            {
                // The entity and plant are converted the same way as in GetIndentCode, so a null
                // EntityId is sent on as 0.
                var getresponse = await _PurchaseIndentService.GetReferenceDocNumber(Convert.ToInt32(purchaseIndentlist.EntityId), purchaseIndentlist.PlantId).ConfigureAwait(false);

                IEnumerable<object> response = getresponse;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCustomerNameFromIndentMaster")]
        public async Task<System.Net.Http.HttpResponseMessage> GetCustomerNameFromIndentMaster([FromBody] GetPurchaseIndentDetail purchaseIndentlist)
        {

            try
            {
                // Same entity and plant lookup pattern, here for customer names taken from the
                // indent master.
                var getresponse = await _PurchaseIndentService.GetCustomerNameFromIndentMaster(Convert.ToInt32(purchaseIndentlist.EntityId), purchaseIndentlist.PlantId).ConfigureAwait(false);

                IEnumerable<object> response = getresponse;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetOASrNumber")]
        public async Task<System.Net.Http.HttpResponseMessage> GetOASrNumber([FromBody] GetPurchaseIndentDetail purchaseIndentlist)
        {

            try
            {
                // Convert.ToDateTime turns a null DateFrom or DateTo into DateTime.MinValue, which
                // then reaches the service as the range bound, while a string that cannot be
                // parsed throws.
                var responseAgent = await _PurchaseIndentService.GetOASrNumber(Convert.ToInt32(purchaseIndentlist.EntityId), purchaseIndentlist.PlantId, Convert.ToDateTime(purchaseIndentlist.DateFrom), Convert.ToDateTime(purchaseIndentlist.DateTo)).ConfigureAwait(false);

                IEnumerable<object> response = responseAgent;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentWisePO")]
        public async Task<System.Net.Http.HttpResponseMessage> GetIndentWisePO([FromBody] IndentWisePO obj)
        {
            try
            {
                // The IndentWisePO filter goes to the service as it arrives, with no conversion of
                // its fields here.
                IEnumerable<object> po = await _PurchaseIndentService.GetIndentWisePO(obj).ConfigureAwait(false);

                var jsonResponse = SerializeToJsonDefaultHeaderName(po);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentWisePOTotalRecords")]
        public async Task<System.Net.Http.HttpResponseMessage> GetIndentWisePOTotalRecords([FromBody] IndentWisePO obj)
        {
            try
            {
                // Takes the same IndentWisePO filter as GetIndentWisePO but returns only a count
                // as the payload, without the JSON round trip.
                int po = await _PurchaseIndentService.GetIndentWisePOTotalRecords(obj).ConfigureAwait(false);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, po);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetIndentWisePODownload")]
        public async Task<System.Net.Http.HttpResponseMessage> GetIndentWisePODownload([FromBody] IndentWisePO obj)
        {
            try
            {
                // The download data uses the same filter and the same serialize-then-parse step as
                // GetIndentWisePO.
                var getresponse = await _PurchaseIndentService.GetIndentWisePODownload(obj).ConfigureAwait(false);

                IEnumerable<object> response = getresponse;
                var jsonResponse = SerializeToJsonDefaultHeaderName(response);

                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This filter repeats the one already on the class, so this action passes through the same
        /// authorization.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("IndentWisePOExport")]
        public async Task<System.Net.Http.HttpResponseMessage> IndentWisePOExport([FromBody]IndentWisePO obj)
        {
            try
            {
                // EntityId is passed to the service twice, once inside obj and once on its own;
                // the service returns the path of the file it wrote.
                string filePath = await _PurchaseIndentService.IndentWisePOExport(obj, obj.EntityId).ConfigureAwait(false);

                // The response is built from the file at that path by the base class's ExportFile,
                // not from a JSON payload.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
