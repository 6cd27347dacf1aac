/*
 * Serves pattern register lookups, mostly by forwarding the whole PatternRegisterRequestContex to
 * PatternRegisterDataProvider and converting what comes back. A few calls go elsewhere: the Excel
 * report name comes from CommonDataProvider using PageCode and EntityId, and images come from
 * InquiryDataProvider using ImagePathId. Results from a single table become lists of string-keyed
 * dictionaries. The mold box, item mold and method card lookups receive a DataSet and go through
 * ConvertDataSetToDynamicList instead. Every method returns its result in an already completed
 * task, and nothing is kept between calls.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using static DAL.Models.Request.PatternRegisterRequestContex;

namespace synoNor.Servicie.Concrete
{
    public class PatternRegisterServiceAsync : ServiceBase, IPatternRegisterServiceAsync
    {
        /// <summary>
        /// Most methods here pass this provider the full request object, so the filtering rules
        /// live in the provider rather than in this class.
        /// </summary>
        private PatternRegisterDataProvider _PatternRegisterDataProvider;
        private CommonDataProvider _CommonDataProvider;
        private InquiryDataProvider _InquiryDataProvider;
        private PatternDataProvider _PatternDataProvider;
        /// <summary>
        /// Four providers and the mapper are injected, and the mapper is only handed on to
        /// ServiceBase.
        /// </summary>
        public PatternRegisterServiceAsync(IMapper mapper, PatternRegisterDataProvider patternRegisterDataProvider,CommonDataProvider commonDataProvider, InquiryDataProvider inquiryDataProvider, PatternDataProvider patternDataProvider) : base(mapper)
        {
            _PatternRegisterDataProvider = patternRegisterDataProvider;
            _CommonDataProvider = commonDataProvider;
            _InquiryDataProvider = inquiryDataProvider;
            _PatternDataProvider = patternDataProvider;

        }
        /// <summary>
        /// Returns the filtered register rows. GetTotalRecords takes the same request type, so
        /// passing one request object to both keeps the rows and the count driven by the same
        /// filters.
        /// </summary>
        public async Task<IEnumerable<object>> GetFilterdDetailsAll(PatternRegisterRequestContex obj)
        {
            DataTable dt = _PatternRegisterDataProvider.GetFilterdDetailsAll(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Awaits the provider's own task for the count and returns it unchanged.
        /// </summary>
        public async Task<int> GetTotalRecords(PatternRegisterRequestContex obj)
        {

            return await _PatternRegisterDataProvider.GetTotalRecords(obj);
        }
        /// <summary>
        /// The lookups from here through GetDrawingNo share one shape: call the provider with the
        /// full request, convert the DataTable and return a completed task. Only the provider
        /// method differs.
        /// </summary>
        public async Task<IEnumerable<object>> GetCustomerName(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetCustomerName(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Casting name and casting code are fetched by separate provider methods, even though both
        /// receive the same request.
        /// </summary>
        public async Task<IEnumerable<object>> GetCastingNameForPatternDieRegister(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetCastingNameForPatternDieRegister(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCastingCodeForPatternDieRegister(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetCastingCodeForPatternDieRegister(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternMatchPlateSize(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetPatternMatchPlateSize(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternStoreLocation(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetPatternStoreLocation(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetStore(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetStore(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDrawingNo(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetDrawingNo(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCustomersFromCustomerPatternMapping(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetCustomersFromCustomerPatternMapping(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The Excel rows go through the same DataTable conversion as the screen lookups; the
        /// report's name comes separately from GetExcelReportName.
        /// </summary>
        public async Task<IEnumerable<object>> PatternMasterExcel(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.PatternMasterExcel(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetDimention(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetDimention(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The provider returns a DataSet here, so ConvertDataSetToDynamicList is used. The
        /// resulting elements are typed only as object, unlike the dictionary elements of the
        /// single-table methods, so a caller must handle both result shapes.
        /// </summary>
        public async Task<IEnumerable<object>> GetMoldBoxDetail(PatternRegisterRequestContex obj)
        {

            DataSet ds = _PatternRegisterDataProvider.GetMoldBoxDetail(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternSpecification(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetPatternSpecification(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Goes to CommonDataProvider instead of the pattern provider and passes only PageCode and
        /// EntityId, so other request fields have no effect.
        /// </summary>
        public async Task<IEnumerable<object>> GetExcelReportName(PatternRegisterRequestContex obj)
        {

            DataTable dt = _CommonDataProvider.FetchExcelReportName(obj.PageCode, obj.EntityId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternDetails(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetPatternDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetPatternCustomers(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetPatternCustomers(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetCoreBoxDetails(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetCoreBoxDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Another DataSet-backed lookup, converted the same way as GetMoldBoxDetail, with
        /// object-typed elements.
        /// </summary>
        public async Task<IEnumerable<object>> GetFetchItemMoldDetail(PatternRegisterRequestContex obj)
        {

            DataSet ds = _PatternRegisterDataProvider.GetFetchItemMoldDetail(obj);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetFetchDimnDetail(PatternRegisterRequestContex obj)
        {
            DataTable dt = _PatternRegisterDataProvider.GetFetchDimnDetail(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        
        /// <summary>
        /// Reads from InquiryDataProvider rather than a pattern provider, keyed only by
        /// ImagePathId.
        /// </summary>
        public async Task<IEnumerable<object>> GetImage(PatternRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetImage(obj.ImagePathId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Unlike the other pattern-provider calls, this one passes five separate fields:
        /// PatternId, EntityId, IfActive, UserId and PrintCustomerCode. The provider returns a
        /// DataSet, which is converted like GetMoldBoxDetail.
        /// </summary>
        public async Task<IEnumerable<object>> GetPatternMethodCard(PatternRegisterRequestContex obj)
        {
            DataSet ds=_PatternRegisterDataProvider.GetPatternMethodCard(obj.PatternId, obj.EntityId, obj.IfActive, obj.UserId, obj.PrintCustomerCode);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// A single-table lookup that receives the full request and is converted to dictionaries
        /// like GetPatternSpecification.
        /// </summary>
        public async Task<IEnumerable<object>> GetMethodSpecification(PatternRegisterRequestContex obj)
        {

            DataTable dt = _PatternRegisterDataProvider.GetMethodSpecification(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
       
    }
}
