namespace DAL
{
    /// <summary>
    /// The data layer's handle handed to the report renderer; it keeps nothing of the container.
    /// </summary>
    public class DataProviderFactory
    {
        public DataProviderFactory(IoCContainer container)
        {
        }
    }
}
