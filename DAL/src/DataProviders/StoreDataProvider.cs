namespace DAL
{
    public partial class StoreDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the store provider by passing its connection string provider to DataProviderBase.
        /// </summary>
        public StoreDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
