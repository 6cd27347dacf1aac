/*
 * Declares generic asynchronous counts of TEntity items, either of all of them or only of those
 * matching a predicate.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ICountAsync<TEntity>
    {
        Task<int> CountAsync();
        Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate);
    }
}
