/*
 * Configures Web API at startup in this order: host authentication limited to Bearer tokens, a
 * namespace-aware controller selector, camelCase JSON as the only formatter, attribute routes,
 * four convention routes and a global exception filter. Private helpers deal with SQL connection
 * details. They read and write the details as XML, find a SQL Server instance on the network by
 * name and compose a connection string from encrypted fields.
 */
using AutoMapper;
using synoNor.API.Controllers;
using synoNor.Repository.Interface;
using synoNor.Servicie;
using synoNor.Servicie.Interface;

using System;
using System.Linq;
using System.Web.Http;
using System.Net.Http.Headers;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Collections.Concurrent;
using Unity;
using synoNor.Common;
using DatabaseConnector;
using System.IO;
using Microsoft.Owin.Security.Jwt;
using Newtonsoft.Json.Serialization;
using System.Net.Http.Formatting;

namespace synoNor.API
{
    public static class WebApiConfig
    {
        private static readonly object _Lock = new object();
        private static bool _IsInitialized = false;
        private static string _ConfigurationSettingsFileName = "SQLConnector.xml";
        private static SqlConnectionDetails _ConfigurationSettings;
        /// <summary>
        /// The getter throws instead of returning null, so any read made before the field is set
        /// fails at once.
        /// </summary>
        public static SqlConnectionDetails ConfigurationSettings
        {
            get
            {
                if (_ConfigurationSettings == null)
                {
                    throw new Exception("Configuration settings is NULL");
                }
                return _ConfigurationSettings;
            }
        }

        public static void Register(HttpConfiguration config)
        {
            // The host principal is cleared first, and the filter then re-authenticates only from
            // the Bearer middleware, so cookie or Windows identities do not reach controllers.
            config.SuppressDefaultHostAuthentication();
            config.Filters.Add(new HostAuthenticationFilter("Bearer"));

            // The replacement selector receives the {namespace} route value used by every template
            // below, whereas the default selector keys only on {controller}.
            config.Services.Replace(typeof(IHttpControllerSelector), new NamespaceHttpControllerSelector(config));

            var jsonFormatter = new JsonMediaTypeFormatter();
            jsonFormatter.SerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
            // Only the JSON formatter remains, so responses are JSON in camelCase whatever the
            // Accept header asks for.
            config.Formatters.Clear();
            config.Formatters.Add(jsonFormatter);

            // Attribute routes are registered before convention routes, so they are matched first.
            config.MapHttpAttributeRoutes();

            // Routes are tried in order. "api/x/orders" and "api/x/orders/5" match here, while
            // "api/x/orders/5/7" has one segment too many and falls to CutomRoute1 with
            // PurchaseOrderId=5 and Id=7.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{namespace}/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            config.Routes.MapHttpRoute(
                name: "CutomRoute1",
                routeTemplate: "api/{namespace}/{controller}/{PurchaseOrderId}/{Id}",
                defaults: new { PurchaseOrderId = RouteParameter.Optional, Id = RouteParameter.Optional }
            );

            // Because earlier routes catch shorter URLs, this route binds patternId, userId and
            // entityId only when all three segments are present.
            config.Routes.MapHttpRoute(
                name: "CutomRoute2",
                routeTemplate: "api/{namespace}/{controller}/{patternId}/{userId}/{entityId}",
                defaults: new { patternId = RouteParameter.Optional, userId = RouteParameter.Optional, entityId = RouteParameter.Optional }
            );

            config.Routes.MapHttpRoute(
                name: "CutomRoute3",
                routeTemplate: "api/{namespace}/{controller}/{BatchId}/{MetalId}/{UserId}/{EntityId}",
                defaults: new { BatchId = RouteParameter.Optional, MetalId = RouteParameter.Optional, UserId = RouteParameter.Optional, EntityId = RouteParameter.Optional }
            );

            config.Filters.Add(new Filters.ExceptionFilter());
        }

        private static SqlConnectionDetails ReadConfigurationSettings(string filePath)
        {
            // A missing file returns null instead of throwing, so callers must check for null.
            if (!File.Exists(filePath))
            {
                return null;
            }
            else
            {
                SqlConnectionDetails configurationSettings = SerializeDeserializeHelper.XmlDeserializeToObject<SqlConnectionDetails>(filePath, XmlInputType.XmlFile);
                return configurationSettings;
            }



        }

        /// <summary>
        /// This returns the helper's success flag rather than throwing.
        /// </summary>
        private static bool WriteConfigurationSettings(string filePath, SqlConnectionDetails configurationSettings)
        {
            return SerializeDeserializeHelper.XmlSerialize<SqlConnectionDetails>(configurationSettings, filePath);
        }

        /// <summary>
        /// Example: "sqlexpress" becomes "SQLEXPRESS" and matches "HOST\SQLEXPRESS" by a
        /// case-insensitive substring test. The first match is returned, and an empty string is
        /// returned when nothing matches.
        /// </summary>
        private static string GetSQLServerName(string sqlInstanceName)
        {
            if (string.IsNullOrEmpty(sqlInstanceName))
                return string.Empty;

            List<string> sqlInstancesList = new List<string>();
            // This lists the SQL Server instances visible on the network, and each row gives a
            // server and instance name.
            DataTable dtDataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
            if (dtDataSources.IsNullOrEmpty())
                return string.Empty;

            for (int i = 0; i < dtDataSources.Rows.Count; i++)
            {
                sqlInstancesList.Add(string.Format(@"{0}\{1}", dtDataSources.Rows[i]["ServerName"], dtDataSources.Rows[i]["InstanceName"]));
            }

            sqlInstanceName = sqlInstanceName.ToUpper();

            if (sqlInstancesList.Exists(x => x.ToUpper().Contains(sqlInstanceName)))
                return sqlInstancesList.FirstOrDefault(x => x.ToUpper().Contains(sqlInstanceName));
            else
                return string.Empty;
        }

        private static string GetConnectionString(SqlConnectionDetails sqlConnectionDetails)
        {
            // Each stored field is decrypted just before formatting. Persist Security Info=True
            // keeps the password readable in the connection's ConnectionString property after it
            // opens.
            string connectionString = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}",
                                                        sqlConnectionDetails.ServerName.Decrypt(),
                                                        sqlConnectionDetails.DatabaseName.Decrypt(),
                                                        sqlConnectionDetails.Username.Decrypt(),
                                                        sqlConnectionDetails.Password.Decrypt()
                                                        );
            if (System.Diagnostics.Debugger.IsAttached)
            {
            }
            return connectionString;
        }
    }
}
