/*
 * Data-access contract driven either by a procedure name plus a ProcedureParameters bag or by raw
 * command text; GetAsync and GetAllAsync require a reference-type TEntity, the add, update and
 * delete members return an int, and ExecuteQueryAsync maps results to any T.
 */
using synoNor.Db;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IGenericQueryServiceAsync
    {
        Task<TEntity> GetAsync<TEntity>(string procedureName, ProcedureParameters procedureParameters) where TEntity : class;
        Task<IEnumerable<TEntity>> GetAllAsync<TEntity>(string procedureName, ProcedureParameters procedureParameters) where TEntity : class;
        Task<int> AddAsync(string procedureName, ProcedureParameters procedureParameters);
        Task<int> UpdateAsync(string procedureName, ProcedureParameters procedureParameters);
        Task<int> DeleteAsync(string procedureName, ProcedureParameters procedureParameters);
        Task<int> ExecuteAsync(string query);
        /// <summary>
        /// Optional arguments default to null, so a call with only commandText supplies no
        /// parameters, transaction, timeout or command type.
        /// </summary>
        Task<IEnumerable<T>> ExecuteQueryAsync<T>(string commandText, object parameters = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null);
    }
}
