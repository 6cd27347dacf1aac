using System;
using System.Data;

namespace DAL
{
    /// <summary>
    /// Holds the connection that the generic repositories of one resolve share.
    /// </summary>
    public class DbContext : IDisposable
    {
        public DbContext(IDbConnection connection)
        {
            Connection = connection ?? throw new ArgumentNullException(nameof(connection));
        }

        public IDbConnection Connection { get; }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
