/*
 * Holds signature settings for one page: a long page id, the page name and code, and four numbered
 * pairs, from Text1 with Name1 through Text4 with Name4.
 */
namespace synoNor.Common.Models.Response
{
    public class SetSignatureDetails
    {
        public long PageID { get; set; }
        public string PageName { get; set; }
        public string Text1 { get; set; }
        public string Name1 { get; set; }
        public string Text2 { get; set; }
        public string Name2 { get; set; }
        public string Text3 { get; set; }
        public string Name3 { get; set; }
        public string Text4 { get; set; }
        public string Name4 { get; set; }
        public string PageCode { get; set; }
    }
}
