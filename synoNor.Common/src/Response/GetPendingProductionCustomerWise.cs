/*
 * Declares an empty class with no access modifier, so it is internal to this assembly.
 */
namespace synoNor.Common.Models.Response
{
    class GetPendingProductionCustomerWise
    {
    }
}
