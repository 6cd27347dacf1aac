using System;
using System.Reflection;

namespace CommonUtilities
{
    public static class AssemblyHelper
    {
        /// <summary>
        /// The selected value of the assembly's attribute T, or an empty string when the assembly has none.
        /// </summary>
        public static string GetAssemblyAttribute<T>(Assembly assembly, Func<T, string> value) where T : Attribute
        {
            T attribute = assembly.GetCustomAttribute<T>();
            return attribute == null ? string.Empty : value(attribute) ?? string.Empty;
        }
    }
}
