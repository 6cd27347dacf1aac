/*
 * Raw material master provider; its constructor only passes the connection string provider on.
 */
namespace DAL
{
    public partial class RawMaterialMasterDataProvider : DataProviderBase
    {
        public RawMaterialMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
