using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class SandTypeDataProvider
    {
        public DataTable GetSandType(int entityId, int sandTypeId, Guid castingId) =>
            GetDataTable("GetSandType", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@SandTypeId", sandTypeId); p.AddWithValue("@CastingId", castingId); });
    }
}
