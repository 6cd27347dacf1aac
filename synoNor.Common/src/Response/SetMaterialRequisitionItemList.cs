/*
 * One item line of a requisition, linked by MRID, with a float quantity and its unit of measure.
 */
namespace synoNor.Common.Models.Response
{
    public class SetMaterialRequisitionItemList
    {
        public long MRID { get; set; }
        public long MRTransID { get; set; }
        public string ItemName { get; set; }
        public float Qty { get; set; }
        public string UOM { get; set; }
    }
}
