namespace DAL
{
    public partial class PouringDataProvider : DataProviderBase
    {
        public PouringDataProvider(ConnectionStringProvider connectionStringProvider) : base(connectionStringProvider)
        {
        }
    }
}
