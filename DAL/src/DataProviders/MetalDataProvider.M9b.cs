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
    public partial class MetalDataProvider
    {
        public DataTable FetchMetalNameFromProduction(int entityId) =>
            GetDataTable("FetchMetalNameFromProduction", p => { p.AddWithValue("@EntityId", entityId); });
    }
}
