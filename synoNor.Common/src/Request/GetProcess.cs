/*
 * Four independent bool flags for querying processes; each defaults to false, so an empty request
 * sets none of them.
 */
namespace synoNor.Common.Models.Request
{
    public class GetProcess
    {
        public bool IsAutoProcess { get; set; }
        public bool IsDefault { get; set; }
        public bool IsInspProcess { get; set; }
        public bool IsForging { get; set; }
    }
}
