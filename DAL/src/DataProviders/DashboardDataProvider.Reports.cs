/*
 * Supplies dashboard report data: rejections grouped by reason under many production filters, and
 * the plant-wise setting for an entity.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class DashboardDataProvider
    {
        /// <summary>
        /// All fifteen arguments become parameters in one callback and are sent whatever their
        /// value. isPOPlantWiseUser arrives as an int, while the IsPOPlantWiseUser method below
        /// returns a table.
        /// </summary>
        public DataTable GetRejectionByReason(Guid castingID, Guid customerId, int metalID, string castingName, int operatorID, string furnace, string shift, bool isProductionDate, DateTime productionDateFrom, DateTime productionDateTo, string metalType, Guid componentId, int entityId, string plantIdString, int isPOPlantWiseUser) =>
            GetDataTable("GetRejectionByReason", p => { p.AddWithValue("@CastingID", castingID); p.AddWithValue("@CustomerId", customerId); p.AddWithValue("@MetalID", metalID); p.AddWithValue("@CastingName", castingName); p.AddWithValue("@OperatorID", operatorID); p.AddWithValue("@Furnace", furnace); p.AddWithValue("@Shift", shift); p.AddWithValue("@IsProductionDate", isProductionDate); p.AddWithValue("@ProductionDateFrom", productionDateFrom); p.AddWithValue("@ProductionDateTo", productionDateTo); p.AddWithValue("@MetalType", metalType); p.AddWithValue("@ComponentId", componentId); p.AddWithValue("@EntityId", entityId); p.AddWithValue("@PlantIdString", plantIdString); p.AddWithValue("@IsPOPlantWiseUser", isPOPlantWiseUser); });

        /// <summary>
        /// The entity id is a long here, unlike the int entityId of the rejection query.
        /// </summary>
        public DataTable IsPOPlantWiseUser(long entityID) =>
            GetDataTable("IsPOPlantWiseUser", p => { p.AddWithValue("@EntityID", entityID); });
    }
}
