/*
 * Wraps three named queries that list heat numbers or heat codes for customer returns and test
 * certificates. Each method gives GetDataTable a lambda that adds its arguments as named
 * parameters, and returns the table that comes back.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class ProductionDataProvider
    {
        /// <summary>
        /// The two customer-return queries send the same four parameters in the same order and
        /// differ only in the procedure name.
        /// </summary>
        public DataTable GetHeatNo_CustomerReturn_Register(int entityId, DateTime dateFrom, DateTime dateTo, Guid castingId) =>
            GetDataTable("GetHeatNo_CustomerReturn_Register", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@CastingId", castingId); });

        public DataTable GetHeatCode_CustomerReturn_Register(int entityId, DateTime dateFrom, DateTime dateTo, Guid castingId) =>
            GetDataTable("GetHeatCode_CustomerReturn_Register", p => { p.AddWithValue("@EntityId", entityId); p.AddWithValue("@DateFrom", dateFrom); p.AddWithValue("@DateTo", dateTo); p.AddWithValue("@CastingId", castingId); });

        /// <summary>Heat numbers (parameter 1) or heat codes (otherwise) on the test certificates of the period.</summary>
        public DataTable TestCertificate_HeatnoAndCode(int parameter, DateTime fromDate, DateTime toDate, int entityId, string plantId) =>
            GetDataTable("TestCertificate_HeatnoAndCode", p =>
            {
                p.AddWithValue("@Parameter", parameter);
                p.AddWithValue("@FromDate", fromDate);
                p.AddWithValue("@ToDate", toDate);
                p.AddWithValue("@EntityId", entityId);
                // PlantId is sent as a string, while the entity id is an integer.
                p.AddWithValue("@PlantId", plantId);
            });
    }
}
