/*
 * Pairs an entity filter for fetching sand types with an id-and-name record for one sand type.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetSandType
    {
        public int entityId { get; set; }
    }
    public class SetSandType
    {

        public int SandTypeId { get; set; }
        public String SandType { get; set; }
                
    }
}
