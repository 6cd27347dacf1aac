/*
 * Constructor that passes the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class PlantDataProvider : DataProviderBase
    {
        public PlantDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
