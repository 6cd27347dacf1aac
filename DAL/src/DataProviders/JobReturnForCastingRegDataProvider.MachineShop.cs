/*
 * Fetches one job return's edit log by @JRId alone; the query runs synchronously and comes back in
 * an already completed task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class JobReturnForCastingRegDataProvider
    {
        public Task<DataTable> GeteditlogJobReturn(JobReturnForCastingRRequestContext obj) =>
            Task.FromResult(GetDataTable("GeteditlogJobReturn", p => p.AddWithValue("@JRId", obj.jrId)));
    }
}
