/*
 * Declares nine asynchronous dashboard queries that all take MeltingDashboardRequestContext and
 * return untyped object sequences. With one shared request type, a caller can fill one context and
 * pass it to every panel query, so all panels get the same filters.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMeltingDashboardServiceAsync
    {

        Task<IEnumerable<object>> GetKPIData(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> FirstTimeRightChemistry(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> FirstTimeRightHeatDetails(MeltingDashboardRequestContext obj); 
        Task<IEnumerable<object>> FirstTimeRightOKHeat(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> FurnaceData(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> DayWiseMeltingSummary(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> HeatWiseDetails(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> GetDayWisePowerConsuption(MeltingDashboardRequestContext obj);
        Task<IEnumerable<object>> BurnLossDetails(MeltingDashboardRequestContext obj);
    }
}
