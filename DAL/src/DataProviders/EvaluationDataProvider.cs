/*
 * Binds the evaluation provider to DataProviderBase with the given connection string provider.
 */
namespace DAL
{
    public partial class EvaluationDataProvider : DataProviderBase
    {
        public EvaluationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
