/*
 * Charge name with a flag marking whether it is the default.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMetalDetails
    {
        public string ChargeName { get; set; }
        public bool IsDefault { get; set; }
    }
}
