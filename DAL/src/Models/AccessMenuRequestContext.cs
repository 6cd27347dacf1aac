namespace DAL.Models
{
    /// <summary>
    /// One user's rights on one menu page.
    /// </summary>
    public partial class AccessMenuRequestContext
    {
        public int UserId { get; set; }
        public long MenuId { get; set; }
        public bool CanView { get; set; }
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanPrint { get; set; }
    }
}
