/*
 * Looks up the series type for the invoice register from a plant, a series type number, a page
 * name and an entity.
 */
namespace synoNor.Common.Models.Request
{
    public class GetSeriesTypeForInvoiceRegister
    {
        public string PlantId { get; set; }
        public int SeriesType { get; set; }
        public string PageName { get; set; }
        public int EntityId { get; set; }
    }
}
