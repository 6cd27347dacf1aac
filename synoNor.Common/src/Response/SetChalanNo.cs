/*
 * Carries a single challan number string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetChalanNo
    {
        public string ChallanNo { get; set; }
    }
}
