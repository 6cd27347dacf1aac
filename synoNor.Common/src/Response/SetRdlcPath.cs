/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace synoNor.Common.Models.Response
{
    public class SetRdlcPath
    {
    }
}
