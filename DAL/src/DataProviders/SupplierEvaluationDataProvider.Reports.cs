/*
 * Supplier evaluation reports: a marks table with no parameters, plus two DataSet reports. Both
 * DataSet reports take the isDetail switch, an invoice date range, a supplier and an entity. Both
 * run synchronously before Task.FromResult wraps the set.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    public partial class SupplierEvaluationDataProvider
    {
        public DataTable GetEvalMarks() =>
            GetDataTable("GetEvalMarks");

        /// <summary>
        /// Besides the shared switch, dates, supplier and entity, this filters by the item group,
        /// subgroup and type Guids.
        /// </summary>
        public Task<DataSet> GetSupplierEval(bool isDetail, DateTime invoiceDateFrom, DateTime invoiceDateTo, Guid supplierId, Guid itemGroupId, Guid itemSubGroupId, Guid itemTypeId, int entityId) =>
            Task.FromResult(GetDataSet("GetSupplierEval", p => { p.AddWithValue("@IsDetail", isDetail); p.AddWithValue("@InvoiceDateFrom", invoiceDateFrom); p.AddWithValue("@InvoiceDateTo", invoiceDateTo); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@ItemGroupId", itemGroupId); p.AddWithValue("@ItemSubGroupId", itemSubGroupId); p.AddWithValue("@ItemTypeId", itemTypeId); p.AddWithValue("@EntityId", entityId); }));

        /// <summary>
        /// Has the same shape as GetSupplierEval but filters by a casting instead of by item group,
        /// subgroup and type.
        /// </summary>
        public Task<DataSet> GetSupplierJobOutPerformance(bool isDetail, DateTime invoiceDateFrom, DateTime invoiceDateTo, Guid supplierId, Guid castingID, int entityId) =>
            Task.FromResult(GetDataSet("GetSupplierJobOutPerformance", p => { p.AddWithValue("@IsDetail", isDetail); p.AddWithValue("@InvoiceDateFrom", invoiceDateFrom); p.AddWithValue("@InvoiceDateTo", invoiceDateTo); p.AddWithValue("@SupplierId", supplierId); p.AddWithValue("@CastingID", castingID); p.AddWithValue("@EntityId", entityId); }));
    }
}
