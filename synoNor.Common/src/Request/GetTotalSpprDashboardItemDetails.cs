/*
 * Holds the page name, page cycle, customer, entity and a casting name switch for a Sppr dashboard
 * item request. Unlike the details request, it has no dates or plant.
 */
namespace synoNor.Common.Models.Request
{
    #region Class : GetTotalSpprDashboardItemDetails
    /// <summary>
    /// Class to Get GetTotalSpprDashboardItemDetails.
    /// </summary>
    public class GetTotalSpprDashboardItemDetails
    {
        #region Public Properties
        public string pageName { get; set; }
        public string pageCycle { get; set; }
        public string customerId { get; set; }
        public long entityId { get; set; }
        public int showCastingName { get; set; }
        #endregion
    }
    #endregion
}
