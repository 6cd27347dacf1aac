/*
 * Reads the heat property register rows, filtered by dates, plants, entity, batch, casting and
 * heat code. It also reads a batch's images by batch id alone. Each method wraps its table with
 * Task.FromResult after the call completes.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    /// <summary>
    /// The heat properties register: the heats with their properties, and a heat's images.
    /// </summary>
    public partial class HeatPropertiesRegisterDataProvider
    {
        public Task<DataTable> GetProductionHeatProperies(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetProductionHeatProperies", p =>
            {
                p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo);
                // Plants are sent as one string, PlantIdString, rather than as the single plant id
                // used elsewhere.
                p.AddWithValue("@PlantIdString", obj.PlantIdString);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@BatchId", obj.BatchId);
                p.AddWithValue("@CastingId", obj.CastingId);
                p.AddWithValue("@HeatCode", obj.HeatCode);
            }));

        public Task<DataTable> GetIamgeByBatchID(HeatPropertiesRegisterRequestContext obj) =>
            Task.FromResult(GetDataTable("GetIamgeByBatchID", p => p.AddWithValue("@BatchId", obj.BatchId)));
    }
}
