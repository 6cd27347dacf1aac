/*
 * Both classes run Dapper calls over one IDbConnection taken from the DbContext, and neither
 * opens, closes nor disposes it. GenericRepositoryAsync<TEntity> builds backtick-quoted SQL for
 * one table from the entity type's properties and key, and its predicate overloads load the whole
 * table and filter in memory. GenericQueryRepositoryAsync runs stored procedures by name. Its
 * write methods first read the procedure's declared parameters from information_schema so that any
 * parameter the caller left out is sent as NULL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Dapper;
using DAL;
using synoNor.Db;
using synoNor.Db.Entities;
using synoNor.Repository.Interface;

namespace synoNor.Repository.Concrete
{
    /// <summary>
    /// Stores entities in the table of their type over the resolve's shared connection;
    /// predicates are applied to the table's rows in memory.
    /// </summary>
    public class GenericRepositoryAsync<TEntity> : IGenericRepositoryAsync<TEntity> where TEntity : EntityBase
    {
        /// <summary>
        /// Static fields of a generic class exist once per TEntity, so the name, key and column
        /// list are worked out once for each entity type.
        /// </summary>
        private static readonly string _Table = "`" + EntityBase.TableName(typeof(TEntity)) + "`";
        /// <summary>
        /// This property names the column that key lookups, updates and deletes match on, and
        /// DeleteAsync reads its value by reflection.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo _Key = EntityBase.KeyProperty(typeof(TEntity));
        // What an update writes: every column but the key and those marked [Editable(false)], which keep their stored value.
        private static readonly string[] _Updated = typeof(TEntity).GetProperties()
            .Where(p => p.CanWrite && p != _Key && p.GetCustomAttribute<EditableAttribute>()?.AllowEdit != false).Select(p => p.Name).ToArray();
        private readonly IDbConnection _Connection;

        public GenericRepositoryAsync(DbContext dbContext)
        {
            _Connection = dbContext.Connection;
        }

        public Task<TEntity> GetAsync(int id) => GetByKeyAsync(id);

        public Task<TEntity> GetAsync(Guid id) => GetByKeyAsync(id);

        private Task<TEntity> GetByKeyAsync(object id)
        {
            return _Connection.QueryFirstOrDefaultAsync<TEntity>($"SELECT * FROM {_Table} WHERE `{_Key.Name}` = @id", new { id });
        }

        public Task<IEnumerable<TEntity>> GetAllAsync()
        {
            return _Connection.QueryAsync<TEntity>($"SELECT * FROM {_Table}");
        }

        /// <summary>
        /// Every row is fetched and the expression is compiled again on each call, so the cost
        /// grows with table size however selective the predicate is.
        /// </summary>
        public async Task<IEnumerable<TEntity>> GetAllAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return (await GetAllAsync().ConfigureAwait(false)).Where(predicate.Compile()).ToList();
        }

        public Task<bool> AddAsync(TEntity entity) => AddAsync(new[] { entity });

        public async Task<bool> AddAsync(IEnumerable<TEntity> entities)
        {
            var columns = typeof(TEntity).GetProperties().Where(p => p.CanWrite).Select(p => p.Name).ToList();
            string sql = $"INSERT INTO {_Table} ({string.Join(", ", columns.Select(c => "`" + c + "`"))}) VALUES ({string.Join(", ", columns.Select(c => "@" + c))})";
            return await _Connection.ExecuteAsync(sql, entities.ToList()).ConfigureAwait(false) > 0;
        }

        public Task<bool> UpdateAsync(TEntity entity) => UpdateAsync(new[] { entity });

        public async Task<bool> UpdateAsync(IEnumerable<TEntity> entities)
        {
            // Dapper runs this statement once per entity. A key that matches no row adds nothing
            // to the summed count, and true means at least one row counted.
            string sql = $"UPDATE {_Table} SET {string.Join(", ", _Updated.Select(c => "`" + c + "` = @" + c))} WHERE `{_Key.Name}` = @{_Key.Name}";
            return await _Connection.ExecuteAsync(sql, entities.ToList()).ConfigureAwait(false) > 0;
        }

        public async Task<bool> DeleteAsync(Expression<Func<TEntity, bool>> predicate)
        {
            // Matching keys are gathered from the in-memory filter, and then one DELETE runs per
            // key. When nothing matches the key list is empty, no statement runs and the result is
            // false.
            var keys = (await GetAllAsync(predicate).ConfigureAwait(false)).Select(e => new { id = _Key.GetValue(e) }).ToList();
            return await _Connection.ExecuteAsync($"DELETE FROM {_Table} WHERE `{_Key.Name}` = @id", keys).ConfigureAwait(false) > 0;
        }

        public async Task<bool> DeleteAllAsync()
        {
            return await _Connection.ExecuteAsync($"DELETE FROM {_Table}").ConfigureAwait(false) > 0;
        }

        public Task<int> CountAsync()
        {
            // The database counts the rows here, whereas the predicate overload below loads every
            // row and counts in memory.
            return _Connection.ExecuteScalarAsync<int>($"SELECT COUNT(*) FROM {_Table}");
        }

        public async Task<int> CountAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return (await GetAllAsync(predicate).ConfigureAwait(false)).Count();
        }
    }

    /// <summary>
    /// Runs stored procedures and command text over the resolve's shared connection.
    /// </summary>
    public class GenericQueryRepositoryAsync : IGenericQueryRepositoryAsync
    {
        private readonly IDbConnection _Connection;

        public GenericQueryRepositoryAsync(DbContext dbContext)
        {
            _Connection = dbContext.Connection;
        }

        public Task<TEntity> GetAsync<TEntity>(string procedureName, ProcedureParameters procedureParameters) where TEntity : class
        {
            // Returns the first row mapped to TEntity, or null when there is none. Parameters pass
            // as given, without the NULL filling that the write methods do.
            return _Connection.QueryFirstOrDefaultAsync<TEntity>(procedureName, procedureParameters, commandType: CommandType.StoredProcedure);
        }

        public Task<IEnumerable<TEntity>> GetAllAsync<TEntity>(string procedureName, ProcedureParameters procedureParameters) where TEntity : class
        {
            return _Connection.QueryAsync<TEntity>(procedureName, procedureParameters, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// AddAsync, UpdateAsync and DeleteAsync behave identically. The name marks only the
        /// caller's intent, and the result is Dapper's affected-row count.
        /// </summary>
        public Task<int> AddAsync(string procedureName, ProcedureParameters procedureParameters) => ExecuteProcedureAsync(procedureName, procedureParameters);

        public Task<int> UpdateAsync(string procedureName, ProcedureParameters procedureParameters) => ExecuteProcedureAsync(procedureName, procedureParameters);

        public Task<int> DeleteAsync(string procedureName, ProcedureParameters procedureParameters) => ExecuteProcedureAsync(procedureName, procedureParameters);

        /// <summary>
        /// A parameter the caller leaves out goes as NULL, as a T-SQL procedure would take its
        /// default: the callers add optional values only when they have them.
        /// </summary>
        private async Task<int> ExecuteProcedureAsync(string procedureName, ProcedureParameters procedureParameters)
        {
            // DATABASE() limits the lookup to the connection's current schema. This extra query
            // runs before every write call.
            var declared = await _Connection.QueryAsync<string>("SELECT p.PARAMETER_NAME FROM information_schema.PARAMETERS p WHERE p.SPECIFIC_SCHEMA = DATABASE() AND p.SPECIFIC_NAME = @procedureName", new { procedureName }).ConfigureAwait(false);
            // Names match case-insensitively, so a caller's P_ID covers a declared p_id, and null
            // names are skipped. ToList fixes the missing set before Add changes the caller's
            // parameter object, which still holds the added NULLs afterwards.
            foreach (var name in declared.Where(n => n != null && !procedureParameters.ParameterNames.Contains(n, StringComparer.OrdinalIgnoreCase)).ToList())
                procedureParameters.Add(name, null);
            return await _Connection.ExecuteAsync(procedureName, procedureParameters, commandType: CommandType.StoredProcedure).ConfigureAwait(false);
        }

        public Task<int> ExecuteQueryAsync(string query)
        {
            // Runs raw command text with no parameters and returns the affected-row count.
            return _Connection.ExecuteAsync(query);
        }

        public Task<IEnumerable<T>> ExecuteQueryAsync<T>(string commandText, object parameters = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            // Forwards every argument to Dapper unchanged, including an optional transaction,
            // timeout and command type.
            return _Connection.QueryAsync<T>(commandText, parameters, transaction, commandTimeout, commandType);
        }
    }
}
