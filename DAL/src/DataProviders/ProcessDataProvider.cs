/*
 * Constructs the provider from the connection-string provider that its base class takes.
 */
namespace DAL
{
    public partial class ProcessDataProvider : DataProviderBase
    {
        public ProcessDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
