/*
 * Constructs BillPassRegisterDataProvider, passing the connection string source to
 * DataProviderBase.
 */
namespace DAL
{
    public partial class BillPassRegisterDataProvider : DataProviderBase
    {
        public BillPassRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
