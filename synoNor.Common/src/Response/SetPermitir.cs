/*
 * Holds a page name, a code and an integer Permitir value for that page.
 */
namespace synoNor.Common.Models.Response
{
   public class SetPermitir
    {
        public string PageName { get; set; }
        public string Code { get; set; }
        public int Permitir { get; set; }
    }
}
