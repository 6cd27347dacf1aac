/*
 * Reads database metadata and ad hoc query results for the caller. Views and columns come from
 * INFORMATION_SCHEMA filtered by DATABASE(), so only the schema of the service's own connection is
 * listed. Every call goes through the injected generic query service with ConfigureAwait(false).
 */
using AutoMapper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    /// <summary>
    /// Lists the tenant database's views and their columns, and runs a query over them, through
    /// the generic query service.
    /// </summary>
    public class SQLViewServiceAsync : ServiceBase, ISQLViewServiceAsync
    {
        private IGenericQueryServiceAsync _QueryService;

        public SQLViewServiceAsync(IMapper mapper, IGenericQueryServiceAsync queryService) : base(mapper)
        {
            _QueryService = queryService;
        }

        public async Task<IEnumerable<string>> GetViews()
        {
            return await _QueryService.ExecuteQueryAsync<string>(
                "SELECT v.TABLE_NAME FROM INFORMATION_SCHEMA.VIEWS v WHERE v.TABLE_SCHEMA = DATABASE() ORDER BY v.TABLE_NAME").ConfigureAwait(false);
        }

        public async Task<IEnumerable<string>> GetViewColumns(string viewName)
        {
            // The view name travels as the @viewName parameter. Columns come back in their
            // declared order, and a name that matches no view matches no rows.
            return await _QueryService.ExecuteQueryAsync<string>(
                "SELECT c.COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = @viewName ORDER BY c.ORDINAL_POSITION",
                new { viewName }).ConfigureAwait(false);
        }

        public async Task<IEnumerable<object>> GetData(string query)
        {
            // The query text runs as given, and its rows come back as dynamic objects.
            return await _QueryService.ExecuteQueryAsync<dynamic>(query).ConfigureAwait(false);
        }
    }
}
