namespace DAL
{
    public partial class SupplierEvaluationDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the supplier evaluation provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public SupplierEvaluationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
