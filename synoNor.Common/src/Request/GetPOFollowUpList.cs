/*
 * Groups the filters for a PO follow-up list query in one plain property bag. It has no methods,
 * so any checks on these values lie with its users.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : GetPOFollowUpList

    /// <summary>
    /// Get PO Follow Up List.
    /// </summary>
    public class GetPOFollowUpList
    {
        #region Public Properties



        public Guid CustomerId { get; set; }
        /// <summary>
        /// EntityId is a long here, so it can hold values beyond the int range used by
        /// GetPOFollowUpDetail.
        /// </summary>
        public long EntityId { get; set; }
        public string PlantId { get; set; }
        public Guid ItemID { get; set; }
        public string ItemName { get; set; }
        public Guid ItemGroup { get; set; }
        public Guid ItemCategory { get; set; }
        public Guid Itemtype { get; set; }
    
        #endregion //Public Properties
    }

    #endregion //Method : GetPOFollowUpList
}
