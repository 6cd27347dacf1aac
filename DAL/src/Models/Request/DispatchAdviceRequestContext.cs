/*
 * Carries a dispatch advice: the slip header, the transport and e-way bill details, tax and mode
 * flags, and the dispatched lines as DispatchItemDetail rows.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class DispatchAdviceRequestContext
    {
        public int DispatchID { get; set; }
        public string DispatchSlipNo { get; set; }
        public DateTime DispatchDate { get; set; }
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        /// <summary>
        /// CastingIds is a separate string beside CastingId; neither is filled from the other.
        /// </summary>
        public string CastingIds { get; set; }
        public long OrderID { get; set; }
        public int MetalId { get; set; }
        public int LedgerId { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int SeriesId { get; set; }
        public string ChallanNo { get; set; }
        public string TransporterName { get; set; }
        public string VehicleNo { get; set; }
        public string LRNo { get; set; }
        public string EwayBillNo { get; set; }
        public DateTime EwayBillDate { get; set; }
        public bool IsExport { get; set; }
        /// <summary>
        /// IsProforma and isBatchwise are ints rather than bools, unlike the other mode flags, so
        /// they can hold values other than 0 and 1.
        /// </summary>
        public int IsProforma { get; set; }
        public int CondOfSupply { get; set; }
        public decimal TaxPer { get; set; }
        public bool IsHeatwise { get; set; }
        public int isBatchwise { get; set; }
        public bool IsCastCodeEnable { get; set; }
        public int userId { get; set; }
        public bool isCancel { get; set; }
        public string PageName { get; set; }
        /// <summary>
        /// Stays null unless the request supplies it.
        /// </summary>
        public List<DispatchItemDetail> Items { get; set; }
    }
}
