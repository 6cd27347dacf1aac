/*
 * Exposes casting lookup, image and file endpoints over ASP.NET Web API by handing each request's
 * fields to the injected ICastingServiceAsync and wrapping the result with the base class's
 * GetHttpResponse. Most actions take a JSON body, often GetCastingDetail, pick out the fields one
 * service method needs and return Success with whatever it produced. Several actions first copy
 * between the PlantID and plantId properties so that either spelling reaches the service. Many
 * actions pass the result through SerializeToJsonDefaultHeaderName and back into an untyped object
 * before wrapping it. Each catch block rethrows, so failures go to the Web API pipeline rather
 * than becoming a response here.
 */
using DAL.Models;
using synoNor.Common;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.UI.WebControls;
using synoNor.API.CustomAuthorization;

namespace synoNor.API.Controllers.v1
{
    /// <summary>
    /// Every Route below is appended to this prefix, so GetCastingName is reached as POST
    /// api/{namespace}/Casting/GetCastingName, with the {namespace} segment filled in by the
    /// caller's URL.
    /// </summary>
    [RoutePrefix("api/{namespace}/Casting")]
    public class CastingController : ControllerBase
    {
        /// <summary>
        /// The controller's only state: every action reads its own request and calls this service,
        /// so no data is shared between requests.
        /// </summary>
        private readonly ICastingServiceAsync _CastingService;

        /// <summary>
        /// The service arrives through the constructor, so whatever registers controllers must be
        /// able to supply an ICastingServiceAsync.
        /// </summary>
        public CastingController(ICastingServiceAsync CastingService)
        {
            _CastingService = CastingService;
        }

