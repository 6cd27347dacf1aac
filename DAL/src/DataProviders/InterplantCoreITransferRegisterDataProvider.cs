/*
 * Roots the partial core transfer register provider in DataProviderBase with the connection string
 * provider.
 */
namespace DAL
{
    public partial class InterplantCoreITransferRegisterDataProvider : DataProviderBase
    {
        public InterplantCoreITransferRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
