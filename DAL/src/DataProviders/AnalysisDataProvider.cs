/*
 * Constructs AnalysisDataProvider, handing the connection string source to DataProviderBase.
 */
namespace DAL
{
    public partial class AnalysisDataProvider : DataProviderBase
    {
        public AnalysisDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
