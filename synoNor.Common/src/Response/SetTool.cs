/*
 * Holds a tool entry's Guid, name, long type and string value.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetTool
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public long Type { get; set; }
        public string Value { get; set; }
    }
}
