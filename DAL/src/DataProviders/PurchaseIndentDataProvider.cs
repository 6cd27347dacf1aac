/*
 * An empty provider whose constructor only passes connection settings to its base.
 */
namespace DAL
{
    public partial class PurchaseIndentDataProvider : DataProviderBase
    {
        public PurchaseIndentDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
