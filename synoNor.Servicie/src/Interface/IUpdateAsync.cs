/*
 * Declares a generic async update for one entity or a collection, each reporting success as a
 * bool. Passing a collection picks the second overload unless TEntity is itself that collection
 * type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IUpdateAsync<TEntity>
    {
        Task<bool> UpdateAsync(TEntity entity);
        Task<bool> UpdateAsync(IEnumerable<TEntity> entities);
    }
}
