/*
 * Gives the rejection provider its DataProviderBase parent and hands it the connection-string
 * source.
 */
namespace DAL
{
    public partial class CastingFinalRejectionDataProvider : DataProviderBase
    {
        public CastingFinalRejectionDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
