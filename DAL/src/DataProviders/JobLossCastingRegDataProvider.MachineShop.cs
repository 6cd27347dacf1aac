/*
 * Fetches job work loss rows for a request, sending casting, metal, JOId and supplier ids, a date
 * range, entity and plant. The query runs synchronously inside Task.FromResult, so the returned
 * Task is already complete.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class JobLossCastingRegDataProvider
    {
        public Task<DataTable> GetJobWorkLossData(JobLossCastingRRequestContext obj) =>
            Task.FromResult(GetDataTable("GetJobWorkLossData", p =>
            {
                p.AddWithValue("@CastingId", obj.castingId);
                p.AddWithValue("@MetalId", obj.metalId);
                p.AddWithValue("@JOId", obj.joId);
                p.AddWithValue("@SupplierId", obj.supplierId);
                p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo);
                p.AddWithValue("@EntityId", obj.entityId);
                p.AddWithValue("@PlantId", obj.plantId);
            }));
    }
}
