using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class JobOutCastingRegDataProvider
    {
        public Task<DataTable> AllConfigarationSettings(JobOutCastingRRequestContext obj) =>
            Task.FromResult(GetDataTable("AllConfigarationSettings", p =>
            {
                p.AddWithValue("@EntityId", obj.entityId);
                p.AddWithValue("@PageName", obj.PageName);
            }));

        /// <summary>
        /// The e-way bill data of a job-out challan: the consignor (company), then the challan's lines with the consignee.
        /// </summary>
        public Task<DataSet> EwayData(JobOutCastingRRequestContext obj) =>
            Task.FromResult(GetDataSet("EwayData", p =>
            {
                p.AddWithValue("@JOId", obj.joId);
                p.AddWithValue("@EntityId", obj.entityId);
            }));

        public Task<DataTable> GetEditlogJobOut(JobOutCastingRRequestContext obj) =>
            Task.FromResult(GetDataTable("GetEditlogJobOut", p => p.AddWithValue("@JOId", obj.joId)));
    }
}
