using System;
using System.Data;

namespace DAL
{
    public partial class GRNDataProvider
    {
        /// <summary>The goods receipt slip: its header, then its lines.</summary>
        public DataSet GetGRNReports(Guid inwardId, bool jobOrderEnable, bool isMatInwJobWork) =>
            GetDataSet("GetGRNReports", p => { p.AddWithValue("@InwardId", inwardId); p.AddWithValue("@JobOrderEnable", jobOrderEnable); p.AddWithValue("@IsMatInwJobWork", isMatInwJobWork); });
    }
}
