using System;
using System.Data;
using System.Threading.Tasks;

namespace BAL.Production
{
    /// <summary>
    /// Weights of a pouring: the batch grid (NetWeight, GrossWeight, ProdQnty per casting) or, on
    /// the production form, the casting grid (Weight, GrossWeight, ProductionQty per casting).
    /// Each weight is the per-piece weight times the pieces produced, rounded to three decimals.
    /// </summary>
    public partial class PouringEntry
    {
        private const string ProductionForm = "PRODUCTION";

        public Task<double> CalculateTotalGrossWt(DataTable dgvbatch) => Task.FromResult(Sum(dgvbatch, "GrossWeight", "ProdQnty"));

        public Task<double> CalculateCastingTotalGrossWt(DataTable dgvcasting) => Task.FromResult(Sum(dgvcasting, "GrossWeight", "ProductionQty"));

        public Task<double> GetNetWeight(DataTable table, string formName = "") =>
            Task.FromResult(formName == ProductionForm ? Sum(table, "Weight", "ProductionQty") : Sum(table, "NetWeight", "ProdQnty"));

        public Task<double> GetNetWeight(DataTable table, int rowIndex, string formName = "") =>
            Task.FromResult(Math.Round(formName == ProductionForm ? Product(table.Rows[rowIndex], "Weight", "ProductionQty") : Product(table.Rows[rowIndex], "NetWeight", "ProdQnty"), 3));

        private static double Sum(DataTable table, string weightColumn, string qtyColumn)
        {
            double total = 0;
            if (table != null)
                foreach (DataRow row in table.Rows)
                    total += Product(row, weightColumn, qtyColumn);
            return Math.Round(total, 3);
        }

        private static double Product(DataRow row, string weightColumn, string qtyColumn) => Number(row[weightColumn]) * Number(row[qtyColumn]);

        private static double Number(object value) => string.IsNullOrWhiteSpace(Convert.ToString(value)) ? 0 : Convert.ToDouble(value);
    }
}
