/*
 * Carries a company's profile as flat strings: identity and address, contact data, tax numbers,
 * excise and export registration details, mail settings and logo data. Every field is a string,
 * including ids, dates, flags and numeric-looking values. Callers must parse a value before
 * comparing or computing with it.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCompanyDetail
    {
        /// <summary>
        /// ADDRESS and Address are two separate properties because C# names are case-sensitive, so
        /// each is set and read on its own.
        /// </summary>
        public string ADDRESS { get; set; }

        public string PanNo { get; set; }

        public string EntityId { get; set; }

        public string NameOfOrganization { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ContactNo { get; set; }

        public string WebsiteAddress { get; set; }

        public string ContactPersonName { get; set; }

        public string MobileNo { get; set; }

        public string FaxNo { get; set; }

        /// <summary>
        /// Six numbered tax slots sit here; TAXNo7 and TAXNo8 come further down.
        /// </summary>
        public string TAXNo1 { get; set; }

        public string TAXNo2 { get; set; }

        public string TAXNo3 { get; set; }

        public string TAXNo4 { get; set; }

        public string TAXNo5 { get; set; }

        public string TAXNo6 { get; set; }

        /// <summary>
        /// InsertedDate, LastModifiedDate and the other dates are text, so their format is whatever
        /// the source wrote.
        /// </summary>
        public string InsertedDate { get; set; }

        /// <summary>
        /// FileString and Logo both carry file data as strings.
        /// </summary>
        public string FileString { get; set; }

        public string CompanyCode { get; set; }

        public string Logo { get; set; }

        public string CreatedByName { get; set; }

        public string LastModifiedDate { get; set; }

        public string Range { get; set; }

        public string CommisioneRate { get; set; }

        public string Devision { get; set; }

        /// <summary>
        /// The mail address, MailServer, Port and Password are held as strings like every other
        /// field here.
        /// </summary>
        public string Email_Id { get; set; }

        public string MailServer { get; set; }

        /// <summary>
        /// IsSendOrDie and IsHeatwise are strings, not bools, so reading them as flags needs a
        /// string comparison.
        /// </summary>
        public string IsSendOrDie { get; set; }

        public string IsHeatwise { get; set; }

        public string CommisioneRateAddress { get; set; }

        public string TAXNo7 { get; set; }

        public string TAXNo8 { get; set; }

        public string Port { get; set; }

        public string Password { get; set; }

        public string BinNo { get; set; }

        public string IECCode { get; set; }

        public string BranchCode { get; set; }

        public string Ut1BondNo { get; set; }

        public string UT1Date { get; set; }

        public string UT1AcceptedBy { get; set; }

        public string RebateBy { get; set; }

        public string RebateDate { get; set; }

        public string RebateEntryNo { get; set; }

        public string FactoryStuffingPermissionNo { get; set; }

        public string FileNo { get; set; }

        public string GSTNo { get; set; }

        /// <summary>
        /// CityId and StateId are string ids kept alongside the City and State names.
        /// </summary>
        public string CityId { get; set; }

        public string StateId { get; set; }

        public string AddLine2 { get; set; }

        public string Area { get; set; }

        public string Pincode { get; set; }
    }
}
