/*
 * Adds an int IsAll member to the partial PurchaseItemMasterRequestContext declared next to it.
 */
namespace DAL.Models.Request
{
    public partial class PurchaseItemMasterRequestContext
    {
        public int IsAll { get; set; }
    }
}
