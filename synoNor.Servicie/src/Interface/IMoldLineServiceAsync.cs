/*
 * Asynchronous mold line contract in which both calls return SetMoldTypePendingOrder lists, the
 * second filtered by a SetMoldType input.
 */
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// ASYNC SIGNATURE
    /// </summary>
    public interface IMoldLineServiceAsync
    {
        Task<IEnumerable<SetMoldTypePendingOrder>> GetMoldLine();
        Task<IEnumerable<SetMoldTypePendingOrder>> GetPatternMoldLine(SetMoldType objSetMoldType);
    }
}
