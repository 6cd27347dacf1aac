/*
 * Serves nine dashboard queries. Each one is a one-line method that names its procedure and
 * delegates to RunDashboard, so all of them send the same entity, plant and date-range parameters.
 * RunDashboard calls GetDataTable synchronously and wraps the table in an already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class MarketingDashboardDataProvider
    {
        public Task<DataTable> InquiryAndAmount(MarketingDashboardRequestContext obj) => RunDashboard("InquiryAndAmount", obj);
        public Task<DataTable> QuotationAndAmount(MarketingDashboardRequestContext obj) => RunDashboard("QuotationAndAmount", obj);
        public Task<DataTable> OrderReqandConversionper(MarketingDashboardRequestContext obj) => RunDashboard("OrderReqandConversionper", obj);
        public Task<DataTable> AverageInqValue(MarketingDashboardRequestContext obj) => RunDashboard("AverageInqValue", obj);
        public Task<DataTable> InquiryAnalysis(MarketingDashboardRequestContext obj) => RunDashboard("InquiryAnalysis", obj);
        public Task<DataTable> InquiryvsQuotation(MarketingDashboardRequestContext obj) => RunDashboard("InquiryvsQuotation", obj);
        public Task<DataTable> InquiryDetails(MarketingDashboardRequestContext obj) => RunDashboard("InquiryDetails", obj);
        public Task<DataTable> InquiryType(MarketingDashboardRequestContext obj) => RunDashboard("InquiryType", obj);
        public Task<DataTable> InquiryAbout(MarketingDashboardRequestContext obj) => RunDashboard("InquiryAbout", obj);

        /// <summary>
        /// The four dashboard parameters are built only here, so a change here alters every query
        /// above. Adding a query takes one more line above with a new procedure name. The work
        /// finishes before the task is returned, and an exception from GetDataTable is thrown by
        /// the call itself rather than when the task is awaited.
        /// </summary>
        private Task<DataTable> RunDashboard(string procedureName, MarketingDashboardRequestContext obj) =>
            Task.FromResult(GetDataTable(procedureName, p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@FromDate", obj.FromDate);
                p.AddWithValue("@ToDate", obj.ToDate);
            }));
    }
}
