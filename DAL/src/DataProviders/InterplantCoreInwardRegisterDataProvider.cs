/*
 * Roots the partial core inward provider in DataProviderBase with the connection string provider.
 */
namespace DAL
{
    public partial class InterplantCoreInwardRegisterDataProvider : DataProviderBase
    {
        public InterplantCoreInwardRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
