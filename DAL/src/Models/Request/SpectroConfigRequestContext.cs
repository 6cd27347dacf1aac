namespace DAL.Models.Request
{
    /// <summary>
    /// The settings of one spectrometer element.
    /// </summary>
    public partial class SpectroConfigRequestContext
    {
        public int ElementId { get; set; }
        public bool IsActive { get; set; }
        public int DisplayOrder { get; set; }
    }
}
