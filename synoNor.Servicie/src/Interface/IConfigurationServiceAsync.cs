/*
 * Declares asynchronous configuration reads returning typed SetPermitir and SetPageConfig lists,
 * untyped server configuration rows and a company image.
 */
using synoNor.Common.Models.Response;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

namespace synoNor.Servicie.Interface
{
    public interface IConfigurationServiceAsync
    {
        Task<System.Collections.Generic.IEnumerable<SetPermitir>> GetPermitir();
        Task<System.Collections.Generic.IEnumerable<SetPageConfig>> GetPageConfig(long EntityId, Guid processId, long MenuId);
        /// <summary>
        /// The image comes back as a raw byte array, which carries no content type.
        /// </summary>
        Task<byte[]> GetCompanyImageByType(string imageType, int entityId);
        Task<System.Collections.Generic.IEnumerable<object>> GetServerConfigurations();
    }
}
