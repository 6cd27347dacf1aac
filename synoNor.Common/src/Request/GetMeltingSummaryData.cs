/*
 * Request model for melting summary data over a production date range, with operator, batch,
 * furnace and shift fields.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetMeltingSummaryData
    {
        public int operatorId { get; set; }
        public int batchId { get; set; }
        /// <summary>
        /// The furnace is carried twice: as this string and as the int furnaceId below.
        /// </summary>
        public string furnace { get; set; }
        public string shift { get; set; }
        public DateTime productiondateFrom { get; set; }
        public DateTime productionDateTo { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
        public int furnaceId { get; set; }
    }
}
