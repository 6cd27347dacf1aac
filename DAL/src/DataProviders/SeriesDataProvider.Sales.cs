/*
 * Two series queries. Each one fills named parameters and runs through the base's helpers. One
 * reduces a scalar to a yes/no answer, and the other returns the matching series types as a table.
 */
using System;
using System.Data;
using DAL.Models;

namespace DAL
{
    public partial class SeriesDataProvider
    {
        /// <summary>
        /// A scalar above zero gives true. Zero, a negative number or a null scalar gives false,
        /// because Convert.ToInt32 turns null into 0.
        /// </summary>
        public bool CheckSampleSeries(int seriesId) => Convert.ToInt32(ExecuteScalar("CheckSampleSeries", p => p.AddWithValue("@SeriesId", seriesId))) > 0;

        public DataTable GetSeriesType(SeriesTypes obj) =>
            GetDataTable("GetSeriesType", p =>
            {
                p.AddWithValue("@EntityId", obj.EntityId);
                p.AddWithValue("@PlantId", obj.PlantId);
                p.AddWithValue("@SeriesType", obj.SeriesType);
                p.AddWithValue("@PageName", obj.PageName);
                p.AddWithValue("@IsBlock", obj.IsBlock);
            });
    }
}
