/*
 * Pairs an int operator id with the operator's name.
 */
namespace synoNor.Common.Models.Response
{
    public class SetEmployee
    {
        public int OperatorID { get; set; }
        public string OperatorName { get; set; }
    }
}
