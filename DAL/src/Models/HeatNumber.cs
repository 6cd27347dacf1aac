namespace DAL.Models
{
    public partial class HeatNumber
    {
        public int EntityId { get; set; }
        public string PageType { get; set; }
    }
}
