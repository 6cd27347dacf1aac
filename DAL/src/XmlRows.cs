using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace DAL
{
    /// <summary>
    /// Turns the XML documents the services serialise for a save into a JSON array the
    /// procedures read with JSON_TABLE: one object per element named rowName, holding its leaf
    /// child values and the named leaf values of its ancestors.
    /// </summary>
    internal static class XmlRows
    {
        internal static string ToJson(string xml, string rowName, params string[] ancestorFields)
        {
            var rows = new List<Dictionary<string, string>>();
            if (!string.IsNullOrWhiteSpace(xml))
            {
                foreach (var row in XDocument.Parse(xml).Descendants(rowName))
                {
                    var values = row.Elements().Where(e => !e.HasElements).GroupBy(e => e.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);
                    foreach (var field in ancestorFields)
                    {
                        var value = row.Ancestors().Select(a => a.Element(field)).FirstOrDefault(e => e != null && !e.HasElements);
                        if (value != null)
                            values[field] = value.Value;
                    }
                    rows.Add(values);
                }
            }
            return JsonConvert.SerializeObject(rows);
        }

        /// <summary>
        /// The batch rows of a consumption XML (ConsumptionDetails, each holding its own BatchDetails table as
        /// nested XML), each with its item; the nested tables' own declarations are dropped so that it parses.
        /// </summary>
        internal static string ConsumptionBatchRows(string xml) =>
            ToJson(string.IsNullOrEmpty(xml) ? xml : Regex.Replace(xml, @"<\?xml[^>]*\?>", ""), "BatchDetails", "PurchaseitemID");
    }
}
