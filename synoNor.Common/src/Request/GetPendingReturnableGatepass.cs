/*
 * Bundles the filters for a pending returnable gatepass query as plain properties.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingReturnableGatepass
    {
        #region Public Properties

        public Guid customerId { get; set; }
        public Guid purchaseItemId { get; set; }
        public Guid purchaseOrderId { get; set; }
        public int entityId { get; set; }
        /// <summary>
        /// Plants come as one string, plantIdString, not as a list; this type neither splits nor
        /// checks it.
        /// </summary>
        public string plantIdString { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        #endregion //Public Properties
    }
}
