namespace DAL
{
    public partial class DispatchAdviceDataProvider : DataProviderBase
    {
        /// <summary>
        /// Only hands the connection string provider to DataProviderBase.
        /// </summary>
        public DispatchAdviceDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
