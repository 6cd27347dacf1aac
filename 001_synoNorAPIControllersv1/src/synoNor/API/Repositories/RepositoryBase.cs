using System.Data.SqlClient;
using System.Net.NetworkInformation;
using synoNor.API.Models;
using Newtonsoft.Json;

namespace synoNor.API.Repositories
{
    public abstract class RepositoryBase
    {
        protected string GetConnectionString()
        {
            return string.Empty;
        }
    }
}
