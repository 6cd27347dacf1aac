namespace DAL.Models
{
    /// <summary>
    /// A company (entity) to add, change or delete.
    /// </summary>
    public partial class CompanyRequestContext
    {
        public int EntityId { get; set; }
        public string NameOfOrganization { get; set; }
        public string CompanyCode { get; set; }
        public string Address { get; set; }
        public string GSTNo { get; set; }
        public string EmailId { get; set; }
        public string MobileNo { get; set; }
        public int UserId { get; set; }
    }
}
