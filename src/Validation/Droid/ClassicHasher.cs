using System.Security.Cryptography;
using System.Text;

namespace Validation.Droid
{
    /// <summary>
    /// Hashes a password the way the booking server stores it: MD5 of the UTF-8 text, written as
    /// lowercase hex.
    /// </summary>
    public static class ClassicHasher
    {
        public static string HashString(string Text)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Text));
                var hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
