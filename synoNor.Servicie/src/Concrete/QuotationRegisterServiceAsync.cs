/*
 * Serves the quotation register by passing fields of a QuotationRegisterRequestContext to a
 * quotation data provider and a custom label provider. Most query methods get a DataTable
 * synchronously, convert it into a list of dictionaries with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, and return it in a completed task. The
 * paged record list, its total count and its download share the same nine filters, so they
 * describe the same set of quotations. The compare, purchase order and delete methods take a
 * QuotationRegister instead and await the provider's task, returning its integer unchanged.
 */
using DAL;
using DAL.Models.Request;
using Newtonsoft.Json;
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    public class QuotationRegisterServiceAsync : ServiceBase, IQuotationRegisterServiceAsync
    {
        #region Class Members

        private QuotationDataProvider _QuotationDataProvider;
        private CustomLabelDataProvider _CustomLabelDataProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// The two providers are stored as supplied; the methods below only read these fields.
        /// </summary>
        public QuotationRegisterServiceAsync(
            IMapper mapper, QuotationDataProvider quotationDataProvider, CustomLabelDataProvider customLabelDataProvider) : base(mapper)
        {
            _QuotationDataProvider = quotationDataProvider;
            _CustomLabelDataProvider = customLabelDataProvider;
        }

        #endregion

        #region Async Method

        //---------------------- Get Quotation Number: start -------------------//
        public async Task<IEnumerable<object>> GetQuotationNo(QuotationRegisterRequestContext obj)
        {
            // Narrows quotation numbers by customer and entity only; no plant or date is passed.
            DataTable dt = _QuotationDataProvider.GetQuotationNo(obj.CustomerId, obj.EntityId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Number: end -------------------//

        //---------------------- Get Quotation Record: start -------------------//
        public async Task<IEnumerable<object>> GetQuotationRecord(QuotationRegisterRequestContext obj)
        {
            // Arguments are positional: PageNumber, PageSize and InitialLoad choose the page, and
            // the nine values after them filter the quotations.
            DataTable dt = _QuotationDataProvider.GetQuotationRecord(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.IfActiveCustomerNameCode, obj.CustomerId, obj.QuotationId, obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Record: end -------------------//

        //---------------------- Get Quotation Total Record: start -------------------//
        public async Task<int> GetQuotationTotalNumberRecord(QuotationRegisterRequestContext obj)
        {
            // Takes the same nine filters, in the same order, as GetQuotationRecord but no paging
            // values, so the count spans every matching quotation; a filter changed in only one
            // call puts the count and the pages out of step.
            return _QuotationDataProvider.GetQuotationTotalNumberRecord(obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.IfActiveCustomerNameCode, obj.CustomerId, obj.QuotationId, obj.EntityId, obj.PlantId);
        }
        //---------------------- Get Quotation Total Record: end -------------------//

        //---------------------- Get Quotation Item Wise: start -------------------//
        public async Task<IEnumerable<object>> GetQuotationItemWise(QuotationRegisterRequestContext obj)
        {
            DataTable dt = _QuotationDataProvider.GetQuotationItemWise(obj.QuotationId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Item Wise: end -------------------//

        //---------------------- Quotation Record Download: start -------------------//
        public async Task<IEnumerable<object>> GetQuotationRecordDownload(QuotationRegisterRequestContext obj)
        {
            // Uses exactly the count's filters, so the download holds every row that the paged
            // list would spread across its pages.
            DataTable dt = _QuotationDataProvider.GetQuotationRecordDownload(obj.StartDate, obj.EndDate, obj.Active, obj.SeriesId, obj.IfActiveCustomerNameCode, obj.CustomerId, obj.QuotationId, obj.EntityId, obj.PlantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Quotation Record Download: end -------------------//
         
        //---------------------- Get Quotation Process Item Details: start-------------------//
        public async Task<IEnumerable<object>> GetQuotationProcessItemDetails(QuotationRegisterRequestContext obj)
        {
            // Keyed by QuotationItemTransId, as are the parameter and process notes lookups, so
            // all three describe one quotation item line rather than a whole quotation.
            DataTable dt = _QuotationDataProvider.GetQuotationProcessItemDetails(obj.QuotationItemTransId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Process Item Details: end-------------------//

        //---------------------- Get Quotation Item Parameter Details: start-------------------//
        public async Task<IEnumerable<object>> GetQuotationItemParameterDetails(QuotationRegisterRequestContext obj)
        {
            DataTable dt = _QuotationDataProvider.GetQuotationItemParameterDetails(obj.QuotationItemTransId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Item Parameter Details: end-------------------//

        //---------------------- Reports Quotation Details: start-------------------//
        public async Task<IEnumerable<object>> GetQuotationReports(QuotationRegisterRequestContext obj)
        {
            // The provider returns a data set that may hold several tables, so
            // ConvertDataSetToDynamicList turns it into a list of objects instead of a list of row
            // dictionaries.
            var ds = _QuotationDataProvider.GetQuotationReports(obj.IsActive, obj.QuotationId, obj.EntityId, obj.PageType);
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response); 
        }
        //---------------------- Reports Quotation Details: end -------------------//

        //---------------------- Custom Label Text Details: start -----------------//
        public async Task<IEnumerable<object>> CustomLabelTextDetails(QuotationRegisterRequestContext obj)
        {
            // EntityId is cast explicitly to long; if it is a nullable type with no value, the
            // cast throws InvalidOperationException, which this async method returns as a faulted
            // task.
            var dt = _CustomLabelDataProvider.CustomLabelTextDetails(obj.ModuleIdFilter, obj.LablelIdFilter, (long)obj.EntityId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Custom Label Text Details: end -----------------//

        //---------------------- Get Quotation Process Notes Details: start-------------------//
        public async Task<IEnumerable<object>> GetAllQuotationProcessNotesDetails(QuotationRegisterRequestContext obj)
        {
            DataTable dt = _QuotationDataProvider.GetAllQuotationProcessNotesDetails(obj.QuotationItemTransId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Quotation Process Notes Details: end-------------------//

       //---------------------- Check  Quotation is Compare : start -------------------//
        public async Task<int> IsAnyQuotationCompare(QuotationRegister obj)
        {
            // The provider's task is awaited directly, with no DataTable conversion, and its
            // integer comes back unchanged; what a nonzero value means is up to the provider.
            return await (_QuotationDataProvider.IsAnyQuotationCompare(obj));
        }
        //---------------------- Check  Quotation is Compare : end -------------------//

        //---------------------- Check PO is Prepare From Quotation : start -------------------//
        public async Task<int> IsAnyPOPreparedAgainstQuotation(QuotationRegister obj)
        {
            return await (_QuotationDataProvider.IsAnyPOPreparedAgainstQuotation(obj));
        }
        //---------------------- Check PO is Prepare From Quotation : end -------------------//

        //---------------------- Delete QuotationRegister : start -------------------//
        public async Task<int> DeleteQuotationRegister(QuotationRegister obj)
        {
            // The delete is forwarded without first calling IsAnyQuotationCompare or
            // IsAnyPOPreparedAgainstQuotation, so a caller that needs those checks must make them
            // beforehand.
            return await (_QuotationDataProvider.DeleteQuotationRegister(obj));
        }
        //---------------------- Delete QuotationRegister : end -------------------//

        #endregion

    }
}
