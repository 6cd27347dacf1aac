/*
 * Holds a heat's properties entry, with its chemical, mechanical and micro-structure readings as
 * free strings and six DataTable properties from System.Data for images.
 */
using System;
using System.Data;

namespace DAL.Models.Request
{
    /// <summary>
    /// A heat's properties entry: the batch, its chemical, mechanical and micro-structure readings,
    /// and the images uploaded or deleted with it.
    /// </summary>
    public partial class HeatPropertiesRequestContext
    {
        public int EntityId { get; set; }
        public long PlantId { get; set; }
        public long BatchId { get; set; }
        public long MetalId { get; set; }
        public Guid CastingId { get; set; }
        public string HeatCode { get; set; }
        public string ChargeName { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string ChemFirstReading { get; set; }
        public string ChemSecondReading { get; set; }
        public string ChemThirdReading { get; set; }
        public string MechanicalReading { get; set; }
        public string MicroStructureReading { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// IsOK defaults to false when a request omits it.
        /// </summary>
        public bool IsOK { get; set; }
        /// <summary>
        /// The images come in three pairs, each an upload table and a delete table: general,
        /// mechanical and chemical; any table a request omits stays null.
        /// </summary>
        public DataTable DTFILEUPLOADIMAGE { get; set; }
        public DataTable DTDELETEIMAGE { get; set; }
        public DataTable DTFILEUPLOADIMAGEMECHANICAL { get; set; }
        public DataTable DTDELETEIMAGEMECHANICAL { get; set; }
        public DataTable DTFILEUPLOADIMAGECHEMICAL { get; set; }
        public DataTable DTDELETEIMAGECHEMICAL { get; set; }
    }
}
