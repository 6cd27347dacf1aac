/*
 * Request model for a forging and extrusion parts inventory report for one month and year, each
 * given as an int.
 */
namespace synoNor.Common.Models.Request
{
    public class GetForgingExtrusionPartsInventoryReport
    {
        public int entityId { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        public string plantId { get; set; }
    }
}
