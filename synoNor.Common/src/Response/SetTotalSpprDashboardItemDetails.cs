/*
 * Declares a class with no members, so it carries no data.
 */
namespace synoNor.Common.Models.Response
{
    public class SetTotalSpprDashboardItemDetails
    {
    }
}
