namespace DAL
{
    public partial class AccountDataProvider : DataProviderBase
    {
        public AccountDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
