namespace DAL
{
    public partial class SpectroConfigDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the spectro configuration provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public SpectroConfigDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
