/*
 * Maps the customer rows from GetReportMarketingCustomer onto CustomerMaster through the base
 * class's GetListAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Db.Entities;

namespace DAL
{
    public partial class ReportCastingRateHistoryDataProvider
    {
        /// <summary>Customers for the marketing report filters; all customers when isAllCustomers is 1, else those with orders.</summary>
        public Task<IEnumerable<CustomerMaster>> GetReportMarketingCustomer(int entityId, string plantId, string customerFlag, bool codeOrName, int isAllCustomers) =>
            GetListAsync<CustomerMaster>("GetReportMarketingCustomer", p =>
            {
                // plantId travels as a string and codeOrName as a bool. isAllCustomers is an int
                // rather than a bool, so any value other than 1 falls into the else case of the
                // summary.
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@CustomerFlag", customerFlag);
                p.AddWithValue("@CodeOrName", codeOrName);
                p.AddWithValue("@IsAllCustomers", isAllCustomers);
            });
    }
}
