/*
 * Item and finished-goods stock queries. The two purchase-item breakups both call ItemFilters, and
 * the two finished-goods inventories both call FGFilters. Each pair therefore sends the same base
 * parameters and differs only in the extras added after the shared call. The job-out breakup
 * returns a DataSet wrapped in Task.FromResult, and the others return the base's DataTable
 * synchronously.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using MySqlConnector;

namespace DAL
{
    public partial class StoreDataProvider
    {
        public DataTable GetPurchaseItemWiseStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, bool isFloorStockDisplay, int plantId) =>
            GetDataTable("GetPurchaseItemWiseStockBreakup", p =>
            {
                // The shared filters go first, followed by the floor-stock switch that only this
                // breakup adds.
                ItemFilters(p, itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, plantId);
                p.AddWithValue("@IsFloorStockDisplay", isFloorStockDisplay);
            });

        public DataTable GetPurchaseItemWiseFloorStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int plantId) =>
            GetDataTable("GetPurchaseItemWiseFloorStockBreakup", p => ItemFilters(p, itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, plantId));

        /// <summary>
        /// Sends only the FGFilters set. The download variant below adds three switches on top of
        /// it.
        /// </summary>
        public DataTable GetInventoryDetailsFG(bool isIncludeZero, bool isHNSWise, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId) =>
            GetDataTable("GetInventoryDetailsFG", p => FGFilters(p, isIncludeZero, isHNSWise, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId));

        public DataTable GetInventoryDetailsFGDownload(bool isIncludeZero, bool isHNSWise, bool gradeWise, bool flagForCus, bool active, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId) =>
            GetDataTable("GetInventoryDetailsFGDownload", p =>
            {
                // The download adds the grade-wise, customer-flag and active switches after the
                // shared finished-goods filters.
                FGFilters(p, isIncludeZero, isHNSWise, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId);
                p.AddWithValue("@GradeWise", gradeWise);
                p.AddWithValue("@FlagForCus", flagForCus);
                p.AddWithValue("@Active", active);
            });

        /// <summary>
        /// Table 0: the casting's stock out at job work per party; table 1: the challans behind it.
        /// </summary>
        public Task<DataSet> GetJobOutBreakUpByCastingId(Guid castingId) =>
            Task.FromResult(GetDataSet("GetJobOutBreakUpByCastingId", p => p.AddWithValue("@CastingId", castingId)));

        /// <summary>
        /// Here plantId is an int, whereas FGFilters takes the plant as a string. Changing a
        /// parameter here changes both item breakups at once.
        /// </summary>
        private static void ItemFilters(MySqlParameterCollection p, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int plantId)
        {
            p.AddWithValue("@ItemId", itemId);
            p.AddWithValue("@GroupId", groupId);
            p.AddWithValue("@SubGroupId", subGroupId);
            p.AddWithValue("@TypeId", typeId);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@StartDate", startDate);
            p.AddWithValue("@EndDate", endDate);
            p.AddWithValue("@IsIncludeZero", isIncludeZero);
            p.AddWithValue("@PlantId", plantId);
        }

        /// <summary>
        /// Adding, removing or renaming a parameter here changes both finished-goods inventory
        /// queries at once.
        /// </summary>
        private static void FGFilters(MySqlParameterCollection p, bool isIncludeZero, bool isHNSWise, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId)
        {
            p.AddWithValue("@IsIncludeZero", isIncludeZero);
            p.AddWithValue("@IsHNSWise", isHNSWise);
            p.AddWithValue("@CastingId", castingId);
            p.AddWithValue("@CustomerId", customerId);
            p.AddWithValue("@ItemName", itemName);
            p.AddWithValue("@CustomerCategoryId", customerCategoryId);
            p.AddWithValue("@CustomerTypeId", customerTypeId);
            p.AddWithValue("@EntityId", entityId);
            p.AddWithValue("@PlantId", plantId);
        }
    }
}
