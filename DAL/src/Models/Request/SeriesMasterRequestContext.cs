/*
 * Holds a series key, name, type, prefix, start number, plant, entity and creator id.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// An invoice or document number series.
    /// </summary>
    public partial class SeriesMasterRequestContext
    {
        public int SeriesID { get; set; }
        public string InvoiceSeriesName { get; set; }
        public int SeriesType { get; set; }
        public string Prefix { get; set; }
        /// <summary>
        /// StartNo is an int, so numbering above int.MaxValue cannot be expressed.
        /// </summary>
        public int StartNo { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// IsDefault, IsRejection, IsExport and IsAutoGRN are independent bools, all false unless
        /// set.
        /// </summary>
        public bool IsRejection { get; set; }
        public bool IsExport { get; set; }
        public bool IsAutoGRN { get; set; }
        public int PlantId { get; set; }
        public int EntityId { get; set; }
        public int CreatedBy { get; set; }
    }
}
