/*
 * Reads contracts by customer, entity, plant and date range, either as contracts plus their items
 * or as one download table, and loads one contract with its items for editing. The two filtered
 * calls build their five parameters separately, so a change to one filter set must be repeated in
 * the other.
 */
using System.Data;
using DAL.Models.Request;

namespace DAL
{
    public partial class ContractRegisterDataProvider
    {
        /// <summary>Contracts that match the filters (Tables[0]) and their items (Tables[1]).</summary>
        public DataSet GetContractDetails(ContractRegisterRequestContext obj) =>
            GetDataSet("GetContractDetails", p =>
            {
                // The date range is passed as given, without truncating times.
                p.AddWithValue("@CustomerId", obj.CustomerId);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo);
            });

        /// <summary>
        /// Sends the same five filters as GetContractDetails but returns a single DataTable.
        /// </summary>
        public DataTable GetContractDetailForDownload(ContractRegisterRequestContext obj) =>
            GetDataTable("GetContractDetailForDownload", p =>
            {
                p.AddWithValue("@CustomerId", obj.CustomerId);
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@DateFrom", obj.DateFrom);
                p.AddWithValue("@DateTo", obj.DateTo);
            });

        /// <summary>One contract (Tables[0]) and its items (Tables[1]).</summary>
        public DataSet GetchContractDetailsForEdit(ContractRegisterRequestContext obj) =>
            GetDataSet("GetchContractDetailsForEdit", p => p.AddWithValue("@ContractId", obj.ContractId));
    }
}
