/*
 * Holds the filters and paging for the test certificate register. These cover certificate,
 * customer, invoice, heat, series, metal, casting, cycle and plants, plus flags that shape the
 * listing.
 */
using System;

namespace DAL.Models.Request
{
    public partial class TestCertificateRegisterRequestContext
    {
        public int TestCertificateId { get; set; }
        public string TCNo { get; set; }
        public string TCName { get; set; }
        public DateTime TCDate { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// InvoiceNo is an int while InvoiceName is a string, so they are set independently.
        /// </summary>
        public int InvoiceNo { get; set; }
        public string InvoiceName { get; set; }
        public string HeatNo { get; set; }
        public string HeatCode { get; set; }
        public int SeriesId { get; set; }
        public string SeriesName { get; set; }
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public Guid CastingId { get; set; }
        public int CycleId { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// PlantIdString holds plant ids as one string rather than a list.
        /// </summary>
        public string PlantIdString { get; set; }
        /// <summary>
        /// parameter is lowercase here, unlike Parameter in TestCertificateRequestContext, so code
        /// reading it must use this exact spelling.
        /// </summary>
        public int parameter { get; set; }
        public string CreatedBy { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// DisplayOAInTc, IsItemWiseTC and IsHeatTreatmentEnabled are separate bools, all false
        /// unless set.
        /// </summary>
        public bool DisplayOAInTc { get; set; }
        public bool IsItemWiseTC { get; set; }
        public bool IsHeatTreatmentEnabled { get; set; }
    }
}
