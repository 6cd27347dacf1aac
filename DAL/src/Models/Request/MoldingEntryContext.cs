/*
 * Carries the whole molding entry screen between client and service in one object: scalar header
 * values, button texts and flags, and many DataTable members that hold grid and lookup rows. The
 * tables are System.Data.DataTable, so their columns are not typed here, and the code that fills a
 * table and the code that reads it must agree on column names. Some keys travel in two forms as
 * separate members, such as CASTINGID beside STRCASTINGID, EDITIDGUID beside EDITCASTINGID, and
 * PLANTID beside PLANTIDSTRING, and nothing in this class keeps each pair in step.
 */
using System;
using System.Data;

namespace DAL.Models.Request
{
    /// <summary>
    /// The molding entry screen's state as the client sends it: the entry's header values, its
    /// pattern and casting rows, consumption and batch-stock tables, and the flags the service
    /// works them out with.
    /// </summary>
    public partial class MoldingEntryContext
    {
        /// <summary>
        /// ASSEMLEDPATTERNCODE and ASSEMLEDPATTERNID keep that spelling as member names, and
        /// anything that binds members by name must use it exactly.
        /// </summary>
        public Guid ASSEMBLEDCASTINGID { get; set; }
        public int ASSEMBLEDQTY { get; set; }
        public string ASSEMLEDPATTERNCODE { get; set; }
        public Guid ASSEMLEDPATTERNID { get; set; }
        public bool BOQINSERTOREDIT { get; set; }
        public string BTNACCORDINGTOPLANTEXT { get; set; }
        public string BTNADD { get; set; }
        public string BTNSAVE { get; set; }
        /// <summary>
        /// The weights BUNCHWT, GROSSWT, SANDWEIGHT and TOTALNETWT are double, so sums built from
        /// them can carry binary rounding error. Compare them with a tolerance rather than for
        /// exact equality.
        /// </summary>
        public double BUNCHWT { get; set; }
        public int CASTINGGROWFOREDIT { get; set; }
        public Guid CASTINGID { get; set; }
        public string CASTINGNAME { get; set; }
        public double CAVITY { get; set; }
        public bool CONSUMPTIONMETHOD { get; set; }
        public int CURRENTROW { get; set; }
        /// <summary>
        /// Not nullable, unlike MOLDPLANDATE, FROMDATE and TODATE, so when left unset it is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DATE { get; set; }
        /// <summary>
        /// A DT table can be null or it can be empty with no rows, and these are different states,
        /// so code that reads it has to handle both.
        /// </summary>
        public DataTable DTACTUALMOLDCONSUMPTIONFORSAVE { get; set; }
        public DataTable DTASSIGN { get; set; }
        public DataTable DTBATCHWISESTOCK { get; set; }
        public DataTable DTCASTING { get; set; }
        public DataTable DTCORE { get; set; }
        public DataTable DTCOREALL { get; set; }
        public DataTable DTERROR { get; set; }
        public DataTable DTKEYVALUE { get; set; }
        public DataTable DTMOLDBOQCONSUMPTION { get; set; }
        public DataTable DTMOLDCONSUMPTION { get; set; }
        public DataTable DTMOLDTYPE { get; set; }
        public DataTable DTPATTERNBOQ { get; set; }
        public DataTable DTPATTERNID { get; set; }
        public DataTable DTREASONMASTER { get; set; }
        public DataTable DTSANDCONSUMPTION { get; set; }
        public DataTable DTSTOCKCASTING { get; set; }
        public string EDITCASTINGID { get; set; }
        public Guid EDITIDGUID { get; set; }
        public int ENTITYID { get; set; }
        public int FINANCIALMONTH { get; set; }
        public long FROMPLANTID { get; set; }
        public double GROSSWT { get; set; }
        public bool ISASSEMLEDCORE { get; set; }
        public bool ISFIRSTTIME { get; set; }
        public bool ISFROMADD { get; set; }
        /// <summary>
        /// An int, not a bool like the other IS members, so it can carry more than two states.
        /// </summary>
        public int ISFROMEDIT { get; set; }
        public bool ISINSERT { get; set; }
        public bool ISINWARDBATCHWISE { get; set; }
        public bool ISLOADPLANNINGWISE { get; set; }
        public bool ISNOTGETVALUE { get; set; }
        public bool ISONLYPATTERN { get; set; }
        public bool ISSANDWEIGHTAVAILABLEONMASTER { get; set; }
        public bool ISSHOWMESSAGE { get; set; }
        public string LABELCAVITY { get; set; }
        public string LBLHIDDENMOLDINGENTRYTRANSID { get; set; }
        public string LBLSANDDENSITY { get; set; }
        public string LBLSANDWEIGHTPREV { get; set; }
        public bool LNKPLANREASON { get; set; }
        /// <summary>
        /// MELTPLANDATE is not nullable, while MOLDPLANDATE below is nullable, so only the mold
        /// plan date can be absent.
        /// </summary>
        public DateTime MELTPLANDATE { get; set; }
        /// <summary>
        /// A nullable Guid, unlike MOLDTYPEID and PATTERNID, so it can be left unset.
        /// </summary>
        public Guid? MOLDBOXID { get; set; }
        public Guid MOLDINGENTRYMASTERID { get; set; }
        /// <summary>
        /// A DataTable like the DT members, though its name has no DT prefix.
        /// </summary>
        public DataTable MOLDINGENTRYPATTERNMAPPINGTABLE { get; set; }
        public DateTime? MOLDPLANDATE { get; set; }
        public int MOLDQTY { get; set; }
        public Guid MOLDTYPEID { get; set; }
        public int OKQTY { get; set; }
        public bool ORDERWISEPOURING { get; set; }
        public string PATTERNCODE { get; set; }
        public Guid PATTERNID { get; set; }
        public int PATTERNTYPE { get; set; }
        public long PLANMASTERID { get; set; }
        /// <summary>
        /// A single long plant key, separate from the PLANTIDSTRING text form.
        /// </summary>
        public long PLANTID { get; set; }
        public string PLANTIDSTRING { get; set; }
        public bool PRINTORDERNO { get; set; }
        public bool PROCESSENTRYSTARTFROMMOLDING { get; set; }
        public int QTY { get; set; }
        public bool REASSIGNSTOCK { get; set; }
        public bool RESULT { get; set; }
        public double SANDWEIGHT { get; set; }
        public string SELECTEDTAB { get; set; }
        public bool SINGLEPEICECASTINGTRACEABILITY { get; set; }
        public string STRCASTINGID { get; set; }
        /// <summary>
        /// TOPBOTTOMDETAIL and TOPBOTTOMDETAILS differ only by the final S and are two separate
        /// tables.
        /// </summary>
        public DataTable TOPBOTTOMDETAIL { get; set; }
        public DataTable TOPBOTTOMDETAILS { get; set; }
        public double TOTALNETWT { get; set; }
        /// <summary>
        /// A second int quantity beside MOLDQTY, and the two are not tied together.
        /// </summary>
        public int TXTMOLDQTY { get; set; }
        public string ENTRYNO { get; set; }
        public int SHIFTID { get; set; }
        public long MOLDERID { get; set; }
        public Guid? MOLDLINEID { get; set; }
        public int SANDTYPEID { get; set; }
        public int REJECTEDQTY { get; set; }
        public long REASONID { get; set; }
        public string REMARKS { get; set; }
        public int USERID { get; set; }
        /// <summary>
        /// Nullable, so either end of this window can be left unset, unlike DATE.
        /// </summary>
        public DateTime? FROMDATE { get; set; }
        public DateTime? TODATE { get; set; }
        public string HEATCODE { get; set; }
        public Guid MATCHPLATEID { get; set; }
    }
}
