/*
 * Exposes inquiry register queries as tasks, handing each lookup to one of two data providers and
 * reshaping the result. Calls to InquiryDataProvider pass individual request fields, while calls
 * to InquiryRegisterDataProvider pass the whole request object. Each list method turns the
 * provider's DataTable into a list of string-keyed dictionaries through GlobleFunctionsHelper and
 * wraps it in an already completed task, so the database work is finished before the caller gets
 * the task. The only state is the two injected providers.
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

namespace synoNor.Servicie.Concrete
{
    public class InquiryRegisterServiceAsync : ServiceBase, IInquiryRegisterServiceAsync
    {
        private InquiryDataProvider _InquiryDataProvider;
        private InquiryRegisterDataProvider _InquiryRegisterDataProvider;
        /// <summary>
        /// Both providers come in through the constructor, and the mapper goes on to ServiceBase;
        /// no method in this class uses the mapper directly.
        /// </summary>
        public InquiryRegisterServiceAsync(IMapper mapper,InquiryDataProvider inquiryDataProvider, InquiryRegisterDataProvider inquiryRegisterDataProvider) : base(mapper) 
        {
            _InquiryDataProvider = inquiryDataProvider;
            _InquiryRegisterDataProvider = inquiryRegisterDataProvider;
        }

        /// <summary>
        /// Returns one page of closed inquiries, chosen by PageNumber and PageSize, with
        /// InitialLoad, the date range and the Active, series, customer, inquiry, entity and plant
        /// filters. GetClosedInquiryTotalNumberOfRecords takes the same filters without the paging
        /// fields, so a filter added here must be added there too, or the page and the total will
        /// disagree.
        /// </summary>
        public async Task<IEnumerable<object>> GetClosedInquiryRecords(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetClosedInquiryRecords(obj.PageNumber, obj.PageSize, obj.InitialLoad,obj.StartDate,obj.EndDate, obj.Active, obj.SeriesId, obj.CustomerId,
                obj.InquiryId, obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Counts closed inquiries for the same filter set as GetClosedInquiryRecords and returns
        /// the provider's number as the task result.
        /// </summary>
        public async Task<int> GetClosedInquiryTotalNumberOfRecords(InquiryRegisterRequestContex obj)
        {
            return _InquiryDataProvider.GetClosedInquiryTotalNumberOfRecords(obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.CustomerId,
                obj.InquiryId, obj.EntityId, obj.PlantId);
        }

        /// <summary>
        /// Follows the same paging and filter pattern as the closed-inquiry pair, plus IsAll. IsAll
        /// is also passed to GetAllInquiriesTotalNumberOfRecords, so the count covers the same rows
        /// the pages are drawn from.
        /// </summary>
        public async Task<IEnumerable<object>> GetAllInquiries(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetAllInquiries(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.CustomerId,
                obj.InquiryId, obj.EntityId, obj.PlantId, obj.IsAll);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<int> GetAllInquiriesTotalNumberOfRecords(InquiryRegisterRequestContex obj)
        {
            return _InquiryDataProvider.GetAllInquiriesTotalNumberOfRecords(obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.CustomerId,
                obj.InquiryId, obj.EntityId, obj.PlantId,obj.IsAll);
        }
        /// <summary>
        /// Only InquiryId is read from the request, and the paging, date and other filter fields
        /// have no effect here.
        /// </summary>
        public async Task<IEnumerable<object>> GetInquiryItemWiseQuatationDetails(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetInquiryItemWiseQuatationDetails(obj.InquiryId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Keyed by InquiryTransId rather than InquiryId, unlike the item-wise quotation lookup
        /// above; GetItemDetails uses the same key.
        /// </summary>
        public async Task<IEnumerable<object>> GetInquiryProcessDetails(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetInquiryProcessDetails(obj.InquiryTransId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The whole request goes to InquiryRegisterDataProvider, so that provider decides which
        /// fields matter.
        /// </summary>
        public async Task<IEnumerable<object>> GetInquiryNotesForEdit(InquiryRegisterRequestContex obj)
        {
            DataTable dt = _InquiryRegisterDataProvider.GetInquiryNotesForEdit(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<object>> GetItemDetails(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetItemDetails(obj.InquiryTransId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Awaits the provider's own Task&lt;int&gt; and returns the integer unchanged; what the
        /// value signals is set by the provider.
        /// </summary>
        public async Task<int> CheckInquiryRegretorQuote(InquiryRegisterRequestContex obj)
        {

            return await _InquiryRegisterDataProvider.CheckInquiryRegretorQuote(obj);
        }
        /// <summary>
        /// Takes the same filters and IsAll as GetAllInquiries but no PageNumber, PageSize or
        /// InitialLoad, so nothing passed here limits the result to one page.
        /// </summary>
        public async Task<IEnumerable<object>> GetInquiryDetailsDownload(InquiryRegisterRequestContex obj)
        {

            DataTable dt = _InquiryDataProvider.GetInquiryDetailsDownload(obj.StartDate,obj.EndDate,obj.Active,obj.SeriesId,obj.CustomerId,obj.InquiryId,obj.EntityId,obj.PlantId,obj.IsAll);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
