/*
 * Adds a start and end date to MeltingMasterEntries.
 */
using System;

namespace DAL.Models
{
    public partial class MeltingMasterEntries
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
