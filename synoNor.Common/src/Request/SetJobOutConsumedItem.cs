/*
 * Pairs a Guid id with a name string.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class SetJobOutConsumedItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
