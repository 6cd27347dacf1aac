/*
 * Holds one operator row with an Int64 id, a name, an int type code with its name, and an int
 * IsDeleted value.
 */
namespace synoNor.Common.Models.Response
{
    public class SetContractor
    {
        public System.Int64 OperatorID { get; set; }
        public string OperatorName { get; set; }
        public int IsDeleted { get; set; }
        public int OperatorType { get; set; }
        public string OperatorTypeName { get; set; }
    }
}
