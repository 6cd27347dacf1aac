using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace synoNor.API.RSA
{
    /// <summary>
    /// Decrypts what a client encrypted with the server's RSA public key (base64, PKCS#1 v1.5 padding).
    /// The key pair is kept in App_Data/RsaKey.xml under the application folder and made there on first use.
    /// </summary>
    public class RsaHelper
    {
        private static readonly string KeyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "RsaKey.xml");
        private static readonly object KeyLock = new object();

        public string Decrypt(string value)
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                rsa.PersistKeyInCsp = false;
                rsa.FromXmlString(GetKeyXml(rsa));
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(value), false));
            }
        }

        private static string GetKeyXml(RSACryptoServiceProvider newKey)
        {
            lock (KeyLock)
            {
                if (!File.Exists(KeyPath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(KeyPath));
                    File.WriteAllText(KeyPath, newKey.ToXmlString(true));
                }
                return File.ReadAllText(KeyPath);
            }
        }
    }
}
