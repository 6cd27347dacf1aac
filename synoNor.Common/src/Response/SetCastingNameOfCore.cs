/*
 * Wraps a single casting name string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingNameOfCore
    {
        public string CastingName { get; set; }
    }
}
