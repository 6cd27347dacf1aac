/*
 * Two casting shapes: a master row with tolerance settings and an approval flag, and per-parameter
 * dimension rows with up to two tolerances each for the drawing and for the casting.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetCastingDetailFromMaster
    {
        public Guid CastingId { get; set; }
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public Guid DieId { get; set; }
        public double Tolerance { get; set; }
        /// <summary>
        /// ToleranceOn is a bool switch beside the double Tolerance and the long ToleranceType.
        /// </summary>
        public bool ToleranceOn { get; set; }
        public long ToleranceType { get; set; }
        public long Priority { get; set; }
        public bool IfApproved { get; set; }
    }
    public class SetCastingParameter
    {
        public int UpdateSrNo { get; set; }
        public int SrNo { get; set; }
        public string Parameter { get; set; }
        public string DrgDim { get; set; }
        /// <summary>
        /// The drawing tolerances Tolerance1 and Tolerance2 are floats while CastingTol1 and
        /// CastingTol2 are ints, so fractional tolerance values survive only on the drawing side.
        /// </summary>
        public float Tolerance1 { get; set; }
        public int ParameterId { get; set; }
        public int ToleranceId1 { get; set; }
        public Guid CastingId { get; set; }
        public float Tolerance2 { get; set; }
        public int ToleranceId2 { get; set; }
        public string CastingDim { get; set; }
        public int CastingTol1 { get; set; }
        public int CastingTolId1 { get; set; }
        public int CastingTol2 { get; set; }
        public int CastingTolId2 { get; set; }
        public string DisplayName { get; set; }
        public string CommonDataId { get; set; }
    }
}
