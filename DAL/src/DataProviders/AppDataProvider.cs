/*
 * Constructs AppDataProvider over the connection string source.
 */
namespace DAL
{
    public partial class AppDataProvider : DataProviderBase
    {
        public AppDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
