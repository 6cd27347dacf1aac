/*
 * Declares the async contract for building test certificates. It covers lookups of dispatches,
 * invoices, metals, grades, templates, heats, readings and heat treatment details, plus save,
 * update and property deletion. All twenty-two members take the same
 * TestCertificateRequestContext, so one request object carries every filter. Reads return untyped
 * rows that callers must inspect at runtime.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ITestCertificateServiceAsync
    {
        Task<IEnumerable<object>> Fetch_TCDispatchDetailsAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> FetchInvoiceNoAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> FetchMetalNameAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_TemplateDetailsAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_dispatchslipno_forTCAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_Grade_ForTCAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_dispatchDate_forTCAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> FetchHeatPropertyByHeatNoAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> FetchTCReadingAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> FetchCastingWisePropertyAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_CycleName_IDAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_DispatchDetailsAsync(TestCertificateRequestContext obj);
        /// <summary>
        /// Save and update each return only an int, and the signature does not fix whether it is an
        /// id, a row count or a status.
        /// </summary>
        Task<int> Save_Test_CertificateAsync(TestCertificateRequestContext obj);
        Task<int> Update_Test_CertificateAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_ProductionDetailsAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_SeriesAsync(TestCertificateRequestContext obj);
        /// <summary>
        /// Returns a Task like every other member here, even though it lacks the Async suffix.
        /// </summary>
        Task<IEnumerable<object>> Fetch_TCNo(TestCertificateRequestContext obj);
        /// <summary>
        /// Takes the same request type as Fetch_TemplateDetailsAsync, so which fields each one
        /// reads is decided by the implementing class.
        /// </summary>
        Task<IEnumerable<object>> Fetch_TemplateDetailsFormTemplateIdAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_JoulesTemp_LastDetailAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_TC_HeatTreatment_DetailsAsync(TestCertificateRequestContext obj);
        Task<IEnumerable<object>> Fetch_TC_HeatTreatment_Details_EditTimeAsync(TestCertificateRequestContext obj);
        Task<int> Delete_TCPropertyDetailsAsync(TestCertificateRequestContext obj);





    }
}
