namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the pattern-customer sheet.
    /// </summary>
    public partial class MasterImport_PatternUploadTable
    {
        public string CastingCode { get; set; }
        public string CustomerName { get; set; }
    }
}
