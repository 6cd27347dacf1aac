/*
 * Pairs a list of per-process inventory rows with a list of single-integer count rows, and both
 * lists stay null until assigned. Each detail row mixes per-row and total quantities and weights;
 * quantities are mostly ints and weights mostly floats.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetInventoryProcessReport
    {
        public List<InventoryProcessReportDetails> InventoryProcessReportDetails { get; set; }
        public List<SetCountPlantID> SetCountPlantID { get; set; }
    }
    public class InventoryProcessReportDetails
    {
        public int IsDefault { get; set; }
        public string TYPE { get; set; }
        public long BatchStockInQty { get; set; }
        public float BatchStockInWt { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public long MetalId { get; set; }
        public string MetalName { get; set; }
        public string ProcessName { get; set; }
        public string nameofprocess { get; set; }
        public int OnHoldRej { get; set; }
        public float OnHoldRejWt { get; set; }
        public int ProcessSequence { get; set; }
        public string Casting { get; set; }
        public int ReworkQty { get; set; }
        public float ReworkWt { get; set; }
        public int Srno { get; set; }
        /// <summary>
        /// TransMachineWt and MachineWt are ints, unlike the other weights, so they cannot hold
        /// fractional weights.
        /// </summary>
        public int TransMachineQty { get; set; }
        public int TransMachineWt { get; set; }
        public int MachineQty { get; set; }
        public int MachineWt { get; set; }
        public int InTransitStock { get; set; }
        public float InTransitStockWt { get; set; }
        /// <summary>
        /// OnHoldRejQty through TotalMachineWt, together with OnHoldRejTotal, are total-style
        /// fields carried on each row alongside the per-row OnHoldRej, ReworkQty, InTransitStock
        /// and machine figures.
        /// </summary>
        public int OnHoldRejQty { get; set; }
        public float OnHoldRejWtTotal { get; set; }
        public int TotalReworkQty { get; set; }
        public float TotalReworkWt { get; set; }
        public int TotalInTransit { get; set; }
        public float TotalInTransitWt { get; set; }
        public int TotalTransToMachineQty { get; set; }
        public float TotalTransToMachineWt { get; set; }
        public int TotalMachineQty { get; set; }
        public float TotalMachineWt { get; set; }
        public string HeatNo { get; set; }
        public string HeatCode { get; set; }
        public float OnHoldRejTotal { get; set; }
    }
    /// <summary>
    /// Holds one int named Column1 and nothing else.
    /// </summary>
    public class SetCountPlantID
    {
        public int Column1 { get; set; }
    }
}
