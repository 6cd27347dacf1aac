/*
 * Forwards the ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class ContractRegisterDataProvider : DataProviderBase
    {
        public ContractRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
