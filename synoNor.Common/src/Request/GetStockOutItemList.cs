/*
 * Holds the filters for a stock-out item list request.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetStockOutItemList

    /// <summary>
    /// Get Stock Out Item List.
    /// </summary>
    public class GetStockOutItemList
    {
        #region Public Properties



        /// <summary>
        /// entityId is an int, while GetPOFollowUpList, which has the same item filter members,
        /// uses a long.
        /// </summary>
        public int entityId { get; set; }
        public string plantId { get; set; }
        public Guid ItemID { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// ItemGroup, ItemCategory and Itemtype are Guids, and each is Guid.Empty when not set.
        /// </summary>
        public Guid ItemGroup { get; set; }
        public Guid ItemCategory { get; set; }
        public Guid Itemtype { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : GetStockOutItemList
}
