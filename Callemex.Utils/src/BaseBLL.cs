/*
 * Keeps a date string and a key, and can store that date in a file as DES-encrypted uppercase hex
 * and load it back. ReadDateTime and WriteDateTime act only when filePath is non-empty, and
 * reading an empty file first seeds a date and writes it out. The ASCII bytes of Key serve as both
 * the DES key and the IV. Key must therefore be exactly eight ASCII characters before either file
 * method runs, or the DES setters throw CryptographicException.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Callemex.Utils
{
    public class BaseBLL
    {
        private string _DateTimeLay;
        //密钥
        private string _Key = string.Empty;
        private string filePath = string.Empty;
        public BaseBLL()
        {

        }
        /// <summary>
        /// 读取
        /// </summary>
        private void ReadDateTime()
        {
            try
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(filePath, System.Text.Encoding.Default);
                    string pToDecrypt = string.Empty;
                    // Lines are joined with no separator, so hex text wrapped over several lines
                    // decodes as one string.
                    while (sr.Peek() != -1)
                    {
                        pToDecrypt += sr.ReadLine();
                    }
                    sr.Close();
                    // An empty file gets a date one month from now in yyyy-MM-dd form, which
                    // WriteDateTime encrypts back into the file.
                    if (string.IsNullOrEmpty(pToDecrypt))
                    {
                        this._DateTimeLay = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
                        WriteDateTime();
                    }
                    _DateTimeLay = MD5Decrypt(pToDecrypt, this._Key); ;
                }
            }
            catch (System.IO.IOException e)
            {
                // Only IO errors are rewrapped here, keeping just the message. A FormatException
                // from malformed hex or a CryptographicException from a wrong key passes out
                // unchanged.
                throw new System.Exception(e.Message.ToString());
            }
            finally
            {
            }
        }
        /// <summary>
        /// 写入
        /// </summary>
        private void WriteDateTime()
        {
            try
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    // FileMode.Create replaces any existing content, so each write leaves exactly
                    // one encrypted value in the file.
                    System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                    string pToDecrypt = MD5Encrypt(this._DateTimeLay, this._Key);
                    sw.Write(pToDecrypt);
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
            }
            catch (System.IO.IOException e)
            {
                throw new System.Exception(e.Message.ToString());
            }
            finally
            {
            }
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="pToEncrypt">加密字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns></returns>
        private string MD5Encrypt(string pToEncrypt, string sKey)
        {
            Encoding encoding = Encoding.Default;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = encoding.GetBytes(pToEncrypt);
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock adds padding to the last block, so the ciphertext is a whole number
            // of eight-byte blocks. For example, a ten-byte yyyy-MM-dd string gives sixteen bytes.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, e.g. 0x0A becomes "0A", so sixteen
                // cipher bytes give a 32-character string.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="pToDecrypt">解密字符串</param>
        /// <param name="sKey">密钥</param>
        /// <returns></returns>
        private string MD5Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // Reverses the hex form two characters at a time, e.g. "0A" at x = 0 yields byte 10.
            // An odd final character is dropped because the length is halved with integer
            // division.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.Default.GetString(ms.ToArray());
        }

        public string DateTimeLay
        {
            get { return _DateTimeLay; }
            set { _DateTimeLay = value; }
        }
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
    }
}
