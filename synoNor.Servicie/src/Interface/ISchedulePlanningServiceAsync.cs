/*
 * Declares async casting schedule planning. One call saves a CastingScheduleConfig and returns an
 * int, and another uses the same config type to read typed process rows.
 */
using synoNor.Common.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISchedulePlanningServiceAsync
    {
        Task<int> InsertCastingSchedulingConfig(CastingScheduleConfig castingscheduleconfig);
        Task<IEnumerable<CastingScheduleConfigProcessData>> FetchCastingRouteCardDetails(CastingScheduleConfig castingscheduleconfig);

    }
}
