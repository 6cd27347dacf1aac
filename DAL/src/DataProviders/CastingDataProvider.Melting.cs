/*
 * Melting-side casting queries: one casting's details by id, and a customer's casting list with
 * deleted, job-work and active switches.
 */
using System;
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class CastingDataProvider
    {
        public DataTable GetCastingDetailsFromCastingId(Guid castingId, int entityId) =>
            GetDataTable("GetCastingDetailsFromCastingId", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@EntityId", entityId); });

        /// <summary>
        /// The castings of the customer (all when CustomerId is empty), deleted ones when showDeleted is 1.
        /// </summary>
        public DataTable GetCastingName(CastingRequestContext obj, int showDeleted, int jobWork, int active) =>
            GetDataTable("GetCastingNameByCustomer", p =>
            {
                // The plant is sent as @PlantIdString, not @PlantId, so the procedure receives it
                // under that name; the three int switches follow the request fields.
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantIdString", obj.PlantId);
                p.AddWithValue("@CustomerId", obj.CustomerId);
                p.AddWithValue("@ShowDeleted", showDeleted);
                p.AddWithValue("@JobWork", jobWork);
                p.AddWithValue("@Active", active);
            });
    }
}
