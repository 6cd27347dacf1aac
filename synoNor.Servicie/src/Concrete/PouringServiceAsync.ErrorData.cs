/*
 * Appends one error message as a row to the request context's error table, creating the table and
 * its MESSAGE column on first use.
 */
using synoNor.Servicie.Interface;

namespace synoNor.Servicie.Concrete
{
    public partial class PouringServiceAsync: ServiceBase , IPouringServiceAsync
    {
        public System.Data.DataTable AddErrorData(DAL.Models.Request.PouringRequestContext obj, string Message)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            if (obj.DTERROR == null)
            {
                obj.DTERROR = new System.Data.DataTable();
                obj.DTERROR.TableName = "ERROR";
            }
            // A table supplied by the caller may lack this column, which the assignment below
            // needs.
            if (!obj.DTERROR.Columns.Contains("MESSAGE"))
                obj.DTERROR.Columns.Add("MESSAGE");
            var dr = obj.DTERROR.NewRow();
            dr["MESSAGE"] = Message;
            obj.DTERROR.Rows.Add(dr);

            // The context keeps this same table, so repeated calls accumulate rows.
            return obj.DTERROR;
        }
    }
}
