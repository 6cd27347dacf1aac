/*
 * Reads a meter's readings for an entity, plant and date range as one DataSet, so both result
 * tables arrive from a single call.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class PowerConsumptionRegisterDataProvider
    {
        /// <summary>
        /// Table 0 holds the readings, table 1 the consumption per meter.
        /// </summary>
        public Task<DataSet> GetMeterReading(PowerConsumptionRegisterRequestContext obj) =>
            Task.FromResult(GetDataSet("GetMeterReading", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@FromDate", obj.FromDate);
                p.AddWithValue("@ToDate", obj.ToDate);
                p.AddWithValue("@MeterId", obj.MeterId);
            }));
    }
}
