/*
 * Identifies one pending order dispatch row by customer order id, casting id and serial number.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetPendingOrderDispatchDetail
    {
        #region Public Properties

        public Guid CustomerOrderId { get; set; }
        public Guid CastingId { get; set; }
        public int SerialNo { get; set; }

        #endregion
    }
}
