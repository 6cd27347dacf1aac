/*
 * Declares asynchronous stores reports. Two value-wise inventory queries take scalar filters and
 * return dictionary rows, and five queries take one GetReportStores object and return dynamic
 * rows.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IReportStoresServiceAsync
    {
        Task<IEnumerable<Dictionary<string, dynamic>>> GetInventoryReportValueWise(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, bool isFloorStockDisplay, int PlantId);

        /// <summary>
        /// Takes the same parameters as GetInventoryReportValueWise minus isFloorStockDisplay;
        /// PlantId is an int in both, unlike the string plant ids in other interfaces.
        /// </summary>
        Task<IEnumerable<Dictionary<string, dynamic>>> GetFloorInventoryReportValueWise(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int PlantId);


        Task<IEnumerable<dynamic>> GetInventoryDetailsFG(GetReportStores obj);

        Task<IEnumerable<dynamic>> GetStockBreakUp(GetReportStores obj);
        Task<IEnumerable<dynamic>> GetInventoryDetailsFGDownload(GetReportStores obj);
        Task<IEnumerable<dynamic>> GetInhouseCastingStock(GetReportStores obj);
        Task<IEnumerable<dynamic>> GetJobOutBreakUpByCastingId(GetReportStores obj);
    }
}
