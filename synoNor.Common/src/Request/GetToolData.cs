/*
 * Tool data request by entity and Guid; reportId is a bool, so it carries only true or false.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetToolData
    {
        public int entityId { get; set; }
        public Guid id { get; set; }
        public bool reportId { get; set; }
    }


}
