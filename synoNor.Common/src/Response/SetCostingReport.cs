/*
 * Bundles a costing breakdown into eight lists, one for each cost heading: melting material, core
 * sand, molding, unmapped issues, furnace power, melting power, labour and overhead. Each element
 * type holds only the figures its heading needs, mostly per-kg rates as double. No constructor
 * sets the lists, so any list not assigned stays null.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetCostingReport
    {
        public List<MeltingCost> MeltingCost { get; set; }
        public List<CoreSandConsumptionCost> CoreSandConsumptionCost { get; set; }
        public List<MoldingConsumptionCost> MoldingConsumptionCost { get; set; }
        public List<NotMappedIssueAsConsumed> NotMappedIssueAsConsumed { get; set; }
        public List<PowerCostAssociatedWithFurnace> PowerCostAssociatedWithFurnace { get; set; }
        public List<MeltingPowerCost> MeltingPowerCost { get; set; }
        public List<LabourCost> LabourCost { get; set; }
        public List<OverHeadCost> OverHeadCost { get; set; }
    }

    public class MeltingCost
    {
        public string ItemType { get; set; }
        /// <summary>
        /// Material cost is given per kg of molten metal and per kg of finished casting, with the
        /// consumed and knockout quantities beside them.
        /// </summary>
        public double MaterialCostPerKgMoltenMetal { get; set; }
        public double MaterialCostPerKgFinishedCasting { get; set; }
        public double ConsumedQty { get; set; }
        public double KnockoutProduction { get; set; }
        public double Qty { get; set; }
    }

    public class CoreSandConsumptionCost
    {
        public string SandType { get; set; }
        public double OldPerKgRate { get; set; }
    }

    public class MoldingConsumptionCost
    {
        public string ItemType { get; set; }
        public string SandType { get; set; }
        public double PerKgRate { get; set; }
    }

    public class NotMappedIssueAsConsumed
    {
        public string GroupName { get; set; }
        public double PerKgRate { get; set; }
    }

    /// <summary>
    /// Holds a single per-kg figure for finished castings.
    /// </summary>
    public class PowerCostAssociatedWithFurnace
    {
        public double PerKgRateFinishedCasting { get; set; }
    }

    /// <summary>
    /// Carries an old and a current per-kg rate, together with a total cost, cost type, short code
    /// and a process Guid.
    /// </summary>
    public class MeltingPowerCost
    {
        public string MeterName { get; set; }
        public double OldPerKgRate { get; set; }
        public double PerKgRate { get; set; }
        public Guid ProcessId { get; set; }
        public string CostType { get; set; }
        public double TotalCost { get; set; }
        public string ShortCode { get; set; }
    }

    public class LabourCost
    {
        public string ContractName { get; set; }
        public double PerKgRate { get; set; }
    }

    /// <summary>
    /// SrNo and SubSrNo are both long; the old and current per-kg cost and rate sit side by side.
    /// </summary>
    public class OverHeadCost
    {
        public long SrNo { get; set; }
        public long SubSrNo { get; set; }
        public string CategoryName { get; set; }
        public double OldPerKgCost { get; set; }
        public double PerKgCost { get; set; }
        public double OldPerKgRate { get; set; }
        public string CostType { get; set; }
        public double TotalCost { get; set; }
    }
}
