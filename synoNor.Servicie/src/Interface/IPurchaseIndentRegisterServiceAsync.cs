/*
 * Declares the asynchronous purchase-indent register contract. Every member takes one
 * PurchaseIndentRegisterRequestContext and returns a Task, and the results are rows typed as
 * dynamic except for GetTotalRecords, which returns an int.
 */
using AutoMapper;
using DAL.Models.Request;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IPurchaseIndentRegisterServiceAsync
    {
        Task<IEnumerable<dynamic>> IndentRegisterComboFill(PurchaseIndentRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIndentData(PurchaseIndentRegisterRequestContext obj);
        /// <summary>
        /// Shares its request type with GetIndentData and GetIndentDataForDownload, so one request
        /// can drive the row query, this int total and the download rows.
        /// </summary>
        Task<int> GetTotalRecords(PurchaseIndentRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIndentDataForDownload(PurchaseIndentRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIndentByIndentId(PurchaseIndentRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIndentTransByIndentId(PurchaseIndentRegisterRequestContext obj);
        Task<IEnumerable<dynamic>> GetIndentDataById(PurchaseIndentRegisterRequestContext obj);
    }
}
