using System.Data;

namespace DAL
{
    public partial class CommonDataProvider
    {
        public DataTable GetServerConfigurations() => GetDataTable("GetServerConfigurations");
    }
}
