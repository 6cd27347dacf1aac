/*
 * Provides supplier lookups for purchasing. One is a generic list whose row type T the caller
 * chooses, fetched through GetListAsync. The other returns customer names taken from indents for
 * an entity and plant.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class CustomerDataProvider
    {
        public Task<IEnumerable<T>> GetSupplierLookup<T>(long entityId) =>
            GetListAsync<T>("GetSupplierLookup", p => p.AddWithValue("@EntityId", entityId));

        public DataTable GetCustomerNameFromIndentMaster(int entityId, string plantId) =>
            GetDataTable("GetCustomerNameFromIndentMaster", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });
    }
}
