namespace DAL.Models
{
    public partial class InsertInhouseProcess
    {
    }
}
