/*
 * Gives the on-hold register provider DataProviderBase as parent and passes it the
 * connection-string source.
 */
namespace DAL
{
    public partial class CastingOnHoldRegisterDataProvider : DataProviderBase
    {
        public CastingOnHoldRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
