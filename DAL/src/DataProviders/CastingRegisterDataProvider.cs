/*
 * Gives CastingRegisterDataProvider its base: the constructor forwards the
 * ConnectionStringProvider to DataProviderBase.
 */
namespace DAL
{
    public partial class CastingRegisterDataProvider : DataProviderBase
    {
        public CastingRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