        [HttpPost]
        [Route("GetCastingName")]
        public async Task<HttpResponseMessage> GetCastingName([FromBody] GetCastingDetail castingdetail)
        {
            // Every action has this try/catch shape: the catch adds nothing and rethrows, so a
            // service exception never becomes a Failure response in this controller.
            try
            {
                // Requests may carry the plant under either PlantID or plantId; whichever one has
                // a value is copied into the other. Example: PlantID empty and plantId "P1" gives
                // both "P1". If both have values they are left as sent, and if both are empty
                // nothing changes.
                if (castingdetail.PlantID.IsNullOrEmpty() && !castingdetail.plantId.IsNullOrEmpty())
                {
                    castingdetail.PlantID = castingdetail.plantId;
                }
                else if (castingdetail.plantId.IsNullOrEmpty() && !castingdetail.PlantID.IsNullOrEmpty())
                {
                    castingdetail.plantId = castingdetail.PlantID;
                }
                // Arguments are positional and must follow the service method's parameter order;
                // EntityID is passed as is here, while most other actions cast it to long.
                var response = await _CastingService.GetCastingName(castingdetail.EntityID, castingdetail.plantId, castingdetail.CastingId, castingdetail.AssemblyNotFetch, castingdetail.IsForging,castingdetail.isallLoad ,castingdetail.CustomerId,castingdetail.viewPartNo).ConfigureAwait(false);
                // The service result is wrapped unchanged with Success status, whatever it
                // contains, including an empty result.
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same plant reconciliation as GetCastingName, but the whole request object goes to the
        /// service, so it can read any field, including both plant spellings.
        /// </summary>
        [HttpPost]
        [Route("GetCastingCode")]
        public async Task<HttpResponseMessage> GetCastingCode([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                if (castingdetail.PlantID.IsNullOrEmpty() && !castingdetail.plantId.IsNullOrEmpty())
                {
                    castingdetail.PlantID = castingdetail.plantId;
                }
                else if (castingdetail.plantId.IsNullOrEmpty() && !castingdetail.PlantID.IsNullOrEmpty())
                {
                    castingdetail.plantId = castingdetail.PlantID;
                }
                // Because the object was reconciled first, the service sees the same plant value
                // under PlantID and plantId when only one was sent.
                var response = await _CastingService.GetCastingCode(castingdetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCastingWithPatternDetail")]
        public async Task<HttpResponseMessage> GetCastingWithPatternDetail([FromBody] GetCastingDetail obj)
        {
            try
            {
                // The request object is handed on as is, with no plant reconciliation, so the
                // service receives PlantID and plantId exactly as posted.
                var response = await _CastingService.GetCastingWithPatternDetail(obj).ConfigureAwait(false);
                // The result is turned into a JSON string by the base class's serializer so that
                // its naming rules shape the output.
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                // Parsing the string back with Newtonsoft gives an untyped JSON object, so the
                // response body keeps the names chosen at serialization rather than the service
                // type's own property names.
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRouteCardWiseCastingName")]
        public async Task<HttpResponseMessage> GetRouteCardWiseCastingName([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // The name lookup is keyed by CastingId and the code lookup below by CastingName;
                // EntityID is cast to long for this service call.
                var response = await _CastingService.GetRouteCardWiseCastingName(castingdetail.CastingId, castingdetail.MenuId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetRouteCardWiseCastingCode")]
        public async Task<HttpResponseMessage> GetRouteCardWiseCastingCode([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Mirror of GetRouteCardWiseCastingName: it sends CastingName where that action
                // sends CastingId, with the same MenuId, entity and PlantID.
                var response = await _CastingService.GetRouteCardWiseCastingCode(castingdetail.CastingName, castingdetail.MenuId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCastingWiseMetal")]
        public async Task<HttpResponseMessage> GetCastingWiseMetal([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // The whole request goes to the service without plant reconciliation, so it
                // receives both plant fields as the client sent them.
                var response = await _CastingService.GetCastingWiseMetal(castingdetail).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCastingWisePartDetail")]
        public async Task<HttpResponseMessage> GetCastingWisePartDetail([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Only CastingId, MetalID and MenuId are used; entity and plant fields in the body
                // are ignored by this action.
                var response = await _CastingService.GetCastingWisePartDetail(castingdetail.CastingId, castingdetail.MetalID, castingdetail.MenuId).ConfigureAwait(false);
                // The outcome depends on the row count: more than one row returns the list with
                // Success; exactly one row returns Success with a null payload; a null result or
                // an empty one reaches the Failure branch below. Count() enumerates the sequence
                // for each test it appears in.
                if (response != null && response.Count() > 1)
                    return GetHttpResponse(ResponseStatus.Success, response);
                else if (response != null && response.Count() == 1)
                    return GetHttpResponse<IEnumerable<SetCastingDetail>>(ResponseStatus.Success, null);

                // Reached when the service returns null or no rows.
                return GetHttpResponse(ResponseStatus.Failure, "The application has encountered an unknown error.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetCastingWiseWeightDetail")]      
        public async Task<HttpResponseMessage> GetCastingWiseWeightDetail([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Only the casting and metal identifiers reach the service; no entity or plant
                // filter is applied here.
                var response = await _CastingService.GetCastingWiseWeightDetail(castingdetail.CastingId, castingdetail.MetalID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetMachineShopCastingName")]
        public async Task<HttpResponseMessage> GetMachineShopCastingName([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Name lookup keyed by CastingId and narrowed by machine and process, with
                // EntityID cast to long.
                var response = await _CastingService.GetMachineShopCastingName(castingdetail.CastingId, castingdetail.MachineId, castingdetail.ProcessId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetMachineShopCastingCode")]
        public async Task<HttpResponseMessage> GetMachineShopCastingCode([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Same filters as GetMachineShopCastingName, but keyed by CastingName instead of
                // CastingId.
                var response = await _CastingService.GetMachineShopCastingCode(castingdetail.CastingName, castingdetail.MachineId, castingdetail.ProcessId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetImages")]
        public async Task<HttpResponseMessage> GetImages([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Image lookup uses CastingId alone.
                var response = await _CastingService.GetImages(castingdetail.CastingId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetDispatchCastingName")]
        public async Task<HttpResponseMessage> GetDispatchCastingName([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Takes only the entity and PlantID; GetDispatchCastingCode below sends the same
                // two values to a different service method.
                var response = await _CastingService.GetDispatchCastingName((long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("GetDispatchCastingCode")]
        public async Task<HttpResponseMessage> GetDispatchCastingCode([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Same inputs as GetDispatchCastingName; only the service method differs.
                var response = await _CastingService.GetDispatchCastingCode((long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        [HttpPost]
        [Route("FetchCastingName")]
        public async Task<HttpResponseMessage> FetchCastingName([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // The route is named FetchCastingName but it calls the service's FatchCastingName,
                // keyed by CastingId with entity and PlantID.
                var response = await _CastingService.FatchCastingName(castingdetail.CastingId, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [HttpPost]
        [Route("FetchCastingCode")]
        public async Task<HttpResponseMessage> FetchCastingCode([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Calls FatchCastingCode, keyed by CastingName rather than CastingId, following
                // the same name/code split as the other pairs.
                var response = await _CastingService.FatchCastingCode(castingdetail.CastingName, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchCastingStock")]
        public async Task<HttpResponseMessage> FetchCastingStock([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Stock lookup uses CastingId alone.
                var response = await _CastingService.FetchCastingStock(castingdetail.CastingId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchCastingCodeFromMetal")]
        public async Task<HttpResponseMessage> FetchCastingCodeFromMetal([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Code lookup by CastingName within a metal, entity and plant.
                var response = await _CastingService.FetchCastingCodeFromMetal(castingdetail.CastingName, castingdetail.MetalID, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("FetchCastingNameFromMetal")]
        public async Task<HttpResponseMessage> FetchCastingNameFromMetal([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Name lookup needs no casting key at all, only the metal, entity and plant.
                var response = await _CastingService.FetchCastingNameFromMetal(castingdetail.MetalID, (long)castingdetail.EntityID, castingdetail.PlantID).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region New Added codes        

        /// <summary>
        /// GET action whose entity identifier comes from the URL segment rather than a body, bound
        /// to the long parameter.
        /// </summary>
        [HttpGet]
        [Route("Castings/{entityId}")]
        public async Task<HttpResponseMessage> GetCastings(long entityId)
        {
            try
            {
                var response = await _CastingService.GetCastings(entityId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("Castings")]
        public async Task<HttpResponseMessage> Castings([FromBody] RequestCastingMetal castingMetal)
        {
            try
            {
                // The posted RequestCastingMetal is handed to InsertCastings unchanged, and the
                // insert result is returned with Success.
                var response = await _CastingService.InsertCastings(castingMetal).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("GetCastingMetalDetails/{castingId}")]
        public async Task<HttpResponseMessage> GetCastingMetalDetails(Guid castingId)
        {
            try
            {
                // The casting Guid comes from the URL, so a segment that does not parse as a Guid
                // cannot bind to this parameter.
                var response = await _CastingService.GetCastingMetalDetails(castingId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        

        [HttpGet]
        [Route("GetConvertParts/{castingId}/{metalId}/{processId}")]
        public async Task<HttpResponseMessage> GetConvertParts(Guid castingId, long metalId, Guid processId)
        {
            try
            {
                // All three keys come from URL segments in order: casting Guid, numeric metal id,
                // process Guid.
                var response = await _CastingService.GetConvertParts(castingId, metalId, processId).ConfigureAwait(false);
                return GetHttpResponse(ResponseStatus.Success, response);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("UploadImages/{castingId}")]
        public async Task<HttpResponseMessage> UploadImages(Guid castingId)
        {
            try
            {
                // Files are read from the raw ASP.NET request instead of a bound parameter. The
                // request is captured before any await, because after ConfigureAwait(false) the
                // continuation may run without HttpContext.Current.
                var request = HttpContext.Current.Request;
                // With no files in the multipart form the service is not called at all.
                if (request.Files.Count > 0)
                {
                    // The whole request object goes to the service, which reads the uploaded files
                    // from it.
                    var result = await _CastingService.UploadCastingImages(castingId, request).ConfigureAwait(false);
                    return GetHttpResponse(ResponseStatus.Success, result);
                }

                // Empty uploads get InValidData status with the "Invalid Image Data" message and
                // no payload.
                return GetHttpResponse<Task>(ResponseStatus.InValidData, null, "Invalid Image Data");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpGet]
        [Route("DownloadFile/{castingId}/{encodedFilePath}")]
        public async Task<HttpResponseMessage> DownloadFile(Guid castingId, string encodedFilePath)
        {
            try
            {
                // castingId is bound from the URL but not used in building the path; only the
                // encoded file name selects the file.
                var directoryPath = ApplicationPathHelper.GetCastingFilePath();
                // The URL segment holds a Base64-encoded relative name, which lets a path
                // containing separators travel as one route segment.
                var fileName = ApplicationPathHelper.DecodeBase64(encodedFilePath);
                // Plain concatenation: the result is a valid path only if the configured directory
                // and the decoded name together supply the separator between them.
                var filePath = directoryPath + fileName;
                // The combined path is fully resolved before the check, so a decoded name
                // containing ".." segments that lead above the directory is turned away with
                // InValidData.
                if (!IsWithinDirectory(directoryPath, filePath))
                {
                    return GetHttpResponse<Task>(ResponseStatus.InValidData, null, "Invalid File Path");
                }
                // Building the file response is left to ExportFile in the base class.
                return ExportFile(filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }       

        /// <summary>
        /// Reports whether filePath, once resolved, lies inside directoryPath. An empty
        /// directoryPath stands for the current working directory.
        /// </summary>
        private static bool IsWithinDirectory(string directoryPath, string filePath)
        {
            // GetFullPath resolves relative parts, so "C:\files\..\other" becomes "C:\other"
            // before the comparison.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(directoryPath) ? "." : directoryPath);
            // A trailing separator is added when missing so the prefix test matches only whole
            // folder names. Example: base "C:\files" becomes "C:\files\", so "C:\files2\a.pdf" no
            // longer passes as a prefix match.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(filePath);
            // The prefix comparison is ordinal and ignores case, so "C:\FILES\a.pdf" counts as
            // inside "C:\files\".
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
        #region Get Casting Name And Code For Rest
        /// <summary>
        /// Actions carrying CustomAuthorizationFilter run that filter before the action body;
        /// several actions later in this controller have no such attribute.
        /// </summary>
        [CustomAuthorizationFilter] 
        [HttpPost]
        [Route("GetCastingNameCastingCode")]
        public async Task<HttpResponseMessage> GetCastingNameCastingCode(GetCastingDetail getCastingDetail)
        {
            {
                try
                {
                    // Same plant reconciliation as GetCastingName, so the service gets the value
                    // through plantId even if the client sent PlantID.
                    if (getCastingDetail.PlantID.IsNullOrEmpty() && !getCastingDetail.plantId.IsNullOrEmpty())
                    {
                        getCastingDetail.PlantID = getCastingDetail.plantId;
                    }
                    else if (getCastingDetail.plantId.IsNullOrEmpty() && !getCastingDetail.PlantID.IsNullOrEmpty())
                    {
                        getCastingDetail.plantId = getCastingDetail.PlantID;
                    }
                    // There is no [FromBody], but Web API binds a complex parameter type from the
                    // body by default. The argument order differs from GetCastingName:
                    // isTestBarNotRequired and CastingName are added, and AssemblyNotFetch comes
                    // later. This await has no ConfigureAwait(false).
                    var response = await _CastingService.GetCastingNameCastingCodeAsync(getCastingDetail.EntityID,getCastingDetail.plantId,getCastingDetail.isTestBarNotRequired , getCastingDetail.CastingId, getCastingDetail.CastingName, getCastingDetail.IsForging, getCastingDetail.isallLoad, getCastingDetail.AssemblyNotFetch, getCastingDetail.CustomerId, getCastingDetail.viewPartNo );
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingCodeOfCore")]
        public async Task<HttpResponseMessage> GetCastingCodeOfCore( GetCastingCodeOfCore getCastingCodeOfCore)
        {
            {
                try
                {
                   
                    // The typed request model goes to the service whole; no field is adjusted
                    // here.
                    var response = await _CastingService.GetCastingCodeOfCore(getCastingCodeOfCore);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

         
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetStoresCastingName")]
        public async Task<HttpResponseMessage> GetStoresCastingName(GetCastingNameCodeForStores getCastingNameForStores)
        {
            {
                try
                {
                    // GetStoresCastingName and GetStoresCastingCode take the same request type and
                    // differ only in the service method they call.
                    var response = await _CastingService.GetStoresCastingName(getCastingNameForStores);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetStoresCastingCode")]
        public async Task<HttpResponseMessage> GetStoresCastingCode( GetCastingNameCodeForStores getCastingNameForStores)
        {
            {
                try
                {
                    var response = await _CastingService.GetStoresCastingCode(getCastingNameForStores);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalNameOfCasting")]
        public async Task<HttpResponseMessage> GetMetalNameOfCasting( GetMetalNameOfCasting getMetalNameOfCasting)
        {
            {
                try
                {
                    // GetMetalNameOfCasting and GetMetalNameFromCastingName share one request
                    // type; which lookup runs depends only on the route.
                    var response = await _CastingService.GetMetalNameOfCasting(getMetalNameOfCasting);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
       
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMetalNameFromCastingName")]
        public async Task<HttpResponseMessage> GetMetalNameFromCastingName(GetMetalNameOfCasting getMetalNameOfCasting)
        {
            {
                try
                {
                    var response = await _CastingService.GetMetalNameFromCastingName(getMetalNameOfCasting);
                    return GetHttpResponse(ResponseStatus.Success , response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// From here to GetPlanningCasting the actions have no CustomAuthorizationFilter attribute,
        /// unlike the ones just above.
        /// </summary>
        [HttpPost]
        [Route("GetCastingNameByCustomerID")]
        public async Task<HttpResponseMessage> GetCastingNameByCustomerID([FromBody] GetCastingNameWIthCustomerID getCastingNameWIthCustomerID)
        {
            {
                try
                {
                    var response = await _CastingService.GetCastingNameByCustomerID(getCastingNameWIthCustomerID);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [HttpPost]
        [Route("GetCastingNameForRegister")]
        public async Task<HttpResponseMessage> GetCastingNameForRegister([FromBody] GetCastingNameForRegister getCastingNameForRegister)
        {
            {
                try
                {
                    // The Register name and code actions share the GetCastingNameForRegister
                    // request type and differ only in the service method.
                    var response = await _CastingService.GetCastingNameForRegister(getCastingNameForRegister);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [HttpPost]
        [Route("GetCastingCodeForRegister")]
        public async Task<HttpResponseMessage> GetCastingCodeForRegister([FromBody] GetCastingNameForRegister getCastingNameForRegister)
        {
            {
                try
                {
                    var response = await _CastingService.GetCastingCodeForRegister(getCastingNameForRegister);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [HttpPost]
        [Route("GetCastingFromSupplier")]
        public async Task<HttpResponseMessage> GetCastingFromSupplier([FromBody] GetCastingFromSupplier getCastingFromSupplier)
        {
            {
                try
                {
                    var response = await _CastingService.GetCastingFromSupplier(getCastingFromSupplier);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [HttpPost]
        [Route("GetSupplierOfJobOut")]
        public async Task<HttpResponseMessage> GetSupplierOfJobOut([FromBody] GetSupplierOfJobOut getSupplierOfJobOut)
        {
            {
                try
                {
                    var response = await _CastingService.GetSupplierOfJobOut(getSupplierOfJobOut);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        [HttpPost]
        [Route("GetCastingCodeCastingNameTypeWise")]
        public async Task<HttpResponseMessage> GetCastingCodeCastingNameTypeWise([FromBody] GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise)
        {
            {
                try
                {
                    var response = await _CastingService.GetCastingCodeCastingNameTypeWise(getCastingCodeCastingNameTypeWise);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        [HttpPost]
        [Route("GetGradeDetails")]
        public async Task<HttpResponseMessage> GetGradeDetails([FromBody] GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise)
        {
            {
                try
                {
                    // Takes the same request type as GetCastingCodeCastingNameTypeWise but asks
                    // the service for grade details instead.
                    var response = await _CastingService.GetGradeDetails(getCastingCodeCastingNameTypeWise);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
      
        [HttpPost]
        [Route("GetPlanningCasting")]
        public async Task<HttpResponseMessage> GetPlanningCasting([FromBody] GetPlanningCasting getPlanningCasting)
        {
            {
                try
                {
                    var response = await _CastingService.GetPlanningCasting(getPlanningCasting);
                    return GetHttpResponse(ResponseStatus.Success, response);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        [HttpPost]
        [Route("GetCoreCastingName")]
        public async Task<HttpResponseMessage> GetCoreCastingName([FromBody] GetCoreCastingName getCoreCastingName)
        {
            try
            {
                // From here on, results go through the same serialize-and-parse round trip as
                // GetCastingWithPatternDetail before being wrapped.
                var response = await _CastingService.GetCoreCastingName(getCoreCastingName).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [HttpPost]
        [Route("GetCoreCastingCode")]
        public async Task<HttpResponseMessage> GetCoreCastingCode([FromBody] GetCoreCastingName getCoreCastingName)
        {
            try
            {
                // Same request type and response shaping as GetCoreCastingName; only the service
                // method differs.
                var response = await _CastingService.GetCoreCastingCode(getCoreCastingName).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingFromCastingMaster")]
        public async Task<HttpResponseMessage> GetCastingFromCastingMaster([FromBody] GetCastingDetail getCastingDetail)
        {
            try
            {
                // The whole GetCastingDetail is handed on without plant reconciliation.
                var response = await _CastingService.GetCastingFromCastingMaster(getCastingDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetMoldCastingName")]
        public async Task<HttpResponseMessage> GetMoldCastingName([FromBody] GetMoldCastingName getMoldCastingName)
        {
            try
            {
                // Only entityID and viewPartNo are taken from the request model; any other fields
                // it carries are not sent to the service.
                var response = await _CastingService.GetMoldCastingName(getMoldCastingName.entityID,getMoldCastingName.viewPartNo).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDieCodeDieName")]
        public async Task<HttpResponseMessage> GetDieCodeDieName([FromBody] GetDieCodeDieName getDieCodeDieName)
        {
            try
            {
                var response = await _CastingService.GetDieCodeDieName(getDieCodeDieName).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetContractNameAllDistinct")]
        public async Task<HttpResponseMessage> GetContractNameAllDistinct([FromBody] GetCastingDetail getCastingDetail)
        {
            try
            {
                // GetContractNameAllDistinct, GetContractorOperator and ContractDetailsForEdit all
                // take GetCastingDetail and pass it whole, differing only in the service method.
                var response = await _CastingService.GetContractNameAllDistinct(getCastingDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetContractorOperator")]
        public async Task<HttpResponseMessage> GetContractorOperator([FromBody] GetCastingDetail getCastingDetail)
        {
            try
            {
                var response = await _CastingService.GetContractorOperator(getCastingDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("ContractDetailsForEdit")]
        public async Task<HttpResponseMessage> ContractDetailsForEdit([FromBody] GetCastingDetail getCastingDetail)
        {
            try
            {
                var response = await _CastingService.ContractDetailsForEdit(getCastingDetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse)); 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetDrawingNumber")]
        public async Task<HttpResponseMessage> GetDrawingNumber([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Reconciles PlantID and plantId as in GetCastingName before the object goes to
                // the service, so the service sees one value under both properties when only one
                // was sent.
                if (castingdetail.PlantID.IsNullOrEmpty() && !castingdetail.plantId.IsNullOrEmpty())
                {
                    castingdetail.PlantID = castingdetail.plantId;
                }
                else if (castingdetail.plantId.IsNullOrEmpty() && !castingdetail.PlantID.IsNullOrEmpty())
                {
                    castingdetail.plantId = castingdetail.PlantID;
                }
                var response = await _CastingService.GetDrawingNumber(castingdetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetOtherName")]
        public async Task<HttpResponseMessage> GetOtherName([FromBody] GetCastingDetail castingdetail)
        {
            try
            {
                // Unlike GetDrawingNumber, no plant reconciliation happens here before the object
                // is sent.
                var response = await _CastingService.GetOtherName(castingdetail).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingDetailsWithParts")]
        public async Task<HttpResponseMessage> GetCastingDetailsWithParts([FromBody] GetCastingNameCodeForStores obj)
        {
            try
            {
                // GetCastingDetailsWithParts, GetCastingstingNameProcessPerform and
                // GetFromProcessNameOfAllFlag reuse the stores request type and differ only in the
                // service method.
                var response = await _CastingService.GetCastingDetailsWithParts(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingstingNameProcessPerform")]
        public async Task<HttpResponseMessage> GetCastingstingNameProcessPerform([FromBody] GetCastingNameCodeForStores obj)
        {
            try
            {
                var response = await _CastingService.GetCastingstingNameProcessPerform(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetFromProcessNameOfAllFlag")]
        public async Task<HttpResponseMessage> GetFromProcessNameOfAllFlag([FromBody] GetCastingNameCodeForStores obj)
        {
            try
            {
                var response = await _CastingService.GetFromProcessNameOfAllFlag(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingCodeFromCastingName")]
        public async Task<HttpResponseMessage> GetCastingCodeFromCastingName([FromBody] GetCastingDetail obj)
        {
            try
            {
                // Reconciliation runs here as well, so the code lookup gets the plant under both
                // spellings.
                if (obj.PlantID.IsNullOrEmpty() && !obj.plantId.IsNullOrEmpty())
                {
                    obj.PlantID = obj.plantId;
                }
                else if (obj.plantId.IsNullOrEmpty() && !obj.PlantID.IsNullOrEmpty())
                {
                    obj.plantId = obj.PlantID;
                }
                var response = await _CastingService.GetCastingCodeFromCastingName(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [CustomAuthorizationFilter]
        [HttpPost]
        [Route("GetCastingCodeAccordingtoMachineRouteCard")]   
        public async Task<HttpResponseMessage> GetCastingCodeAccordingtoMachineRouteCard([FromBody] CastingRequestContext obj)
        {
            try
            {
                // Takes a CastingRequestContext body and passes it whole; its result is shaped by
                // the same serialize-and-parse round trip as the other actions.
                var response = await _CastingService.GetCastingCodeAccordingtoMachineRouteCard(obj).ConfigureAwait(false);
                string jsonResponse = SerializeToJsonDefaultHeaderName(response);
                return GetHttpResponse(ResponseStatus.Success, JsonConvert.DeserializeObject<object>(jsonResponse));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
