/*
 * An empty data provider whose constructor just passes connection settings to its base.
 */
namespace DAL
{
    public partial class PurchaseDataProvider : DataProviderBase
    {
        public PurchaseDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
