/*
 * Declares the async contract for a test certificate register. It covers invoice, grade and TC
 * number lookups, records with a separate int total, deletion, export and print. Most members go
 * through TestCertificateRegisterRequestContext.
 */
using DAL.Models.Request;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ITestCertificateRegisterServiceAsync
    {
        Task<IEnumerable<object>> Fetch_Invoiceno_forTCRegisterAsync(TestCertificateRegisterRequestContext obj);
        Task<IEnumerable<object>> Fetch_Grade_ForTCRegisterAsync(TestCertificateRegisterRequestContext obj);
        Task<IEnumerable<object>> FetchTCNoAsync(TestCertificateRegisterRequestContext obj);
        Task<IEnumerable<object>> Fetch_AllRecordAsync(TestCertificateRegisterRequestContext obj);
        Task<int> Fetch_TotalRecordsAsync(TestCertificateRegisterRequestContext obj);
        Task<int> Delete_selectedTCNoAsync(TestCertificateRegisterRequestContext obj);

        /// <summary>
        /// Unlike its siblings, this member takes explicit positional arguments: an int selector, a
        /// DateTime range, an int entity id and a string plant id.
        /// </summary>
        Task<IEnumerable<object>> TestCertificate_HeatnoAndCode(int parameter, DateTime FromDate, DateTime ToDate, int entityId, string plantId);
       /// <summary>
       /// Export and print both return a string rather than rows.
       /// </summary>
       Task<string> TestCertificateRegisterExportAsync(TestCertificateRegisterRequestContext obj);
        Task<string> TestCertificatePrintAsync(TestCertificateRegisterRequestContext obj);


    }
}
