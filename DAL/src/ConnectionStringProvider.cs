namespace DAL
{
    /// <summary>
    /// Hands the data providers the connection string of the database they work on.
    /// </summary>
    public abstract class ConnectionStringProvider
    {
        public abstract string GetConnectionString();
    }
}
