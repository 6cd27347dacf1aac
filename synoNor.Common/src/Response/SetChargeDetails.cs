/*
 * Holds one charge line with its percent, GST group, amount, GST flag and GST total, every value
 * stored as a string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetChargeDetails
    {
        public string ChargeName { get; set; }
        public string ChargePer { get; set; }
        public string GSTGroup { get; set; }
        public string ChargeAmount { get; set; }
        public string GSTFlag { get; set; }
        public string GSTTotal { get; set; }
    }
}
