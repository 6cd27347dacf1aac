/*
 * Lists the heat-wise processes for one menu and process id, mapping each row to the caller's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DAL
{
    public partial class MenuDataProvider
    {
        public Task<IEnumerable<T>> GetProcessHeatWiseAsync<T>(long menuId, Guid processId) =>
            GetListAsync<T>("GetProcessHeatWise", p => { p.AddWithValue("@MenuId", menuId); p.AddWithValue("@ProcessId", processId); });
    }
}
