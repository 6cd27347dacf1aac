namespace DAL.Models
{
    public partial class ItemRequestContext
    {
        public int EntityId { get; set; }
        public bool OnlyPurchaseItem { get; set; }
    }
}
