/*
 * Holds type, form name, user type and a long user id for a form rights lookup.
 */
namespace synoNor.Common.Models.Request
{
    public class GetFormRight
    {
        public string type { get; set; }
        public string formName { get; set; }
        public string userType { get; set; }
        public long userId { get; set; }

        /// <summary>
        /// id is set to null explicitly, the same value a string gets by default.
        /// </summary>
        public string id { get; set; } = null;
    }
}
