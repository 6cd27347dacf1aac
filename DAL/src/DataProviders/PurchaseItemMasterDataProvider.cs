/*
 * Empty provider; its constructor only forwards connection settings to the base class.
 */
namespace DAL
{
    public partial class PurchaseItemMasterDataProvider : DataProviderBase
    {
        public PurchaseItemMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
