/*
 * Header of one material requisition: numeric id, code, date and required-by text, status text and
 * an int MRA value.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMaterialRequisitionDetail
    {
        public long MR_ID { get; set; }
        public string MR_Code { get; set; }
        public string MR_Date { get; set; }
        public string RequiredBy { get; set; }
        public string MR_Status { get; set; }
        public int MRA { get; set; }
    }
}
