/*
 * Declares one async read returning typed ShiftMaster entities for an entity id.
 */
using synoNor.Db.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IShiftServiceAsync
    {
        Task<IEnumerable<ShiftMaster>> GetShiftList(long EntityId);
    }
}
