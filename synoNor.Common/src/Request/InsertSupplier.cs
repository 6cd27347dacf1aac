/*
 * Describes a new supplier with the same field set as InsertCustomer under supplier names, and
 * declares the AddressDetail row shape that both use.
 */
using synoNor.Models;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class InsertSupplier
    {
        public string CompanyName { get; set; }
        public string PlantName { get; set; }
        public string SupplierName { get; set; }
        public string SupplierType { get; set; }
        public string SupplierCategory { get; set; }
        public string SupplierGroup { get; set; }
        public string SupplierCode { get; set; }
        public string VendorCode { get; set; }
        public string PANNo { get; set; }
        public string GSTNo { get; set; }
        public int PaymentTermsInDays { get; set; }
        public List<AddressDetail> AddressDetails { get; set; }
        public List<ContactDetail> ContactDetails { get; set; }
        public List<BankDetail> BankDetails { get; set; }
    }
    public class AddressDetail
    {
        public string Street { get; set; }
        public string Area { get; set; }
        public string CityName { get; set; }
        public int Pincode { get; set; }
        /// <summary>
        /// IsDefaultBilling and IsDefaultShipping are ints, not bools; nothing here limits them to
        /// 0 or 1, or stops several addresses in one list from all being marked default.
        /// </summary>
        public int IsDefaultBilling { get; set; }
        public int IsDefaultShipping { get; set; }
    }
}
