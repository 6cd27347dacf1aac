/*
 * Three batch shapes sharing BatchId and BatchNo: ProductionBatch1 has only those two,
 * ProductionBatch adds a heat number and an int HMA, and ProductionBatchNew further adds a
 * date-format string and an entity ID.
 */
namespace synoNor.Common.Models.Response
{
    public class ProductionBatch
    {
        public long BatchId { get; set; }
        public string BatchNo { get; set; }
        public string HeatNo { get; set; }
        public int HMA { get; set; }
    }
    public class ProductionBatchNew
    {
        public long BatchId { get; set; }
        public string BatchNo { get; set; }
        public string HeatNo { get; set; }
        public int HMA { get; set; }
        public string DateFromat { get; set; }
        public int EntityId { get; set; }
    }
    public class ProductionBatch1
    {
        public long BatchId { get; set; }
        public string BatchNo { get; set; }
    }
}
