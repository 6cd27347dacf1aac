/*
 * Describes one sand production report row. It holds identifiers for batch, casting, pattern,
 * metal, heat and customer, and counts for produced, OK, rejected, dispatched and pending pieces.
 * It also holds gross and OK weights, temperatures as text, start and end times, and the furnace
 * and shift.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetproductionReportSand
    {
        public long RowNo { get; set; }
        public string ProductionDate { get; set; }
        public string BatchNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string PatternCode { get; set; }
        public string MetalName { get; set; }
        public string MetalType { get; set; }
        public string MoldLine { get; set; }
        public string HeatCode { get; set; }
        public string Customercode { get; set; }
        public long ProductionQty { get; set; }
        public long TotalOKQty { get; set; }
        public double GrossWeight { get; set; }
        public double weight { get; set; }
        public double TotalOKGrossWeight { get; set; }
        public double OKWeight { get; set; }
        public long inspectionrej { get; set; }
        /// <summary>
        /// Rejection is decimal, rejectionper is double and inspectionrej is a long count, and the
        /// class derives none of them from the others.
        /// </summary>
        public decimal Rejection { get; set; }
        public double rejectionper { get; set; }
        public long DispatchQty { get; set; }
        public long PendingQty { get; set; }
        public string Operator { get; set; }
        public long knockoutid { get; set; }
        public long batchID { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public string LogsheetNo { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        /// <summary>
        /// StartTime and EndTime are TimeSpan values that default to zero. Timeduration is a
        /// separate long that is not computed from them.
        /// </summary>
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public long Timeduration { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
    }
}
