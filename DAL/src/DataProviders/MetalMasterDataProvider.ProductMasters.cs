/*
 * Maintains metals, their grade properties, elements, equivalent equations and heat-treatment
 * cycles through stored procedures. Each call is wrapped in Task.FromResult, so the database work
 * finishes before the task is returned. Private helpers share work across the public methods:
 * GradeProperty, Elements, InsertElement and UpdateElementSeq take a one-letter element type, and
 * SetMetalDeleted serves both deletion and unblocking. AddEquation and AddHTCycle each fill one
 * parameter set that an insert and an update both use. Write methods return the ExecuteNonQuery
 * result, except DeleteDetailAsync, which reduces it to a bool.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using DAL.Models.Request;
using MySqlConnector;

namespace DAL
{
    public partial class MetalMasterDataProvider
    {
        /// <summary>
        /// Sends the metal's own id with the name, so the check receives both the candidate name
        /// and the metal it belongs to.
        /// </summary>
        public Task<DataTable> FetchMetalnameDuplicateCheckAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMetalnameDuplicateCheck", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@MetalName", obj.MetalName); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchDetailsAsync() => Task.FromResult(GetDataTable("FetchMetalDetails"));

        public Task<DataTable> SelectDistinctMetalInvoiceGroupAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("SelectDistinctMetalInvoiceGroup", p => p.AddWithValue("@EntityId", obj.EntityId)));

        /// <summary>
        /// The element type letters pair up across this file. 'S' goes with the microstructure
        /// methods, 'C' with the chemical-sequence and plain element methods, and 'M' with the mech
        /// methods. A new caller must use the same letter as the matching element methods.
        /// </summary>
        public Task<DataTable> FetchMicrostrucutreGradePropertyAsync(MetalMasterRequestContext obj) => GradeProperty(obj, "S");

        /// <summary>Inserts the metal (MetalId 0) or updates it, and stores its grade properties.</summary>
        public Task<int> InsertMetalMasterAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertMetalMaster", p =>
            {
                p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@MetalName", obj.MetalName); p.AddWithValue("@MetalType", obj.MetalType);
                p.AddWithValue("@InvoiceGroup", obj.InvoiceGroup); p.AddWithValue("@Density", obj.Density); p.AddWithValue("@HTCycleId", obj.HTCycleId);
                // GradeProperties goes through M6Xml.Rows into a single parameter, so the
                // procedure receives every grade property in one call.
                p.AddWithValue("@GradeProperties", M6Xml.Rows(obj.GradeProperties)); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId);
            }));

        public Task<DataTable> GetGradePropertyAsync(MetalMasterRequestContext obj) => GradeProperty(obj, "C");

        public Task<DataTable> GetMechGradePropertyAsync(MetalMasterRequestContext obj) => GradeProperty(obj, "M");

        public Task<DataTable> FetchMetalMaterialMappingAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMetalMaterialMapping", p => p.AddWithValue("@MetalId", obj.MetalId)));

        /// <summary>
        /// Deletion and unblocking differ only in the IsDelete flag given to SetMetalDeleted.
        /// </summary>
        public Task<int> DeleteFromMetalMasterAsync(MetalMasterRequestContext obj) => SetMetalDeleted(obj, true);

        public Task<int> UnBlockFromMetalMasterAsync(MetalMasterRequestContext obj) => SetMetalDeleted(obj, false);

        public Task<DataTable> FetchMetalMasterLastDensityAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchMetalMasterLastDensity", p => p.AddWithValue("@EntityId", obj.EntityId)));

        public Task<DataTable> FetchProductionGradeAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchProductionGrade", p => { p.AddWithValue("@MetalType", obj.MetalType); p.AddWithValue("@EntityId", obj.EntityId); }));

        public Task<DataTable> FetchHTCycleDetailAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchHTCycleDetail", p => { p.AddWithValue("@HTCycleId", obj.HTCycleId); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Reads FetchElementDetails with type 'M'; FetchMicroStructureElementDetailsAsync reads
        /// the same procedure with 'S'.
        /// </summary>
        public Task<DataTable> FetchMechElementDetailsAsync() => Elements("M");

        public Task<DataTable> FetchEquivalentEquationAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("FetchEquivalentEquation", p => p.AddWithValue("@MetalId", obj.MetalId)));

        public Task<int> DeleteEquationAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteEquation", p => p.AddWithValue("@EquationId", obj.EquationId)));

        /// <summary>
        /// Insert and update send the identical AddEquation parameters and differ only in the
        /// procedure called.
        /// </summary>
        public Task<int> InsertEquationAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("InsertEquation", p => AddEquation(p, obj)));

        public Task<int> UpdateEquivalentAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateEquivalent", p => AddEquation(p, obj)));

        /// <summary>
        /// Goes through SaveElementMaster, the same procedure as the chemical and microstructure
        /// element saves, with type 'M'.
        /// </summary>
        public Task<int> InsertMechElemetMasterAsync(MetalMasterRequestContext obj) => InsertElement(obj, "M");

        /// <summary>How many grade properties and equations use the element.</summary>
        public Task<int> CheckElementInUseAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(Convert.ToInt32(ExecuteScalar("CheckElementInUse", p => p.AddWithValue("@ElementId", obj.ElementId))));

        /// <summary>
        /// Deletes by element id alone. CheckElementInUseAsync reports the usage count, and this
        /// method does not consult it.
        /// </summary>
        public Task<int> DeleteElemetMasterAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteElemetMaster", p => p.AddWithValue("@ElementId", obj.ElementId)));

        public Task<int> UpdateMechElementSeqAsync(MetalMasterRequestContext obj) => UpdateElementSeq(obj, "M");

        public Task<int> InsertElemetMasterAsync(MetalMasterRequestContext obj) => InsertElement(obj, "C");

        public Task<int> UpdateChemicalElementSeqAsync(MetalMasterRequestContext obj) => UpdateElementSeq(obj, "C");

        /// <summary>Adds a microstructure element (ElementId 0) or renames one.</summary>
        public Task<int> UpdateMicrostructureElemetMasterAsync(MetalMasterRequestContext obj) => InsertElement(obj, "S");

        public Task<DataTable> FetchMicroStructureElementDetailsAsync() => Elements("S");

        /// <summary>
        /// Checks a heat-treatment cycle name through CheckHTCycleNameAlreadyExists, sending the
        /// cycle's id along with the name and entity.
        /// </summary>
        public Task<DataTable> CheckNameAlreadyExistsAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckHTCycleNameAlreadyExists", p => { p.AddWithValue("@HTCycleId", obj.HTCycleId); p.AddWithValue("@HTCycleName", obj.HTCycleName); p.AddWithValue("@EntityId", obj.EntityId); }));

        /// <summary>
        /// Save and update send the same AddHTCycle parameters, HTCycleId included, and differ only
        /// in the procedure.
        /// </summary>
        public Task<int> SaveDetailsAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("SaveHTCycleDetails", p => AddHTCycle(p, obj)));

        public Task<int> UpdateDetailsAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("UpdateHTCycleDetails", p => AddHTCycle(p, obj)));

        public Task<DataTable> CheckHTIsMappedWtMetalAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(GetDataTable("CheckHTIsMappedWtMetal", p => p.AddWithValue("@HTCycleId", obj.HTCycleId)));

        /// <summary>
        /// True when ExecuteNonQuery returns a positive count; zero or a negative value gives
        /// false.
        /// </summary>
        public Task<bool> DeleteDetailAsync(MetalMasterRequestContext obj) =>
            Task.FromResult(ExecuteNonQuery("DeleteHTCycleDetail", p => p.AddWithValue("@HTCycleId", obj.HTCycleId)) > 0);

        /// <summary>
        /// Shared by the three grade-property reads, where elementType picks the kind; for example,
        /// GetMechGradePropertyAsync passes 'M'.
        /// </summary>
        private Task<DataTable> GradeProperty(MetalMasterRequestContext obj, string elementType) =>
            Task.FromResult(GetDataTable("GetMetalGradeProperty", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@ElementType", elementType); }));

        private Task<DataTable> Elements(string elementType) =>
            Task.FromResult(GetDataTable("FetchElementDetails", p => p.AddWithValue("@ElementType", elementType)));

        /// <summary>
        /// Sends the acting user along with the flag, for both deletion and unblocking.
        /// </summary>
        private Task<int> SetMetalDeleted(MetalMasterRequestContext obj, bool isDelete) =>
            Task.FromResult(ExecuteNonQuery("SetMetalMasterDeleted", p => { p.AddWithValue("@MetalId", obj.MetalId); p.AddWithValue("@IsDelete", isDelete); p.AddWithValue("@UserId", obj.UserId); }));

        /// <summary>
        /// ElementId, name and Seq come from the request, and only the type letter comes from the
        /// caller.
        /// </summary>
        private Task<int> InsertElement(MetalMasterRequestContext obj, string elementType) =>
            Task.FromResult(ExecuteNonQuery("SaveElementMaster", p => { p.AddWithValue("@ElementId", obj.ElementId); p.AddWithValue("@ElementName", obj.ElementName); p.AddWithValue("@ElementType", elementType); p.AddWithValue("@Seq", obj.Seq); }));

        /// <summary>
        /// Changes only the sequence of one element, and the type letter travels with the id.
        /// </summary>
        private Task<int> UpdateElementSeq(MetalMasterRequestContext obj, string elementType) =>
            Task.FromResult(ExecuteNonQuery("UpdateElementSeq", p => { p.AddWithValue("@ElementId", obj.ElementId); p.AddWithValue("@ElementType", elementType); p.AddWithValue("@Seq", obj.Seq); }));

        /// <summary>
        /// Sends EquationId on insert as well as on update, so both procedures receive the same
        /// four parameters.
        /// </summary>
        private static void AddEquation(MySqlParameterCollection p, MetalMasterRequestContext obj)
        {
            p.AddWithValue("@EquationId", obj.EquationId); p.AddWithValue("@MetalId", obj.MetalId);
            p.AddWithValue("@EquationName", obj.EquationName); p.AddWithValue("@Equation", obj.Equation);
        }

        /// <summary>
        /// Six parameters shared by save and update, including EntityId and UserId.
        /// </summary>
        private static void AddHTCycle(MySqlParameterCollection p, MetalMasterRequestContext obj)
        {
            p.AddWithValue("@HTCycleId", obj.HTCycleId); p.AddWithValue("@HTCycleName", obj.HTCycleName); p.AddWithValue("@Temperature", obj.Temperature);
            p.AddWithValue("@SoakingTime", obj.SoakingTime); p.AddWithValue("@EntityId", obj.EntityId); p.AddWithValue("@UserId", obj.UserId);
        }
    }
}
