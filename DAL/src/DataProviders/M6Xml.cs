using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DAL
{
    /// <summary>
    /// Lists travel to the procedures as XML (MariaDB has no table-valued parameters):
    /// &lt;rows&gt;&lt;row&gt;&lt;Property&gt;value&lt;/Property&gt;...&lt;/row&gt;...&lt;/rows&gt;, read there with ExtractValue.
    /// </summary>
    internal static class M6Xml
    {
        public static string Rows<T>(IEnumerable<T> items) =>
            new XElement("rows", (items ?? Enumerable.Empty<T>()).Select(i => new XElement("row",
                typeof(T).GetProperties().Select(p => new XElement(p.Name, p.GetValue(i)))))).ToString(SaveOptions.DisableFormatting);

        public static string Rows(IEnumerable<string> items) =>
            new XElement("rows", (items ?? Enumerable.Empty<string>()).Select(i => new XElement("row", new XElement("Item", i)))).ToString(SaveOptions.DisableFormatting);
    }
}
