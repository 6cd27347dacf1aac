/*
 * Reads the metal names of a casting and the microstructure element list, both as blocking
 * DataTable calls.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable GetMetalNameOfCasting(Guid castingId, int metalId, bool withoutProductionGrade, int block) =>
            GetDataTable("GetMetalNameOfCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@WithoutProductionGrade", withoutProductionGrade); p.AddWithValue("@Block", block); });

        /// <summary>
        /// Takes no parameters, so every caller gets the same list.
        /// </summary>
        public DataTable GetMicroStructureElementDetails() =>
            GetDataTable("GetMicroStructureElementDetails");
    }
}
