/*
 * Typed furnace reads returning FurnaceMaster entities, not untyped rows; only
 * GetFurnaceWiseLiningNo takes input, a long FurnaceId.
 */
using synoNor.Db.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IFurnaceServiceAsync
    {
        Task<IEnumerable<FurnaceMaster>> GetFurnaceList();
        Task<IEnumerable<FurnaceMaster>> GetFurnaceWiseLiningNo(long FurnaceId);
    }
}
