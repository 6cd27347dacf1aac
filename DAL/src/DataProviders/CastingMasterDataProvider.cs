namespace DAL
{
    public partial class CastingMasterDataProvider : DataProviderBase
    {
        /// <summary>
        /// The connection string source goes to DataProviderBase; nothing else is set up here.
        /// </summary>
        public CastingMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
