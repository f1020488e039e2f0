/*
 * Provides a hash of XML-wrapped input, a digit code derived from printable characters, and DES
 * encryption rendered as hexadecimal. The DES helpers use one string as both key and
 * initialisation vector. They convert text with Encoding.Default, so decryption round-trips only
 * where the default code page matches. BinaryCryptCode builds its result through DecToBin and
 * BinToDec, which exchange bit strings written most significant bit first.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Web.Security;
using System.IO;
using System.Security.Cryptography;

namespace Callemex.Utils
{
    public class EncryptLib
    {
        public static string Encode(string dataXML)
        {
            string sResult = string.Empty;

            try
            {
                // dataXML needs a root element with encryptContent and encryptType children, for
                // example
                // <r><encryptContent>abc</encryptContent><encryptType>MD5</encryptType></r>; a
                // missing child fails on .Value and is rethrown with the prefixed message.
                XElement rootNode = XElement.Parse(dataXML);
                string _encriptSource = rootNode.Element("encryptContent").Value;
                string _encriptType = rootNode.Element("encryptType").Value;

                // HashPasswordForStoringInConfigFile accepts "MD5" or "SHA1" and returns uppercase
                // hex, which is lowercased here.
                sResult = FormsAuthentication.HashPasswordForStoringInConfigFile(_encriptSource, _encriptType).ToLower();

            }
            catch (Exception e)
            {
                throw new Exception("Error in Hash Encode" + e.Message);
            }

            return sResult;
        }

        public static string BinaryCryptCode(string sourceStr)
        {
            string sResult = string.Empty;

            string sCrypStr = string.Empty;
            foreach (char iChar in sourceStr)
            {
                int iCharCode = Convert.ToInt32(iChar);
                // Characters outside printable ASCII 32 to 126 are skipped and contribute no bits.
                if (iCharCode >= 32 && iCharCode <= 126)
                {
                    // Keeps four bits from the middle of the binary string; for example 'B' (66)
                    // gives 01000010 and contributes 0001, while 'A' (65) contributes 0000.
                    sCrypStr += DecToBin(iCharCode).Substring(3, 4);
                }
            }

            if (sCrypStr.Length > 0)
            {
                string sTCode = string.Empty;

                // Integer division drops trailing bits that do not fill a byte, so input with
                // fewer than two kept characters gives an empty result.
                int iTL = sCrypStr.Length / 8;

                for (int i = 0; i < iTL; i++)
                {
                    sTCode = BinToDec(sCrypStr.Substring(i * 8, 8)).ToString();
                    // Each byte value is multiplied and its decimal digits appended; "AB" gives
                    // bits 00000001, value 1, and so "5279".
                    sTCode = Convert.ToString(Convert.ToInt32(sTCode) * 5279);
                    sResult += sTCode;
                }

                // Keeps only the last eight digits; shorter results are returned whole.
                if (sResult.Length > 8)
                    sResult = sResult.Substring(sResult.Length - 8, 8);
            }

            return sResult;
        }

        private static int getAddNumber(string str)
        {
            // Sums digits repeatedly until one digit remains, for example "987" gives 24 and then
            // 6; any non-digit character makes Convert throw.
            int sum = 0;
            if (str.Length > 1)
            {
                foreach (char ch in str.ToCharArray())
                {
                    sum += Convert.ToInt32(ch.ToString());
                }
                sum = getAddNumber(sum.ToString());
            }
            else
            {
                sum = Convert.ToInt32(str);
            }
            return sum;
        }

        private static string DecToBin(int num)
        {
            string strBin = "";
            int d = num;
            int temp = 0;
            // Builds the bits by repeated halving, prepending each remainder so the string reads
            // most significant bit first; for example 66 becomes 1000010 before padding.
            while (d > 1)
            {
                temp = d % 2;
                d = Convert.ToInt32(Math.Floor((decimal)(d / 2)));
                strBin = Convert.ToString(temp) + strBin;
            }
            if (d == 0 || d == 1)
            {
                strBin = Convert.ToString(d) + strBin;
            }
            if (strBin.Length < 8)
            {
                for (int i = 1; i <= 8 - strBin.Length; i++)
                {
                    strBin = "0" + strBin;
                }
            }
            return strBin;
        }

        private static int BinToDec(string binstrs)
        {
            int p = 0;
            // Reversing puts the least significant bit at index 0, so position i carries weight
            // 2^i; for example 00000101 gives 5.
            string sTemp = ReverseByArray(binstrs);//字符串颠倒
            int tempi = 0;
            for (int i = 0; i < sTemp.Length; i++)
            {
                tempi = Convert.ToInt32(sTemp[i].ToString());
                p += tempi * Convert.ToInt32(Math.Pow(2, i));
            }
            return p;
        }

        private static string ReverseByArray(string original)
        {
            char[] reverse = original.ToCharArray();
            Array.Reverse(reverse);
            return new string(reverse);
        }

        private static string _Key = "<%*CHANGE_ME_KEY*%>";
        /// <summary>
        /// Same DES scheme as the public overload, but keyed with _Key.
        /// </summary>
        private static string MD5Encrypt(string pToEncrypt)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            des.Key = ASCIIEncoding.ASCII.GetBytes(_Key);
            des.IV = ASCIIEncoding.ASCII.GetBytes(_Key);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(),
            CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits; with the default PKCS7 padding, a
                // 5-byte input fills one 8-byte block and yields 16 characters.
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();

            return ret.ToString();
        }

        private static string MD5Decrypt(string pToDecrypt)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            // Two hex characters make one byte; an odd trailing character is ignored, and a
            // non-hex pair makes Convert throw.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            des.Key = ASCIIEncoding.ASCII.GetBytes(_Key);
            des.IV = ASCIIEncoding.ASCII.GetBytes(_Key);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            // FlushFinalBlock removes the padding and throws CryptographicException when it is
            // invalid, as can happen with a different key or altered data.
            return Encoding.Default.GetString(ms.ToArray());
        }

        /// <summary>
        /// Exposed read-only through KeyMD5.
        /// </summary>
        private static string _PublicKey = "CHANGEME";

        /// <summary>
        /// 公共加密密钥 
        /// </summary>
        public static string KeyMD5
        {
            get { return _PublicKey; }
        }

        /// <summary>
        /// 使用MD5对字符串进行加密 
        /// </summary>
        /// <param name="pToEncrypt">源字符串</param>
        /// <param name="strKey">加密密钥</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5Encrypt(String pToEncrypt, string strKey)
        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);

            // DES takes exactly 8 key bytes, so strKey must be 8 ASCII characters; other lengths
            // make the Key setter throw, and ASCII encoding turns non-ASCII characters into '?'.
            des.Key = ASCIIEncoding.ASCII.GetBytes(strKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(strKey);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();

            return ret.ToString();
        }

        /// <summary>
        /// 使用MD5进行解密
        /// </summary>
        /// <param name="pToDecrypt">源字符串</param>
        /// <param name="strKey">解密的密钥</param>
        /// <returns>解密后的字符串</returns>
        public static string MD5Decrypt(String pToDecrypt, string strKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            // Key and IV must match what MD5Encrypt used with the same strKey for the original
            // text to come back.
            des.Key = ASCIIEncoding.ASCII.GetBytes(strKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(strKey);
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.Default.GetString(ms.ToArray());
        }

    }
}
