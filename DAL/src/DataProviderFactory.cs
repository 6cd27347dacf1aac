namespace DAL
{
    /// <summary>
    /// The data layer's hold on the application's container, handed to the report renderer.
    /// </summary>
    public class DataProviderFactory
    {
        private readonly IoCContainer _Container;

        public DataProviderFactory(IoCContainer container)
        {
            _Container = container;
        }
    }
}
