/*
 * Generic reads of TEntity by int or Guid id, in full, or filtered by an Expression predicate,
 * which an implementation can translate rather than only invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IGetAsync<TEntity>
    {
        Task<TEntity> GetAsync(int id);
        Task<TEntity> GetAsync(Guid id);
        Task<IEnumerable<TEntity>> GetAllAsync();
        Task<IEnumerable<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate);
    }
}
