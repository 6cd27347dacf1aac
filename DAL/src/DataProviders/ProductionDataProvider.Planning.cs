using System.Data;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// The core boxes of the castings and patterns given as quoted, comma separated ids, with
        /// cores per casting and the plant's core stock.
        /// </summary>
        public DataTable FetchCoreByCastingIdByPouring(string castingIdString, string patternIdString, long batchId, long plantId) =>
            GetDataTable("FetchCoreByCastingIdByPouring", p =>
            {
                p.AddWithValue("@CastingIdString", castingIdString);
                p.AddWithValue("@PatternIdString", patternIdString);
                p.AddWithValue("@BatchId", batchId);
                p.AddWithValue("@PlantId", plantId);
            });
    }
}
