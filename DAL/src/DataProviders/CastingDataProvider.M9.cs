using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class CastingDataProvider
    {
        /// <summary>Series of a type for the plants named; the named parameters are those the quality screens pass.</summary>
        public DataTable GetPOSeries(int dispatchId, int seriesType, int isRejection, int IsScrapReturn, int isCasting, string PlantId, int IsMatInwForJobWork, bool isSRNDetailWiseSeries,
            bool isInwardForPlant, bool UseInwardSupplComm, bool UseVehicleslips, bool IsCreditNoteSeries, int SupplierId, int GateEntryTypeId) =>
            GetDataTable("GetSeriesOfType", p =>
            {
                p.AddWithValue("@SeriesType", seriesType); p.AddWithValue("@IsRejection", isRejection); p.AddWithValue("@IsCasting", isCasting); p.AddWithValue("@PlantId", PlantId);
                p.AddWithValue("@IsMatInwForJobWork", IsMatInwForJobWork); p.AddWithValue("@IsSRNDetailWiseSeries", isSRNDetailWiseSeries); p.AddWithValue("@IsInwardForPlant", isInwardForPlant);
            });

        /// <summary>Open customer orders of the casting (and metal); the order number carries the customer's when printOrderNo.</summary>
        public DataTable GetAllOrderDetails(Guid castingId, long metalId, bool printOrderNo) =>
            GetDataTable("GetAllOrderDetails", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@PrintOrderNo", printOrderNo); });

        public DataTable GetDrawingNo(Guid castingId, long metalId) =>
            GetDataTable("GetCastingDrawingNo", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); });

        /// <summary>The parameters measured in the casting's latest dimension inspection.</summary>
        public DataTable GetCastingParameter(Guid castingId) => GetDataTable("GetCastingParameter", p => p.AddWithValue("@CastingId", castingId));

        /// <summary>"1" when the casting has a route card, else "0".</summary>
        public Task<string> CheckRouteCardExistforCastingAsync(Guid castingId, long metalId) =>
            Task.FromResult(Convert.ToString(ExecuteScalar("CheckRouteCardExistforCasting", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@MetalId", metalId); })));

        /// <summary>The casting's route card entry for the process (its part), when there is one.</summary>
        public DataTable IsRouteCardAvaible(Guid castingId, Guid processId, long metalId, string isoCode) =>
            GetDataTable("IsRouteCardAvaible", p => { p.AddWithValue("@CastingId", castingId); p.AddWithValue("@ProcessId", processId); p.AddWithValue("@MetalId", metalId); p.AddWithValue("@IsoCode", isoCode); });
    }
}
