/*
 * Passes stored-procedure calls and raw SQL text straight through to the generic query repository,
 * without changing arguments or results. Each method awaits the repository with
 * ConfigureAwait(false), so continuations do not go back to the caller's synchronization context.
 * Any exception from the repository reaches the caller unchanged. The service holds no state
 * beyond the repository it was constructed with.
 */
using synoNor.Db;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class GenericQueryServiceAsync : IGenericQueryServiceAsync
    {
        #region Properties

        private IGenericQueryRepositoryAsync _GenericQueryRepositoryAsync;

        #endregion Properties

        #region Constructor

        public GenericQueryServiceAsync(IGenericQueryRepositoryAsync genericQueryRepositoryAsync)
        {
            _GenericQueryRepositoryAsync = genericQueryRepositoryAsync;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// TEntity must be a reference type; the procedure name and its parameters go to the
        /// repository exactly as given.
        /// </summary>
        public async Task<TEntity> GetAsync<TEntity>(string procedureName,
                                                     ProcedureParameters procedureParameters)
                                                     where TEntity : class
        {
            return await _GenericQueryRepositoryAsync.GetAsync<TEntity>(procedureName, procedureParameters)
                                                     .ConfigureAwait(false);
        }

        public async Task<IEnumerable<TEntity>> GetAllAsync<TEntity>(string procedureName,
                                                                     ProcedureParameters procedureParameters)
                                                                     where TEntity : class
        {
            return await _GenericQueryRepositoryAsync
                .GetAllAsync<TEntity>(procedureName, procedureParameters)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The int results of the add, update and delete calls are the repository's own values,
        /// returned unchanged.
        /// </summary>
        public async Task<int> AddAsync(string procedureName,
                                        ProcedureParameters procedureParameters)
        {
            return await _GenericQueryRepositoryAsync.AddAsync(procedureName, procedureParameters)
                                                     .ConfigureAwait(false);
        }

        public async Task<int> UpdateAsync(string procedureName,
                                           ProcedureParameters procedureParameters)
        {
            return await _GenericQueryRepositoryAsync.UpdateAsync(procedureName, procedureParameters)
                                                     .ConfigureAwait(false);
        }

        public async Task<int> DeleteAsync(string procedureName,
                                           ProcedureParameters procedureParameters)
        {
            return await _GenericQueryRepositoryAsync.DeleteAsync(procedureName, procedureParameters)
                                                     .ConfigureAwait(false);
        }


        /// <summary>
        /// Runs a complete SQL statement with no parameter object, which is how TakeBackup sends
        /// its BACKUP DATABASE text. Any values embedded in the string must already be escaped by
        /// the caller.
        /// </summary>
        public async Task<int> ExecuteAsync(string query)
        {
            return await _GenericQueryRepositoryAsync.ExecuteQueryAsync(query)
                                                     .ConfigureAwait(false);
        }


        /// <summary>
        /// Unlike ExecuteAsync, this takes a separate parameters object plus an optional
        /// transaction, timeout and command type. Each defaults to null and is forwarded as null
        /// when omitted.
        /// </summary>
        public async Task<IEnumerable<T>> ExecuteQueryAsync<T>(string commandText,
                                                               object parameters = null ,
                                                               IDbTransaction transaction = null,
                                                               int? commandTimeout = default(int?),
                                                               CommandType? commandType = default(CommandType?))
        {

            return await _GenericQueryRepositoryAsync.ExecuteQueryAsync<T>(commandText,parameters, transaction,
                                                                            commandTimeout,commandType)
                                                                            .ConfigureAwait(false);

        }

        #endregion Public Methods
    }
}
