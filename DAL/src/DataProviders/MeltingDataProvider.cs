/*
 * Holds the constructor, which hands the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class MeltingDataProvider : DataProviderBase
    {
        public MeltingDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
