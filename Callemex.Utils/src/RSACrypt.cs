/*
 * Encrypts text with RSA and reports the outcome as a two-item list, the status code followed by
 * the ciphertext or a message, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Callemex.Utils
{
    /// <summary>
    /// RSA加密：返回[状态码, 密文或错误信息]，状态码"0"为成功
    /// </summary>
    public class RSACrypt
    {
        public static List<string> RSAEncrypt(string content)
        {
            List<string> result = new List<string>();
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                {
                    result.Add("0");
                    // Each call uses a fresh 1024-bit key pair with PKCS#1 v1.5 padding. Input
                    // longer than one block can hold throws and is reported through the catch.
                    result.Add(Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(content ?? ""), false)));
                }
            }
            catch (Exception ex)
            {
                // Clearing drops a "0" that was added before Encrypt failed, so the list always
                // holds exactly two items.
                result.Clear();
                result.Add("-1");
                result.Add("加密失败:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 不加密时使用的标记串
        /// </summary>
        public static string NoCryptString()
        {
            return "NOCRYPT";
        }
    }
}
