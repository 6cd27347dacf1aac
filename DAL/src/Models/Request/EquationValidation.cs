/*
 * Pairs a validation string and a row index with a list of element values, each an element name
 * with its double value.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class EquationValidation
    {
        public string ValidationString { get; set; }
        public int ElemRowInd { get; set; }
        public List<EquationElementValue> LstElemRowInd { get; set; }
    }

    public partial class EquationElementValue
    {
        public string ElementName { get; set; }
        public double ElemVal { get; set; }
    }
}
