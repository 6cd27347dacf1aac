/*
 * Backs test certificate operations by forwarding each request context to a data provider and
 * reshaping what comes back. Most reads return a DataTable turned into a list of string-keyed
 * dictionaries, three return a DataSet converted by the DataSet helper instead, and saves, updates
 * and deletes return the provider's integer as is. Fetch_TCNo is the one method with logic of its
 * own: it resolves a month through MeltingDataProvider, builds an EntryNumber request and asks
 * CommonDataProvider for the certificate number. It writes the resolved month back into the
 * caller's request object.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class TestCertificateServiceAsync : ServiceBase, ITestCertificateServiceAsync
    {
        /// <summary>
        /// The three providers are set once in the constructor; TestCertificateDataProvider serves
        /// every method except Fetch_TCNo, which uses only the other two.
        /// </summary>
        TestCertificateDataProvider TestCertificateDataProvider;
        MeltingDataProvider _MeltingDataProvider;
        CommonDataProvider _CommonDataProvider;
        public TestCertificateServiceAsync(IMapper mapper, TestCertificateDataProvider _TestCertificateDataProvider, MeltingDataProvider meltingDataProvider, CommonDataProvider commonDataProvider) : base(mapper)
        {
            TestCertificateDataProvider = _TestCertificateDataProvider;
            _MeltingDataProvider = meltingDataProvider;
            _CommonDataProvider = commonDataProvider;
        }
        public async Task<IEnumerable<dynamic>> Fetch_TCDispatchDetailsAsync(TestCertificateRequestContext obj)
        {
            // Same pattern as the other DataTable reads here: await the provider, convert, then
            // return the list through an already completed Task.FromResult.
            DataTable dt = await TestCertificateDataProvider.Fetch_TCDispatchDetailsAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchInvoiceNoAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.FetchInvoiceNoAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> FetchMetalNameAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.FetchMetalNameAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_TemplateDetailsAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_TemplateDetailsAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_dispatchslipno_forTCAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_dispatchslipno_forTCAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> Fetch_Grade_ForTCAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_Grade_ForTCAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> Fetch_dispatchDate_forTCAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_dispatchDate_forTCAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> FetchHeatPropertyByHeatNoAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.FetchHeatPropertyByHeatNoAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FetchTCReadingAsync(TestCertificateRequestContext obj)
        {
            // This read yields a DataSet rather than a single table, so it uses the DataSet
            // converter and returns a List<dynamic> instead of a dictionary list.
            DataSet dt = await TestCertificateDataProvider.FetchTCReadingAsync(obj);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(dt);
            return await Task.FromResult(response);
            
        }

        public async Task<IEnumerable<dynamic>> FetchCastingWisePropertyAsync(TestCertificateRequestContext obj)
        {
            // Like FetchTCReadingAsync and Fetch_DispatchDetailsAsync, this result can hold
            // several tables in its DataSet and goes through the DataSet converter.
            DataSet ds = await TestCertificateDataProvider.FetchCastingWisePropertyAsync(obj);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_CycleName_IDAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_CycleName_IDAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_DispatchDetailsAsync(TestCertificateRequestContext obj)
        {
            DataSet ds = await TestCertificateDataProvider.Fetch_DispatchDetailsAsync(obj);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }

        public async Task<int> Save_Test_CertificateAsync(TestCertificateRequestContext obj)
        {
            // The integer result comes straight from the provider; this layer adds no validation.
            return await TestCertificateDataProvider.Save_Test_CertificateAsync(obj);
        }

        public async Task<int> Update_Test_CertificateAsync(TestCertificateRequestContext obj)
        {
            return await TestCertificateDataProvider.Update_Test_CertificateAsync(obj);
        }
        public async Task<IEnumerable<dynamic>> Fetch_ProductionDetailsAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_ProductionDetailsAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_SeriesAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_SeriesAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> Fetch_TCNo(TestCertificateRequestContext obj)
        {
            try
            {
                // The month lookup is keyed only by EntityId; the first cell of its first row
                // supplies the month used for numbering.
                DataTable dt_Month = await _MeltingDataProvider.GetFinancialYearMonth(obj.EntityId);
                if (dt_Month != null && dt_Month.Rows.Count > 0)
                {
                    // The cell is read as text and parsed, so it must hold an integer string; a
                    // value of "4" sets Parameter to 4, while non-numeric text makes
                    // Convert.ToInt32 throw into the catch below.
                    obj.Parameter = Convert.ToInt32(dt_Month.Rows[0][0].ToString());
                }
                // Parameter is 0 here when the lookup found no row and the caller sent 0, or when
                // the stored month is 0; both fall back to month 1. A nonzero caller value
                // survives when the lookup returns no rows.
                if (obj.Parameter == 0)
                {
                    obj.Parameter = 1;

                }
                // Module, ModuleCode, PaddingZeros and SeriesId are fixed here or taken from the
                // request, while Date and DateOldForTC carry the certificate and dispatch dates to
                // CommonDataProvider.GetEntryNumber.
                EntryNumber entryNumber = new EntryNumber();
                entryNumber.Module = "Test Certificate";
                entryNumber.ModuleCode = "71";
                entryNumber.PaddingZeros = "5";
                entryNumber.Date = obj.TCDate;
                entryNumber.DateOldForTC = obj.DispatchDate;
                // A TestCertificateId of 0 means a new certificate and turns edit mode off; any
                // other value, say 42, turns it on and passes 42 as the integer edit key.
                entryNumber.EditMode = obj.TestCertificateId != 0;
                entryNumber.EditIdInt = obj.TestCertificateId;
                // Only the integer key identifies the edited record; the GUID and string keys are
                // left blank.
                entryNumber.EditIdGuid = Guid.Empty;
                entryNumber.EditIdString = string.Empty;
                entryNumber.EntityId = obj.EntityId;
                entryNumber.Month = obj.Parameter;
                // Duplicate checking is switched off for this lookup, and the month passed on is
                // the one resolved above.
                entryNumber.CheckDuplicate = false;
                entryNumber.SeriesId = obj.SeriesType;
                DataTable dtEntryNo = await _CommonDataProvider.GetEntryNumber(entryNumber);
                List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dtEntryNo);
                // The entry number table is converted like every other DataTable result in this
                // class.
                return await Task.FromResult(response);

            }
            catch (Exception ex)
            {


                // Any failure from the month lookup, the parse or the entry number call is
                // rethrown to the caller; nothing is swallowed or logged here.
                throw ex;
            }

        }

        public async Task<IEnumerable<dynamic>> Fetch_TemplateDetailsFormTemplateIdAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_TemplateDetailsFormTemplateIdAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> Fetch_JoulesTemp_LastDetailAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_JoulesTemp_LastDetailAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> Fetch_TC_HeatTreatment_DetailsAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_TC_HeatTreatment_DetailsAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// The edit-time variant has its own provider query but returns the same dictionary list
        /// shape.
        /// </summary>
        public async Task<IEnumerable<dynamic>> Fetch_TC_HeatTreatment_Details_EditTimeAsync(TestCertificateRequestContext obj)
        {
            DataTable dt = await TestCertificateDataProvider.Fetch_TC_HeatTreatment_Details_EditTimeAsync(obj);
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<int> Delete_TCPropertyDetailsAsync(TestCertificateRequestContext obj)
        {
            // Returns the provider's integer unchanged; which rows are affected is decided
            // entirely by the request context and the provider.
            return await TestCertificateDataProvider.Delete_TCPropertyDetailsAsync(obj);
        }
    }
}
