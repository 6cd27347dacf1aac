/*
 * Rejection-screen lookups of castings, by code and by name, both taking the same register flag,
 * entity and plant.
 */
using System.Data;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>
        /// From the register (isFromRegister 1): the castings with job-work rejection or loss; otherwise every active casting.
        /// </summary>
        public DataTable GetCastingCodeOfRejection(int isFromRegister, int entityId, string plantId) =>
            GetDataTable("GetCastingCodeOfRejection", p =>
            {
                // The flag is an int, not a bool, and goes to the procedure unchanged.
                p.AddWithValue("@IsFromRegister", isFromRegister);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
            });

        /// <summary>
        /// Same three parameters as GetCastingCodeOfRejection, so the two lists are filtered alike.
        /// </summary>
        public DataTable GetCastingNameOfRejection(int isFromRegister, int entityId, string plantId) =>
            GetDataTable("GetCastingNameOfRejection", p =>
            {
                p.AddWithValue("@IsFromRegister", isFromRegister);
                p.AddWithValue("@EntityId", entityId);
                p.AddWithValue("@PlantId", plantId);
            });
    }
}
