namespace DAL
{
    public partial class ServiceItemRegisterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the service item register provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public ServiceItemRegisterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
