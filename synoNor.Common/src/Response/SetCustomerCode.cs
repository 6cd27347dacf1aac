/*
 * Wraps one customer code string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCustomerCode
    {
        public string CustomerCode { get; set; }
    }
}
