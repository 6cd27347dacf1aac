/*
 * Reads configuration: a list with no parameters mapped to T, and one page's settings by entity,
 * process and menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class ConfigDataProvider
    {
        public Task<IEnumerable<T>> GetPermitirAsync<T>() => GetListAsync<T>("GetPermitir");

        /// <summary>
        /// processId goes out as its default ToString text, not as a Guid value as in the other
        /// providers.
        /// </summary>
        public DataTable GetPageConfig(long entityId, Guid processId, long menuId) =>
            GetDataTable("GetPageConfig", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@ProcessId", processId.ToString()); p.AddWithValue("@MenuId", menuId); });
    }
}
