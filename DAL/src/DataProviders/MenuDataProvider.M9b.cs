using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using Newtonsoft.Json;

namespace DAL
{
    public partial class MenuDataProvider
    {
        public Task<IEnumerable<T>> GetProcessHeatWiseAsync<T>(long menuId, Guid processId) =>
            GetListAsync<T>("GetProcessHeatWise", p => { p.AddWithValue("@MenuId", menuId); p.AddWithValue("@ProcessId", processId); });
    }
}
