/*
 * Pairs a component Guid with its name for component lookups.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetFetchComponent
    {
        public Guid ComponentId { get; set; }
        public string ComponentName { get; set; }
    }
}
