/*
 * Carries one casting dimensional inspection report: header fields, heat-wise batch entries and
 * per-parameter observed dimensions. BatchDetails comes in through the static using of
 * InsertInhouseProcess, so HeatWiseEntry uses that class's nested batch row type.
 */
using System.Collections.Generic;
using static synoNor.Common.Models.Request.InsertInhouseProcess;

namespace synoNor.Common.Models.Request
{
    public class InsertCastingDimInsp
    {
        /// <summary>
        /// Most header values, including ids, dates and quantities, are strings; only SeriesId and
        /// UpdateSrNo are numeric.
        /// </summary>
        public string ReportNo { get; set; }
        public string InspectionDate { get; set; }
        public string CastingId { get; set; }
        public string EntryNo { get; set; }
        public string CreatedBy { get; set; }
        public string EntityId { get; set; }
        public long SeriesId { get; set; }
        public string OrderId { get; set; }
        public string InspectionQty { get; set; }
        public string Note { get; set; }
        public int UpdateSrNo { get; set; }
        public string SampleQty { get; set; }
        public string DrawingNo { get; set; }
        public string IsStatic { get; set; }
        public string UserID { get; set; }
        public string isCastCodeEnable { get; set; }
        public string ProcessID { get; set; }
        public string MetalId { get; set; }
        public string SurfaceCondition { get; set; }
        public List<BatchDetails> HeatWiseEntry { get; set; }
        public List<DimInspDetail> InspectionDetail { get; set; }
    }

    public class DimInspDetail
    {
        public int SrNo { get; set; }
        public int ParameterId { get; set; }
        public int ColumnSrNo { get; set; }
        /// <summary>
        /// ObserDim is nullable, so a row can carry no observed value, which stays distinct from a
        /// measured zero.
        /// </summary>
        public float? ObserDim { get; set; }
        public string Remarks { get; set; }
        public string MeasuringTechId { get; set; }
        
    }
}
