using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class CastingFinalRejectionDataProvider
    {
        /// <summary>Castings used as components of other castings.</summary>
        public DataTable FetchComponent() => GetDataTable("FetchRejectionComponent");

        /// <summary>Plants of the entity the user works in, limited to the given plants when any are named.</summary>
        public DataTable FetchPlantData(int userId, int entityId, string plantId) =>
            GetDataTable("FetchPlantDataForCastingWiseRejection", p => { p.AddWithValue("@UserId", userId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantId", plantId); });

        /// <summary>Castings customers returned, with the reasons they gave.</summary>
        public DataTable GetCustomerRejectionReport(CastingRequestContext obj) =>
            GetDataTable("GetCustomerRejectionReport", p =>
            {
                p.AddWithValue("@DateFrom", obj.DateFrom); p.AddWithValue("@DateTo", obj.DateTo); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@CastingId", obj.CastingId); p.AddWithValue("@CastingName", obj.CastingName); p.AddWithValue("@CustomerId", obj.CustomerId);
            });
    }
}
