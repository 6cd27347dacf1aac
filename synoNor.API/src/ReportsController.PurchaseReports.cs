/*
 * Exposes purchase-side reports as POST actions on the partial reports controller. Each action is
 * guarded by CustomAuthorizationFilter, binds its request model from the body and awaits one
 * method on the shared _ReportsService field. Most data actions receive rows as string-keyed
 * dictionaries, serialize them with SerializeToJsonDefaultHeaderName, parse the string back with
 * JsonConvert and wrap the result in a Success response through GetHttpResponse. Export actions
 * also pass the request's entity id, cast to long, receive a file path and return it through
 * ExportFile. No state is kept between calls beyond the injected service.
 */
using synoNor.API.CustomAuthorization;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace synoNor.API.Controllers.v1
{
    public partial class ReportsController : ControllerBase
    {
        /// <summary>
        /// Set Rate History for Set Report
        /// </summary>
        /// <param name="getSetRateHistoryData"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("SetRateHistoryReport")]
        public async Task<HttpResponseMessage> SetRateHistoryReport([FromBody]GetSetRateHistoryData getSetRateHistoryData)
        {
            // Any exception from the service or the helpers is rethrown out of the catch, so this
            // action never builds a failure status itself. Every action in this file uses the same
            // pattern.
            try
            {
                // Each row is a dictionary from a string key to a value, so no model class here
                // fixes the response's fields. ConfigureAwait(false) means the continuation need
                // not resume on the captured context. After the await, the code uses only this
                // local result and the controller helpers.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.SetRateHistoryReportData(getSetRateHistoryData)
                                                                                  .ConfigureAwait(false);

                // The key-to-JSON rules live in this helper, so a change there alters every
                // dictionary-based report in this file at once.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // DeserializeObject without a target type returns a Newtonsoft token tree rather
                // than the original dictionaries. GetHttpResponse therefore carries exactly what
                // the helper produced, labelled Success.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Sub-report counterpart of SetRateHistoryReport. It binds the same GetSetRateHistoryData
        /// model and follows the same flow, differing only in the service method that supplies the
        /// rows.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("SetRateHistorySubReport")]
        public async Task<HttpResponseMessage> SetRateHistorySubReport([FromBody]GetSetRateHistoryData getSetRateHistoryData)
        {
            try
            {
                // Sub-report rows come from their own service method, so they are not filtered out
                // of the main report's result here.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.SetRateHistorySubReportData(getSetRateHistoryData)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Set Name on the Based of Item Id
        /// </summary>
        /// <param name="getSetRateHistoryData"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetSetName")]
        public async Task<HttpResponseMessage> GetSetName([FromBody]GetSetRate getSetRateHistoryData)
        {
            // Same rethrow behaviour as the other actions. An empty result still reaches the
            // Success response below, because nothing checks the count.
            try
            {
                // This service call returns typed GetSetName items, not dictionaries. The request
                // model is GetSetRate, even though the parameter is named like the history model.
                IEnumerable<GetSetName> response = await _ReportsService.GetSetName(getSetRateHistoryData)
                                                                                  .ConfigureAwait(false);

                // The typed list goes straight to GetHttpResponse with no serialize-and-parse
                // step. Its JSON shape therefore follows the GetSetName type, not
                // SerializeToJsonDefaultHeaderName.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, response);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Account Payable Report
        /// </summary>
        /// <param name="getAccountPayableReport"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountPayableReport")]
        public async Task<HttpResponseMessage> GetAccountPayableReport([FromBody]GetAccountPayableReport getAccountPayableReport)
        {
            try
            {
                // The report, details, download and export actions below all bind
                // GetAccountPayableReport. A field added to that model reaches all four service
                // methods.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetAccountPayableReport(getAccountPayableReport)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Account Payable Details
        /// </summary>
        /// <param name="getAccountPayableReport"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountPaybleDetails")]
        public async Task<HttpResponseMessage> GetAccountPaybleDetails([FromBody]GetAccountPayableReport getAccountPayableReport)
        {
            // Same exception pattern as the report action above.
            try
            {
                // Detail rows come from a separate service method fed the same request. The route
                // string matches the method name, and clients must call the route as written.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetAccountPaybleDetails(getAccountPayableReport)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Account Payable Report
        /// </summary>
        /// <param name="getAccountPayableReport"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAccountPayableReportDownload")]
        public async Task<HttpResponseMessage> GetAccountPayableReportDownload([FromBody]GetAccountPayableReport getAccountPayableReport)
        {
            try
            {
                // The download variant has its own service method, so its rows are not built from
                // GetAccountPayableReport's output in this controller.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetAccountPayableReportDownload(getAccountPayableReport)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Shaped and wrapped exactly like the on-screen report, so a client can treat both
                // responses the same way.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Get Account Payable Export
        /// </summary>
        /// <param name="getAccountPayableReport"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("AccountPayableReportExport")]
        public async Task<HttpResponseMessage> AccountPayableReportExport([FromBody]GetAccountPayableReport getAccountPayableReport)
        {
            try
            {
                // The entity id travels twice, inside the request and as a separate long argument
                // produced by an explicit cast. If entityId is a nullable type, a missing value
                // makes the cast throw before the service runs. The service returns only a path
                // string.
                string filePath = await _ReportsService.AccountPayableReportExport(getAccountPayableReport, (long)getAccountPayableReport.entityId)
                                                                                  .ConfigureAwait(false);
                // ExportFile turns the path into the HTTP response. This action never opens the
                // file itself.
                return ExportFile(filePath);

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Avg Purchase Rate
        /// </summary>
        /// <param name="getAvgPurchaseRate"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetAvgPurchaseRateReport")]
        public async Task<HttpResponseMessage> GetGetAvgPurchaseRate([FromBody]GetAvgPurchaseRate getAvgPurchaseRate)
        {
            // The route is GetAvgPurchaseRateReport while the C# method is GetGetAvgPurchaseRate.
            // Clients address the route, so renaming the method does not change the URL, but
            // editing the Route attribute does.
            try
            {
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetGetAvgPurchaseRate(getAvgPurchaseRate)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Same serialize, parse and wrap sequence as the other dictionary reports.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Export for the average purchase rate report. This model names its field entityID, unlike
        /// the entityId used by the other models, so the cast reads a differently spelled member.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPurchaseAvgRateReportExport")]
        public async Task<HttpResponseMessage> GetPurchaseAvgRateReportExport([FromBody]GetAvgPurchaseRate getAvgPurchaseRate)
        {
            try
            {
                // GetAvgPurchaseRate also drives GetLastPoRate and its export. Changing the model
                // affects all three service calls.
                string filePath = await _ReportsService.GetPurchaseAvgRateReportExport(getAvgPurchaseRate, (long)getAvgPurchaseRate.entityID)
                                                                                  .ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Last PO Rate
        /// </summary>
        /// <param name="getAvgPurchaseRate"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetLastPoRate")]
        public async Task<HttpResponseMessage> GetLastPoRate([FromBody]GetAvgPurchaseRate getAvgPurchaseRate)
        {
            // Same rethrow pattern as every other action here.
            try
            {
                // Here the service yields plain objects rather than dictionaries. The same helper
                // still serializes them, so it must cope with whatever element type this method
                // returns.
                IEnumerable<Object> response = await _ReportsService.GetLastPoRate(getAvgPurchaseRate)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // After parsing, the response is built identically to the dictionary reports.
                // Clients cannot tell the element types apart.
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Last PO rate export. It reuses GetAvgPurchaseRate and its entityID field, like the
        /// average-rate export.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetLastPoRateExport")]
        public async Task<HttpResponseMessage> GetLastPoRateExport([FromBody]GetAvgPurchaseRate getAvgPurchaseRate)
        {
            try
            {
                // The path from the service goes unchanged to ExportFile. An empty or missing path
                // is not checked in this action.
                string filePath = await _ReportsService.GetLastPoRateExport(getAvgPurchaseRate, (long)getAvgPurchaseRate.entityID)
                                                                                  .ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Getting report Pending Inward
        /// </summary>
        /// <param name="getPendingInwardReport"></param>
        /// <returns></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PendingInwardReport")]
        public async Task<HttpResponseMessage> PendingInwardReport([FromBody]GetPendingInwardReport getPendingInwardReport)
        {
            try
            {
                // Rows for the pending inward report. The same GetPendingInwardReport model is
                // also bound by POvsReturnMaterial further down.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.PendingInwardReport(getPendingInwardReport)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Export counterpart of PendingInwardReport. It takes the same model and adds its entityId
        /// as a long argument.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("PendingInwardReportExport")]
        public async Task<HttpResponseMessage> PendingInwardReportExport([FromBody]GetPendingInwardReport getPendingInwardReport)
        {
            try
            {
                // The cast to long happens here, not in the service, so the service signature
                // expects a non-nullable id.
                string filePath = await _ReportsService.PendingInwardReportExport(getPendingInwardReport, (long)getPendingInwardReport.entityId)
                                                                                  .ConfigureAwait(false);
                return ExportFile(filePath);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Getting report PO Vs Return Material
        /// </summary>
        /// <param name="getPendingInwardReport"></param>
        /// <returns></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("POvsReturnMaterial")]
        public async Task<HttpResponseMessage> POvsReturnMaterial([FromBody]GetPendingInwardReport getPendingInwardReport)
        {
            // Same exception handling as the report actions above.
            try
            {
                // PO versus return material reuses the pending inward request model, so the same
                // filters drive both reports.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.POvsReturnMaterial(getPendingInwardReport)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get getMonthlyBillLetter Report
        /// </summary>
        /// <param name="getMonthlyBillLetter"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMonthlyBillLetter")]
        public async Task<HttpResponseMessage> GetMonthlyBillLetter([FromBody]GetMonthlyBillLetter getMonthlyBillLetter)
        {
            try
            {
                // Monthly bill letter data comes back as rows, like the other reports. This file
                // has no export action for it.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetMonthlyBillLetter(getMonthlyBillLetter)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get Raw Material Rate History Report
        /// </summary>
        /// <param name="gegRawMaterialRateHistory"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetRawMaterialRateHistoryReport")]
        public async Task<HttpResponseMessage> GetRawMaterialRateHistory([FromBody]GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            try
            {
                // The grouped history comes from this service method. The sub-report and download
                // variants below take the same model but call separate service methods.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetRawMaterialRateHistory(gegRawMaterialRateHistory)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }
        
        /// <summary>
        /// Sub-report for the raw material rate history. It binds the same
        /// GetRawMaterialRateHistory model and wraps its rows the same way.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetRawMaterialRateHistorySubReport")]
        public async Task<HttpResponseMessage> GetRawMaterialRateHistorySub([FromBody]GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            try
            {
                // The rows come solely from this sub-report service method. Nothing here combines
                // them with the main report's rows.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetRawMaterialRateHistorySub(gegRawMaterialRateHistory)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Raw Material Rate History Report Without Grouping
        /// </summary>
        /// <param name="gegRawMaterialRateHistory"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetRawMaterialRateHistoryDownload")]
        public async Task<HttpResponseMessage> GetRawMaterialRateHistoryDownload([FromBody]GetRawMaterialRateHistory gegRawMaterialRateHistory)
        {
            try
            {
                // The ungrouped rows come from their own service call. Any grouping difference
                // lies in the service, not in this controller.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetRawMaterialRateHistoryDownload(gegRawMaterialRateHistory)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// File export of the ungrouped raw material history. The parameter is named request, but
        /// it binds the same GetRawMaterialRateHistory model.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("RawMaterialRateHistoryDownloadExport")]
        public async Task<HttpResponseMessage> RawMaterialRateHistoryDownloadExport([FromBody]GetRawMaterialRateHistory request)
        {
            try
            {
                // The request's entityId is cast to long and passed beside the request, as in the
                // other exports.
                string filePath = await _ReportsService.RawMaterialRateHistoryDownloadExport(request, (long)request.entityId)
                                                                                  .ConfigureAwait(false);
                return ExportFile(filePath);

            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get PO Follow Up list Report
        /// </summary>
        /// <param name="getPOFollowUpDetail"></param>
        /// <returns type="Http.HttpResponseMessage"></returns>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetPOFolloUpListReport")]
        public async Task<HttpResponseMessage> GetPOFolloUpListReport([FromBody]GetPOFollowUpDetail getPOFollowUpDetail)
        {
            try
            {
                // The route string GetPOFolloUpListReport matches the method name exactly. Clients
                // must call it as written.
                IEnumerable<Dictionary<string, object>> response = await _ReportsService.GetPOFolloUpListReport(getPOFollowUpDetail)
                                                                                  .ConfigureAwait(false);

                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(Common.Models.Response.ResponseStatus.Success, JsonConvert.DeserializeObject(jsonResponse));
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Export counterpart of the PO follow-up list. It binds the same GetPOFollowUpDetail
        /// model.
        /// </summary>
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("POFolloUpListReportExport")]
        public async Task<HttpResponseMessage> POFolloUpListReportExport([FromBody]GetPOFollowUpDetail getPOFollowUpDetail)
        {
            try
            {
                // The service receives both the model and its entityId cast to long, then returns
                // the path of the produced file.
                string filePath = await _ReportsService.POFolloUpListReportExport(getPOFollowUpDetail, (long)getPOFollowUpDetail.entityId)
                                                                                  .ConfigureAwait(false);
                // As in every export here, ExportFile alone decides how the file at that path is
                // sent back.
                return ExportFile(filePath);

            }
            catch (Exception ex) { throw ex; }
        }
    };
}
