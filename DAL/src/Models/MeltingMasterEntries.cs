/*
 * The lower-case fields form the posted header, with its item transactions in a list. The fields
 * after them carry the calculation state: metal and batch ids, charge name, switches, display
 * texts, rows for RR, one row change, and four DataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAL.Models
{
    /// <summary>
    /// A melting entry: its header and item transactions as posted, and the state of the melting
    /// calculation (charge, return and batch-stock tables) passed between the melting actions.
    /// </summary>
    public partial class MeltingMasterEntries
    {
        public string furnace { get; set; }
        public DateTime meltingDate { get; set; }
        public string shift { get; set; }
        public string heatNo { get; set; }
        public string metal { get; set; }
        public string melter { get; set; }
        public string metalCharge { get; set; }
        /// <summary>
        /// Null unless the caller sets it.
        /// </summary>
        public List<Transactions> transactions { get; set; }

        public int EntityId { get; set; }
        public long PlantId { get; set; }
        public long Batchid { get; set; }
        public int MetalID { get; set; }
        public string ChargeName { get; set; }
        public bool ConsumptionMethod { get; set; }
        public int InitialLoad { get; set; }
        public bool ChkBoxCCtoRR { get; set; }
        public bool PassOut { get; set; }
        public double ValueRR { get; set; }
        /// <summary>
        /// The pour, net weight, loss, percent and RR totals travel as display text, not numbers,
        /// so they must be parsed before computing with them.
        /// </summary>
        public string lnkTotalPourText { get; set; }
        public string lnkNetWtText { get; set; }
        public string lnkLossText { get; set; }
        public string lblperText { get; set; }
        public string lnkRRText { get; set; }
        public List<dt_RR> Lstdt_RR { get; set; }
        /// <summary>
        /// An int row position and a double value, carried with PURCHASEITEMID for a single change.
        /// </summary>
        public int ROWINDEX { get; set; }
        public double VALUECHANGE { get; set; }
        public Guid PURCHASEITEMID { get; set; }
        /// <summary>
        /// DataTables are held by reference, so changing a table after setting it changes what this
        /// object holds.
        /// </summary>
        public DataTable DTMETAL { get; set; }
        public DataTable DTBATCHSTOCK { get; set; }
        public DataTable DTBATCHWISESTOCK { get; set; }
        public DataTable DTLASTBATCHSTOCK { get; set; }
    }
}
