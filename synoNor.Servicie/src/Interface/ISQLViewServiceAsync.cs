/*
 * Declares async reads over views. Names from GetViews can feed GetViewColumns, and GetData takes
 * a caller-built query string and returns untyped rows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface ISQLViewServiceAsync
    {
        Task<IEnumerable<string>> GetViews();
        Task<IEnumerable<string>> GetViewColumns(string viewName);
        Task<IEnumerable<object>> GetData(string query);
    }
}
