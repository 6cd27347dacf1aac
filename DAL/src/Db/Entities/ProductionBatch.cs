using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A row of the ProductionBatch table: a production batch and its heat.
    /// </summary>
    public partial class ProductionBatch : EntityBase
    {
        [Key]
        public long BatchId { get; set; }
        public string BatchNo { get; set; }
        public string HeatNo { get; set; }
        public int HMA { get; set; }
    }
}
