/*
 * Carries a casting schedule request: a header with casting, metal, mold line, pattern, entity and
 * batch values, plus a list of per-process rows of type CastingScheduleConfigProcessData. The
 * header and each row both carry a long CastingSchedulingMstId. The list is not created here, so
 * it stays null until a caller assigns one.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class CastingScheduleConfig
    {
        public Guid CastingId { get; set; }
        public long MetalId { get; set; }
        public int BatchQty { get; set; }
        public List<CastingScheduleConfigProcessData> DtCastingSchedulings { get; set; }
        public long CastingSchedulingMstId { get; set; }
        public bool IsFromMonthPlanView { get; set; }
        public long EntityId { get; set; }

        public long LoggedInUserId { get; set; }
        public Guid MoldLineId { get; set; }
        public Guid PatternId { get; set; }
    }

    public class CastingScheduleConfigProcessData
    {
        public long CastingSchedulingMstId { get; set; }
        public long CastingSchedulingDtlId { get; set; }
        public Guid RProcessId { get; set; }
        /// <summary>
        /// BatchQty is long here but int on the header, so copying a row value into the header
        /// needs a cast and overflows above int.MaxValue.
        /// </summary>
        public long BatchQty { get; set; }
        public long SrNo { get; set; }
        public string RProcessName { get; set; }
        public string RType { get; set; }
        public long ProcessTimeDays { get; set; }
        public long ProcessTimeHours { get; set; }
    }
}
