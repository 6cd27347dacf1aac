/*
 * Declares a broad asynchronous casting lookup service that mixes typed response models from
 * synoNor.Common.Models.Response with untyped IEnumerable<object> results. Members take either a
 * request model from synoNor.Common.Models.Request or loose scalars such as Guid ids, long or int
 * ids and string plant ids, and only the last member uses DAL.Models.CastingRequestContext. In
 * several name/code pairs the lookup key changes type between the two halves: for example,
 * GetRouteCardWiseCastingName takes a Guid castingId while GetRouteCardWiseCastingCode takes a
 * string castingName.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Interface
{
    public interface ICastingServiceAsync
    {
        /// <summary>
        /// Takes eight positional arguments, including four adjacent int flags (AssemblyNotFetch,
        /// IsForging, isallLoad, viewPartNo). Because they share a type, passing them in the wrong
        /// order still compiles.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetCastingName(int EntityID, string plantId, Guid CastingId, int AssemblyNotFetch, int IsForging, int isallLoad, Guid CustomerId, int viewPartNo);
        /// <summary>
        /// Takes a single GetCastingDetail model instead of loose arguments, the same request type
        /// that several later members reuse.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetCastingCode(GetCastingDetail castingdetail);
        Task<IEnumerable<object>> GetCastingWithPatternDetail(GetCastingDetail castingdetail);
        Task<IEnumerable<SetMetalDetail>> GetCastingWiseMetal(GetCastingDetail castingdetail);
        /// <summary>
        /// Takes castingId with two long ids, metalId and menuId, placed next to each other.
        /// Swapping the two longs compiles without error.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetCastingWisePartDetail(Guid castingId, long metalId, long menuId);
        Task<IEnumerable<SetCastingDetail>> GetCastingWiseWeightDetail(Guid castingId, long metalId);
        /// <summary>
        /// entityId is a long here and in most members that take scalar arguments. GetCastingName,
        /// GetCastingNameCastingCodeAsync and GetMoldCastingName take it as an int, so a long id
        /// needs an explicit narrowing cast before it can be passed to them.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetRouteCardWiseCastingName(Guid castingId, long menuId, long entityId, string plantId);
        Task<IEnumerable<SetCastingDetail>> GetRouteCardWiseCastingCode(string castingName, long menuId, long entityId, string plantId);
        /// <summary>
        /// castingId, machineId and processId are all Guid and sit side by side, so any two of them
        /// can be swapped without a compile error.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetMachineShopCastingName(Guid castingId, Guid machineId, Guid processId, long entityId, string plantId);
        Task<IEnumerable<SetCastingDetail>> GetMachineShopCastingCode(string castingName, Guid machineId, Guid processId, long entityId, string plantId);
        /// <summary>
        /// The dispatch pair has identical parameter lists (long entityId, string plantIdString).
        /// This differs from the other name/code pairs, whose code member takes a string casting
        /// name.
        /// </summary>
        Task<IEnumerable<SetCastingDetail>> GetDispatchCastingName(long entityId, string plantIdString);
        Task<IEnumerable<SetCastingDetail>> GetDispatchCastingCode(long entityId, string plantIdString);
        Task<IEnumerable<SetCastingDetail>> FatchCastingName(Guid castingId, long entityId, string plantId);
        Task<IEnumerable<SetCastingDetail>> FatchCastingCode(string castingName, long entityId, string plantId);
        /// <summary>
        /// Returns a single SetStock for one casting Guid rather than a sequence;
        /// GetCastingMetalDetails below likewise returns a single object.
        /// </summary>
        Task<SetStock> FetchCastingStock(Guid castingId);
        Task<IEnumerable<SetCastingDetail>> FetchCastingCodeFromMetal(string castingName, long metalId, long entityId, string plantId);
        Task<IEnumerable<SetCastingDetail>> FetchCastingNameFromMetal(long metalId, long entityId, string plantId);
        Task<IEnumerable<SetImageDetails>> GetImages(Guid id);
        /// <summary>
        /// Returns a concrete List&lt;SetCasting&gt; rather than IEnumerable, so callers can index
        /// into the result and read Count directly.
        /// </summary>
        Task<List<SetCasting>> GetCastings(long entityId);
        /// <summary>
        /// Takes a RequestCastingMetal model and returns the shared CommonResponse type from
        /// synoNor.Common.Models rather than a sequence or a primitive.
        /// </summary>
        Task<synoNor.Common.Models.CommonResponse> InsertCastings(RequestCastingMetal castingMetal);
        Task<IEnumerable<SetCastingConvertPart>> GetConvertParts(Guid castingId, long metalId, Guid processId);
        Task<SetCastingMetalDetail> GetCastingMetalDetails(Guid castingId);
        /// <summary>
        /// Takes System.Web's HttpRequest, so a caller needs a classic ASP.NET request object to
        /// pass. The bool result is the only outcome reported.
        /// </summary>
        Task<bool> UploadCastingImages(Guid castingId, HttpRequest request);
        /// <summary>
        /// Takes ten positional arguments. Its int flags appear in a different order than in
        /// GetCastingName: IsForging, isallLoad, AssemblyNotFetch here versus AssemblyNotFetch,
        /// IsForging, isallLoad there. Named arguments keep the two call sites from mixing them up.
        /// </summary>
        Task<IEnumerable<CastingNameCastingCode>> GetCastingNameCastingCodeAsync(int entityId, string plantId, bool isTestBarNotRequired, Guid CastingId, string CastingName, int IsForging, int isallLoad, int AssemblyNotFetch, Guid CustomerId, int viewPartNo);
        Task<IEnumerable<SetCastingCodeOfCore>> GetCastingCodeOfCore(GetCastingCodeOfCore GetMetalNameFromCastingName);
        /// <summary>
        /// GetStoresCastingName and GetStoresCastingCode share the GetCastingNameCodeForStores
        /// request but return different response types.
        /// </summary>
        Task<IEnumerable<SetCastingNameForStores>> GetStoresCastingName(GetCastingNameCodeForStores getCastingNameForStores);
        Task<IEnumerable<SetCastingCodeForStores>> GetStoresCastingCode(GetCastingNameCodeForStores getCastingNameForStores);
        /// <summary>
        /// Both members take GetMetalNameOfCasting and return SetMetalNameOfCasting sequences, so
        /// only the member name distinguishes them.
        /// </summary>
        Task<IEnumerable<SetMetalNameOfCasting>> GetMetalNameOfCasting(GetMetalNameOfCasting getMetalNameOfCasting);
        Task<IEnumerable<SetMetalNameOfCasting>> GetMetalNameFromCastingName(GetMetalNameOfCasting getMetalNameOfCasting);
        Task<IEnumerable<SetCastingNameWIthCustomerID>> GetCastingNameByCustomerID(GetCastingNameWIthCustomerID getCastingNameWIthCustomerID);
        /// <summary>
        /// The name and code lookups for the register share both their request type and their
        /// result type SetCastingNameForRegister.
        /// </summary>
        Task<IEnumerable<SetCastingNameForRegister>> GetCastingNameForRegister(GetCastingNameForRegister getCastingNameForRegister);
        Task<IEnumerable<SetCastingNameForRegister>> GetCastingCodeForRegister(GetCastingNameForRegister getCastingNameForRegister);
        Task<IEnumerable<SetCastingFromSupplier>> GetCastingFromSupplier(GetCastingFromSupplier getCastingFromSupplier);
        Task<IEnumerable<SetSupplierOfJobOut>> GetSupplierOfJobOut(GetSupplierOfJobOut getSupplierOfJobOut);
        Task<IEnumerable<SetCastingCodeCastingNameTypeWise>> GetCastingCodeCastingNameTypeWise(GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise);
        /// <summary>
        /// Reuses GetCastingCodeCastingNameTypeWise as its request while returning SetGradeDetails,
        /// so one request object can feed both this member and the one above.
        /// </summary>
        Task<IEnumerable<SetGradeDetails>> GetGradeDetails(GetCastingCodeCastingNameTypeWise getCastingCodeCastingNameTypeWise);
        Task<IEnumerable<SetPlanningCasting>> GetPlanningCasting(GetPlanningCasting getPlanningCasting);
        /// <summary>
        /// From here to the end every member returns IEnumerable&lt;object&gt;, so the element
        /// shape is not checked at compile time and callers must know the row layout.
        /// </summary>
        Task<IEnumerable<object>> GetCoreCastingName(GetCoreCastingName getCoreCastingName);
        Task<IEnumerable<object>> GetCoreCastingCode(GetCoreCastingName getCoreCastingName);
        Task<IEnumerable<object>> GetCastingFromCastingMaster(GetCastingDetail getCastingDetail);
        /// <summary>
        /// Takes plain int entityID and viewPartNo instead of a request model.
        /// </summary>
        Task<IEnumerable<object>> GetMoldCastingName(int entityID, int viewPartNo);
        Task<IEnumerable<object>> GetDieCodeDieName(GetDieCodeDieName getDieCodeDieName);
        /// <summary>
        /// Several of the following members reuse GetCastingDetail as their request type, so one
        /// model type serves many different lookups.
        /// </summary>
        Task<IEnumerable<object>> GetContractNameAllDistinct(GetCastingDetail getCastingDetail);
        Task<IEnumerable<object>> GetContractorOperator(GetCastingDetail getCastingDetail);
        Task<IEnumerable<object>> ContractDetailsForEdit(GetCastingDetail getCastingDetail);
        Task<IEnumerable<object>> GetDrawingNumber(GetCastingDetail castingdetail);
        Task<IEnumerable<object>> GetOtherName(GetCastingDetail castingdetail);
        /// <summary>
        /// These three members take GetCastingNameCodeForStores, the same request type used by the
        /// stores name and code lookups above.
        /// </summary>
        Task<IEnumerable<object>> GetCastingDetailsWithParts(GetCastingNameCodeForStores obj);
        Task<IEnumerable<object>> GetCastingstingNameProcessPerform(GetCastingNameCodeForStores obj);
        Task<IEnumerable<object>> GetFromProcessNameOfAllFlag(GetCastingNameCodeForStores obj);
        Task<IEnumerable<object>> GetCastingCodeFromCastingName(GetCastingDetail obj);
        /// <summary>
        /// The only member typed against DAL.Models.CastingRequestContext rather than the
        /// synoNor.Common request models used elsewhere in this interface.
        /// </summary>
        Task<IEnumerable<object>> GetCastingCodeAccordingtoMachineRouteCard(DAL.Models.CastingRequestContext obj);
    }
}
