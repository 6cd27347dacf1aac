/*
 * Two helpers that keep no state between calls. ClsCommon turns a minute count into readable text
 * and builds a table of three financial years ending with the current one, with each year starting
 * in April. ConvertDynamicListToDataTable copies dictionary-shaped dynamic rows into a DataTable,
 * or returns an empty table if any value is blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Dynamic;


namespace synoNor.Common.Helper
{
    public class ClsCommon
    {
        public string GetDifferenceToTime(string Difference)
        {
            if(!string.IsNullOrEmpty(Difference))
            { 
                double val = Convert.ToDouble(Difference);
                double hours = Math.Truncate((val) / 60);
                double minutes = val % 60;
                if (hours > 0 && minutes > 0)
                    return hours + " hours " + minutes + " minutes";
                else if (hours > 0 && minutes <= 0)
                    return hours + " hours";
                else if (hours <= 0 && minutes > 0)
                    return minutes + " minutes";
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// A month above 3 places April onward in the year that starts this calendar year. In June
        /// of year Y the rows are (Y-2)-(Y-1), (Y-1)-Y and Y-(Y+1); in February they shift back one
        /// year and end with (Y-1)-Y. Rows run oldest first, current last, in one FinancialYear
        /// column.
        /// </summary>
        public DataTable FetchFinancialYear()
        {
            DataTable dtbl = new DataTable();
            int currentYear = DateTime.Today.Year;
            int previousYear = DateTime.Today.Year - 1;
            int nextYear = DateTime.Today.Year + 1;

            string currentFinancialYear = null;
            string strPreviousYear = previousYear.ToString();
            string strNextYear = nextYear.ToString();
            string strCurrentYear = currentYear.ToString();
            dtbl.Columns.Add("FinancialYear");
            if (DateTime.Today.Month > 3)
            {
                currentFinancialYear = strCurrentYear + "-" + strNextYear;
                dtbl.Rows.Add(new object[] { (currentYear - 2) + "-" + (nextYear - 2) });
                dtbl.Rows.Add(new object[] { (currentYear - 1) + "-" + (nextYear - 1) });
                dtbl.Rows.Add(new object[] { currentFinancialYear });
            }
            else
            {
                currentFinancialYear = strPreviousYear + "-" + strCurrentYear;                
                dtbl.Rows.Add(new object[] { (currentYear - 3) + "-" + (nextYear - 3) });
                dtbl.Rows.Add(new object[] { (currentYear - 2) + "-" + (nextYear - 2) });
                dtbl.Rows.Add(new object[] { currentFinancialYear });
            }

            return dtbl;
        }
    }

    public class ConvertDynamicListToDataTable
    {
        /// <summary>
        /// Each row must be castable to IDictionary&lt;string, object&gt;, or the cast throws. The
        /// sequence is enumerated up to four times, so it must yield the same rows each time.
        /// </summary>
        public DataTable ConvertListToDataTable(IEnumerable<dynamic> dynamicList)
        {
            DataTable dataTable = new DataTable();

            // In this first pass, one null or whitespace-only value anywhere returns the
            // still-empty table with no columns, so the result holds all rows or none.
            foreach (var row in dynamicList)
            {
                ICollection<object> values = ((IDictionary<string, object>)row).Values;
                foreach (var value in values)
                {
                    if (value == null || string.IsNullOrWhiteSpace(Convert.ToString(value)))
                    {
                        return dataTable;
                    }
                }
            }

            if (dynamicList.Any())
            {
                // Columns come from the first row's keys and get the default string type. A later
                // row missing one of these keys fails at the lookup, and keys a later row adds are
                // ignored.
                ICollection<string> keys = ((IDictionary<string, object>)dynamicList.First()).Keys;
                foreach (var key in keys)
                {
                    dataTable.Columns.Add(key);
                }
                foreach (var dynamicRow in dynamicList)
                {
                    DataRow dataRow = dataTable.NewRow();
                    foreach (var key in keys)
                    {
                        dataRow[key] = ((IDictionary<string, object>)dynamicRow)[key];
                    }
                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataTable;
        }
    }
}
