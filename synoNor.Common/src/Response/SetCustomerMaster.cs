/*
 * Defines customer and supplier view models that extend the insert models with an id and three
 * child lists: addresses, contacts and bank details. Each child detail type adds only its parent's
 * id to the shared base detail type. SetCustomerMaster wraps a sequence of customers.
 */
using synoNor.Common.Models.Request;
using synoNor.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetCustomerMaster
    {
        /// <summary>
        /// Customers is typed IEnumerable, so it accepts any sequence, including one that is read
        /// lazily.
        /// </summary>
        public IEnumerable<VMCustomerMaster> Customers { get; set; }
    }
    public class VMCustomerMaster : InsertCustomer
    {
        /// <summary>
        /// Creating the lists here means a new instance starts with non-null child lists. By
        /// default Newtonsoft adds deserialized items into these existing lists rather than
        /// replacing them.
        /// </summary>
        public VMCustomerMaster()
        {
            this.VMAddressDetails = new List<VMAddressDetail>();
            this.VMBankDetails = new List<VMBankDetail>();
            this.VMContactDetails = new List<VMContactDetail>();
        }
        public Guid CustomerId { get; set; }
        /// <summary>
        /// Serialized as AddressDetails. Orders 50 to 52 place the three lists after properties
        /// with no Order set, in address, contact, bank sequence.
        /// </summary>
        [JsonProperty(PropertyName = "AddressDetails", Order = 50)]
        public List<VMAddressDetail> VMAddressDetails { get; set; }


        [JsonProperty(PropertyName = "ContactDetails", Order = 51)]
        public List<VMContactDetail> VMContactDetails { get; set; }


        [JsonProperty(PropertyName = "BankDetails", Order = 52)]
        public List<VMBankDetail> VMBankDetails { get; set; }
    }

    public class VMAddressDetail : AddressDetail
    {
        public Guid CustomerId { get; set; }
    }

    public class VMContactDetail : ContactDetail
    {
        public Guid CustomerId { get; set; }
    }

    public class VMBankDetail : BankDetail
    {
        public Guid CustomerId { get; set; }
    }
    public class VMSupplierMaster : InsertSupplier
    {
        /// <summary>
        /// Uses the same setup as the customer model, so both models serialize their child lists
        /// under the same three JSON names.
        /// </summary>
        public VMSupplierMaster()
        {
            this.VMAddressDetails = new List<SupplierAddressDetail>();
            this.VMBankDetails = new List<SupplierBankDetail>();
            this.VMContactDetails = new List<SupplierContactDetail>();
        }
        public Guid SupplierId { get; set; }
        [JsonProperty(PropertyName = "AddressDetails", Order = 50)]
        public List<SupplierAddressDetail> VMAddressDetails { get; set; }


        [JsonProperty(PropertyName = "ContactDetails", Order = 51)]
        public List<SupplierContactDetail> VMContactDetails { get; set; }


        [JsonProperty(PropertyName = "BankDetails", Order = 52)]
        public List<SupplierBankDetail> VMBankDetails { get; set; }
    }

    public class SupplierAddressDetail : AddressDetail
    {
        public Guid SupplierId { get; set; }
    }

    public class SupplierContactDetail : ContactDetail
    {
        public Guid SupplierId { get; set; }
    }

    public class SupplierBankDetail : BankDetail
    {
        public Guid SupplierId { get; set; }
    }
}
