/*
 * Wraps two result lists: machine-shop report rows and column flags. Unlike
 * SetItemWiseProductionGrandChild, this class has no constructor that creates the lists, so both
 * stay null until assigned.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetMachineShopReport
    {
        public List<MachineShopReport> MachineShopReport { get; set; }
        /// <summary>
        /// The property shares its name with the Flag class below; the type still resolves to that
        /// class.
        /// </summary>
        public List<Flag> Flag { get; set; }
    }

    public class MachineShopReport
    {
        /// <summary>
        /// Date, StartTime, EndTime and TimeDiff are strings, so they are kept as given and are not
        /// parsed or computed here.
        /// </summary>
        public string Date { get; set; }
        public long ProcessQty { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string TimeDiff { get; set; }
        public string PartName { get; set; }
        public string PartCode { get; set; }
        public string Operator { get; set; }
        public string Process { get; set; }
        public string Machine { get; set; }
        public string Remarks { get; set; }

    }

    public class Flag
    {
        public int FlagForColumn { get; set; }
    }

}
