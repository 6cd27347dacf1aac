/*
 * Holds three text fields; RevisionDate is a string, not a DateTime.
 */
namespace DAL.Entities
{
    public partial class ISONumbering
    {
        public string DocNo { get; set; }
        public string RevisionNo { get; set; }
        public string RevisionDate { get; set; }
    }
}
