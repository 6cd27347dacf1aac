/*
 * Carries the filter values for the defect-wise Pareto chart request: identifiers, text filters
 * and two independent date ranges. It has no logic of its own.
 */
using System;
using System.Net.Mail;

namespace synoNor.Common.Models.Request
{
	public class GetDefectWisePareToChart
	{
		public int ShowData { get; set; } // 0 for CastingWise, 1 for DefectWise.
		/// <summary>
		/// IsCastingWise is a separate bool from ShowData, and nothing in this class keeps the two
		/// in step.
		/// </summary>
		public bool IsCastingWise { get; set; }
		public string HeatCode { get; set; }
		public int BatchId { get; set; }
		public Guid MachineId { get; set; }
		public int SandTypeId { get; set; }
		public Guid PatternId { get; set; }
		public string PlantidString { get; set; }
		public int EntityId { get; set; }
		/// <summary>
		/// The rejection range and the production range are independent pairs, and IsProductionDate
		/// sits beside them. Any bound left unset stays DateTime.MinValue.
		/// </summary>
		public DateTime RejectionDateTo { get; set; }
		public DateTime RejectionDateFrom { get; set; }
		public DateTime ProductionDateTo { get; set; }
		public DateTime ProductionDateFrom { get; set; }
		public bool IsProductionDate { get; set; }
		public string Shift { get; set; }
		public string Furnace { get; set; }
		public int EmployeeId { get; set; }
		public int MetalId { get; set; }
		public string CastingName { get; set; }
		public Guid CastingId { get; set; }
		public Guid CustomerId { get; set; }
		public Guid ComponentId { get; set; }
		public string MetalType { get; set; }
	}
}
