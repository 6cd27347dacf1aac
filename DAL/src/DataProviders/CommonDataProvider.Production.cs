using System;
using System.Data;

namespace DAL
{
    public partial class CommonDataProvider
    {
        /// <summary>The series' prefix, separator and suffix in force on the date.</summary>
        public DataTable GetPrefixSuffix(int seriesId, DateTime applyDate) =>
            GetDataTable("GetPrefixSuffix", p => { p.AddWithValue("@SeriesId", seriesId); p.AddWithValue("@ApplyDate", applyDate); });
    }
}
