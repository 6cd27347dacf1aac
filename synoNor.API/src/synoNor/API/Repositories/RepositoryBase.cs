/*
 * Gives repositories one shared source for the database connection string, taken from the common
 * WebApiConfig.
 */
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace synoNor.API.Repositories
{
    public abstract class RepositoryBase
    {
        protected string GetConnectionString()
        {
            return synoNor.Common.App_Code.WebApiConfig.GetConnectionString();
        }
    }
}
