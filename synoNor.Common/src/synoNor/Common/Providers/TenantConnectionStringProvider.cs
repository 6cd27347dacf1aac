/*
 * Gives the DAL connection string provider its connection string by delegating GetConnectionString
 * to WebApiConfig.GetConnectionString.
 */
using DAL;
using synoNor.Common.App_Code;
using System.Web;

namespace synoNor.Common.Providers
{
    public class TenantConnectionStringProvider: ConnectionStringProvider
    {        
        public override string GetConnectionString()
        {
            return WebApiConfig.GetConnectionString();
        }
    }
}
