/*
 * Holds an evaluation code and name, int weightage and cut marks, and a percentage-wise switch.
 */
namespace synoNor.Common.Models.Response
{
    public class EvaluationParameter
    {
       
        public string EvaluationCode { get; set; }
        public string EvaluationParameterName { get; set; }
        public int Weightage { get; set; }
        public int CutMarks { get; set; }
        public bool IsPercentageWise { get; set; }
    }
}
