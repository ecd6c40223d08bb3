/*
 * Encrypts and decrypts strings with DES using the library's default CBC mode and PKCS7 padding.
 * Encrypt turns UTF-8 text into uppercase hexadecimal ciphertext, and Decrypt parses that hex back
 * and decodes it as UTF-8. Key and IV are both derived from sKey the same way: the first 8
 * characters of its uppercase MD5 hex from md5EncryptClass.
 */
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System;

namespace EncryptClass
{
    public class DESCEncryptClass : md5EncryptClass
    {
        public static string Encrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(Text);
            // Eight hex characters encode to 8 ASCII bytes, the DES key length.
            des.Key = Encoding.ASCII.GetBytes(md5EncryptClass.Md5Hash(sKey).Substring(0, 8));
            des.IV = Encoding.ASCII.GetBytes(md5EncryptClass.Md5Hash(sKey).Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, e.g. 10 becomes 0A.
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        public static string Decrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            // Reads two characters per byte, so a trailing odd character is ignored and non-hex
            // text throws FormatException.
            int len = Text.Length / 2;
            byte[] inputByteArray = new byte[len];
            for (int x = 0; x < len; x++)
            {
                inputByteArray[x] = (byte)Convert.ToInt32(Text.Substring(x * 2, 2), 16);
            }
            des.Key = Encoding.ASCII.GetBytes(md5EncryptClass.Md5Hash(sKey).Substring(0, 8));
            des.IV = Encoding.ASCII.GetBytes(md5EncryptClass.Md5Hash(sKey).Substring(0, 8));

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
