/*
 * One request shape for metal master maintenance, covering a metal, an element, a grade's element
 * ranges, an equation and an HTCycle, plus the entity and user acting.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class MetalMasterRequestContext
    {
        public long MetalId { get; set; }
        public string MetalName { get; set; }
        public string MetalType { get; set; }
        public string InvoiceGroup { get; set; }
        public decimal Density { get; set; }
        public long ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementType { get; set; }
        public int Seq { get; set; }
        /// <summary>
        /// One MetalGradeValue per element, each giving that element's allowed MinValue and
        /// MaxValue as decimals.
        /// </summary>
        public List<MetalGradeValue> GradeProperties { get; set; }
        public long EquationId { get; set; }
        public string EquationName { get; set; }
        public string Equation { get; set; }
        /// <summary>
        /// HTCycle fields: a name with its Temperature and SoakingTime, both decimal.
        /// </summary>
        public long HTCycleId { get; set; }
        public string HTCycleName { get; set; }
        public decimal Temperature { get; set; }
        public decimal SoakingTime { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }

    public partial class MetalGradeValue
    {
        public long ElementId { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }
}
