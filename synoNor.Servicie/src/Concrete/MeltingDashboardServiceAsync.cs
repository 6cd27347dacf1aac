/*
 * Serves melting dashboard queries by passing a MeltingDashboardRequestContext to the matching
 * MeltingDashboardDataProvider method and returning the result as IEnumerable<dynamic>. GetKPIData
 * differs from the rest: its provider result goes through ConvertDataSetToDynamicList and produces
 * a List<dynamic>. The other eight methods use ConvertDataTableToDynamicList and produce a
 * List<Dictionary<string, object>>. The provider reference set in the constructor is the only
 * shared state, and no method depends on another having run first.
 */
using AutoMapper;
using DAL;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using synoNor.Repository;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Asynchronous service class implementation for MeltingDashboard operations.
    /// This class extends the ServiceBase class and implements the IMeltingDashboardServiceAsync interface.
    /// It includes methods for fetching MeltingDashboard data.
    /// </summary>
    public class MeltingDashboardServiceAsync : ServiceBase, IMeltingDashboardServiceAsync
    {
        /// <summary>
        /// The data provider for MeltingDashboard operations.
        /// </summary>
        private MeltingDashboardDataProvider _MeltingDashboardDataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeltingDashboardServiceAsync"/> class.
        /// </summary>
        /// <param name="mapper">The mapper instance for mapping objects.</param>
        /// <param name="meltingDashboardDataProvider">The data provider instance for MeltingDashboard operations.</param>
        public MeltingDashboardServiceAsync(IMapper mapper, MeltingDashboardDataProvider meltingDashboardDataProvider) :
            base(mapper)
        {
            // The mapper is handed to ServiceBase; none of the methods below reference it.
            _MeltingDashboardDataProvider = meltingDashboardDataProvider;
        }



        /// <summary>
        /// Asynchronously retrieves KPI data.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task<IEnumerable<dynamic>> GetKPIData(MeltingDashboardRequestContext obj)
        {
            // This is the only method here that feeds the data-set converter, so callers should
            // not assume its elements have the same shape as the dictionaries the other methods
            // return.
            var ds = await _MeltingDashboardDataProvider.GetKPIData(obj);
            List<dynamic> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            // Task.FromResult only wraps the finished list, so the await completes at once.
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FirstTimeRightChemistry(MeltingDashboardRequestContext obj)
        {
            // Each of the remaining methods converts a single result with
            // ConvertDataTableToDynamicList. The declared List<Dictionary<string, object>> is
            // widened to IEnumerable<dynamic> on return.
            var dt = await _MeltingDashboardDataProvider.FirstTimeRightChemistry(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FirstTimeRightHeatDetails(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.FirstTimeRightHeatDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> FirstTimeRightOKHeat(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.FirstTimeRightOKHeat(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// This class has no exception handling, so provider or conversion failures propagate
        /// through the returned task.
        /// </summary>
        public async Task<IEnumerable<dynamic>> FurnaceData(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.FurnaceData(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<dynamic>> DayWiseMeltingSummary(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.DayWiseMeltingSummary(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }
        /// <summary>
        /// The request object is passed on unchanged; this layer reads none of its properties.
        /// </summary>
        public async Task<IEnumerable<dynamic>> HeatWiseDetails(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.HeatWiseDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// These awaits omit ConfigureAwait(false), so continuations resume on the caller's
        /// captured context.
        /// </summary>
        public async Task<IEnumerable<dynamic>> GetDayWisePowerConsuption(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.GetDayWisePowerConsuption(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Like the others, this adds no sorting, filtering or totals; results reach the caller in
        /// the order and form the conversion produces.
        /// </summary>
        public async Task<IEnumerable<dynamic>> BurnLossDetails(MeltingDashboardRequestContext obj)
        {
            var dt = await _MeltingDashboardDataProvider.BurnLossDetails(obj);
            List<Dictionary<string, object>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);

            return await Task.FromResult(response);
        }


    }
}
