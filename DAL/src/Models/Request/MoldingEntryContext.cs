namespace DAL.Models.Request
{
    public partial class MoldingEntryContext
    {
    }
}
