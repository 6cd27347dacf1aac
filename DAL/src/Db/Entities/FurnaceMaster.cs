/*
 * Furnace record for the data layer, keyed by FurnaceId, with its name, short code, capacity and
 * lining number.
 */
using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    public partial class FurnaceMaster : EntityBase
    {
        [Key]
        public long FurnaceId { get; set; }
        public string FurnaceName { get; set; }
        public string ShortCode { get; set; }
        public decimal Capacity { get; set; }
        public int LiningNo { get; set; }
    }
}
