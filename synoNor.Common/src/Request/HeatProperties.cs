/*
 * Selects a batch's heat properties by id or number, production date, tab, entity, plant and
 * process; the production date is a string, not a DateTime.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class HeatProperties
    {
        public int batchID { get; set; }
        public string batchno { get; set; }
        public string ProductionDate { get; set; }
        public int TabName { get; set; }
        public long EntityID { get; set; }
        public string PlantId { get; set; }
        public int TCITM { get; set; }
        public Guid ProcessID { get; set; }
    }
}
