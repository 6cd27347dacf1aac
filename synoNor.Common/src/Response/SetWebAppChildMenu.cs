/*
 * Holds a menu entry: long report id, display name, user id, view permission, parent id and parent
 * menu name, plus a string ID beside the long ReportID.
 */
namespace synoNor.Common.Models.Response
{
    public class SetWebAppChildMenu
    {
        public long ReportID { get; set; }
        public string DispalyName { get; set; }
        public long UserID { get; set; }
        public bool CanView { get; set; }
        public long ParentId { get; set; }
        public string ParentMenu { get; set; }
        public string ID { get; set; }
    }
}
