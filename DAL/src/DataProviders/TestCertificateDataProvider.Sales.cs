/*
 * Reads what a test certificate needs: dispatch, invoice, grade and metal, heat properties,
 * templates, heat-treatment cycles, readings and limits. It also saves and updates certificates
 * and deletes property details. The single-table lookups return the task from the base's
 * GetDataTableAsync, while the DataSet reads and the writes run synchronously and are wrapped in
 * Task.FromResult. Save and update both call AddCertificate, so they send the same fields, with
 * the property details serialized into one JSON string.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;
using Newtonsoft.Json;

namespace DAL
{
    public partial class TestCertificateDataProvider
    {
        /// <summary>
        /// The lookups from here down to the heat-treatment ones return GetDataTableAsync's task as
        /// is. Each one sends only the keys shown in its own line.
        /// </summary>
        public Task<DataTable> Fetch_TCDispatchDetailsAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_TCDispatchDetails", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        /// <summary>
        /// Filtered by customer and entity through AddCustomer, as are the dispatch-slip and
        /// last-joules lookups.
        /// </summary>
        public Task<DataTable> FetchInvoiceNoAsync(TestCertificateRequestContext obj) => GetDataTableAsync("FetchInvoiceNo_ForTC", p => AddCustomer(p, obj));
        public Task<DataTable> FetchMetalNameAsync(TestCertificateRequestContext obj) => GetDataTableAsync("FetchMetalName_ForTC", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_TemplateDetailsAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_TemplateDetails", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@MetalId", obj.MetalId); });
        public Task<DataTable> Fetch_dispatchslipno_forTCAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_dispatchslipno_forTC", p => AddCustomer(p, obj));
        public Task<DataTable> Fetch_Grade_ForTCAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_Grade_ForTC", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        public Task<DataTable> Fetch_dispatchDate_forTCAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_dispatchDate_forTC", p => p.AddWithValue("@DispatchID", obj.DispatchID));
        /// <summary>
        /// Keyed by the heat number together with the entity id.
        /// </summary>
        public Task<DataTable> FetchHeatPropertyByHeatNoAsync(TestCertificateRequestContext obj) => GetDataTableAsync("FetchHeatPropertyByHeatNo", p => { p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@EntityId", obj.EntityId); });
        public Task<DataTable> Fetch_CycleName_IDAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_CycleName_ID", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> Fetch_ProductionDetailsAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_ProductionDetails_ForTC", p => { p.AddWithValue("@DispatchID", obj.DispatchID); p.AddWithValue("@CastingId", obj.CastingId); });
        public Task<DataTable> Fetch_SeriesAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_Series_ForTC", p => p.AddWithValue("@EntityId", obj.EntityId));
        public Task<DataTable> Fetch_TemplateDetailsFormTemplateIdAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_TemplateDetailsFormTemplateId", p => p.AddWithValue("@TemplateId", obj.TemplateId));
        /// <summary>
        /// Adds CastingId after AddCustomer's customer and entity pair.
        /// </summary>
        public Task<DataTable> Fetch_JoulesTemp_LastDetailAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_JoulesTemp_LastDetail", p => { AddCustomer(p, obj); p.AddWithValue("@CastingId", obj.CastingId); });
        public Task<DataTable> Fetch_TC_HeatTreatment_DetailsAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_TC_HeatTreatment_Details", p => { p.AddWithValue("@HeatNo", obj.HeatNo); p.AddWithValue("@CycleId", obj.CycleId); });
        /// <summary>
        /// Keyed by the saved certificate's id, rather than by the heat number and cycle used in
        /// the lookup above.
        /// </summary>
        public Task<DataTable> Fetch_TC_HeatTreatment_Details_EditTimeAsync(TestCertificateRequestContext obj) => GetDataTableAsync("Fetch_TC_HeatTreatment_Details_EditTime", p => p.AddWithValue("@TestCertificateId", obj.TestCertificateId));

        /// <summary>The certificate's chemical (Tables[0]), mechanical (Tables[1]) and micro structure (Tables[2]) readings per heat.</summary>
        public Task<DataSet> FetchTCReadingAsync(TestCertificateRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchTCReading", p => p.AddWithValue("@TestCertificateId", obj.TestCertificateId)));

        /// <summary>Chemical (Tables[0]) and mechanical (Tables[1]) limits of the casting, else of its grade.</summary>
        public Task<DataSet> FetchCastingWisePropertyAsync(TestCertificateRequestContext obj) =>
            Task.FromResult(GetDataSet("FetchCastingWiseProperty", p => { p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@MetalId", obj.MetalId); }));

        /// <summary>The dispatch (Tables[0]) and its items (Tables[1]).</summary>
        public Task<DataSet> Fetch_DispatchDetailsAsync(TestCertificateRequestContext obj) =>
            Task.FromResult(GetDataSet("Fetch_DispatchDetails_ForTC", p => p.AddWithValue("@DispatchID", obj.DispatchID)));

        /// <summary>Stores the certificate and its readings per heat; returns the new id.</summary>
        public Task<int> Save_Test_CertificateAsync(TestCertificateRequestContext obj) => Task.FromResult(Convert.ToInt32(ExecuteScalar("Save_Test_Certificate", p => AddCertificate(p, obj))));

        /// <summary>
        /// Sends the same AddCertificate set as the save, but returns ExecuteNonQuery's
        /// affected-row count instead of an id.
        /// </summary>
        public Task<int> Update_Test_CertificateAsync(TestCertificateRequestContext obj) => Task.FromResult(ExecuteNonQuery("Update_Test_Certificate", p => AddCertificate(p, obj)));

        /// <summary>
        /// Sends both the certificate id and the heat number, so the delete is filtered on the
        /// pair.
        /// </summary>
        public Task<int> Delete_TCPropertyDetailsAsync(TestCertificateRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("Delete_TCPropertyDetails", p => { p.AddWithValue("@TestCertificateId", obj.TestCertificateId); p.AddWithValue("@HeatNo", obj.HeatNo); }));

        /// <summary>
        /// Used by the invoice, dispatch-slip and last-joules lookups, so changing it changes all
        /// three.
        /// </summary>
        private static void AddCustomer(MySqlParameterCollection p, TestCertificateRequestContext obj)
        {
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@EntityId", obj.EntityId);
        }

        /// <summary>
        /// Builds the full certificate parameter set for both save and update. A field added here
        /// reaches both commands.
        /// </summary>
        private static void AddCertificate(MySqlParameterCollection p, TestCertificateRequestContext obj)
        {
            p.AddWithValue("@TestCertificateId", obj.TestCertificateId);
            p.AddWithValue("@TCNo", obj.TCNo);
            p.AddWithValue("@TCDate", obj.TCDate);
            p.AddWithValue("@DispatchID", obj.DispatchID);
            p.AddWithValue("@CustomerId", obj.CustomerId);
            p.AddWithValue("@CastingId", obj.CastingId);
            p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@TemplateId", obj.TemplateId);
            // The @SeriesId parameter takes its value from the request's SeriesType.
            p.AddWithValue("@SeriesId", obj.SeriesType);
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@Remarks", obj.Remarks);
            p.AddWithValue("@UserId", obj.UserId);
            // A null PropertyDetails is replaced by an empty list, so the parameter becomes the
            // JSON text [] instead of null. For example, two details serialize to one JSON array
            // holding two objects.
            p.AddWithValue("@PropertyDetails", JsonConvert.SerializeObject(obj.PropertyDetails ?? Enumerable.Empty<TCPropertyDetail>().ToList()));
        }
    }
}
