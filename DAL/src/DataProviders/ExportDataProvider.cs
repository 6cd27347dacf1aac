/*
 * Binds the export provider to DataProviderBase with its connection string provider.
 */
namespace DAL
{
    public partial class ExportDataProvider : DataProviderBase
    {
        public ExportDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
