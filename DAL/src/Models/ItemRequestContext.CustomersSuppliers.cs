/*
 * Adds the OnlyPurchaseItem switch, false by default.
 */
namespace DAL.Models
{
    public partial class ItemRequestContext
    {
        public bool OnlyPurchaseItem { get; set; }
    }
}
