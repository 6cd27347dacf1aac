/*
 * Holds HeatNumber's EntityId and PageType, both ints that default to 0.
 */
namespace DAL.Models
{
    public partial class HeatNumber
    {
        public int EntityId { get; set; }
        public int PageType { get; set; }
    }
}
