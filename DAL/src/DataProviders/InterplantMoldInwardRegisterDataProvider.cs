/*
 * Roots the partial mold inward provider in DataProviderBase with the connection string provider.
 */
namespace DAL
{
    public partial class InterplantMoldInwardRegisterDataProvider : DataProviderBase
    {
        public InterplantMoldInwardRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
