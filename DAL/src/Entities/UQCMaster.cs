namespace DAL.Entities
{
    /// <summary>
    /// A unit quantity code (UQC) row, as GetUqcData reads it.
    /// </summary>
    public partial class UQCMaster
    {
        public int Id { get; set; }
        public string UQC { get; set; }
        public string UQCDisplayName { get; set; }
    }
}
