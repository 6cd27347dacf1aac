/*
 * Metal lookup entry pairing a numeric id with its display name.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMetalDetail
    {
        public long MetalId { get; set; }
        public string MetalName { get; set; }
    }
}
