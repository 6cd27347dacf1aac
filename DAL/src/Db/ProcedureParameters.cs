using Dapper;

namespace synoNor.Db
{
    /// <summary>
    /// Named parameters of a stored procedure, added as Add("@Name", value).
    /// </summary>
    public class ProcedureParameters : DynamicParameters
    {
    }
}
