using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL.DataProviders.ProductionModule
{
    public partial class PouringDataProvider
    {
        /// <summary>Tables: [0] the batch's poured net and gross weight, charge and yield, [1] its runner and riser returns.</summary>
        public Task<DataSet> SetCalculation(PouringRequestContext obj, DataTable rr, DataTable dgvbatch) =>
            Task.FromResult(GetDataSet("SetPouringCalculation", p =>
            {
                p.AddWithValue("@BatchId", obj.BatchId); p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@Batch", JsonConvert.SerializeObject(dgvbatch ?? new DataTable())); p.AddWithValue("@RR", JsonConvert.SerializeObject(rr ?? new DataTable()));
            }));
    }
}
