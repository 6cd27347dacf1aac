/*
 * Holds one shift as a long id and a name.
 */
namespace synoNor.Common.Models.Response
{
    public class SetShiftForMachinShop
    {
        public long ShiftId { get; set; }
        public string ShiftName { get; set; }
    }
}
