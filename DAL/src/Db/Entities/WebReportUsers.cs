using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>Whether a web user may view a report.</summary>
    public class WebReportUsers : EntityBase
    {
        [Key]
        public int ReportID { get; set; }
        public int UserID { get; set; }
        public bool CanView { get; set; }
    }
}
