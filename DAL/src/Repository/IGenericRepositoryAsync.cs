/*
 * Declares two asynchronous data-access contracts. The first is a per-entity repository limited to
 * EntityBase types, addressed by an int or Guid key or by a LINQ expression predicate. The second
 * is non-generic: it runs named procedures with ProcedureParameters, or raw command text, and maps
 * results to whatever reference type each call names. By their return types, writes report a bool
 * in the first contract and an int in the second.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using synoNor.Db.Entities;

namespace synoNor.Repository.Interface
{
    public interface IGenericRepositoryAsync<TEntity> where TEntity : EntityBase
    {
        Task<TEntity> GetAsync(int id);
        Task<TEntity> GetAsync(Guid id);
        Task<IEnumerable<TEntity>> GetAllAsync();
        Task<IEnumerable<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate);
        Task<bool> AddAsync(TEntity entity);
        Task<bool> AddAsync(IEnumerable<TEntity> entities);
        Task<bool> UpdateAsync(TEntity entity);
        Task<bool> UpdateAsync(IEnumerable<TEntity> entities);
        /// <summary>
        /// Deletion takes only a predicate, with no by-key overload, so removing a single row means
        /// writing a predicate on its key.
        /// </summary>
        Task<bool> DeleteAsync(Expression<Func<TEntity, bool>> predicate);
        Task<bool> DeleteAllAsync();
        Task<int> CountAsync();
        Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate);
    }

    public interface IGenericQueryRepositoryAsync
    {
        Task<TEntity> GetAsync<TEntity>(string procedureName, synoNor.Db.ProcedureParameters procedureParameters) where TEntity : class;
        Task<IEnumerable<TEntity>> GetAllAsync<TEntity>(string procedureName, synoNor.Db.ProcedureParameters procedureParameters) where TEntity : class;
        Task<int> AddAsync(string procedureName, synoNor.Db.ProcedureParameters procedureParameters);
        Task<int> UpdateAsync(string procedureName, synoNor.Db.ProcedureParameters procedureParameters);
        Task<int> DeleteAsync(string procedureName, synoNor.Db.ProcedureParameters procedureParameters);
        Task<int> ExecuteQueryAsync(string query);
        Task<IEnumerable<T>> ExecuteQueryAsync<T>(string commandText, object parameters = null, System.Data.IDbTransaction transaction = null, int? commandTimeout = null, System.Data.CommandType? commandType = null);
    }
}
