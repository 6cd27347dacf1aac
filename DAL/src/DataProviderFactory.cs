namespace DAL
{
    /// <summary>
    /// Builds data providers through the application's container, so each gets the tenant
    /// connection string provider registered there.
    /// </summary>
    public class DataProviderFactory
    {
        private readonly IoCContainer _Container;

        public DataProviderFactory(IoCContainer container)
        {
            _Container = container;
        }

        public T GetDataProvider<T>() where T : DataProviderBase
        {
            return _Container.Resolve<T>();
        }
    }
}
