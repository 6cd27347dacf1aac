namespace DAL.Models.Request
{
    /// <summary>
    /// The job return (store receipt) for other processes that the company, supplier and report calls act on.
    /// </summary>
    public partial class JobReturnForOtherRRequestContext
    {
        public int EntityID { get; set; }
        public long inwardId { get; set; }
        public string CustomerFlag { get; set; }
    }
}
