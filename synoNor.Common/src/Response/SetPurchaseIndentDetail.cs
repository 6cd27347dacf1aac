/*
 * Holds one purchase indent header with a long id. Its dates and status are kept as strings and
 * are never parsed here.
 */
namespace synoNor.Common.Models.Response
{
    public class SetPurchaseIndentDetail
    {
        public long IndentID { get; set; }
        public string Indent_Code { get; set; }
        public string IndentDate { get; set; }
        public string RequiredBy { get; set; }
        public string IndentStatus { get; set; }
        public int PIA { get; set; }
    }
}
