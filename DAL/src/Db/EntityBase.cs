using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// Base of the entities the generic repositories store: one table each, named by [Table] or
    /// by the class, keyed by the property marked [Key].
    /// </summary>
    public abstract class EntityBase
    {
        internal static string TableName(Type type)
        {
            return type.GetCustomAttribute<TableAttribute>()?.Name ?? type.Name;
        }

        internal static PropertyInfo KeyProperty(Type type)
        {
            return type.GetProperties().First(p => p.GetCustomAttribute<KeyAttribute>() != null);
        }
    }
}
