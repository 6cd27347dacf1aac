namespace DAL
{
    public partial class ShiftMasterDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the shift master provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public ShiftMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
