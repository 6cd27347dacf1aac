/*
 * Carries a report id, display name, user id and menu name for a web app child menu request.
 */
using synoNor.Models;

namespace synoNor.Common.Models.Request
{
    public class GetWebAppChildMenu
    {
        public int ReportID { get; set; }
        public string DisplayName { get; set; }
        public int UserID { get; set; }
        public string MenuName { get; set; }
    }
}
