using System.Data;

namespace DAL
{
    public partial class CustomerDataProvider
    {
        /// <summary>Suppliers castings were sent to for job work; with castings still out when isPending.</summary>
        public DataTable GetSupplierOfJobOut(bool isPending, int entityId) =>
            GetDataTable("GetSupplierOfJobOut", p => { p.AddWithValue("@IsPending", isPending); p.AddWithValue("@EntityId", entityId); });
    }
}
