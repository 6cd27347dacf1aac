/*
 * Describes one scheduling planning row: casting and metal identity, order details, quantity and
 * weight figures, daily capacity values, drawing references and calendar flags for the planned
 * date.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetManageSchedulingPlanning
    {
        public System.Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long MetalId { get; set; }
        public string MetalName { get; set; }
        public System.Guid OrderTranseId { get; set; }
        /// <summary>
        /// OrderDate and IntCommitDate are strings, while PlanDate and PourStartDate are DateTime,
        /// so comparing them needs parsing first.
        /// </summary>
        public string OrderDate { get; set; }
        public string IntCommitDate { get; set; }
        public double OrderQty { get; set; }
        public double OrderWeight { get; set; }
        public double DispatchQty { get; set; }
        public double WIPQty { get; set; }
        public double ShortQty { get; set; }
        public double PendingQty { get; set; }
        public double PendingWt { get; set; }
        public long CastRowNum { get; set; }
        public long CastColNum { get; set; }
        public System.DateTime PlanDate { get; set; }
        /// <summary>
        /// Capacity and the day capacity values are decimal while the quantities are double.
        /// Comparing PendingWt with DayCapWt therefore needs an explicit cast, as in
        /// (decimal)PendingWt.
        /// </summary>
        public decimal Capacity { get; set; }
        public decimal DayCapPerc { get; set; }
        public decimal DayCapWt { get; set; }
        public string DrawingNo { get; set; }
        public string RoughMachineDrawing { get; set; }
        public string FullMachineDrawing { get; set; }
        public string OtherName { get; set; }
        public string ProductionGrade { get; set; }
        public string CustomerOrderNo { get; set; }
        public string OrderNo { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// The three day flags are independent bools, so one row can be marked week off, previous
        /// day and holiday at once.
        /// </summary>
        public bool IsWeekOffDay { get; set; }
        public bool IsPrevDay { get; set; }
        public bool IsHoliDay { get; set; }
        public System.DateTime PourStartDate { get; set; }

    }
}
