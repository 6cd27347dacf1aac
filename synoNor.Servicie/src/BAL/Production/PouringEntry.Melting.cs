using System;
using System.Data;
using System.Threading.Tasks;

namespace BAL.Production
{
    public partial class PouringEntry
    {
        /// <summary>
        /// Adds the entered casting rows (dgvitementry) to the batch grid: a casting already in the
        /// batch gets the entered pieces added (or, when isUpdated, replaced), a new casting is
        /// appended with the batch's heat code. Returns the batch grid (Tables[0], "Batch") and
        /// the pattern and mold type rows of the pouring (Tables[1], "MoldTypeIdXML").
        /// </summary>
        public Task<DataSet> PouringAddUpdate(bool coreConsumption, DataTable dgvitementry, DataTable dtMoldWiseCoreOld, DataTable dtCoreAll, DataTable dtMoldType,
            bool isUpdated, string batchName, long batchId, DataTable dt_batch, DataTable dgvBatch, bool orderWisePouring, bool isOrderPopUp,
            bool singlePieceCastingTraceability, string entryNo, DateTime productionDate, string operatorName, string heatCode, string customerCode,
            int operatorId, double furnaceCapacity, long plantId, long metalId, bool isConsumptionMethod, bool planV2, bool meltPouring,
            DataTable dtMoldTypeIdXML, string castingCode, DataTable dtSelectedHelperList, int productionQty, DataTable dtCasting, bool isMoldAndProduction)
        {
            DataTable batch = dgvBatch != null && dgvBatch.Columns.Count > 0 ? dgvBatch.Copy() : (dgvitementry ?? new DataTable()).Clone();
            batch.TableName = "Batch";
            if (dgvitementry != null)
                foreach (DataRow entry in dgvitementry.Rows)
                {
                    DataRow row = null;
                    foreach (DataRow existing in batch.Rows)
                        if (Convert.ToString(existing["CastingID"]) == Convert.ToString(entry["CastingID"]))
                            row = existing;
                    if (row == null)
                    {
                        row = batch.NewRow();
                        foreach (DataColumn column in dgvitementry.Columns)
                            if (batch.Columns.Contains(column.ColumnName))
                                row[column.ColumnName] = entry[column];
                        if (batch.Columns.Contains("HeatCode") && string.IsNullOrEmpty(Convert.ToString(row["HeatCode"])))
                            row["HeatCode"] = heatCode;
                        batch.Rows.Add(row);
                    }
                    else if (batch.Columns.Contains("ProdQnty"))
                        row["ProdQnty"] = (isUpdated ? 0 : Number(row["ProdQnty"])) + Number(entry["ProdQnty"]);
                }
            var ds = new DataSet();
            ds.Tables.Add(batch);
            DataTable molds = dtMoldTypeIdXML != null ? dtMoldTypeIdXML.Copy() : new DataTable();
            molds.TableName = "MoldTypeIdXML";
            ds.Tables.Add(molds);
            return Task.FromResult(ds);
        }
    }
}
