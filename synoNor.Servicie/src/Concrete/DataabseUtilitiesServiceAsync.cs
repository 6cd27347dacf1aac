/*
 * Takes SQL Server backups into a new timestamped folder and stores or reads the base folder those
 * backups go to. The base folder is read from and written to server configuration records through
 * the generic entity service. The backup itself is a BACKUP DATABASE statement built as text and
 * run through the query service. TakeBackup receives the location as an argument and does not read
 * the stored one itself.
 */
using synoNor.Common;
using synoNor.Db.Entities;
using synoNor.Repository.Interface;
using synoNor.Servicie.Interface;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class DataabseUtilitiesServiceAsync : IDataabseUtilitiesServiceAsync
    {
        #region Properties

        /// <summary>
        /// Reads and updates the configuration rows that hold the backup path.
        /// </summary>
        private IGenericServiceAsync<ServerConfiguration> _ServerConfigurationService;
        private IGenericQueryServiceAsync _QueryService;

        #endregion Properties

        #region Constructor

        public DataabseUtilitiesServiceAsync(IGenericServiceAsync<ServerConfiguration> serverConfigurationService,
                                             IGenericQueryServiceAsync queryService)
        {
            _ServerConfigurationService = serverConfigurationService;
            _QueryService = queryService;
        }

        #endregion Constructor

        #region Public Methods

        public async Task<bool> TakeBackup(string databaseName,
                                           string databaseBackupLocation)
        {
            // A blank or whitespace-only location returns false before any folder is created or
            // any query is run.
            if (string.IsNullOrWhiteSpace(databaseBackupLocation))
                return false;

            // The timestamp names both the folder and the file, e.g.
            // SYNONOR_Backup_05Mar2024_14_30_00 and SYNONOR_Backup_05Mar2024_14_30_00.BAK inside it;
            // two runs in the same second share both.
            string databaseBackupFileNameWithoutExtension = string.Format("SYNONOR_Backup_{0}"
                                                                          , DateTime.Now.ToString("ddMMMyyyy_HH_mm_ss"));
            databaseBackupLocation = Path.Combine(databaseBackupLocation, databaseBackupFileNameWithoutExtension);
            if (!Directory.Exists(databaseBackupLocation))
                Directory.CreateDirectory(databaseBackupLocation);
            // The trailing separator lets GetDatabaseBackupQuery append the .BAK file name
            // directly without adding a separator of its own.
            databaseBackupLocation = string.Format("{0}{1}", databaseBackupLocation, Path.DirectorySeparatorChar);
            var databaseBackupQuery = GetDatabaseBackupQuery(databaseName, databaseBackupFileNameWithoutExtension,
                databaseBackupLocation);

            // BACKUP TO DISK paths are resolved by the SQL Server instance, so the path must name
            // the same folder as seen from the database server. The returned count is ignored, and
            // a failure surfaces as an exception from this await, so true only means the statement
            // completed.
            await _QueryService.ExecuteAsync(databaseBackupQuery).ConfigureAwait(false);
            return true;
        }

        public async Task<string> GetDatabaseBackupLocation()
        {
            var serverConfigurations = await _ServerConfigurationService.GetAllAsync().ConfigureAwait(false);

            // No rows gives string.Empty, while a stored path that is itself null is returned as
            // null.
            if (serverConfigurations.IsNullOrEmpty())
                return string.Empty;

            ServerConfiguration serverConfiguration = serverConfigurations.FirstOrDefault();

            if (serverConfiguration == null)
                return string.Empty;

            return serverConfiguration.DatabaseBackupFilePath;
        }

        public async Task<bool> SaveDatabaseBackupLocation(string databaseBackupLocation)
        {
            // Only null or empty is rejected; a whitespace-only path is stored as given.
            if (string.IsNullOrEmpty(databaseBackupLocation))
                throw new Exception("Database backup location is empty");

            var serverConfiguration = new ServerConfiguration
            {
                DatabaseBackupFilePath = databaseBackupLocation
            };

            // Every call updates the one seeded configuration row (the entity's key defaults to it),
            // the row GetDatabaseBackupLocation reads; its other columns are left as they are.
            return await _ServerConfigurationService.UpdateAsync(serverConfiguration).ConfigureAwait(false);
        }

        #endregion Public Methods

        #region Private Methods

        #region Backup

        private static string GetDatabaseBackupQuery(string databaseName,
                                                     string databaseBackupFileNameWithoutExtension,
                                                     string databaseBackupLocation)
        {
            if (string.IsNullOrEmpty(databaseBackupLocation))
                return string.Empty;

            var fileName = string.Format("{0}.BAK",
                                databaseBackupFileNameWithoutExtension);

            // Closing brackets in the name and single quotes in the path are doubled. For example,
            // My]Db with D:\O'Hara\ becomes BACKUP DATABASE [My]]Db] TO DISK = 'D:\O''Hara\….BAK',
            // so neither value ends its identifier or literal early. A null name becomes [].
            var query = string.Format("BACKUP DATABASE [{0}] TO DISK = '{1}{2}'",
                                       (databaseName ?? string.Empty).Replace("]", "]]"),
                                       databaseBackupLocation.Replace("'", "''"),
                                       fileName
                                       );

            return query;
        }

        #endregion Backup

        #endregion Private Methods
    }
}
