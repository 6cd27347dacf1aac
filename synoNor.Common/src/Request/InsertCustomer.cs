/*
 * Describes a new customer with company, plant, classification, codes, tax ids and payment terms,
 * plus lists of address, contact and bank entries. AddressDetail is the type declared next to
 * InsertSupplier in this namespace, so customers and suppliers share one address shape.
 */
using synoNor.Models;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class InsertCustomer
    {
        public string CompanyName { get; set; }
        public string PlantName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerType { get; set; }
        public string CustomerCategory { get; set; }
        public string CustomerGroup { get; set; }
        public string CustomerCode { get; set; }
        public string VendorCode { get; set; }
        public string PANNo { get; set; }
        public string GSTNo { get; set; }
        public int PaymentTermsInDays { get; set; }
        public List<AddressDetail> AddressDetails { get; set; }
        public List<ContactDetail> ContactDetails { get; set; }
        public List<BankDetail> BankDetails { get; set; }
    }
}
