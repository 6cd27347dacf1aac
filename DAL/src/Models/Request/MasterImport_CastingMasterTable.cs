/*
 * Every column is a string, even the weights, safety stock, priority and tolerance, so a row holds
 * each cell's text as typed. Any number must be parsed before it can fill the double and int
 * fields of MasterImport_CastingMasterSaveRequest.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// One row of the casting master sheet.
    /// </summary>
    public partial class MasterImport_CastingMasterTable
    {
        public string CastingName { get; set; }
        public string CastingCode { get; set; }
        public string MetalName { get; set; }
        public string Remarks { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// This is a string, so an empty or non-numeric cell is kept here as it is.
        /// </summary>
        public string GrossWeight { get; set; }
        public string AfterFettlingWeight { get; set; }
        public string RoughMachiningWeight { get; set; }
        public string AfterMachiningWeight { get; set; }
        public string SafetyStock { get; set; }
        public string CastingDwgNo { get; set; }
        public string RoughMachiningDrawing { get; set; }
        public string FullMachiningDrawing { get; set; }
        public string ToleranceOn { get; set; }
        public string ToleranceType { get; set; }
        public string Tolerance { get; set; }
        public string ComponentName { get; set; }
        public string HSNCode { get; set; }
    }
}
