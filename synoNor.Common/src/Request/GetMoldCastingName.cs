/*
 * Request for mold casting names within one entity.
 */
namespace synoNor.Common.Models.Request
{
    public class GetMoldCastingName
    {
        public int entityID { get; set; }
        /// <summary>
        /// Defaults to 1, not 0, when the caller leaves it unset.
        /// </summary>
        public int viewPartNo { get; set; } = 1;
    }
}
