/*
 * Declares nine asynchronous import operations. Each takes its own request type, one per master or
 * stock kind, and each returns an untyped object sequence, so callers pick the method that matches
 * the data being imported.
 */
using DAL.Models.Request;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IMasterUploadServiceAsync
    {

        /// <summary>
        /// Every member follows this pattern: a dedicated MasterImport_ request type in and an
        /// object sequence out, so results must be cast or serialized by the caller.
        /// </summary>
        Task<IEnumerable<object>> ItemMasterSaveUpdate(MasterImport_ItemMasterRequest obj);
        Task<IEnumerable<object>> CustomerMasterSaveUpdate(MasterImport_CustomerMasterRequest obj);
        Task<IEnumerable<object>> CustomerAddressMasterSaveUpdate(MasterImport_CustomerAddressMasterRequest obj);
        Task<IEnumerable<object>> CustomerContactMasterSaveUpdate(MasterImport_CustomerContactMasterRequest obj);
        Task<IEnumerable<object>> SupplierMasterSaveUpdate(MasterImport_SupplierMasterRequest obj);
        Task<IEnumerable<object>> SupplierAddressMasterSaveUpdate(MasterImport_SupplierAddressMasterRequest obj);
        Task<IEnumerable<object>> SupplierContactMasterSaveUpdate(MasterImport_SupplierContactMasterRequest obj);
        Task<IEnumerable<object>> CastingMasterSaveUpdate(MasterImport_CastingMasterRequest obj);
        Task<IEnumerable<object>> CastingStockUploadSaveUpdate(MasterImport_CastingStockRequest obj);

    }
}
