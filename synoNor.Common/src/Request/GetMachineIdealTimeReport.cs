/*
 * Request model for the machine ideal time report over a date range, scoped by entity and a plant
 * string.
 */
using synoNor.Common.Models;
using synoNor.Common.Models.Request;
using System;
using System.Data.SqlClient;


namespace synoNor.Common.Models.Request
{
    public class GetMachineIdealTimeReport
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int EntityID { get; set; }
        public String PlantIdString { get; set; }

    }
}
