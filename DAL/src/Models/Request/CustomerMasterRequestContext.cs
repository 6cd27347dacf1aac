/*
 * Collects in one flat class the fields that every customer master screen may send, so a request
 * fills only the group of properties its screen uses and leaves the rest at their type defaults.
 * Customer header fields come first, then address, contact and bank details, then geography, the
 * shared code and name of types, categories and groups, and last the special requirements,
 * processes and units of measurement.
 */
using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// Request body of the customer master screens (customers, geography, banks, types, categories,
    /// groups, gate numbers, special requirements, processes and units of measurement).
    /// </summary>
    public partial class CustomerMasterRequestContext
    {
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int UserId { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerFlag { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public string VendorCode { get; set; }
        public string PAN { get; set; }
        public string GST { get; set; }
        public int PaymentTermsInDays { get; set; }
        public Guid CustomerTypeId { get; set; }
        public Guid CustomerCategoryId { get; set; }
        public Guid CustomerGroupId { get; set; }
        public int LedgerGroupId { get; set; }
        /// <summary>
        /// Starts as true, so a request that omits it still carries true, unlike the other booleans
        /// here, which default to false.
        /// </summary>
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Address, contact person and bank fields of a customer; BankId and BankName are separate
        /// properties and neither is filled from the other.
        /// </summary>
        public Guid LocationId { get; set; }
        public string Street { get; set; }
        public string Area { get; set; }
        public int Pincode { get; set; }
        public string PersonName { get; set; }
        public string Email { get; set; }
        public string ContactNo { get; set; }
        public int BankId { get; set; }
        public string BankName { get; set; }
        public string BranchName { get; set; }
        public string AccNo { get; set; }
        public string IFSCCode { get; set; }
        public string MICRCode { get; set; }

        /// <summary>
        /// Country, state and city each come as an id and a name pair, kept independently.
        /// </summary>
        public int CountryId { get; set; }
        public string CountryName { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }

        /// <summary>Code, name and short code of a customer type, category or group.</summary>
        public string Code { get; set; }
        public string Name { get; set; }
        public string ShortCode { get; set; }

        public int CommonDataId { get; set; }
        public string GroupName { get; set; }
        public string GateNo { get; set; }
        public string MetalName { get; set; }

        /// <summary>
        /// Special requirement fields: the requirement, its parameter id and name, and the
        /// department and casting values sent with it.
        /// </summary>
        public Guid SpRequirementId { get; set; }
        public Guid ParameterId { get; set; }
        public string ParameterName { get; set; }
        public int DepartmentId { get; set; }
        public Guid CastingId { get; set; }

        /// <summary>
        /// Process master fields; SequenceNo is a plain int, and the two booleans default to false
        /// when a request omits them.
        /// </summary>
        public Guid ProcessId { get; set; }
        public string ProcessCode { get; set; }
        public string ProcessName { get; set; }
        public int SequenceNo { get; set; }
        public bool IsInspection { get; set; }
        public bool IsFoundryReturn { get; set; }
        public string MenuName { get; set; }

        public Guid UOMId { get; set; }
        public string UOM { get; set; }
    }
}
