/*
 * Declares only a constructor, which hands the connection string provider to DataProviderBase.
 */
namespace DAL
{
    public partial class PatternReworkRegisterDataProvider : DataProviderBase
    {
        public PatternReworkRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
