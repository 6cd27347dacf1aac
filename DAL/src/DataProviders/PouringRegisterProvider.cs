/*
 * Constructor passing the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class PouringRegisterProvider : DataProviderBase
    {
        public PouringRegisterProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
