/*
 * Single-field row carrying one metal type string.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMetalGroup
    {
        public string MetalType { get; set; }
    }
}
