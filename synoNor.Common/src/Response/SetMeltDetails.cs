/*
 * Pairs a plan master id with its melt number.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMeltDetails
    {
        public long PlanMasterID { get; set; }
        public string MeltNo { get; set; }
    }
}
