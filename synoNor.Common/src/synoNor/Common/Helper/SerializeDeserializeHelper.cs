using System.IO;
using System.Xml.Serialization;

namespace synoNor.Common
{
    /// <summary>
    /// Reads and writes objects as XML, from a file or a string.
    /// </summary>
    public static class SerializeDeserializeHelper
    {
        /// <summary>
        /// Returns default(T) when the file or string holds no XML of T.
        /// </summary>
        public static T XmlDeserializeToObject<T>(string input, XmlInputType inputType)
        {
            var serializer = new XmlSerializer(typeof(T));
            try
            {
                using (TextReader reader = inputType == XmlInputType.XmlFile ? (TextReader)new StreamReader(input) : new StringReader(input))
                    return (T)serializer.Deserialize(reader);
            }
            catch (System.InvalidOperationException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Writes obj to filePath; prefix and ns name the one XML namespace declared on the root
        /// (none when both are empty). Returns false when the file can't be written.
        /// </summary>
        public static bool XmlSerialize<T>(T obj, string filePath, string prefix = "", string ns = "")
        {
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(prefix ?? "", ns ?? "");
            try
            {
                using (var writer = new StreamWriter(filePath))
                    new XmlSerializer(typeof(T)).Serialize(writer, obj, namespaces);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
