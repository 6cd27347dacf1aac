/*
 * Typed heat contract: the reads return ProductionBatch1, ProductionBatch, HeatDetails or
 * HeatElementProperties, the two update members return an int, and GetHeatNumbersForProcessPerform
 * returns untyped rows.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IHeatServiceAsync
    {
        Task<IEnumerable<ProductionBatch1>> GetAllHeatNumbers();
        Task<IEnumerable<ProductionBatch>> GetHeatNumbers(string ProductionDate, long EntityID, string PlantId);
        Task<HeatDetails> GetHeatGeneralDetails(int batchid, int tabname);
        Task<IEnumerable<HeatElementProperties>> GetHeatElementDetails(int batchid, int tabname, int TCITM);
        Task<int> UpdateHeatGeneralDetails(HeatGeneralDetails heatgeneraldetails);
        /// <summary>
        /// Takes tabname before batchid, the reverse of GetHeatElementDetails; both are int, so
        /// swapped arguments still compile.
        /// </summary>
        Task<int> UpdateHeatElementsDetails(int tabname, int batchid, List<HeatElementsAchievedData> lstHeatElementsAchievedData);
        Task<IEnumerable<object>> GetHeatNumbersForProcessPerform(long EntityID, string PlantId, System.Guid ProcessID, bool InspAgainstFinalRej);
    }
}
