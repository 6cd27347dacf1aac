/*
 * Metal lookups for castings, production and planning. Each method passes its arguments to one of
 * three data providers, converts the returned DataTable into model objects or dictionaries, and
 * returns them. Most provider calls run synchronously and are wrapped in Task.FromResult. Only
 * GetMetalWisePrevProcess awaits a provider call, after it reads the application and page
 * configuration from the common service. Methods that return a single record take the first row.
 */
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Servicie.Interface;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System;
using CommonUtilities;
using synoNor.Common.Models;
using Drawing = System.Drawing;
using System.Web;
using Newtonsoft.Json.Linq;
namespace synoNor.Servicie.Concrete
{
    #region Master
    public class MetalServiceAsync : ServiceBase, IMetalServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;
        private DAL.CastingDataProvider _CastingDataProvider;
        private DAL.ProductionDataProvider _productionDataProvider;
        private DAL.MetalDataProvider _MetalDataProvider;
        CommonService _commonService;
        public MetalServiceAsync(IMapper mapper, IGenericQueryServiceAsync QueryService,
            DAL.CastingDataProvider castingDataProvider,
             DAL.ProductionDataProvider productionDataProvider,
             DAL.MetalDataProvider metalDataProvider,
             CommonService commonService) : base(mapper)
        {
            _QueryService = QueryService;
            _CastingDataProvider = castingDataProvider;
            _productionDataProvider = productionDataProvider;
            _MetalDataProvider = metalDataProvider;
            _commonService = commonService;
        }

        #region Metal
        public async Task<IEnumerable<SetMetalDetail>> GetAllMetalList(long entityId, int assemblyNotFetch)
        {
            DataTable dt = _CastingDataProvider.GetAllMetalList(entityId, assemblyNotFetch);
            // ToList maps the table's rows to SetMetalDetail objects, so an empty table gives an
            // empty list rather than null.
            List<SetMetalDetail> response = dt.ToList<SetMetalDetail>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetMetalDetail>> GetProductionWiseMetal(long entityId)
        {
            DataTable dt = _productionDataProvider.GetProductionWiseMetal(entityId);
            List<SetMetalDetail> response = dt.ToList<SetMetalDetail>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetProcessDetail>> GetMetalWisePrevProcess(GetCastingDetail getCastingDetail)
        {
            // The configuration is read again on every call, and the page configuration is looked
            // up by the request's entity.
            var appCon = _commonService.GetAppConfiguration();
            var pageCon = _commonService.GetPageConfiguration(getCastingDetail.EntityID);

            // The application and page flags are passed to the query along with the request's
            // identifiers. Convert.ToInt16 throws an OverflowException for a plant id outside the
            // Int16 range. ConfigureAwait(false) lets the code after the await run without the
            // captured context.
            return await _MetalDataProvider.GetMetalWisePrevProcessAsync<SetProcessDetail>(getCastingDetail.CastingId, getCastingDetail.MetalID, getCastingDetail.UserID,
                getCastingDetail.MenuId, appCon.IsProcessTransferModule, appCon.IsProcessInspection, pageCon.DisplayAllProcess, pageCon.LockRouteCardProcess, 
                appCon.OrderWisePouring, getCastingDetail.ProcessId, Convert.ToInt16(getCastingDetail.PlantID),getCastingDetail.EntityID).ConfigureAwait(false);
        }
        public async Task<SetCastingDetail> GetMetalWiseWeight(Guid castingId, long menuId, long metalId, Guid processId)
        {
            DataTable dt = _MetalDataProvider.GetMetalWiseWeight(castingId, menuId, metalId, processId);
            // FirstOrDefault returns null when no row matches, so callers must handle a null
            // weight record.
            SetCastingDetail response = dt.ToList<SetCastingDetail>().FirstOrDefault();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<SetMetalDetails>> GetMetalWiseCharge(long metalId, int entityId)
        {
            // The third provider argument is always 0 here, so only the metal and entity select
            // the charge rows.
            DataTable dt = _MetalDataProvider.GetMetalWiseCharge(metalId, entityId,0);
            List<SetMetalDetails> response = dt.ToList<SetMetalDetails>();
            return await Task.FromResult(response);
        }
        public async Task<SetProcessDetail> GetMetalWisePrevProcessOnly(Guid castingId, long metalId, long menuId, Guid processId,int pst)
        {
            DataTable dt = _MetalDataProvider.GetMetalWisePrevProcessOnly(castingId, metalId, menuId, processId, pst);
            // As with the weight lookup, an empty result table makes this return null.
            SetProcessDetail response = dt.ToList<SetProcessDetail>().FirstOrDefault();
            return await Task.FromResult(response);
        }

        public async Task<SetProcessDetail> FetchProdPrevMainProcess(Guid castingId, long metalId, long menuId, Guid processId)
        {
            DataTable dt = _MetalDataProvider.FetchProdPrevMainProcess(castingId, metalId, menuId, processId);
            SetProcessDetail response = dt.ToList<SetProcessDetail>().FirstOrDefault();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetMetalGroup>> GetMetalGroup(long entityId)
        {
            // Convert.ToInt32 narrows the long entity id and throws an OverflowException above
            // Int32.MaxValue. The second argument is fixed at 0.
            DataTable dt = _MetalDataProvider.GetMetalType(Convert.ToInt32(entityId), 0);
            List<SetMetalGroup> response = dt.ToList<SetMetalGroup>();
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<SetPlanningMetal>> GetPlanningMetal(GetPlanningMetal getPlanningMetal)
        {
            // Only the entity id is read from the request; its other members do not affect the
            // query.
            DataTable dt = _productionDataProvider.GetPlanningMetal(getPlanningMetal.entityId);
            List<SetPlanningMetal> response = dt.ToList<SetPlanningMetal>();
            return await Task.FromResult(response);
        }
        public async Task<IEnumerable<dynamic>> GetMetalIDReport(GetMetalIDReport getMetalIDReport)
        {
            DataTable dt = _MetalDataProvider.GetMetalIDReport(getMetalIDReport.batchID);
            // The rows are returned as dictionaries rather than a typed model, so the report's
            // columns are not bound to fixed properties.
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
        #endregion
    }
    #endregion
}
