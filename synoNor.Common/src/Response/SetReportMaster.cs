/*
 * Assorted report and dashboard shapes: period totals, customer and item dashboards, lookup rows
 * for drawing, entry and equipment numbers, a grade-wise production chart row, and a heat-wise
 * process transfer row. Dashboard totals and amounts are strings, so any sums or charts built from
 * them must parse them first.
 */
using System;

namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Yesterday, Today, TM and TY totals come in count and weight pairs, all as strings.
    /// </summary>
    public class SetDashboardData
    {
        public string Yesterday_Total { get; set; }
        public string Today_Total { get; set; }
        public string TM_Total { get; set; }
        public string TY_Total { get; set; }
        public string Yesterday_Total_Weight { get; set; }
        public string Today_Total_Weight { get; set; }
        public string TM_Total_Weight { get; set; }
        public string TY_Total_Weight { get; set; }
    }
    public class SetDashboardDetails
    {
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string TotalAmount { get; set; }
    }
    public class SetDashboardItemDetails
    {
        public string ItemName { get; set; }
        public string TotalAmount { get; set; }
        public string Qty { get; set; }
        public string TotalWeight { get; set; }
    }
    public class SetDrawingNo
    {
        public string DrawingNo { get; set; }
    }
    /// <summary>
    /// Holds two strings, EntryNo and ReportNo, and nothing else.
    /// </summary>
    public class SetEntryNo
    {
        public string EntryNo { get; set; }
        public string ReportNo { get; set; }
    }
    public class SetEquipmentDetail
    {
        public Guid EquipmentId { get; set; }
        public string EquipmentCode { get; set; }
        public string EquipmentName { get; set; }
    }
    /// <summary>
    /// Chart row in doubles; ProductionPer is stored as given and is not derived here from
    /// GradewiseWeight and TotalProduction.
    /// </summary>
    public class SetGradeWiseProductionChart
    {
        public string MetalName { get; set; }
        public long MetalId { get; set; }
        public double TotalKg { get; set; }
        public double GradewiseWeight { get; set; }
        public double ProductionPer { get; set; }
        public double TotalProduction { get; set; }
    }
    /// <summary>
    /// Transfer row with casting, metal, batch, stock batch and heat code identifiers, codes and
    /// names as strings, and counts as longs; asdgvHeatNo breaks the dgv prefix its siblings share.
    /// </summary>
    public class SetHeatWiseProcessDetail
    {
        public Guid dgvCastingID { get; set; }
        public long dgvMetalID { get; set; }
        public long dgvTransferQty { get; set; }
        public double dgvCastingWeight { get; set; }
        public Guid dgvFromProcessId { get; set; }
        public Guid dgvPartId { get; set; }
        public long dgvbatchID { get; set; }
        public long dgvRejectionID { get; set; }
        public Guid dgvConvertPartId { get; set; }
        public long dgvConvertPartCount { get; set; }
        public long dgvHeatCodeID { get; set; }
        public long dgvStockBatchId { get; set; }
        public string dgvCastingCode { get; set; }
        public string dgvHeatCode { get; set; }
        public string dgvProcessName { get; set; }
        public long dgvBatchstock { get; set; }
        public string dgvCastingName { get; set; }
        public string dgvGrade { get; set; }
        public string asdgvHeatNo { get; set; }
        public string dgvCustomerOrderNo { get; set; }
    }
}
