/*
 * Asks for the next entry number of a module, sending Module, ModuleCode, PaddingZeros, EntityId
 * and Month, and returns the resulting table inside a completed Task.
 */
using System.Data;
using System.Threading.Tasks;
using DAL.Models;

namespace DAL
{
    public partial class CommonDataProvider
    {
        /// <summary>
        /// Next entry number of a module (column EntryNo).
        /// </summary>
        public Task<DataTable> GetEntryNumber(EntryNumber obj) =>
            Task.FromResult(GetDataTable("GetEntryNumber", p =>
            {
                p.AddWithValue("@Module", obj.Module);
                p.AddWithValue("@ModuleCode", obj.ModuleCode);
                p.AddWithValue("@PaddingZeros", obj.PaddingZeros);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@Month", obj.Month);
            }));
    }
}
