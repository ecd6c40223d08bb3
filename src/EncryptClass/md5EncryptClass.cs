/*
 * Hashes a string with MD5 and returns the 16-byte digest as 32 uppercase hex characters;
 * Md5HashTo16 returns the middle 16 characters of that string.
 */
using System.Security.Cryptography;
using System.Text;

namespace EncryptClass
{
    public class md5EncryptClass
    {
        public static string Md5Hash(string input)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Encoding.Default makes the bytes of non-ASCII input depend on the platform's default
            // encoding.
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString().ToUpper();
        }
        /// <summary>
        /// 返回32位md5编码的16位md5
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Md5HashTo16(string input)
        {
            // Takes characters 8 to 23 of the 32-character hash.
            return Md5Hash(input).Substring(8, 16);
        }
    }
}
