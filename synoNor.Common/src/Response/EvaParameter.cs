/*
 * Holds a single int evaluation value named S_Evalution.
 */
namespace synoNor.Common.Models.Response
{
    public class EvaParameter
    {
        public int S_Evalution { get; set; }
    }
}
