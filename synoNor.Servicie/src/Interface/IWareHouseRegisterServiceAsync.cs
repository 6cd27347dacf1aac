/*
 * Declares async warehouse register reads: invoice numbers, all records with a separate int total,
 * location details and download rows. Each member takes WareHouseRegisterRequestContex.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IWareHouseRegisterServiceAsync
    {
        Task<IEnumerable<object>> GetInvoiceNo(WareHouseRegisterRequestContex obj);
        Task<IEnumerable<object>> GetAllRecord(WareHouseRegisterRequestContex obj);
        Task<int> GetTotalRecords(WareHouseRegisterRequestContex obj);
        Task<IEnumerable<object>> GetLocationDetails(WareHouseRegisterRequestContex obj);
        Task<IEnumerable<object>> GetWareHouseDownload(WareHouseRegisterRequestContex obj);
    }
}
