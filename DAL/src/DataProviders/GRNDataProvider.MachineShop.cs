using System.Data;

namespace DAL
{
    public partial class GRNDataProvider
    {
        /// <summary>
        /// The store receipt of a job return: its header, then its lines.
        /// </summary>
        public DataSet GetSRNReports(long inwardId, int entityId) =>
            GetDataSet("GetSRNReports", p =>
            {
                p.AddWithValue("@InwardId", inwardId);
                p.AddWithValue("@EntityId", entityId);
            });
    }
}
