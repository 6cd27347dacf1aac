using System;

namespace synoNor.Common.Models.Request
{
    #region Class : GetPurchaseOrderExport

    /// <summary>
    /// Class to Get Purchase Order Export.
    /// </summary>
    public class GetPurchaseOrderExport
    {
        #region Public Properties

        /// <summary>
        /// Identifies the purchase order to export within an entity.
        /// </summary>
        public Guid PurchaseOrderId { get; set; }          
        public int EntityId { get; set; }


        #endregion
    }
    #endregion //Class : GetPurchaseOrderExport
}
