/*
 * Metal master row; IsDeleted is an int rather than a bool, and MetalId is an int here though
 * other rows use long.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMetalMaster
    {
        public int MetalId { get; set; }
        public string MetalName { get; set; }
        public int IsDeleted { get; set; }
        public string MetalType { get; set; }
    }
}
