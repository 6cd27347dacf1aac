/*
 * Serves lookups for a cost estimation register by passing request fields to three data providers
 * and reshaping what they return. Each list method gets a DataTable from its provider
 * synchronously, turns it into a List<Dictionary<string, object>> with
 * GlobleFunctionsHelper.ConvertDataTableToDynamicList, and wraps it in an already completed task.
 * The database work therefore finishes on the caller's thread before the task is handed back. The
 * paged sheet query and its total count share the same four filters, so a client can show one page
 * next to the overall count.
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
    public class CostEstimationRegisterServiceAsync : ServiceBase, ICostEstimationRegisterServiceAsync
    {
        #region Class Members

        private ItemDataProvider _ItemDataProvider;
        private InquiryDataProvider _InquiryDataProvider;
        private EvaluationDataProvider _EvaluationDataProvider;

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps the three providers in fields that nothing else in the class reassigns, so every
        /// query runs against the instances supplied here.
        /// </summary>
        public CostEstimationRegisterServiceAsync(
            IMapper mapper, ItemDataProvider itemDataProvider, InquiryDataProvider inquiryDataProvider, EvaluationDataProvider evaluationDataProvider) : base(mapper)
        {
            _ItemDataProvider = itemDataProvider;
            _InquiryDataProvider = inquiryDataProvider;
            _EvaluationDataProvider = evaluationDataProvider;
        }

        #endregion

        #region Async Method

        //---------------------- Get Evaluation Number: start -------------------//
        public async Task<IEnumerable<object>> GetEvaluationNumber()
        {
            // Takes no request filter, so every caller gets the same result for the same stored
            // data.
            DataTable dt = _ItemDataProvider.GetEvaluationNumber();
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Evaluation Number: end -------------------//

        //---------------------- Get All Inquiry No: start -------------------//
        public async Task<IEnumerable<object>> GetAllInquiryNo(CostEstimationRegisterRequestContext obj)
        {
            // Only the entity and plant identifiers from the request reach the provider; any other
            // fields of the context are ignored here.
            DataTable dt = _InquiryDataProvider.GetAllInquiryNo(obj.entityId, obj.plantId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get All Inquiry No: end -------------------//

        //---------------------- Get Evaluation Sheet records: start -------------------//
        public async Task<IEnumerable<object>> GetEvaluationSheet(CostEstimationRegisterRequestContext obj)
        {
            // Arguments are positional: the first three choose the page and the last four narrow
            // the rows, so reordering them would quietly swap filters of the same type.
            DataTable dt = _EvaluationDataProvider.GetEvaluationSheet(obj.PageNumber, obj.PageSize, obj.InitialLoad, obj.CustomerName, obj.EvaluationSheetId, obj.ItemName, obj.InquiryId);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        //---------------------- Get Evaluation Sheet records: end -------------------//

        //---------------------- Get Evaluation Sheet Total Record: start -------------------//
        public async Task<int> GetEvaluationSheetTotalRecords(CostEstimationRegisterRequestContext obj)
        {
            // Passes the same four filters as GetEvaluationSheet but no paging values, so the
            // count covers every matching row rather than one page; a filter added to one call
            // must also be added to the other or the count and the pages disagree. Because the
            // method is async, an exception from the provider reaches the caller through the
            // returned task.
            return _EvaluationDataProvider.GetEvaluationSheetTotalRecords(obj.CustomerName, obj.EvaluationSheetId, obj.ItemName, obj.InquiryId);
        }
        //---------------------- Get Evaluation Sheet Total Record: end -------------------//

        #endregion

    }
}
