/*
 * Collects nineteen lists of costing rows into one result, each list typed by its own numbered
 * InhouseCostingReport class; every list is null until assigned. The row classes store current and
 * old per-kilogram rates side by side, together with the rate, quantity and production figures
 * behind them, and several link back to a casting, metal or process by id. Nothing here computes a
 * value, so each per-kilogram figure arrives already worked out. Numeric types mix decimal,
 * double, float, Int32 and Int64 from field to field.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetInhouseCostingReport
    {
        /// <summary>
        /// Rows in different lists are linked only by shared id fields such as castingId, MetalId
        /// or ProcessID; the wrapper itself holds no cross-reference.
        /// </summary>
        public List<InhouseCostingReport1> InhouseCostingReport1 { get; set; }
        public List<InhouseCostingReport2> InhouseCostingReport2 { get; set; }
        public List<InhouseCostingReport3> InhouseCostingReport3 { get; set; }
        public List<InhouseCostingReport4> InhouseCostingReport4 { get; set; }
        public List<InhouseCostingReport5> InhouseCostingReport5 { get; set; }
        public List<InhouseCostingReport6> InhouseCostingReport6 { get; set; }
        public List<InhouseCostingReport7> InhouseCostingReport7 { get; set; }
        public List<InhouseCostingReport8> InhouseCostingReport8 { get; set; }
        public List<InhouseCostingReport9> InhouseCostingReport9 { get; set; }
        public List<InhouseCostingReport10> InhouseCostingReport10 { get; set; }
        public List<InhouseCostingReport11> InhouseCostingReport11 { get; set; }
        public List<InhouseCostingReport12> InhouseCostingReport12 { get; set; }
        public List<InhouseCostingReport13> InhouseCostingReport13 { get; set; }
        public List<InhouseCostingReport14> InhouseCostingReport14 { get; set; }
        public List<InhouseCostingReport15> InhouseCostingReport15 { get; set; }
        public List<InhouseCostingReport16> InhouseCostingReport16 { get; set; }
        public List<InhouseCostingReport17> InhouseCostingReport17 { get; set; }
        public List<InhouseCostingReport18> InhouseCostingReport18 { get; set; }
        public List<InhouseCostingReport19> InhouseCostingReport19 { get; set; }
    }

    //---------------RMC & Additives ---------------

    public class InhouseCostingReport1
    {
        /// <summary>
        /// Related quantities here use different types: Qty and Cost are decimal, ConsumedQty and
        /// Rate are double, and ReturnQty, FoundryReturnQty and AllConsumedQty are Int32, so
        /// returns are whole numbers while consumption can be fractional.
        /// </summary>
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public string SandType { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public decimal Cost { get; set; }
        public decimal Qty { get; set; }
        public Int32 ReturnQty { get; set; }
        public Double ConsumedQty { get; set; }
        public decimal KnockoutProduction { get; set; }
        public Double Rate { get; set; }
        public string UOM { get; set; }
        public Double TotalRate { get; set; }
        /// <summary>
        /// MaterialCostPerKgMoltenMetal and MaterialCostPerKgFinishedCasting are separate stored
        /// values; nothing here converts one into the other through KnockoutProduction.
        /// </summary>
        public Double MaterialCostPerKgMoltenMetal { get; set; }
        public Double MaterialCostPerKgFinishedCasting { get; set; }
        public Int32 FoundryReturnQty { get; set; }
        public Int32 AllConsumedQty { get; set; }
        /// <summary>
        /// OldMaterialCostPerKgFinishedCasting is an Int32 while the current per-kg costs are
        /// double, so the old figure carries no fractional part.
        /// </summary>
        public Int32 OldMaterialCostPerKgFinishedCasting { get; set; }
        public Guid castingId { get; set; }
        public long MetalId { get; set; }
        /// <summary>
        /// IsFoundryReturn is an Int32 rather than a bool, so it can hold values other than 0 and
        /// 1.
        /// </summary>
        public Int32 IsFoundryReturn { get; set; }
    }

    public class InhouseCostingReport2
    {
        /// <summary>
        /// These rows have no ItemName; they are told apart by ItemType, SandType, GroupName and
        /// SubGroupName, and they carry CoreTotalWeight as a float and CoreQty as an Int64.
        /// </summary>
        public string ItemType { get; set; }
        public string SandType { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string UOM { get; set; }
        public Double Rate { get; set; }
        public Int64 ConsumedQty { get; set; }
        /// <summary>
        /// TotalRate is decimal while Rate is double, and C# has no implicit conversion between
        /// double and decimal, so combining them needs an explicit cast.
        /// </summary>
        public decimal TotalRate { get; set; }
        public Double OldPerKgRate { get; set; }
        public float CoreTotalWeight { get; set; }
        public Int64 CoreQty { get; set; }

        public Guid castingId { get; set; }
        public long MetalId { get; set; }
    }

    //--------------OtherConsumable Cost Per Kg-------------------
    public class InhouseCostingReport3
    {
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public string SandType { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        public string UOM { get; set; }
        public Double Rate { get; set; }
        public Int64 ConsumedQty { get; set; }
        public decimal TotalRate { get; set; }
        /// <summary>
        /// Production is a double here but a float in InhouseCostingReport4, so the same kind of
        /// figure has different precision in each section.
        /// </summary>
        public double Production { get; set; }

        public Double OldPerKgRate { get; set; }
        /// <summary>
        /// PerKgRate sits next to OldPerKgRate; neither is derived here from TotalRate and
        /// Production.
        /// </summary>
        public Double PerKgRate { get; set; }

        public Guid castingId { get; set; }
        public long MetalId { get; set; }
    }

    //----------Processing And Subcontracting

    public class InhouseCostingReport4
    {
        public string ItemName { get; set; }
        public string GroupName { get; set; }
        public string SubGroupName { get; set; }
        /// <summary>
        /// Processing rows are keyed by ProcessID and CostType rather than by casting or metal,
        /// with Production and Rate as float and TotalRate as decimal.
        /// </summary>
        public decimal TotalRate { get; set; }
        public float Production { get; set; }
        public float Rate { get; set; }
        public string UOM { get; set; }
        public Double OldPerKgRate { get; set; }
        public Double PerKgRate { get; set; }
        public Guid ProcessID { get; set; }
        public string CostType { get; set; }
    }

    //----------Electricity

    public class InhouseCostingReport5
    {
        public string MeterName { get; set; }
        /// <summary>
        /// Electricity rows hold per-kg rates for molten metal and for finished casting, but an old
        /// rate only for finished casting, all as float.
        /// </summary>
        public float OldPerKgRateFinishedCasting { get; set; }
        public float PerKgRateMoltenMetal { get; set; }
        public float PerKgRateFinishedCasting { get; set; }
    }
    public class InhouseCostingReport6
    {
        /// <summary>
        /// These rows carry a meter name with a process id, a cost type and an Int64 TotalCost, so
        /// the total holds whole numbers only.
        /// </summary>
        public string MeterName { get; set; }
        public float OldPerKgRate { get; set; }
        public float PerKgRate { get; set; }
        public Guid ProcessId { get; set; }
        public string CostType { get; set; }
        public Int64 TotalCost { get; set; }
    }
    public class InhouseCostingReport7
    {
        /// <summary>
        /// Production is a string here, unlike the numeric Production fields in
        /// InhouseCostingReport3 and InhouseCostingReport4, so it cannot enter arithmetic without
        /// parsing; QtyWeight is an Int64.
        /// </summary>
        public string ContractName { get; set; }
        public string CostCalculationUOM { get; set; }
        public Int64 QtyWeight { get; set; }
        public float TotalRate { get; set; }
        public float OldPerKgRate { get; set; }
        public float PerKgRate { get; set; }
        public string Production { get; set; }
        public string LabourType { get; set; }
    }

    //-----------------Other Manufacturing Overheads---------------

    public class InhouseCostingReport8
    {
        /// <summary>
        /// SrNo and SubSrNo are two Int64 numbering fields per overhead category, and all cost and
        /// rate figures in these rows are float.
        /// </summary>
        public Int64 SrNo { get; set; }
        public Int64 SubSrNo { get; set; }
        public string CategoryName { get; set; }
        public float OldPerKgCost { get; set; }
        public float PerKgCost { get; set; }
        public float OldPerKgRate { get; set; }
        public string CostType { get; set; }
        public float TotalCost { get; set; }

    }

    
}
