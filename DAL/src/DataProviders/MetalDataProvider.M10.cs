using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using DAL.Models;
using DAL.Models.Request;
using DAL.Entities;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable GetMetalNameOfCasting(Guid castingId, int metalId, bool withoutProductionGrade, int block) =>
            GetDataTable("GetMetalNameOfCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@WithoutProductionGrade", withoutProductionGrade); p.AddWithValue("@Block", block); });

        public DataTable GetMicroStructureElementDetails() =>
            GetDataTable("GetMicroStructureElementDetails");
    }
}
