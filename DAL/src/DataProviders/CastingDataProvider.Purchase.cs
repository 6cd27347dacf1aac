/*
 * Fetches grade properties for one casting, sending only CastingId from the request context.
 */
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class CastingDataProvider
    {
        public DataTable GetCastingWiseGradeProperty(CastingRequestContext obj) =>
            GetDataTable("GetCastingWiseGradeProperty", p => p.AddWithValue("@CastingId", obj.CastingId));
    }
}
