/*
 * SQL command text with an optional CommandType; null leaves the type unset.
 */
using System.Data;

namespace synoNor.Common.Models.Request
{
    public class SQLQueryDefinition
    {
        public string CommandText { get; set; }
        public CommandType? CommandType { get; set; }
    }
}
