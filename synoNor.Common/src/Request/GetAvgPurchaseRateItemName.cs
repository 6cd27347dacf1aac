/*
 * Carries filter values for an average purchase rate item-name lookup as plain get/set properties
 * with no logic or checks. Any member left unset keeps its type default.
 */
using System;

namespace synoNor.Common.Models.Request
{

    public class GetAvgPurchaseRateItemName
    {
        #region Public Properties

        public Guid SysDepartmentId { get; set; }

        public int EntityId { get; set; }

        public bool OnlyPurchaseItem { get; set; }
        public bool AllItem { get; set; }

        public Guid ItemGroupId { get; set; }

        public Guid ItemSubGroupId { get; set; }

        public Guid ItemTypeId { get; set; }

        public Guid PurchaseItemId { get; set; }

        #endregion
    }
}
