/*
 * Declares the provider's base class and passes the connection string provider to it.
 */
namespace DAL
{
    public partial class MeltingEntryRegisterProvider : DataProviderBase
    {
        public MeltingEntryRegisterProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
