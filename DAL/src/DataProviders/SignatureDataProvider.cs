namespace DAL
{
    public partial class SignatureDataProvider : DataProviderBase
    {
        /// <summary>
        /// Builds the signature provider by passing its connection string provider to
        /// DataProviderBase.
        /// </summary>
        public SignatureDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
