/*
 * Exposes asynchronous read, add, update, delete and count operations for any entity type derived
 * from EntityBase. Each call is forwarded to an injected generic repository. The service holds no
 * state besides that repository reference, and every method awaits the repository's task and
 * returns its result unchanged, without validation or transformation. The only required order is
 * to construct the service with a repository before calling anything.
 */
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// GenericService
    /// </summary>
    public class GenericServiceAsync<TEntity> : 
        IGenericServiceAsync<TEntity> 
        where TEntity : synoNor.Db.Entities.EntityBase
    {
        #region private members
        /// <summary>
        /// Set once in the constructor and used by every method, so this repository's
        /// implementation decides all persistence behaviour and return values.
        /// </summary>
        private IGenericRepositoryAsync<TEntity> _GenericRepository;
        #endregion

        #region Constructor

        public GenericServiceAsync(IGenericRepositoryAsync<TEntity> genericRepository)
        {
            _GenericRepository = genericRepository;
        }
        #endregion

        #region IGetAsync
        public async Task<TEntity> GetAsync(int id)
        {
            // ConfigureAwait(false) lets the continuation resume without returning to the caller's
            // synchronization context; every method uses the same pattern.
            return await _GenericRepository.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// Overload for entities keyed by Guid rather than int; which overload runs depends on the
        /// argument's static type.
        /// </summary>
        public async Task<TEntity> GetAsync(Guid id)
        {
            return await _GenericRepository.GetAsync(id).ConfigureAwait(false);
        }

        public async Task<IEnumerable<TEntity>> GetAllAsync()
        {
            return await _GenericRepository.GetAllAsync().ConfigureAwait(false); 
        }

        /// <summary>
        /// The expression tree is passed through untouched, so the repository decides how the
        /// filter is evaluated.
        /// </summary>
        public async Task<IEnumerable<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await _GenericRepository.GetAllAsync(predicate).ConfigureAwait(false);
        }
        #endregion

        #region IAddAsync
        public async Task<bool> AddAsync(TEntity entity) 
        {
            return await _GenericRepository.AddAsync(entity).ConfigureAwait(false);
        }

        public async Task<bool> AddAsync(IEnumerable<TEntity> entities)
        {
            return await _GenericRepository.AddAsync(entities).ConfigureAwait(false);
        } 
          
        #endregion

        #region IUpdateAsync
        public async Task<bool> UpdateAsync(TEntity entity)
        {
            return await _GenericRepository.UpdateAsync(entity).ConfigureAwait(false);
        }

        public async Task<bool> UpdateAsync(IEnumerable<TEntity> entities)
        {
            return await _GenericRepository.UpdateAsync(entities).ConfigureAwait(false);
        }
        #endregion

        #region IDeleteAsync
        public async Task<bool> DeleteAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await _GenericRepository.DeleteAsync(predicate).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes no filter, unlike DeleteAsync, and delegates the whole clear to the repository.
        /// </summary>
        public async Task<bool> DeleteAllAsync()
        {
            return await _GenericRepository.DeleteAllAsync().ConfigureAwait(false);
        }
        #endregion

        #region ICountAsync
        public async Task<int> CountAsync()
        {
            return await _GenericRepository.CountAsync().ConfigureAwait(false);
        }

        public async Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await _GenericRepository.CountAsync(predicate).ConfigureAwait(false);
        }
        #endregion
    }
}
