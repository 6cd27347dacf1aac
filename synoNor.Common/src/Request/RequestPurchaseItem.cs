/*
 * Purchase item request that extends SetPurchaseItem with four flags for charging, BOQ, molding
 * and issue-as-consumed use.
 */
using synoNor.Common.Models.Response;

namespace synoNor.Common.Models.Request
{
    public class RequestPurchaseItem : SetPurchaseItem
    {
        
        public bool IsCharging
        {
            get;set;
        }
        public bool IsBOQ
        {
            get;set;
        }
        public bool IsMolding
        {
            get;set;
        }
        public bool IsIssueAsConsumed
        {
            get;set;
        }

    }
}
