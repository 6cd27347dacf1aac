using System.Data;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BAL.Production
{
    public partial class PouringEntry
    {
        /// <summary>
        /// Binds the production grids of a batch into one BatchDetails value (JSON of the Batch, Casting, BOQ
        /// and Core rows) that the production save hands to the database.
        /// </summary>
        public Task<DataSet> ProductionBindTables(int batchId, DataTable dtBOQ, DataTable dtCoreAll, DataTable dtdgvbatch, DataTable dgvcasting,
            bool isUpdated, bool isInwardBatchWise, bool lnkBOQStock, string mode)
        {
            var details = new DataTable("BatchDetails");
            details.Columns.Add("BatchDetails", typeof(string));
            var grids = new
            {
                Batch = dtdgvbatch ?? new DataTable(),
                Casting = dgvcasting ?? new DataTable(),
                BOQ = dtBOQ ?? new DataTable(),
                Core = dtCoreAll ?? new DataTable()
            };
            details.Rows.Add(JsonConvert.SerializeObject(grids));
            var ds = new DataSet();
            ds.Tables.Add(details);
            return Task.FromResult(ds);
        }
    }
}
