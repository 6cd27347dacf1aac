/*
 * Declares async inserts. Supplier rows arrive as a list with a flag string and return a
 * ResponseVM.
 */
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace synoNor.Servicie.Interface
{
    public interface ISupplierServiceAsync
    {
        Task<ResponseVM> InsertSuppliers(List<InsertSupplier> insertCustomer, string flagType);
        /// <summary>
        /// Names CommonResponse by its full namespace, so it binds to the Response type regardless
        /// of the other imports.
        /// </summary>
        Task<synoNor.Common.Models.Response.CommonResponse> InsertGRNs(InsertGRN insertGRN);
    }
}
