/*
 * Single bool flag row for whether pending production is taken order-wise.
 */
namespace synoNor.Common.Models.Response
{
    public class SetOrderWiseFlagForPendingProduction
    {
        public bool OrderWise { get; set; }
    }
}
