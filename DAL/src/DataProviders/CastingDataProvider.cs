/*
 * Sets DataProviderBase as the parent and passes the connection-string source up to it.
 */
namespace DAL
{
    public partial class CastingDataProvider : DataProviderBase
    {
        public CastingDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
