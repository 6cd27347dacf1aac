/*
 * Reason master provider; its constructor passes the connection string provider to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class ReasonMasterDataProvider : DataProviderBase
    {
        public ReasonMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
