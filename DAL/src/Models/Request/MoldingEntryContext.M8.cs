using System;

namespace DAL.Models.Request
{
    public partial class MoldingEntryContext
    {
        public Guid CASTINGID { get; set; }
        public long PLANMASTERID { get; set; }
        public bool PRINTORDERNO { get; set; }
        public Guid MOLDINGENTRYMASTERID { get; set; }
    }
}
