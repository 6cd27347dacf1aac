/*
 * One declaration of the partial PouringRequestContext. C# merges its members with those of the
 * other PouringRequestContext declarations into one class, so every member name must be unique
 * across all of them. This part holds the entry's header values, configuration switches, the grids
 * as typed lists of the pouring grid row classes, and untyped DataTable working sets. Actions pass
 * the same object back and forth, so a value one action sets is what the next action reads.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DAL.Models.Request
{
    /// <summary>
    /// The pouring entry as the pouring screens post it: header values, configuration flags, the
    /// grids as lists, and the working tables (DT...) handed back and forth between the actions.
    /// </summary>
    public partial class PouringRequestContext
    {
        public string BatchName { get; set; }
        public string batchno { get; set; }
        public string LBLBATCHID { get; set; }
        public long EditBatchID { get; set; }
        public string EntryNo { get; set; }
        public DateTime Productiondate { get; set; }
        /// <summary>
        /// MELTDATE is text while Productiondate is a DateTime, so comparing the two dates needs a
        /// parse first.
        /// </summary>
        public string MELTDATE { get; set; }
        public string HeatCode { get; set; }
        public string CustomerCode { get; set; }
        public string CastingCode { get; set; }
        public string EDITCASTINGID { get; set; }
        public Guid MoldTypeId { get; set; }
        public int SandTypeId { get; set; }
        /// <summary>
        /// IncldPlan, IsEdit, ISFROM and ISFROMEDIT are ints, not bools, so each can carry more
        /// than two states.
        /// </summary>
        public int IncldPlan { get; set; }
        public int IsEdit { get; set; }
        public long PlanMasterID { get; set; }
        public Guid MoldingEntryMasterId { get; set; }
        public int OperatorId { get; set; }
        public string OperatorName { get; set; }
        public double FurnaceCapacity { get; set; }
        public int PouredQty { get; set; }
        public int MoldQty { get; set; }
        /// <summary>
        /// PRODUCTIONQTY and PRODQNTY are separate members, and nothing in this class keeps them
        /// equal.
        /// </summary>
        public int PRODUCTIONQTY { get; set; }
        public int PRODQNTY { get; set; }
        public int OKQTYPREV { get; set; }
        public int UPDATEDSTOCK { get; set; }
        /// <summary>
        /// The order details come as one string here, separate from the DTORDERDETAILS table.
        /// </summary>
        public string ORDERDETAILSXML { get; set; }
        public string PAGENAME { get; set; }
        public string ACCORDINGTOPLAN { get; set; }
        public string ButtonAdd { get; set; }
        public string ButtonSave { get; set; }
        public int ISFROM { get; set; }
        public int ISFROMEDIT { get; set; }
        public bool ISFIRSTTIME { get; set; }
        public bool ISINSERTMODE { get; set; }
        public bool ISPLANNINGWISE { get; set; }
        public bool ISSHOWMESSAGE { get; set; }
        public bool IsHeatCodeDuplicate { get; set; }
        public bool CORESTOCKSTATUS { get; set; }
        public bool IsHeatwise { get; set; }

        /// <summary>
        /// Configuration switches. ItemInvMethod is the one int among them, so it can take more
        /// than two values.
        /// </summary>
        public bool CoreConsumption { get; set; }
        public bool OrderWisePouring { get; set; }
        public bool IsOrderPopUp { get; set; }
        public bool SinglePieceCastingTraceability { get; set; }
        public bool IsConsumptionMethod { get; set; }
        public bool PLANV2 { get; set; }
        public bool MeltPouring { get; set; }
        public bool IsInwardBatchWise { get; set; }
        public bool SandProductionModule { get; set; }
        public int ItemInvMethod { get; set; }
        public bool PrintOrderNo { get; set; }

        /// <summary>
        /// Lists of the grid row classes. Several lists share a row type: batch and dgvitementry
        /// use dgvbatch, bOQs and bOQsConsumptionEdit use PouringBOQ, Diedt_casting_detail and
        /// ProductionCasting use dt_casting_detail, and ImagePathDetails and ImageDeleteDetails use
        /// PouringImage.
        /// </summary>
        public List<dgvbatch> batch { get; set; }
        public List<dt_batch> Diedt_batch { get; set; }
        public List<dt_casting_detail> Diedt_casting_detail { get; set; }
        public List<PouringBOQ> bOQs { get; set; }
        public List<PouringBOQ> bOQsConsumptionEdit { get; set; }
        public List<dgvbatch> dgvitementry { get; set; }
        public List<PouringRR> rRs { get; set; }
        public List<PouringCore> coreAlls { get; set; }
        public List<PouringMoldType> moldTypes { get; set; }
        public List<PouringMoldTypeIdXML> moldTypeIdXMLs { get; set; }
        public List<PouringHeatCodeDetail> HeatCodeDetail { get; set; }
        public List<PouringImage> ImagePathDetails { get; set; }
        public List<PouringImage> ImageDeleteDetails { get; set; }
        public List<PouringHelper> ModingHelper { get; set; }
        public List<dt_casting_detail> ProductionCasting { get; set; }

        /// <summary>
        /// Untyped DataTable working sets. The columns of each table are set wherever it is filled,
        /// and a null table is a different state from an empty one.
        /// </summary>
        public DataTable DTBATCH { get; set; }
        public DataTable DTERROR { get; set; }
        public DataTable DTKEYVALUE { get; set; }
        public DataTable DTREASONMASTER { get; set; }
        public DataTable DTCOREALL { get; set; }
        public DataTable DTCORESTOCK { get; set; }
        public DataTable DTMOLDWISECOREALL { get; set; }
        public DataTable DTCAVITYDATA { get; set; }
        public DataTable DTEXISTINGBATCH { get; set; }
        public DataTable DTITEMINVENTORY { get; set; }
        public DataTable DTITEMINVENTORYPLN { get; set; }
        public DataTable DTMOLDTYPEID { get; set; }
        public DataTable DTMOLDTYPEIDXML { get; set; }
        public DataTable DTORDERDETAILS { get; set; }
        public DataTable DTPLANNINGITEM { get; set; }
        public DataTable DTDGVCASTINGWISEORDER { get; set; }
        public DataTable DtAddedCastingsData { get; set; }
        public DataTable DtCastingWiseOrder { get; set; }
        public DataTable DtMappingCastingOrder { get; set; }
    }
}
