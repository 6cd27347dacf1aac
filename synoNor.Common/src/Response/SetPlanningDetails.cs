/*
 * Ties one plan id to furnace, shift, metal, melter and plant keys. It keeps the furnace and shift
 * names beside their ids, along with a batch number, melting and tapping temperatures, a charge
 * name and a pouring weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPlanningDetails
    {
        public long PlanMasterID { get; set; }
        public string Furnace { get; set; }
        public long FurnaceId { get; set; }
        public string Shift { get; set; }
        public long ShiftId { get; set; }
        public string Batchno { get; set; }
        public long MetalID { get; set; }
        public long MelterId { get; set; }
        public long PlantId { get; set; }
        public double MeltingTemp { get; set; }
        public double TappingTemp { get; set; }
        public string ChargeName { get; set; }
        public double PouringWt { get; set; }
    }
}
