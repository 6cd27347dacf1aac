using System;
using System.Reflection;

namespace CommonUtilities
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// Reads a value of the assembly's attribute of type T; empty when the assembly has no such attribute.
        /// </summary>
        public static string GetAssemblyAttribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
        {
            T attribute = assembly.GetCustomAttribute<T>();
            return attribute == null ? string.Empty : value(attribute);
        }
    }
}
