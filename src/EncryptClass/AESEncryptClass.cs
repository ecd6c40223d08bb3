/*
 * Encrypts and decrypts strings with AES in CBC mode and PKCS7 padding. Encrypt draws a fresh
 * random IV, prepends it to the ciphertext and Base64-encodes the result. Decrypt reads the IV
 * back from the front of the decoded bytes before decrypting the rest. Both take the key as UTF-8
 * text, so the same key string must be used on each side.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace EncryptClass
{
    public class AESEncryptClass {

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt, string key)
        {
            // The key's UTF-8 bytes must be 16, 24 or 32 long, or setting Key throws.
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            // A new IV on each call makes two encryptions of the same text differ.
            rDel.GenerateIV();

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            //随机IV放在密文前面
            byte[] ivAndResult = new byte[rDel.IV.Length + resultArray.Length];
            rDel.IV.CopyTo(ivAndResult, 0);
            resultArray.CopyTo(ivAndResult, rDel.IV.Length);
            return Convert.ToBase64String(ivAndResult, 0, ivAndResult.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string toDecrypt, string key)
        {
            // An empty input returns an empty string instead of failing in Base64 decoding or
            // decryption.
            if (toDecrypt.Length == 0)
            {
                return string.Empty;
            }
            byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
            byte[] toDecryptArray = Convert.FromBase64String(toDecrypt);


            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;
            // BlockSize is 128 bits here, so the first 16 decoded bytes are the IV and the
            // remaining bytes are ciphertext.
            byte[] iv = new byte[rDel.BlockSize / 8];
            Array.Copy(toDecryptArray, iv, iv.Length);
            rDel.IV = iv;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, iv.Length, toDecryptArray.Length - iv.Length);

            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
