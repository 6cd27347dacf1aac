/*
 * One configuration entry as a name and a value, both strings.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPageConfig
    {
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }


    }
}
