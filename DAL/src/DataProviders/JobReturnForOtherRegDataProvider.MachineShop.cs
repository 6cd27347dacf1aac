using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class JobReturnForOtherRegDataProvider
    {
        /// <summary>
        /// The company, then its plants.
        /// </summary>
        public Task<DataSet> GetCompanyDetail(JobReturnForOtherRRequestContext obj) =>
            Task.FromResult(GetDataSet("GetCompanyDetail", p => p.AddWithValue("@EntityId", obj.EntityID)));

        /// <summary>
        /// The customer flag of the job return's party (S: supplier, C: customer).
        /// </summary>
        public Task<DataTable> GetCustomerFlag(JobReturnForOtherRRequestContext obj) =>
            Task.FromResult(GetDataTable("GetCustomerFlag", p => p.AddWithValue("@InwardId", obj.inwardId)));
    }
}
