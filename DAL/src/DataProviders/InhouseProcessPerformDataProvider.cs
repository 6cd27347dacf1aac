/*
 * Passes the connection string provider straight to DataProviderBase and adds nothing else here.
 */
namespace DAL
{
    public partial class InhouseProcessPerformDataProvider : DataProviderBase
    {
        public InhouseProcessPerformDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
