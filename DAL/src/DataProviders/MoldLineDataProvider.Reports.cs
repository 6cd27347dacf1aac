/*
 * Returns the mold types as a blocking, parameterless DataTable read.
 */
using System.Data;

namespace DAL
{
    public partial class MoldLineDataProvider
    {
        public DataTable GetMoldType() =>
            GetDataTable("GetMoldType");
    }
}
