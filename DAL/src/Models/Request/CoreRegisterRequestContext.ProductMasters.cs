/*
 * Adds PatternId and EntityId to the core register request's partial class.
 */
using System;

namespace DAL.Models.Request
{
    public partial class CoreRegisterRequestContext
    {
        public Guid PatternId { get; set; }
        public int EntityId { get; set; }
    }
}
