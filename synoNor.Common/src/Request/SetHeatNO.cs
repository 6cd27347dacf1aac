/*
 * Pairs a long batch id with its batch number string.
 */
namespace synoNor.Common.Models.Request
{
    public class SetHeatNO
    {
        public long BatchID { get; set; }
        public string BatchNo { get; set; }
    }
}
