/*
 * Defines a rejection report made of four lists: per-batch rejections, the same rows split by
 * reason and by operator, and production totals. The three batch row types repeat BatchNo, casting
 * name, code, productionqty, RejQty and CastingID, adding Reason or OperatorName. The outer lists
 * read null until assigned, so a consumer must check each one before iterating.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetRejectionReport
    {
        public List<RejectionReport> RejectionReport { get; set; }
        public List<RejectionReportReason> RejectionReportReason { get; set; }
        public List<RejectionReportOperator> RejectionReportOperator { get; set; }
        public List<RejectionReportProduction> RejectionReportProduction { get; set; }
    }

    public class RejectionReport
    {
        public string BatchNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long productionqty { get; set; }
        public long RejQty { get; set; }
        public Guid CastingID { get; set; }
    }

    public class RejectionReportReason
    {
        public string BatchNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long productionqty { get; set; }
        public long RejQty { get; set; }
        public string Reason { get; set; }
        public Guid CastingID { get; set; }
    }

    public class RejectionReportOperator
    {
        public string BatchNo { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long productionqty { get; set; }
        public long RejQty { get; set; }
        public Guid CastingID { get; set; }
        public string OperatorName { get; set; }
    }

    /// <summary>
    /// The counts are long here, but TotalWeight and RejWeight are strings, so the weights must be
    /// parsed before any ratio with the counts.
    /// </summary>
    public class RejectionReportProduction
    {
        public long Productionqty { get; set; }
        public string TotalWeight { get; set; }
        public long RejQty { get; set; }
        public string RejWeight { get; set; }
    }

    /// <summary>
    /// A separate row shape whose Weight and CumP are decimal, whereas SetRejectionParetoChart
    /// holds the same names as double.
    /// </summary>
    public class SetRejectionReportDetail
    {
        public string Reason { get; set; }
        public decimal Weight { get; set; }
        public decimal CumP { get; set; }
    }
}
