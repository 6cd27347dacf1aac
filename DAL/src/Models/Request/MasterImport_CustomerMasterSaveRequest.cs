/*
 * Holds the customer sheet row's columns, with type, category and group each kept both as text and
 * as a Guid. PaymentTerms and OpeningBalance are typed as int and double instead of strings.
 * Beyond the sheet it adds CustomerID, CheckForAddUpdate, Customerflag, UnderLedgerId and the
 * caller's ids.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// A customer (flag C) or supplier (flag S) to add or change, with its looked-up ids.
    /// </summary>
    public partial class MasterImport_CustomerMasterSaveRequest
    {
        public Guid CustomerID { get; set; }
        public bool CheckForAddUpdate { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Any string is accepted here; nothing in the class limits it to the two flags.
        /// </summary>
        public string Customerflag { get; set; }
        public string CustomerType { get; set; }
        public Guid CustomerTypeId { get; set; }
        public string Category { get; set; }
        public Guid CustomerCategoryId { get; set; }
        public string CustomerGroup { get; set; }
        public Guid CustomerGroupId { get; set; }
        public string VendorCode { get; set; }
        public string CustomerCode { get; set; }
        public string TAXNo1 { get; set; }
        public string TAXNo2 { get; set; }
        public string TAXNo3 { get; set; }
        public string TAXNo4 { get; set; }
        public string TAXNo5 { get; set; }
        public string GSTIN { get; set; }
        /// <summary>
        /// This is an int where the sheet row keeps a string.
        /// </summary>
        public int PaymentTerms { get; set; }
        public string Range { get; set; }
        public string Division { get; set; }
        public string Commissionarate { get; set; }
        public double OpeningBalance { get; set; }
        public int UnderLedgerId { get; set; }
        public int CreatedBy { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public string PlantIdString { get; set; }
    }
}
