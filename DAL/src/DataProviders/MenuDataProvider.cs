/*
 * Passes the connection string provider to DataProviderBase through the constructor.
 */
namespace DAL
{
    public partial class MenuDataProvider : DataProviderBase
    {
        public MenuDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
