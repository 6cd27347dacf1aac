namespace DAL
{
    public partial class SystemConfigurationDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the system configuration provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public SystemConfigurationDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
