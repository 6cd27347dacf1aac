namespace synoNor.Models
{
    /// <summary>
    /// A contact person of a customer or supplier.
    /// </summary>
    public class ContactDetail
    {
        public string PersonName { get; set; }
        public string Department { get; set; }
        public string Designation { get; set; }
        public string Email { get; set; }
        public string ContactNo { get; set; }
    }

    /// <summary>
    /// A bank account of a customer or supplier.
    /// </summary>
    public class BankDetail
    {
        public string BankName { get; set; }
        public string BranchName { get; set; }
        public string AccNo { get; set; }
        public string IFSCCode { get; set; }
        public string MICRCode { get; set; }
        public string CityName { get; set; }
    }
}
