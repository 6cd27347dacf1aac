/*
 * Serves the gate pass return register: a paged list, its total, a download, and lookups of gate
 * passes, suppliers and items by entity. Filters is internal so that
 * GatepassInOutRegisterDataProvider can call it as well. It sends eight filter fields, plus the
 * page only when paged is true. Only the list is paged, so the total and the download cover every
 * matching row.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class GetpassRegisterDataProvider
    {
        public DataTable GetReturnDetails(GetpassRegisterRequestContext obj) =>
            GetDataTable("GatepassGetReturnDetails", p => Filters(p, obj, true));

        /// <summary>
        /// The unpaged filters make this the count of all rows the paged list can show; a null
        /// scalar gives 0.
        /// </summary>
        public Task<int> GetTotalReturnDetails(GetpassRegisterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("GatepassReturnTotalRecords", p => Filters(p, obj, false))));

        public DataTable GetAllGatePass(GetpassRegisterRequestContext obj) =>
            GetDataTable("GatepassGetAllGatePass", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Same filters as the list with paged false, so the download is not cut to one page.
        /// </summary>
        public DataTable GetGatePassDetailsForDownload(GetpassRegisterRequestContext obj) =>
            GetDataTable("GatepassGetReturnDetailsForDownload", p => Filters(p, obj, false));

        /// <summary>
        /// Takes a CustomerRequestContext, unlike the other methods here, and reads only its
        /// EntityId. GatepassInOutRegisterDataProvider runs the same routine from a
        /// GetpassRegisterRequestContext.
        /// </summary>
        public DataTable GetSupplierName(CustomerRequestContext obj) =>
            GetDataTable("GatepassGetSupplierName", p => p.AddWithValue("@EntityId", obj.EntityId));

        public DataTable GetItemNameItemCode(GetpassRegisterRequestContext obj) =>
            GetDataTable("GatepassGetItemNameItemCode", p => p.AddWithValue("@EntityId", obj.EntityId));

        /// <summary>
        /// Filters shared by the gate pass registers; the paged calls also send the page.
        /// </summary>
        internal static void Filters(MySqlParameterCollection p, GetpassRegisterRequestContext obj, bool paged)
        {
            p.AddWithValue("@EntityId", obj.EntityId);
            p.AddWithValue("@PlantId", obj.PlantId);
            p.AddWithValue("@FromDate", obj.FromDate);
            p.AddWithValue("@ToDate", obj.ToDate);
            p.AddWithValue("@SupplierId", obj.SupplierId);
            p.AddWithValue("@PartyName", obj.PartyName);
            p.AddWithValue("@ReturnNo", obj.ReturnNo);
            p.AddWithValue("@PurchaseItemId", obj.PurchaseItemId);
            // Only GetReturnDetails here, and GetInwardDetails in the inward register, pass true.
            if (paged)
            {
                p.AddWithValue("@PageNumber", obj.PageNumber);
                p.AddWithValue("@PageSize", obj.PageSize);
            }
        }
    }
}
