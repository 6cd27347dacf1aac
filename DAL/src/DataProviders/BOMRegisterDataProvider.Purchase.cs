/*
 * BOM register lookups built from one request object; the first two send its EntityId and
 * PageType, the third only its BOQId.
 */
using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class BOMRegisterDataProvider
    {
        public DataTable GetBOMName(BOMRegisterRequestContest obj) =>
            GetDataTable("GetBOMName", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PageType", obj.PageType); });

        public DataTable GetPurchaseItemForBOQ(BOMRegisterRequestContest obj) =>
            GetDataTable("GetPurchaseItemForBOQ", p => { p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@PageType", obj.PageType); });

        /// <summary>
        /// Reads only BOQId; the other request fields are not sent here.
        /// </summary>
        public DataTable GetItemGrid(BOMRegisterRequestContest obj) =>
            GetDataTable("GetItemGrid", p => p.AddWithValue("@BOQId", obj.BOQId));
    }
}
