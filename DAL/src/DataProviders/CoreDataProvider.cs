/*
 * Hands the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class CoreDataProvider : DataProviderBase
    {
        public CoreDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
