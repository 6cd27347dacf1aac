/*
 * Reads melt plan numbers and a single plant planning record, each mapped to a type the caller
 * chooses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DAL
{
    public partial class PlantDataProvider
    {
        /// <summary>
        /// Both the plan date and the plant id are sent as strings.
        /// </summary>
        public Task<IEnumerable<T>> GetMeltPlanNoAsync<T>(string planDate, string plantId) =>
            GetListAsync<T>("GetMeltPlanNo", p => { p.AddWithValue("@PlanDate", planDate); p.AddWithValue("@PlantId", plantId); });

        /// <summary>
        /// Returns the first mapped row; with no rows the result is default(T), which is null for
        /// reference types.
        /// </summary>
        public async Task<T> GetPlanningDetailAsync<T>(string planMasterId) =>
            (await GetListAsync<T>("GetPlantPlanningDetail", p => { p.AddWithValue("@PlanMasterId", planMasterId); })).FirstOrDefault();
    }
}
