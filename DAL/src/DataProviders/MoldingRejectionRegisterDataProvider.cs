/*
 * The constructor only forwards the connection string provider to DataProviderBase; nothing else
 * is added.
 */
namespace DAL
{
    public partial class MoldingRejectionRegisterDataProvider : DataProviderBase
    {
        public MoldingRejectionRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
