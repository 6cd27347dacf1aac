/*
 * Three request shapes for metal lookups by entity. They differ in which of metal id, name, plant,
 * assemblyNotFetch and viewBlock they carry, and plantId is a long in the first but an int in the
 * last.
 */
namespace synoNor.Common.Models.Request
{
    public class GetMetalDetail
    {

        public long MetalId { get; set; }
        /// <summary>
        /// MetalName and metalName are two distinct properties that differ only in case, so setting
        /// one leaves the other null.
        /// </summary>
        public string MetalName { get; set; }
        public int entityId { get; set; }
        public int assemblyNotFetch { get; set; }
        public long plantId { get; set; }
        public string metalName { get; set; }
        public int viewBlock { get; set; }
    }

    public class GetMetalGrade
    {
        public int entityId { get; set; }
        public int assemblyNotFetch { get; set; }
    }

    public class GetMetalDetails
    {
        public long MetalId { get; set; }
        public int entityId { get; set; }
        public string metalName { get; set; }
        public int assemblyNotFetch { get; set; }
        public int plantId { get; set; }
        public int viewBlock { get; set; }
    }
}
