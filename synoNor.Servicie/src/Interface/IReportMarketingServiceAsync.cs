/*
 * Declares one asynchronous query returning CustomerMaster entities, where entityId is an int,
 * plantId a string, and IsAllCustomers an int flag beside the bool codeOrName.
 */
using synoNor.Db.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IReportMarketingServiceAsync
    {
        Task<IEnumerable<CustomerMaster>> GetReportMarketingCustomer(int entityId, string plantId, string customerFlag, bool codeOrName, int IsAllCustomers);
    }
}
