/*
 * Describes one pending rejection report row: a running number, supplier, GRN number and date,
 * slip number, quantity as text, and the inward record's Guid.
 */
using System;

namespace synoNor.Common.Models.Response
{
  public  class SetPenddingRejectionReport
    {
        public int SrNo { get; set; }
        public string SupplierName { get; set; }
        public string GrnNo { get; set; }
        public string GrnDate { get; set; }
        public string Slipno { get; set; }
        public string Quantity { get; set; }
        public Guid InwardId { get; set; }
    }
}
