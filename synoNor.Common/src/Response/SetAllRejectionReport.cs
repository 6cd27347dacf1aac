/*
 * Holds one rejection reason row: the reason with its ID and short code, its department and
 * company, four int columns and two bool flags.
 */
namespace synoNor.Common.Models.Response
{
    public class SetAllRejectionReport
    {
        public int ReasonID { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// IsDeleted is an int, not a bool.
        /// </summary>
        public int IsDeleted { get; set; }
        public System.Guid SysDepartmentId { get; set; }
        public int CompanyId { get; set; }
        public string ReasonShortCode { get; set; }
        /// <summary>
        /// Molding, Core, CastRejection and Machining are plain int columns.
        /// </summary>
        public int Molding { get; set; }
        public int Core { get; set; }
        public int CastRejection { get; set; }
        public int Machining { get; set; }
        public bool IsSystemGenerated { get; set; }
        public bool ForDelay { get; set; }
    }
}
