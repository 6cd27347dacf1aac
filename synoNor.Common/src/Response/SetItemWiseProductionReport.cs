/*
 * Empty internal class with no members; since it is not public, it is not visible outside this
 * assembly.
 */
namespace synoNor.Common.Models.Response
{
    class SetItemWiseProductionReport
    {
    }
}
