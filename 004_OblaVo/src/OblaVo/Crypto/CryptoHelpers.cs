using System.Security.Cryptography;
using System.Text;

namespace PrineRo.Crypto
{
    public static class CryptoHelpers
    {
        // SHA-256 of the UTF-8 PIN, as lower-case hex.
        public static string GeneratePasswordHash(string password)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
