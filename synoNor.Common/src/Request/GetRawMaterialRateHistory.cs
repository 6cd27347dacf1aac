/*
 * Carries the filters for a raw material rate history query. Each item level is given both as an
 * id and as a name.
 */
using System;
namespace synoNor.Common.Models.Request
{
    #region Method : GetRawMaterialRateHistory

    /// <summary>
    /// Get Raw Material Rate History.
    /// </summary>
    public class GetRawMaterialRateHistory
    {
        #region Public Properties

        public Guid purchaseItemId { get; set; }
        public Guid customerId { get; set; }
        public Guid itemGrupId { get; set; }
        public Guid itemSubGroupId { get; set; }
        public Guid itemTypeId { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// showHistory is false unless set.
        /// </summary>
        public bool showHistory { get; set; }
        /// <summary>
        /// CreatedBy, itemCode and the name fields are strings that stay null when omitted.
        /// </summary>
        public string CreatedBy { get; set; }
        public string itemCode { get; set; }
        public string itemName { get; set; }
        public string itemGroupName { get; set; }
        public string itemSubGroupName { get; set; }
        public string itemTypeName { get; set; }
        public string supplierName { get; set; }


        #endregion //Public Properties
    }

    #endregion //Method : GetRawMaterialRateHistory
}
