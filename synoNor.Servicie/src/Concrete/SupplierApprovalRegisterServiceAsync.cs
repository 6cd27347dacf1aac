/*
 * Serves read-only supplier approval register lookups through one
 * SupplierApprovalRegisterDataProvider, passing the same request object to every call. Each list
 * method calls the provider synchronously, converts the returned DataTable into dynamic row
 * objects with GlobleFunctionsHelper.ConvertDataTableToDynamicList, and returns the list as an
 * already-completed task. The total count method returns the provider's integer directly. No
 * method changes data, and no state is kept besides the provider set in the constructor.
 */
namespace synoNor.Servicie.Concrete
{
    using AutoMapper;
    using synoNor.Common.Helper;
    using synoNor.Servicie;
    using synoNor.Servicie.Interface;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net.Http;
    using System.Threading.Tasks;
    using DAL.Models.Request;
    using DAL;
    using DAL.Models;

    public class SupplierApprovalRegisterServiceAsync : ServiceBase, ISupplierApprovalRegisterServiceAsync
    {
        private SupplierApprovalRegisterDataProvider _SupplierApprovalRegisterDataProvider;

        public SupplierApprovalRegisterServiceAsync(IMapper mapper, SupplierApprovalRegisterDataProvider supplierApprovalRegisterDataProvider) : base(mapper)
        {
            this._SupplierApprovalRegisterDataProvider = supplierApprovalRegisterDataProvider;
        }

        public async Task<IEnumerable<object>> GetGRNNo(SupplierApprovalRegister obj)
        {
            // The request is passed whole; which of its fields filter the query is decided by the
            // provider.
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetGRNNo(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetOnlySampleItemNameCode(SupplierApprovalRegister obj)
        {
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetOnlySampleItemNameCode(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetEvaluationDetailsRegister(SupplierApprovalRegister obj)
        {
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetEvaluationDetailsRegister(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        /// <summary>
        /// Gives the provider's integer unchanged. Being an async method returning int, it
        /// completes synchronously without Task.FromResult.
        /// </summary>
        public async Task<int> GetTotalEvaluationRegister(SupplierApprovalRegister obj)
        {
            return this._SupplierApprovalRegisterDataProvider.GetTotalEvaluationRegister(obj);
        }

        public async Task<IEnumerable<object>> GetSampleInspUploadedFiles(SupplierApprovalRegister obj)
        {
            // Rows come back as dynamic objects, so the column names follow whatever the
            // provider's DataTable holds.
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetSampleInspUploadedFiles(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCrieteriaDetailsForSampleReports(SupplierApprovalRegister obj)
        {
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetCrieteriaDetailsForSampleReports(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCustomerAddress(SupplierApprovalRegister obj)
        {
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetCustomerAddress(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetCriteriaPercentage(SupplierApprovalRegister obj)
        {
            // Same convert-and-wrap path as the other lookups; an empty DataTable yields an empty
            // list.
            DataTable dt = this._SupplierApprovalRegisterDataProvider.GetCriteriaPercentage(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
    }
}
