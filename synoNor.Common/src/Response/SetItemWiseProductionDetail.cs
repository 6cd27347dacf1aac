/*
 * Flat row of an item-wise production listing, pairing a casting and its metal with produced
 * quantity, per-piece weight, total weight, and rejected quantity and weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetItemWiseProductionDetail
    {

	public long RowNo { get; set; }
	public string CastingName { get; set; }
	public string CastingCode { get; set; }
	public string MetalName { get; set; }
	public long  TotalQty { get; set; }
	public decimal  PerPcWeight { get; set; }
	public decimal TotalWeight { get; set; }
	public long RejQty { get; set; }
	public decimal Weight { get; set; }

       
    }
}
