/*
 * Core box row for a casting and pattern in which every value, including quantities, stock and
 * IDs, is a string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCoreByCastingId
    {
        public string CoreBoxName { get; set; }
        public string CoreBoxID { get; set; }
        public string Qty { get; set; }
        public string CoreperCasting { get; set; }
        public string ViewQty { get; set; }
        public string Stock { get; set; }
        public string CastingId { get; set; }
        public string PatternId { get; set; }
    }
}
