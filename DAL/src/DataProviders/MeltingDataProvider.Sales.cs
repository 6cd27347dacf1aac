using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class MeltingDataProvider
    {
        /// <summary>The entity's financial year start month in the first cell.</summary>
        public Task<DataTable> GetFinancialYearMonth(int entityId) =>
            Task.FromResult(GetDataTable("GetFinancialYearMonth", p => p.AddWithValue("@EntityId", entityId)));
    }
}
