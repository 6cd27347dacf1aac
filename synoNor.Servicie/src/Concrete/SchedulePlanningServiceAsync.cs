/*
 * Saves a casting's schedule configuration and reads its routed process steps through the planning
 * data provider. InsertCastingSchedulingConfig flattens the step list to JSON and sends it with
 * the header fields in one provider call. FetchCastingRouteCardDetails passes the provider's own
 * asynchronous result straight through.
 */
using AutoMapper;
using DAL;
using Newtonsoft.Json;
using synoNor.Common.Models.Request;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Casting schedule configuration: a casting's routed process steps with their batch quantity
    /// and process time.
    /// </summary>
    public class SchedulePlanningServiceAsync : ServiceBase, ISchedulePlanningServiceAsync
    {
        private PlanningDataProvider _planningDataProvider;

        public SchedulePlanningServiceAsync(IMapper mapper, PlanningDataProvider planningDataProvider) : base(mapper)
        {
            _planningDataProvider = planningDataProvider;
        }

        public async Task<int> InsertCastingSchedulingConfig(CastingScheduleConfig castingscheduleconfig)
        {
            // A null step list becomes "[]". Only the five projected fields are kept, so one step
            // serializes as
            // {"RProcessId":…,"BatchQty":…,"SrNo":…,"ProcessTimeDays":…,"ProcessTimeHours":…}.
            var processRows = JsonConvert.SerializeObject((castingscheduleconfig.DtCastingSchedulings ?? new List<CastingScheduleConfigProcessData>())
                .Select(x => new { x.RProcessId, x.BatchQty, x.SrNo, x.ProcessTimeDays, x.ProcessTimeHours }));
            int response = _planningDataProvider.InsertCastingSchedulingConfig(castingscheduleconfig.CastingSchedulingMstId, castingscheduleconfig.CastingId,
                castingscheduleconfig.MetalId, castingscheduleconfig.BatchQty, castingscheduleconfig.MoldLineId, castingscheduleconfig.PatternId,
                castingscheduleconfig.EntityId, castingscheduleconfig.LoggedInUserId, processRows);
            // The provider's integer result comes back unchanged.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<CastingScheduleConfigProcessData>> FetchCastingRouteCardDetails(CastingScheduleConfig castingscheduleconfig)
        {
            // Only CastingId, MetalId and EntityId of the request filter the steps.
            return await _planningDataProvider.FetchCastingRouteCardDetails<CastingScheduleConfigProcessData>(castingscheduleconfig.CastingId,
                castingscheduleconfig.MetalId, castingscheduleconfig.EntityId);
        }
    }
}
