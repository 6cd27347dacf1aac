/*
 * Lists metals through FetchAllMetal, sending every filter as given, including both the single
 * plant id and the plant id string, with no checks or defaults here.
 */
using System.Data;

namespace DAL
{
    public partial class MetalDataProvider
    {
        public DataTable FetchAllMetal(long entityId, int metalId, int plantId, string plantIdString, string metalName, bool viewBlock) =>
            GetDataTable("FetchAllMetal", p =>
            {
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@MetalId", metalId);
                p.AddWithValue("@PlantId", plantId);
                p.AddWithValue("@PlantIdString", plantIdString);
                p.AddWithValue("@MetalName", metalName);
                p.AddWithValue("@ViewBlock", viewBlock);
            });
    }
}
