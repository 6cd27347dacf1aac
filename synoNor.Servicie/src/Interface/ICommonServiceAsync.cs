/*
 * Declares asynchronous document and lookup operations. ReferenceDocUpload reads from a System.Web
 * HttpRequest and yields a DataTable, and the two file members return an HttpResponseMessage. The
 * currency and Uqc lists come back as untyped objects.
 */
using synoNor.Common.Models.Request;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace synoNor.Servicie.Interface
{
    public interface ICommonServiceAsync
    {
        Task<System.Data.DataTable> ReferenceDocUpload(CommonClass obj, string folderName, int entityId, HttpRequest request);
        Task<HttpResponseMessage> ReferenceDocFiles(string folderName, string photo);
        Task<HttpResponseMessage> DownloadFileFromFtp(string ftpFolder, string fileName, int entityId);

        Task<System.Collections.Generic.IEnumerable<object>> GetCurrencyAsync();
        Task<System.Collections.Generic.IEnumerable<object>> GetUqcAsync();
    }
}
