/*
 * One row per casting comparing production with three kinds of rejection: in-house, job-work and
 * customer return, each given as a quantity and a weight.
 */
namespace synoNor.Common.Models.Response
{
    public class SetItemWiseRejectionReport
    {

	public string CastingCode { get; set; }
	public string CastingName { get; set; }
	public string MetalName { get; set; }
	public long ProductionQty { get; set; }
	/// <summary>
	/// ProductionWeight is a double while the rejection weights are decimal, so adding or dividing
	/// across them needs an explicit conversion.
	/// </summary>
	public double ProductionWeight { get; set; }
	public  long InhouseRejectionQty { get; set; }
	public decimal InhouseRejectionWeight { get; set; }
	public long JobWorkRejectionQty { get; set; }
	public decimal JobWorkRejectionWeight { get; set; }
	public long CustomerReturnQty { get; set; }
	public decimal CustomerReturnWeight { get; set; }
	public string Total { get; set; }


    }
}
