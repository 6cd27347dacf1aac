/*
 * Generic asynchronous contract with two overloads, one for a single TEntity and one for a
 * sequence of them, each completing with a bool.
 */
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IAddAsync<TEntity>
    {
        Task<bool> AddAsync(TEntity entity);
        Task<bool> AddAsync(System.Collections.Generic.IEnumerable<TEntity> entities);

    }
}
