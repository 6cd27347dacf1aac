using System;
using System.Data;

namespace DAL
{
    public partial class JobWorkDataProvider
    {
        /// <summary>Job-out challans (number and date) of the period; pending ones only when isPending.</summary>
        public DataTable GetJobOutNumberDate(bool isPending, int entityId, string plantId, string pageType, DateTime dateFrom, DateTime dateTo) =>
            GetDataTable("GetJobOutNumberDate", p =>
            {
                p.AddWithValue("@IsPending", isPending); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@PageType", pageType); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo);
            });
    }
}
