using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class MoldingEntryDataProvider
    {
        /// <summary>
        /// The open customer orders of the casting with the quantity still to pour, for a molding entry.
        /// </summary>
        public Task<DataTable> FetchCustomerOrderDetailsForMoldingAsync(MoldingEntryContext obj) =>
            Task.FromResult(GetDataTable("FetchCustomerOrderDetailsForMolding", p =>
            {
                p.AddWithValue("@CastingId", obj.CASTINGID);
                p.AddWithValue("@PlanMasterId", obj.PLANMASTERID);
                p.AddWithValue("@PrintOrderNo", obj.PRINTORDERNO);
                p.AddWithValue("@MoldingEntryMasterId", obj.MOLDINGENTRYMASTERID);
            }));
    }
}
