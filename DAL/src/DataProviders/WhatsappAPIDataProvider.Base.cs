using System;
using System.Threading.Tasks;

namespace DAL
{
    public partial class WhatsappAPIDataProvider
    {
        /// <summary>
        /// The server's install path from the server configuration; empty when none is set.
        /// </summary>
        public Task<string> GetServerPath() => Task.FromResult(Convert.ToString(ExecuteScalar("GetServerPath")));
    }
}
