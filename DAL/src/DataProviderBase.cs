/*
 * Runs stored procedures for the data providers derived from it. Every public helper goes through
 * Run, which builds a fresh connection from the ConnectionStringProvider and sets the command to
 * stored-procedure mode. Run then lets the caller's delegate add parameters, runs the given
 * execute step and disposes both command and connection. No connection is held between calls, so
 * each helper call stands alone. The Task-returning helpers run the query synchronously and hand
 * back an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using MySqlConnector;

namespace DAL
{
    /// <summary>
    /// Base of every data provider: each call opens the tenant connection, runs one stored
    /// procedure with the parameters the caller adds (AddWithValue("@Name", value)) and closes it.
    /// </summary>
    public abstract class DataProviderBase
    {
        /// <summary>
        /// Asked for the connection string on every call, not once, so each Run uses whatever
        /// string the provider returns at that moment.
        /// </summary>
        private readonly ConnectionStringProvider _ConnectionStringProvider;

        protected DataProviderBase(ConnectionStringProvider connectionStringProvider)
        {
            _ConnectionStringProvider = connectionStringProvider;
        }

        /// <summary>
        /// The signed-in user's id (the bearer token's name identifier), for lookups that take no input.
        /// </summary>
        protected static string SignedInUserId =>
            System.Security.Claims.ClaimsPrincipal.Current?.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier)?.Value;

        protected DataTable GetDataTable(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            var dt = new DataTable();
            // Fill runs inside Run while the connection is open; the filled table is returned
            // after Run has disposed the connection.
            Run(procedureName, addParameters, cmd => new MySqlDataAdapter(cmd).Fill(dt));
            return dt;
        }

        protected DataSet GetDataSet(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            var ds = new DataSet();
            Run(procedureName, addParameters, cmd => new MySqlDataAdapter(cmd).Fill(ds));
            return ds;
        }

        protected int ExecuteNonQuery(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            return Run(procedureName, addParameters, cmd => cmd.ExecuteNonQuery());
        }

        protected object ExecuteScalar(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            return Run(procedureName, addParameters, cmd => cmd.ExecuteScalar());
        }

        protected Task<DataTable> GetDataTableAsync(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            return Task.FromResult(GetDataTable(procedureName, addParameters));
        }

        /// <summary>The procedure's scalar result as an int.</summary>
        protected Task<int> GetIntAsync(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            // Convert.ToInt32 turns a null scalar, as from a procedure that returns no row, into
            // 0, but throws InvalidCastException on DBNull.
            return Task.FromResult(Convert.ToInt32(ExecuteScalar(procedureName, addParameters)));
        }

        protected Task<IEnumerable<T>> GetListAsync<T>(string procedureName, Action<MySqlParameterCollection> addParameters = null)
        {
            return Task.FromResult(Run(procedureName, addParameters, cmd =>
            {
                // ToList reads every row while the reader is open, because Parse yields rows
                // lazily and Run disposes the command and connection as soon as this delegate
                // returns.
                using (var reader = cmd.ExecuteReader())
                    return (IEnumerable<T>)reader.Parse<T>().ToList();
            }));
        }

        private TResult Run<TResult>(string procedureName, Action<MySqlParameterCollection> addParameters, Func<MySqlCommand, TResult> execute)
        {
            // Both using blocks dispose the command and connection even when execute throws, so a
            // failing procedure still closes its connection.
            using (var cn = new MySqlConnection(_ConnectionStringProvider.GetConnectionString()))
            using (var cmd = new MySqlCommand(procedureName, cn) { CommandType = CommandType.StoredProcedure })
            {
                cn.Open();
                addParameters?.Invoke(cmd.Parameters);
                return execute(cmd);
            }
        }
    }
}
