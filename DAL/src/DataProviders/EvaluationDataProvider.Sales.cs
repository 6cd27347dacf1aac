/*
 * Reads one page of the evaluation sheet list, and the count of rows that match the same filters.
 * Both calls send the same four filters: customer name, sheet id, item name and inquiry id. Only
 * the page call adds the page number, page size and the initial-load flag. A caller that pairs the
 * two therefore gets a page and a total drawn from the same rows.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class EvaluationDataProvider
    {
        public DataTable GetEvaluationSheet(int pageNumber, int pageSize, int initialLoad, string customerName, long evaluationSheetId, string itemName, long inquiryId) =>
            GetDataTable("GetEvaluationSheet", p =>
            {
                p.AddWithValue("@PageNumber", pageNumber);
                p.AddWithValue("@PageSize", pageSize);
                p.AddWithValue("@InitialLoad", initialLoad);
                p.AddWithValue("@CustomerName", customerName);
                p.AddWithValue("@EvaluationSheetId", evaluationSheetId);
                p.AddWithValue("@ItemName", itemName);
                p.AddWithValue("@InquiryId", inquiryId);
            });

        /// <summary>
        /// Convert.ToInt32 turns the scalar into the count. A null scalar gives 0, and a DBNull
        /// scalar throws InvalidCastException.
        /// </summary>
        public int GetEvaluationSheetTotalRecords(string customerName, long evaluationSheetId, string itemName, long inquiryId) =>
            Convert.ToInt32(ExecuteScalar("GetEvaluationSheetTotalRecords", p =>
            {
                p.AddWithValue("@CustomerName", customerName);
                p.AddWithValue("@EvaluationSheetId", evaluationSheetId);
                p.AddWithValue("@ItemName", itemName);
                p.AddWithValue("@InquiryId", inquiryId);
            }));
    }
}
