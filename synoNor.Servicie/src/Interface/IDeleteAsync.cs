/*
 * Declares generic asynchronous deletion for TEntity: one call deletes by predicate and one
 * deletes everything, and both report a bool.
 */
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDeleteAsync<TEntity>
    {

        Task<bool> DeleteAsync(Expression<System.Func<TEntity, bool>> predicate);

        Task<bool> DeleteAllAsync();
    }
}
