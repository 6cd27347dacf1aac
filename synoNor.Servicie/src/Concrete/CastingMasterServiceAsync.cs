/*
 * Serves casting master data to callers as an async service. Each lookup awaits a DataTable from
 * the casting master provider and converts it with GlobleFunctionsHelper into a list of
 * string-keyed dictionaries. Validations, inserts, updates and deletes return the provider's bool
 * or int unchanged. Ledger rows come from the ledger provider and are projected to a fixed set of
 * fields, part-usage checks go to the casting provider, and one method returns the provider's
 * DataSet as named tables. The three providers are set once in the constructor and shared by every
 * call, and the methods need no particular call order.
 */
using DAL;
using DAL.Entities;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;

namespace synoNor.Servicie.Concrete

{
    /// <summary>
    /// ServiceBase receives the injected IMapper; no method in this class uses the mapper itself.
    /// </summary>
    public class CastingMasterServiceAsync : ServiceBase, ICastingMasterServiceAsync
    {
        /// <summary>
        /// Backs every lookup and write here except the ledger and part-usage calls, and is
        /// assigned only in the constructor.
        /// </summary>
        CastingMasterDataProvider castingMasterDataProvider;
        /// <summary>
        /// Read only by GetLedgerMasterAsync.
        /// </summary>
        LedgerDataProvider LedgerDataProvider;
        /// <summary>
        /// Read only by CheckCastingPartFurtherUsed.
        /// </summary>
        private CastingDataProvider CastingDataProvider;
        /// <summary>
        /// Stores the three providers as given, with no null checks, and passes the mapper on to
        /// ServiceBase.
        /// </summary>
        public CastingMasterServiceAsync(IMapper mapper, CastingMasterDataProvider _castingMasterDataProvider, DAL.LedgerDataProvider ledgerDataProvider, CastingDataProvider castingDataProvider) : base(mapper)
        {

            castingMasterDataProvider = _castingMasterDataProvider;
            LedgerDataProvider = ledgerDataProvider;
            CastingDataProvider = castingDataProvider;
        }

        /// <summary>
        /// Uses the fetch-then-convert pattern shared by the list lookups below: the provider's
        /// table becomes dictionaries, so the caller gets rows without a typed model.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FetchMetalNameFromMetalTypeAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.FetchMetalNameFromMetalTypeAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            // Task.FromResult wraps the list that is already built, so this await completes at
            // once and yields the same list.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchComponentAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.FetchComponentAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Returns the provider's answer unchanged; this layer adds no checks of its own.
        /// </summary>
        public async Task<bool> IsValidCastingCodeAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.IsValidCastingCodeAsync(obj);
        }
        public async Task<bool> IsValidCastingCodeForUpdate(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.IsValidCastingCodeForUpdate(obj);
        }

        /// <summary>
        /// Returns the provider's int as is. This layer neither validates obj nor calls
        /// IsValidCastingCodeAsync first, so a caller that needs that check must run it before
        /// inserting.
        /// </summary>
        public async Task<int> InsertCastingMasterAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.InsertCastingMasterAsync(obj);
        }
        public async Task<int> UpdateCastingMasterAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.UpdateCastingMasterAsync(obj);
        }

        /// <summary>
        /// Passes the whole request context through; this layer does not pick out or check the
        /// weight fields.
        /// </summary>
        public async Task<int> UpdateGrossWeightAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.UpdateGrossWeightAsync(obj);
        }

        public async Task<IEnumerable<dynamic>> FetchComponentCodeAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.FetchComponentCodeAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchComponentDetailsAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.FetchComponentDetailsAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<int> InsertComponentDetailsAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.InsertComponentDetailsAsync(obj);
        }

        public async Task<int> UpdateComponentDetailsAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.UpdateComponentDetailsAsync(obj);
        }

        /// <summary>
        /// Deletes through the provider without calling CheckCastingPartFurtherUsed, so any usage
        /// check is left to the caller.
        /// </summary>
        public async Task<int> DeleteComponentDetailsAsync(CastingMasterRequestContext obj)
        {
            return await castingMasterDataProvider.DeleteComponentDetailsAsync(obj);
        }

        /// <summary>
        /// Works on the typed ledger entities rather than a DataTable and returns only eight chosen
        /// fields per ledger.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetLedgerMasterAsync()
        {
            try
            {
                // The predicate x => true accepts every ledger, so no subset is selected here.
                IEnumerable<LedgerMaster> ledgers = LedgerDataProvider.GetLedgerMaster(x => true);

                // Select is deferred, so the projection into anonymous objects runs when the
                // caller enumerates the result, after this try block has been left.
                var response = ledgers.Select(l => new
                {
                    l.ChargeId,
                    l.ChargeName,
                    l.IsRoundOff,
                    l.UnderTaxation,
                    l.SrNo,
                    l.LedgerGroupId,
                    l.TaxType,
                    l.IsStockAffect
                });
                    return await Task.FromResult(response);
                }
                catch (Exception ex)
                    {
                        throw ex;
                    }
          }

        /// <summary>
        /// Calls the casting provider synchronously and returns its int directly; with no await
        /// inside, the method runs to completion on the calling thread.
        /// </summary>
        public async Task<int> CheckCastingPartFurtherUsed(Guid partId, Guid castingId)
        {
            return CastingDataProvider.CheckCastingPartFurtherUsed(partId, castingId);
        }

        public async Task<IEnumerable<dynamic>> GetCastingDetailsAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetCastingDetailsAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCastingMetalGradesAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetCastingMetalGradesAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetProcessAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetProcessAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetSpecificationAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetSpecificationAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetPartDetailAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetPartDetailAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetFetchImageFilesAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetFetchImageFilesAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Unlike the other lookups, this keeps the provider's tables as DataTables and gives each
        /// one a name.
        /// </summary>
        public async Task<Dictionary<string, DataTable>> GetProcessAndRouteCardAsync(CastingMasterRequestContext obj)
        {
            DataSet ds = await castingMasterDataProvider.GetProcessAndRouteCardAsync(obj);
            var result = new Dictionary<string, DataTable>();
            // Tables are named by position, and each key is added only if that table exists. For
            // example, a DataSet with two tables yields only FetchProcessRecord and
            // RouteCardDetailRecord, and any tables past the fourth are ignored.
            if (ds.Tables.Count > 0) result["FetchProcessRecord"] = ds.Tables[0];
            if (ds.Tables.Count > 1) result["RouteCardDetailRecord"] = ds.Tables[1];
            if (ds.Tables.Count > 2) result["GetVSubProcess"] = ds.Tables[2];
            if (ds.Tables.Count > 3) result["GetvParameterDtl"] = ds.Tables[3];
            return result;
        }

        public async Task<IEnumerable<dynamic>> GetDrawingNoAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetDrawingNoAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> GetCustomerPatternMappingAsync(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.GetCustomerPatternMappingAsync(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_Code_Name_With_Filters(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.Fetch_Code_Name_With_Filters(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_Customer_Name_With_Filters(CastingMasterRequestContext obj)
        {
            DataTable dt = await castingMasterDataProvider.Fetch_Customer_Name_With_Filters(obj);

            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
    }
}
