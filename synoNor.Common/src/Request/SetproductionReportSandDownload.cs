/*
 * Describes one row of a sand production report download. It holds identity and casting details,
 * quantities and weights, heat and temperature readings, timing, and a set of total fields carried
 * on the same row. It has only settable properties, so whoever builds the row fills in every
 * value, totals included.
 */
using System;

namespace synoNor.Common.Models.Request
{
    #region Method : SetproductionReportSandDownload

    /// <summary>
    /// Set productionReportSand Download.
    /// </summary>
    public class SetproductionReportSandDownload
    {
        #region Public Properties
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
        /// <summary>
        /// Quantities use long and weights use double, except Rejection and TotalRejWt, which are
        /// decimal.
        /// </summary>
        public long ProductionQty { get; set; }
        public long TotalOKQty { get; set; }
        public double GrossWeight { get; set; }
        public double weight { get; set; }
        public double TotalGrossWeight { get; set; }
        public double TotalNetWeight { get; set; }
        public double OKNetWeight { get; set; }
        public double OKGrossWeight { get; set; }
        /// <summary>
        /// inspectionrej is a long count and rejectionper is a double; this type computes no link
        /// between them.
        /// </summary>
        public long inspectionrej { get; set; }
        public double rejectionper { get; set; }
        public decimal Rejection { get; set; }
        public long DispatchQty { get; set; }
        public long PendingQty { get; set; }
        public string Operator { get; set; }
        public long knockoutid { get; set; }
        public long batchID { get; set; }
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public string LogsheetNo { get; set; }
        /// <summary>
        /// The temperature readings are strings, so they are not parsed or range-checked.
        /// </summary>
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        /// <summary>
        /// StartTime and EndTime are TimeSpans, TimeSpan.Zero if unset. Timeduration is a separate
        /// long, and this type does not derive it from them.
        /// </summary>
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public long Timeduration { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        /// <summary>
        /// The second readings are held as text.
        /// </summary>
        public string ChemSecondReading { get; set; }
        public string MechSecondReading { get; set; }
        public string MicroSecondReading { get; set; }
        /// <summary>
        /// From here on, the Total and Sum fields are plain values stored on each row, not sums
        /// computed by this class.
        /// </summary>
        public long TotalProdQty { get; set; }
        public long SumTotalOKQty { get; set; }
        public double Total_IndividualGrossWeight { get; set; }
        public double Total_IndividualNetWeight { get; set; }
        public double Total_GrossWeight { get; set; }
        public double Total_NetWeight { get; set; }
        public double SumTotalOKWeight { get; set; }
        public double SumTotalOKGrossWeight { get; set; }
        public decimal TotalRejWt { get; set; }
        /// <summary>
        /// TotalDispatchQty is a double while TotalPendingQty is a long.
        /// </summary>
        public double TotalDispatchQty { get; set; }
        public long TotalPendingQty { get; set; }

        #endregion //Public Properties
    }

    #endregion //Method : SetproductionReportSandDownload

}
