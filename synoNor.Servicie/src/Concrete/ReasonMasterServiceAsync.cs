/*
 * Exposes reason master operations by handing each request context to a single data provider and
 * reshaping what comes back. Fetch results arrive as a DataTable and are converted into a list of
 * dynamic row objects. The three check methods turn a table into a boolean: true only when the
 * table is non-null and has at least one row. Insert, delete and restore pass the provider's
 * integer result straight through. Each method awaits exactly one provider call, and any exception
 * is caught and rethrown to the caller.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class ReasonMasterServiceAsync : ServiceBase, IReasonMasterServiceAsync
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; it is the only state the service
        /// keeps, so every method depends on the injected provider instance.
        /// </summary>
        private ReasonMasterDataProvider objReasonMasterDataProvider;

        public ReasonMasterServiceAsync(IMapper mapper, ReasonMasterDataProvider reasonMasterDataProvider)
            : base(mapper)
        {
            this.objReasonMasterDataProvider = reasonMasterDataProvider;
        }

        #region SPFetchReasonMaster
        public async Task<IEnumerable<object>> FetchReasonMasterAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                // The request context is forwarded unchanged, so any filtering is decided by the
                // provider, not here.
                DataTable tblResponse = await this.objReasonMasterDataProvider.FetchReasonMasterAsync(obj);
                // Each table row becomes one dynamic object, so an empty table yields an empty
                // list rather than null.
                var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(tblResponse);
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                // The catch adds no logging or translation; provider failures reach the caller as
                // exceptions.
                throw ex;
            }
        }
        #endregion

        #region SPCheckReasonShortCodeDuplicate
        public async Task<bool> CheckReasonShortCodeDuplicateAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                DataTable tblResponse = await this.objReasonMasterDataProvider.CheckReasonShortCodeDuplicateAsync(obj);
                // A null table and a zero-row table both give false; a table with, say, 2 rows
                // gives true, meaning at least one matching record was found.
                return await Task.FromResult(tblResponse != null && tblResponse.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SPInsertReasonMaster

        public async Task<int> InsertReasonMasterAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                // The int is returned exactly as the provider produced it; its meaning is defined
                // by the provider.
                return await this.objReasonMasterDataProvider.InsertReasonMasterAsync(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SPCheckReasonNameDuplicate
        public async Task<bool> CheckReasonNameDuplicateAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                DataTable tblResponse = await this.objReasonMasterDataProvider.CheckReasonNameDuplicateAsync(obj);
                // The same null-or-empty rule as the short code check applies, so a name counts as
                // a duplicate only when the provider returns rows.
                return await Task.FromResult(tblResponse != null && tblResponse.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SPDeleteReasonMaster

        public async Task<int> DeleteReasonMasterAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                return await this.objReasonMasterDataProvider.DeleteReasonMasterAsync(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SPRestoreReasonMaster

        public async Task<int> RestoreReasonMasterAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                return await this.objReasonMasterDataProvider.RestoreReasonMasterAsync(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SPCheckReasonUsageInProduction
        public async Task<bool> CheckReasonUsageInProductionAsync(ReasonMasterRequestContext obj)
        {
            try
            {
                DataTable tblResponse = await this.objReasonMasterDataProvider.CheckReasonUsageInProductionAsync(obj);
                // True only when the provider finds rows, for example 1 or more.
                return await Task.FromResult(tblResponse != null && tblResponse.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    }
}
