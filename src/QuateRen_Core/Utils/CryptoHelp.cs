/*
 * Hashes text as UTF-8 with SHA-256 and returns the 32-byte digest as 64 lowercase hex characters,
 * two for each byte from the "x2" format.
 */
using System.Security.Cryptography;
using System.Text;

namespace QuateRen_Core.Utils
{
    public static class CryptoHelp
    {
        public static string convertTextToSHA256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder builder = new StringBuilder();
                // A null text throws from GetBytes.
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
