namespace DAL
{
    public partial class EmployeeMasterDataProvider : DataProviderBase
    {
        public EmployeeMasterDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
