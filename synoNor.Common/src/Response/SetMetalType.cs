/*
 * Holds one metal type string, the same shape as SetMetalGroup.
 */
using System.Xml.Serialization;

namespace synoNor.Common.Models.Response
{
    public class SetMetalType
    {
        public string MetalType { get; set; }
    }
}
