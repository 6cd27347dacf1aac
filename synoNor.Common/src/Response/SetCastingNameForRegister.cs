/*
 * Holds a casting's name, id and code; Id is a string, not a Guid.
 */
namespace synoNor.Common.Models.Response
{
    public class SetCastingNameForRegister
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string Code { get; set; }
    }
}
