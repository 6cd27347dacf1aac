/*
 * Query methods for the test certificate register and its report, each handing a named database
 * command and a parameter-filling callback to the DataProviderBase helpers. The register list, its
 * total count and the export share one filter set from AddFilters, which starts with the date
 * range, entity and plant from AddPeriod. The invoice, grade and certificate-number lookups use
 * that period alone. Methods that return GetDataTableAsync's task differ from those wrapped in
 * Task.FromResult: the latter run the synchronous helper before returning, so a failure is thrown
 * at the call instead of faulting the task.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class TestCertificateRegisterDataProvider
    {
        /// <summary>
        /// These three lookups are scoped by period, entity and plant only, so their lists ignore
        /// the customer, heat, series and grade filters that the register list applies.
        /// </summary>
        public Task<DataTable> Fetch_Invoiceno_forTCRegisterAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("Fetch_Invoiceno_forTCRegister", p => AddPeriod(p, obj));
        public Task<DataTable> Fetch_Grade_ForTCRegisterAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("Fetch_Grade_ForTCRegister", p => AddPeriod(p, obj));
        public Task<DataTable> FetchTCNoAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchTCNo_ForTCRegister", p => AddPeriod(p, obj));
        /// <summary>
        /// Paging is added after the shared filters. Fetch_TotalRecordsAsync sends the same filters
        /// without paging, so the count describes the whole filtered set that the pages are cut
        /// from.
        /// </summary>
        public Task<DataTable> Fetch_AllRecordAsync(TestCertificateRegisterRequestContext obj) =>
            GetDataTableAsync("Fetch_AllRecord_TCRegister", p => { AddFilters(p, obj); p.AddWithValue("@PageNumber", obj.PageNumber); p.AddWithValue("@PageSize", obj.PageSize); });
        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0, throws on DBNull, and throws
        /// OverflowException for a value outside the int range.
        /// </summary>
        public Task<int> Fetch_TotalRecordsAsync(TestCertificateRegisterRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("Fetch_TotalRecords_TCRegister", p => AddFilters(p, obj))));
        /// <summary>
        /// Deletes by certificate id alone and ignores every filter on the request; the result is
        /// the int from ExecuteNonQuery.
        /// </summary>
        public Task<int> Delete_selectedTCNoAsync(TestCertificateRegisterRequestContext obj) => Task.FromResult(ExecuteNonQuery("Delete_selectedTCNo", p => p.AddWithValue("@TestCertificateId", obj.TestCertificateId)));
        /// <summary>
        /// Uses the register filters, but no paging parameters are sent.
        /// </summary>
        public Task<DataTable> FetchTestCertificateForExportAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchTestCertificateForExport", p => AddFilters(p, obj));

        /// <summary>The certificate (Tables[0]) and its chemical (Tables[1]), mechanical (Tables[2]) and micro structure (Tables[3]) readings.</summary>
        public Task<DataSet> FetchTestCertificateReportAsync(TestCertificateRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchTestCertificateReport", p => { p.AddWithValue("@TestCertificateId", obj.TestCertificateId); p.AddWithValue("@DisplayOAInTc", obj.DisplayOAInTc); }));

        /// <summary>Chemical (Tables[0]) and mechanical (Tables[1]) elements, micro structure properties (Tables[2]).</summary>
        public Task<DataSet> FetchElementsAsync() => Task.FromResult(GetDataSet("FetchElements_ForTC"));

        /// <summary>Limits of the casting: chemical TC (Tables[0]) and grade (Tables[1]), mechanical TC (Tables[2]) and grade (Tables[3]).</summary>
        public Task<DataSet> FetchCastingMinMaxForTCAsync(TestCertificateRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchCastingMinMaxForTC", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); }));

        /// <summary>Limits of the grade, in the same four tables as the casting limits.</summary>
        public Task<DataSet> FetchMetalMinMaxForTCAsync(TestCertificateRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchMetalMinMaxForTC", p => p.AddWithValue("@MetalId", obj.MetalId)));

        /// <summary>
        /// This method and FetchHeatTreatmentCycleNamesAsync key on the certificate id only;
        /// FetchHeatTreatmentCycleDetailsAsync also sends CycleId to narrow the result to one
        /// cycle.
        /// </summary>
        public Task<DataTable> FetchHeatTreatmentCycleAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchHeatTreatmentCycle_ForTC", p => p.AddWithValue("@TestCertificateId", obj.TestCertificateId));
        /// <summary>
        /// Takes the entity id directly rather than a request context, as FetchCustomLabelTextAsync
        /// does.
        /// </summary>
        public Task<DataTable> FetchCompanyByEntityIdAsync(int entityId) => GetDataTableAsync("FetchCompanyByEntityId", p => p.AddWithValue("@EntityId", entityId));
        public Task<DataTable> FetchCustomLabelTextAsync(int entityId) => GetDataTableAsync("FetchCustomLabelText_ForTC", p => p.AddWithValue("@EntityId", entityId));
        /// <summary>
        /// The grade-level properties need only MetalId. The certificate variant below also sends
        /// CastingId, in the same way the casting and metal min/max fetches differ.
        /// </summary>
        public Task<DataTable> FetchMicrostructureGradePropertyAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchMicrostructureGradeProperty", p => p.AddWithValue("@MetalId", obj.MetalId));
        public Task<DataTable> FetchTCMicrostructureGradePropertyAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchTCMicrostructureGradeProperty", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); });
        public Task<DataTable> FetchHeatTreatmentCycleNamesAsync(TestCertificateRegisterRequestContext obj) => GetDataTableAsync("FetchHeatTreatmentCycleNames", p => p.AddWithValue("@TestCertificateId", obj.TestCertificateId));
        public Task<DataTable> FetchHeatTreatmentCycleDetailsAsync(TestCertificateRegisterRequestContext obj) =>
            GetDataTableAsync("FetchHeatTreatmentCycleDetails", p => { p.AddWithValue("@TestCertificateId", obj.TestCertificateId); p.AddWithValue("@CycleId", obj.CycleId); });

        private static void AddPeriod(MySqlParameterCollection p, TestCertificateRegisterRequestContext obj)
        {
            p.AddWithValue("@DateFrom", obj.DateFrom);
            p.AddWithValue("@DateTo", obj.DateTo);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantIdString);
        }

        /// <summary>
        /// Calls AddPeriod first, so every filtered call carries the scope parameters plus seven
        /// filter values, each sent as the request holds it.
        /// </summary>
        private static void AddFilters(MySqlParameterCollection p, TestCertificateRegisterRequestContext obj)
        {
            AddPeriod(p, obj);
            p.AddWithValue("@TCNo", obj.TCNo);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@InvoiceNo", obj.InvoiceNo);
            p.AddWithValue("@HeatNo", obj.HeatNo);
            p.AddWithValue("@HeatCode", obj.HeatCode);
            p.AddWithValue("@SeriesId", obj.SeriesId);
            p.AddWithValue("@MetalId", obj.MetalId);
        }
    }
}
