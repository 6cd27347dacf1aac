/*
 * Declares asynchronous backup calls: one takes a database name and a location, and two read or
 * store that location string.
 */
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IDataabseUtilitiesServiceAsync
    {
        Task<bool> TakeBackup(string databaseName, string databaseBackupLocation);
        Task<string> GetDatabaseBackupLocation();
        Task<bool> SaveDatabaseBackupLocation(string databaseBackupLocation);
    }
}
