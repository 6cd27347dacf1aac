/*
 * Resolves the database connection settings for the current request and builds a connection string
 * from them. Settings come either from an XML file (SQLConnector.xml in a directory read from the
 * ApiConnection app setting, or a default folder) or, when an X-Tenant-Id header names a
 * non-numeric tenant, from the GetClientByClientCode procedure on the MasterDB MySQL database.
 * Tenant results are kept in the process-wide MemoryCache.Default for 60 minutes. The chosen
 * settings, and later the connection string, are stored in the logical CallContext, so
 * ReadConfigurationSettings (directly or through InitializeRequestConnection or
 * GetConnectionString) must run in the current flow before ConfigurationSettings or
 * GetIPFromSQLConnectorFile read them.
 */
namespace synoNor.Common.App_Code
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Web;

    public static class WebApiConfig
    {
        private const string _ConfigurationSettingsFileName = "SQLConnector.xml";
        
        private static bool _IsInitialized;
        /// <summary>
        /// Reads the settings stored in the logical call context and throws when none have been set
        /// in this flow.
        /// </summary>
        public static DatabaseConnector.SqlConnectionDetails ConfigurationSettings
        {
            get
            {
                DatabaseConnector.SqlConnectionDetails currentSettings = GetCurrentConfigurationSettings();
                if (currentSettings == null)
                    throw new System.Exception("Configuration settings is NULL");
                return currentSettings;
            }
        }
        
        /// <summary>
        /// Serializes connection-string building and IP reads across threads. The per-flow values
        /// themselves live in the CallContext, not behind this lock.
        /// </summary>
        private static readonly object _Lock = new object();
        
        // ---- Tenant cache infrastructure ----
        private static System.Runtime.Caching.MemoryCache _TenantCache = System.Runtime.Caching.MemoryCache.Default;
        private const string TENANT_CACHE_PREFIX = "Tenant_";
        /// <summary>
        /// Used as an absolute expiration, so an entry drops out 60 minutes after it is set,
        /// however often it is read.
        /// </summary>
        private const int TENANT_CACHE_DURATION_MINUTES = 60;
        private const string TENANT_HEADER_NAME = "X-Tenant-Id";
        /// <summary>
        /// Names of the logical CallContext slots that hold the connection string and the settings
        /// object.
        /// </summary>
        private const string CONNECTION_STRING_KEY = "synoNor_ConnectionString";
        private const string CONFIG_SETTINGS_KEY = "synoNor_ConfigSettings";

        /// <summary>
        /// Plain holder for one master-database row, filled by MapReaderToTenantInfo and turned
        /// into a connection string by BuildTenantConnectionString.
        /// </summary>
        public class TenantInfo
        {
            public string TenantCode { get; set; }
            public string ServerName { get; set; }
            public string DatabaseName { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
        }
        // ---- end cache infrastructure ----
        
        // Read configuration settings
        public static void ReadConfigurationSettings()
        {
    string ApplicationDataDir = @"C:\ProgramData\Example Vendor\synoNor";
    DatabaseConnector.SqlConnectionDetails tempConfigurationSettings = null;

    // --- MULTI TENANT: Try to read subdomain from HTTP header ---
    string subdomain = "";
    // With no HttpContext there is no header to read, so only the file-based settings are used.
    HttpContext httpContext = HttpContext.Current;
    if (httpContext == null)
    {

        #region ApiConnection
        try
        {
            // If the ApiConnection setting is missing, ToString on null throws and the catch
            // restores the default directory. If it is empty, the default is kept.
            if ((ConfigurationManager.AppSettings["ApiConnection"].ToString() != "") && (ConfigurationManager.AppSettings["ApiConnection"].ToString() != null))
                ApplicationDataDir = ConfigurationManager.AppSettings["ApiConnection"];
        }
        catch
        {
            ApplicationDataDir = @"C:\ProgramData\Example Vendor\synoNor";
        }
        #endregion

        // The file path is the directory plus "\SQLConnector.xml". A missing file yields null
        // rather than an exception.
        tempConfigurationSettings = ReadConfigurationSettings(ApplicationDataDir + "\\" + _ConfigurationSettingsFileName);
        if (tempConfigurationSettings == null)
        {
            throw new System.Exception("Unable to process the request. The server configuration is not available. Please contact your administrator.");
        }
        SetConfigurationSettings(tempConfigurationSettings);
    }
    else
    {
        subdomain = httpContext.Request.Headers[TENANT_HEADER_NAME];
        int numericTest;
        // A blank header, or one that parses as an integer (for example "42"), is treated as "no
        // tenant" and falls back to the file settings.
        if (string.IsNullOrWhiteSpace(subdomain) || int.TryParse(subdomain, out numericTest))
        {

            #region ApiConnection
            try
            {
                if ((ConfigurationManager.AppSettings["ApiConnection"].ToString() != "") && (ConfigurationManager.AppSettings["ApiConnection"].ToString() != null))
                    ApplicationDataDir = ConfigurationManager.AppSettings["ApiConnection"];
            }
            catch
            {
                ApplicationDataDir = @"C:\ProgramData\Example Vendor\synoNor";
            }
            
            #endregion

            tempConfigurationSettings = ReadConfigurationSettings(ApplicationDataDir + "\\" + _ConfigurationSettingsFileName);
            if (tempConfigurationSettings == null)
            {
                throw new System.Exception("A valid Tenant ID is required to access this service. Please include the 'X-Tenant-Id' header in your request.");
            }
            SetConfigurationSettings(tempConfigurationSettings);
        }
        else
        {

            if (subdomain != null)
            {
                try
                {
                    // Normalizes the code, so " Plant1 " becomes "plant1" and the cache key
                    // becomes "Tenant_plant1".
                    subdomain = subdomain.ToLowerInvariant().Trim();

                    // 1. Check cache first
                    string TenantCacheKey = TENANT_CACHE_PREFIX + subdomain.ToLowerInvariant();

                    DatabaseConnector.SqlConnectionDetails cachedSettings = _TenantCache.Get(TenantCacheKey) as DatabaseConnector.SqlConnectionDetails;
                    
                    // On a cache hit the cached object is stored for this flow and the method
                    // returns without touching the database.
                    if (cachedSettings != null)
                    {
                        SetConfigurationSettings(cachedSettings);
                        _IsInitialized = true;
                        return;
                    }

                    // 2. Get connection details
                    System.Data.DataTable clientTable = new System.Data.DataTable();
                    // A missing MasterDB entry throws here, and the outer catch rethrows it.
                    string masterConn =System.Configuration.ConfigurationManager.ConnectionStrings["MasterDB"].ConnectionString;

                    using (var sqlCon = new MySqlConnector.MySqlConnection(masterConn))
                    using (var sqlCmd = new MySqlConnector.MySqlCommand("GetClientByClientCode", sqlCon))
                    {
                        sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCmd.Parameters.AddWithValue("@ClientCode", subdomain);
                        using (var sda = new MySqlConnector.MySqlDataAdapter(sqlCmd))
                        {
                            // Fill opens and closes the connection itself, which is why there is
                            // no explicit Open.
                            sda.Fill(clientTable);
                        }
                    }

                    if (clientTable != null && clientTable.Rows.Count > 0)
                    {
                        // 3. Map to config object
                        tempConfigurationSettings = MapDataTableToSqlConnectionDetails(clientTable);
                        // Clearing the directory marks the tenant as resolved, so the file
                        // fallback below is skipped.
                        ApplicationDataDir = "";

                        // 4. Cache the result
                        if (tempConfigurationSettings != null && !string.IsNullOrEmpty(subdomain))
                        {
                            try
                            {
                                var cachePolicy = new System.Runtime.Caching.CacheItemPolicy
                                {
                                    AbsoluteExpiration = System.DateTimeOffset.Now.AddMinutes(TENANT_CACHE_DURATION_MINUTES)
                                };
                                _TenantCache.Set(TenantCacheKey, tempConfigurationSettings, cachePolicy);
                            }
                            catch
                            {
                                // Cache errors are ignored
                            }
                        }
                    }
                    else
                    {
                        // An unknown code produces no row and ends the request with this error
                        // instead of falling back to the file.
                        throw new System.Exception("The provided subdomain is invalid or does not exist. Please verify your subdomain and try again.");
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }

            }

            // Runs only while ApplicationDataDir still holds a path, meaning the tenant was not
            // resolved from the database above.
            if (ApplicationDataDir != "")
            {
                #region ApiConnection
                try
                {
                    if ((ConfigurationManager.AppSettings["ApiConnection"].ToString() != "") && (ConfigurationManager.AppSettings["ApiConnection"].ToString() != null))
                        ApplicationDataDir = ConfigurationManager.AppSettings["ApiConnection"];
                }
                catch
                {
                    ApplicationDataDir = @"C:\ProgramData\Example Vendor\synoNor";
                }
                #endregion

                tempConfigurationSettings = ReadConfigurationSettings(ApplicationDataDir + "\\" + _ConfigurationSettingsFileName);

                if (tempConfigurationSettings == null) throw new System.IO.FileNotFoundException(string.Format("{0} not found", _ConfigurationSettingsFileName));

                // 5. Cache fallback settings
                if (tempConfigurationSettings != null && !string.IsNullOrEmpty(subdomain))
                {
                    try
                    {
                        string TenantCacheKey = TENANT_CACHE_PREFIX + subdomain.ToLowerInvariant();      
                        var cachePolicy = new System.Runtime.Caching.CacheItemPolicy
                        {
                            AbsoluteExpiration = System.DateTimeOffset.Now.AddMinutes(TENANT_CACHE_DURATION_MINUTES)
                        };
                        _TenantCache.Set(TenantCacheKey, tempConfigurationSettings, cachePolicy);
                    }
                    catch
                    {
                        // Cache errors are ignored
                    }
                }
            }
            // Stores whichever settings were resolved, database or file, for the rest of this
            // flow.
            SetConfigurationSettings(tempConfigurationSettings);
        }
    }
}

// Method to initialize per-request configuration
public static void InitializeRequestConnection()
{
    // Check if already initialized in this request context
    string existingConnection = System.Runtime.Remoting.Messaging.CallContext.LogicalGetData(CONNECTION_STRING_KEY) as string;

    // The connection-string slot acts as the "already done" flag. Once it is set, later calls in
    // the same logical flow skip the file or database lookup.
    if (string.IsNullOrEmpty(existingConnection))
    {
        // First call - read configuration and store in CallContext
        ReadConfigurationSettings();
        DatabaseConnector.SqlConnectionDetails requestSettings = GetCurrentConfigurationSettings();

        // Get connection string from the settings
        string connectionString = GetConnectionStringFromConfig(requestSettings);

        // Store in CallContext - scoped per-request
        System.Runtime.Remoting.Messaging.CallContext.LogicalSetData(CONNECTION_STRING_KEY, connectionString);
        // Both values are written so that later GetConnectionString and
        // GetCurrentConfigurationSettings calls in this flow read them directly.
        System.Runtime.Remoting.Messaging.CallContext.LogicalSetData(CONFIG_SETTINGS_KEY, requestSettings);
    }
    // Subsequent calls in same context return cached values - no nested calls needed
}

// Method to get connection string - cached per call context
public static string GetConnectionString()
{
    // First check CallContext for cached connection string
    string cachedConnectionString = System.Runtime.Remoting.Messaging.CallContext.LogicalGetData(CONNECTION_STRING_KEY) as string;

    // A non-empty string already stored in this flow is returned as is, without re-resolving the
    // tenant.
    if (!string.IsNullOrEmpty(cachedConnectionString))
    {
        return cachedConnectionString;
    }

    // Initialize only once per request scope
    ReadConfigurationSettings();
    // ReadConfigurationSettings has already stored these settings in the CallContext, so only the
    // string is cached below.
    DatabaseConnector.SqlConnectionDetails requestSettings = GetCurrentConfigurationSettings();

    lock (_Lock)
    {
        string connectionString = GetConnectionStringFromConfig(requestSettings);

        if (string.IsNullOrEmpty(connectionString))
            throw new System.Exception("Unable to establish a database connection. Please verify your subdomain or contact your administrator.");

        // Cache in CallContext for this request scope
        System.Runtime.Remoting.Messaging.CallContext.LogicalSetData(CONNECTION_STRING_KEY, connectionString);

        return connectionString;
    }
}


        // Method to get IP only
        public static string GetIPFromSQLConnectorFile()
        {
            lock (_Lock)
            {
                DatabaseConnector.SqlConnectionDetails tempConfig = GetCurrentConfigurationSettings();
                // Needs settings stored earlier in this flow, since tempConfig is used without a
                // null check. The IP field goes through Decrypt("").
                return tempConfig.IP.Decrypt("");
            }
        }
        
        // Clear the cached settings for one tenant
        public static void ClearTenantCache(string tenantCode)
        {
            if (string.IsNullOrWhiteSpace(tenantCode))
                return;
                
            // Normalizes the code the same way ReadConfigurationSettings builds its keys, so "
            // Plant1 " removes "Tenant_plant1".
            string cacheKey = TENANT_CACHE_PREFIX + tenantCode.Trim().ToLowerInvariant();
            _TenantCache.Remove(cacheKey);
        }

        public static void ClearAllClientCache()
        {
            // Keys are copied into a list first, so the cache is not modified while it is being
            // enumerated. Any key in MemoryCache.Default starting with "Tenant_" is removed,
            // whatever stored it.
            List<string> keysToRemove = _TenantCache.Where(kvp => kvp.Key.StartsWith(TENANT_CACHE_PREFIX)).Select(kvp => kvp.Key).ToList();

            foreach (string key in keysToRemove)
                _TenantCache.Remove(key);
        }

        /// <summary>
        /// Resolve tenant connection - first from cache, then from database
        /// </summary>
        private static TenantInfo ResolveTenant(string tenantCode)
        {
            // Blank codes short-circuit to null before any cache or database access.
            if (string.IsNullOrWhiteSpace(tenantCode))
                return null;

            // 1. Check cache first
            TenantInfo tenant = GetTenantFromCache(tenantCode);
            if (tenant != null)
                return tenant;

            // 2. Get from database
            tenant = GetTenantFromDatabase(tenantCode);

            // 3. Cache the result
            if (tenant != null)
            {
                // Only successful lookups are cached, so an unknown code queries the database
                // again on every call.
                AddTenantToCache(tenantCode, tenant);
            }

            return tenant;
        }

        /// <summary>
        /// Get tenant info from cache (read-only, doesn't modify cache)
        /// </summary>
        private static TenantInfo GetTenantFromCache(string tenantCode)
        {
            // Keys here are uppercased, so "plant1" reads "Tenant_PLANT1".
            string cacheKey = TENANT_CACHE_PREFIX + tenantCode.Trim().ToUpperInvariant();
            return _TenantCache.Get(cacheKey) as TenantInfo;
        }

        /// <summary>
        /// Add tenant info to cache
        /// </summary>
        private static void AddTenantToCache(string tenantCode, TenantInfo tenantInfo)
        {
            string cacheKey = TENANT_CACHE_PREFIX + tenantCode.Trim().ToUpperInvariant();
            var policy = new System.Runtime.Caching.CacheItemPolicy
            {
                AbsoluteExpiration = System.DateTimeOffset.UtcNow.AddMinutes(TENANT_CACHE_DURATION_MINUTES)
            };
            _TenantCache.Set(cacheKey, tenantInfo, policy);
        }

        /// <summary>
        /// Query the master database's GetClientByClientCode procedure for the given tenant
        /// </summary>
        private static TenantInfo GetTenantFromDatabase(string tenantCode)
        {
            // Returns null when the MasterDB string is absent, when no row comes back, or when any
            // exception occurs, so callers cannot tell these cases apart.
            try
            {
                string masterConn = System.Configuration.ConfigurationManager.ConnectionStrings["MasterDB"]?.ConnectionString;
                if (string.IsNullOrWhiteSpace(masterConn))
                    return null;

                using (var sqlCon = new MySqlConnector.MySqlConnection(masterConn))
                {
                    sqlCon.Open();
                    using (var sqlCmd = new MySqlConnector.MySqlCommand("GetClientByClientCode", sqlCon))
                    {
                        sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCmd.Parameters.AddWithValue("@ClientCode", tenantCode);

                        using (var reader = sqlCmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return MapReaderToTenantInfo(reader, tenantCode);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Errors are swallowed - return null
            }
            return null;
        }

        /// <summary>
        /// Copies the named columns of the current row. A NULL column becomes an empty string,
        /// since DBNull.ToString returns an empty string.
        /// </summary>
        private static TenantInfo MapReaderToTenantInfo(MySqlConnector.MySqlDataReader reader, string tenantCode)
        {
            return new TenantInfo
            {
                TenantCode = tenantCode,
                ServerName = reader["ServerName"]?.ToString(),
                DatabaseName = reader["DatabaseName"]?.ToString(),
                Username = reader["Username"]?.ToString(),
                Password = reader["Password"]?.ToString()
            };
        }

        /// <summary>
        /// Inserts the stored values without passing them through Decrypt, and adds
        /// MultipleActiveResultSets, unlike GetConnectionStringFromConfig.
        /// </summary>
        private static string BuildTenantConnectionString(TenantInfo tenantInfo)
        {
            return string.Format(
                "Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};MultipleActiveResultSets=True",
                tenantInfo.ServerName,
                tenantInfo.DatabaseName,
                tenantInfo.Username,
                tenantInfo.Password);
        }
        
        // Map DataTable to SqlConnectionDetails
        private static DatabaseConnector.SqlConnectionDetails MapDataTableToSqlConnectionDetails(System.Data.DataTable dt)
        {
            // Returns null for an empty table. Otherwise it reads only the first row and leaves IP
            // unset.
            if (dt == null || dt.Rows.Count == 0) return null;
            
            var row = dt.Rows[0];
            return new DatabaseConnector.SqlConnectionDetails
            {
                ServerName = row["ServerName"]?.ToString(),
                DatabaseName = row["DatabaseName"]?.ToString(),
                Username = row["Username"]?.ToString(),
                Password = row["Password"]?.ToString()
            };
        }
        
        private static DatabaseConnector.SqlConnectionDetails ReadConfigurationSettings(string filePath)
        {
            // Returns null rather than throwing, so each caller can raise its own message for a
            // missing file.
            if (!System.IO.File.Exists(filePath))
                return null;

            // Deserializes the file as XML into SqlConnectionDetails.
            return synoNor.Common.SerializeDeserializeHelper.XmlDeserializeToObject<DatabaseConnector.SqlConnectionDetails>(filePath, XmlInputType.XmlFile);
        }

        private static bool WriteConfigurationSettings(string filePath, DatabaseConnector.SqlConnectionDetails configurationSettings)
        {
            // Returns the helper's bool result.
            return synoNor.Common.SerializeDeserializeHelper.XmlSerialize<DatabaseConnector.SqlConnectionDetails>(configurationSettings, filePath, "", "");
        }

        private static void SetConfigurationSettings(DatabaseConnector.SqlConnectionDetails settings)
        {
            // Values set with LogicalSetData travel with the logical call context, so each request
            // flow sees its own settings object.
            System.Runtime.Remoting.Messaging.CallContext.LogicalSetData(CONFIG_SETTINGS_KEY, settings);
        }

        private static DatabaseConnector.SqlConnectionDetails GetCurrentConfigurationSettings()
        {
            // Returns null when nothing was stored in this flow or the slot holds another type.
            return System.Runtime.Remoting.Messaging.CallContext.LogicalGetData(CONFIG_SETTINGS_KEY) as DatabaseConnector.SqlConnectionDetails;
        }

        /// <summary>
        /// Enumerates SQL Server instances visible on the network and returns the first
        /// "Server\Instance" name containing the given text, ignoring case. For example,
        /// "sqlexpress" matches "HOST1\SQLEXPRESS". It returns an empty string for empty input or
        /// when nothing matches.
        /// </summary>
        private static string GetSQLServerName(string sqlInstanceName)
        {
            if (string.IsNullOrEmpty(sqlInstanceName))
                return string.Empty;

            List<string> sqlServerNames = new List<string>();

            // Retrieve the enumerator instance and then the data.
            System.Data.DataTable table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();

            // Display the contents of the table.
            if (table.IsNullOrEmpty())
                return string.Empty;

            for(int i = 0; i < table.Rows.Count; i ++)
                sqlServerNames.Add(string.Format("{0}\\{1}", table.Rows[i]["ServerName"], table.Rows[i]["InstanceName"]));

            sqlInstanceName = sqlInstanceName.ToUpper();

            if (sqlServerNames.Exists(x => x.ToUpper().Contains(sqlInstanceName)) == true)
                return sqlServerNames.FirstOrDefault(x => x.ToUpper().Contains(sqlInstanceName));
            else
                return string.Empty;
        }
        
        /// <summary>
        /// Passes each of the four fields through Decrypt("") before formatting. A null settings
        /// object throws when ServerName is read.
        /// </summary>
        private static string GetConnectionStringFromConfig(DatabaseConnector.SqlConnectionDetails sqlConnectionDetails)
        {
            string connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}",
                                                                sqlConnectionDetails.ServerName.Decrypt(""),
                                                                sqlConnectionDetails.DatabaseName.Decrypt(""),
                                                                sqlConnectionDetails.Username.Decrypt(""),
                                                                sqlConnectionDetails.Password.Decrypt(""));
            
            return connectionString;
        }
    }
}
