/*
 * Holds a menu id, display name, parent id and parent menu name.
 */
namespace synoNor.Common.Models.Response
{
    public class SetWebMenuSearchFilter
    {
        public long MenuId { get; set; }
        public string DispalyName { get; set; }
        public long ParentId { get; set; }
        public string ParentMenu { get; set; }
    }
}
