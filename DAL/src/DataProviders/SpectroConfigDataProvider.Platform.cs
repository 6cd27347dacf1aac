/*
 * Lists the chemical and physical elements, and updates one element's active flag and display
 * order. Each call runs synchronously and is wrapped in Task.FromResult.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;

namespace DAL
{
    public partial class SpectroConfigDataProvider
    {
        /// <summary>
        /// Sends no parameters.
        /// </summary>
        public Task<DataTable> FetchElements() => Task.FromResult(GetDataTable("FetchElements"));

        public Task<DataTable> FetchPhysicalElements() => Task.FromResult(GetDataTable("FetchPhysicalElements"));

        /// <summary>
        /// Sends the element id, active flag and display order, and returns ExecuteNonQuery's
        /// count.
        /// </summary>
        public Task<int> UpdateSpectroConfigAsync(SpectroConfigRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateSpectroConfig", p =>
            {
                p.AddWithValue("@ElementId", obj.ElementId);
                p.AddWithValue("@IsActive", obj.IsActive);
                p.AddWithValue("@DisplayOrder", obj.DisplayOrder);
            }));
    }
}
