/*
 * Reads the production method configuration settings, sending no parameters.
 */
using System.Data;

namespace DAL
{
    public partial class SalesDataProvider
    {
        public DataTable FetchAllConfigarationSettingsProdcutinMethod() => GetDataTable("FetchAllConfigarationSettingsProdcutinMethod");
    }
}
