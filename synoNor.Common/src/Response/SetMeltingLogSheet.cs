/*
 * Result of a melting log sheet, split into eight lists: a header, consumed items, castings
 * poured, returned items, tapping records, a back-to-furnace figure, an ingot figure and a second
 * consumption list. The container has no constructor, so each list stays null until assigned, and
 * a reader must check for null before iterating. Each list property has the same name as its
 * element class; this still compiles because the property's type resolves to the class.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetMeltingLogSheet
    {
        public List<MeltingLogSheet> MeltingLogSheet { get; set; }
        public List<MeltingLogSheet1> MeltingLogSheet1 { get; set; }
        public List<MeltingLogSheet2> MeltingLogSheet2 { get; set; }
        public List<MeltingLogSheet3> MeltingLogSheet3 { get; set; }
        public List<MeltingLogSheet4> MeltingLogSheet4 { get; set; }
        public List<MeltingLogSheet5> MeltingLogSheet5 { get; set; }
        public List<MeltingLogSheet6> MeltingLogSheet6 { get; set; }
        public List<MeltingLogSheet7> MeltingLogSheet7 { get; set; }
    }

    /// <summary>
    /// Header section of a log sheet. Times and temperatures are strings and are shown as given.
    /// </summary>
    public class MeltingLogSheet
    {
        public string MetalName { get; set; }
        public string Batchno { get; set; }
        public string ProductionDate { get; set; }
        public string Furnace { get; set; }
        public string Shift { get; set; }
        public long NoOfLining { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// TotalTime is text beside StartTime and EndTime, so no duration is computed from them
        /// here.
        /// </summary>
        public string TotalTime { get; set; }
        public string MeltingTemp { get; set; }
        public string FirstBoxPouringTemp { get; set; }
        public string LastBoxPouringTemp { get; set; }
        /// <summary>
        /// The electrical readings, the multiplication factor and UnitConsumed are float, which
        /// keeps about seven significant digits, so large meter readings can lose their last
        /// decimals.
        /// </summary>
        public float Electricalreadingfrom { get; set; }
        public float ElectricalreadingTo { get; set; }
        public float Electricalreadingused { get; set; }
        public float MeterMultiplicationFactor { get; set; }
        public float UnitConsumed { get; set; }
        public long CreatedBy { get; set; }
        public string HeatTimeReason { get; set; }
        public string EmployeeName { get; set; }
        public string SuperHeatTime { get; set; }
        public string LogsheetNo { get; set; }
        public string Remarks { get; set; }

    }

    /// <summary>
    /// Consumed item with code, UOM, decimal quantity and the GRN it came from.
    /// </summary>
    public class MeltingLogSheet1
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public string UOM { get; set; }
        public decimal consumptionqty { get; set; }
        public string GRNNo { get; set; }
    }

    /// <summary>
    /// Casting poured in the melt: order, customer, drawing, cavity count, gross and net weights,
    /// pour and production quantities, per-piece weight and two total weights.
    /// </summary>
    public class MeltingLogSheet2
    {
        public long SrNo { get; set; }
        public string OrderNo { get; set; }
        public string CustomerName { get; set; }
        public string CastingCode { get; set; }
        public string CastingName { get; set; }
        public string DrawingNo { get; set; }
        public int Cavity { get; set; }
        public decimal GrossWeight { get; set; }
        public decimal CastingNetWeight { get; set; }
        public long PourQty { get; set; }
        public long ProductionQty { get; set; }
        public decimal perpcweight { get; set; }
        public decimal TotalWeight { get; set; }
        public Guid CastingId { get; set; }
        public decimal TotalWeight2 { get; set; }
        public string OANo { get; set; }
        public string MoldLine { get; set; }
        public string HeatCode { get; set; }

    }

    /// <summary>
    /// Returned item by code and name with a decimal quantity.
    /// </summary>
    public class MeltingLogSheet3
    {
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public decimal returnQty { get; set; }

    }

    /// <summary>
    /// Tapping record; every field is a string, including temperature and heat count.
    /// </summary>
    public class MeltingLogSheet4
    {
        public string Tap { get; set; }
        public string LadleName { get; set; }
        public string Temp { get; set; }
        public string TappingTime { get; set; }
        public string FiringTime { get; set; }
        public string NoOfHeat { get; set; }
        public string HangingSec { get; set; }
    }

    /// <summary>
    /// A single float back-to-furnace figure, kept in its own list.
    /// </summary>
    public class MeltingLogSheet5
    {
        public float BackToFurnaceRR { get; set; }
    }

    /// <summary>
    /// A single float ingot figure with its unit.
    /// </summary>
    public class MeltingLogSheet6
    {
        public float IngotRR { get; set; }
        public string UOM { get; set; }
    }

    /// <summary>
    /// Consumed item by name and decimal quantity only, without a code or UOM.
    /// </summary>
    public class MeltingLogSheet7
    {
        public string ItemName { get; set; }
        public decimal consumptionqty { get; set; }
    }
}
