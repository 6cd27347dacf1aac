/*
 * Roots the partial interplant casting inward provider in DataProviderBase with the connection
 * string provider.
 */
namespace DAL
{
    public partial class InterplantCastingInwardRegisterDataProvider : DataProviderBase
    {
        public InterplantCastingInwardRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
