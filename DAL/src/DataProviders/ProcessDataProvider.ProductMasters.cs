using System;
using System.Data;
using System.IO;

namespace DAL
{
    public partial class ProcessDataProvider
    {
        /// <summary>1 when every inspection process of the route card follows a production process, else 0.</summary>
        public int CheckInspectionProcessIsInseq(DataTable routeCardDetails) =>
            Convert.ToInt32(ExecuteScalar("CheckInspectionProcessIsInseq", p => p.AddWithValue("@RouteCardDetails", RowsXml(routeCardDetails))));

        private static string RowsXml(DataTable table)
        {
            var ds = new DataSet("rows");
            table.TableName = "row";
            ds.Tables.Add(table.Copy());
            using (var sw = new StringWriter()) { ds.WriteXml(sw); return sw.ToString(); }
        }
    }
}
