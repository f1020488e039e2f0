/*
 * Static helpers for turning text into other forms: hashing a value described in an XML fragment,
 * a digit-string digest built from bits of printable characters, DES encryption to and from
 * uppercase hex, and UTF-8 Base64 conversion. BinaryCryptCode is the only caller of the private
 * DecToBin, BinToDec and ReverseByArray helpers, and no method keeps state. Encode and the Base64
 * methods rethrow any failure as a plain Exception carrying the original message, while the DES
 * and binary methods let exceptions through.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.IO;
using System.Web.Security;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 加密工具类
    /// </summary>
    public class EncryptObj
    {
        /// <summary>
        /// HashEncode加密
        /// </summary>
        /// <param name="dataXML">HashEncode加密数据</param>
        public static string Encode(string dataXML)
        {
            string returnStr = string.Empty;
            try
            {
                // Expects a root with child elements encryptContent and encryptType; a missing
                // child makes .Value throw NullReferenceException, which the catch turns into the
                // wrapped Exception.
                XElement XEleCom = XElement.Parse(dataXML);
                string encryptContent = XEleCom.Element("encryptContent").Value;
                string encryptType = XEleCom.Element("encryptType").Value;
                // encryptType names the hash, for example "MD5" or "SHA1"; the call returns
                // uppercase hex, so ToLower gives a lowercase digest.
                returnStr = FormsAuthentication.HashPasswordForStoringInConfigFile(encryptContent, encryptType).ToLower();
            }
            catch (Exception ex)
            { 
                throw new Exception("Error in Hash Encode" + ex.Message);  
            }
            return returnStr;
        }

        /// <summary>
        /// 二进制加密
        /// </summary>
        /// <param name="sourceStr">需要加密的字符串</param>
        public static string BinaryCryptCode(string sourceStr)
        {
            string returnStr = string.Empty;
            string strBins = string.Empty;
            char c;
            int TmpNum;
            string Num;
            int n;
            // Characters outside 32..126 are skipped and add no bits, so they never affect the
            // result.
            for (int i = 0; i < sourceStr.Length; i++)
            {
                c = sourceStr[i];
                TmpNum = Convert.ToInt32(c);    //相应ASCII码的十进制值   
                if (TmpNum >= 32 && TmpNum <= 126)
                {
                    // Takes four characters starting at index 3 of DecToBin's string; e.g. 'Z'
                    // (90) becomes "01011010", giving "1101", and 'A' (65) becomes "01000001",
                    // giving "0000".
                    strBins += DecToBin(TmpNum).Substring(3, 4);
                }
            }
            if (strBins.Length > 0)
            {
                Num = string.Empty;
                // Every two kept characters make one 8-bit group; an odd trailing group of four
                // bits is dropped, so fewer than two printable characters yield an empty string.
                n = strBins.Length / 8;
                for (int k = 0; k < n; k++)
                {
                    Num = BinToDec(strBins.Substring(k * 8, 8)).ToString();
                    // Each group value (0..255) is multiplied by 5279 and appended in decimal; for
                    // "ZA" the bits "11010000" give 208, and 208 × 5279 = 1098032.
                    Num = Convert.ToString(Convert.ToInt32(Num) * 5279);
                    returnStr += Num;
                }
                // Only the last eight digits are kept once the concatenation is longer than eight;
                // "1098032" has seven and is returned whole.
                if (returnStr.Length > 8)
                    returnStr = returnStr.Substring(returnStr.Length - 8, 8);
            }
            return returnStr;
        }

        #region 十进制数 num 转二进制
        /// <summary>
        /// 十进制数 num 转二进制
        /// </summary>
        /// <param name="num">十进制</param>
        private static string DecToBin(int num)
        {
            string Tmstr = "";
            int m = num;
            int v = 0;
            // Builds the digits by repeated halving, prepending each remainder; the loop stops at
            // m = 1 and never runs for 0 or 1.
            while (m > 1)
            {
                v = m % 2;
                decimal Nbm = (decimal)(m / 2);
                m = Convert.ToInt32(Math.Floor(Nbm));
                Tmstr = Convert.ToString(v) + Tmstr;
            }
            if (m == 0 || m == 1)
            {
                Tmstr = Convert.ToString(m) + Tmstr;
            }
            // The padding loop re-reads Tmstr.Length on every pass: 65 ("1000001") gains one zero
            // to "01000001", while 53 ("110101") also gains one, to "0110101".
            if (Tmstr.Length < 8)
            {
                for (int i = 1; i <= (8 - Tmstr.Length); i++)
                {
                    Tmstr = "0" + Tmstr;
                }
            }
            return Tmstr;
        }
        #endregion

        #region 二进制转换十进制
        /// <summary>
        /// 二进制转换十进制
        /// </summary>
        /// <param name="binstrs">二进制</param>
        private static int BinToDec(string binstrs)
        {
            int sum = 0;
            // Reversing puts the least significant digit at index 0 so it gets weight 2^0;
            // BinaryCryptCode only ever supplies '0' and '1' characters.
            string rBinstrs = ReverseByArray(binstrs);
            int rBinstr = 0;
            for (int i = 0; i < rBinstrs.Length; i++)
            {
                rBinstr = Convert.ToInt32(rBinstrs[i].ToString());
                sum += rBinstr * Convert.ToInt32(Math.Pow(2, i));
            }
            return sum;
        }
        #endregion

        #region 字符串转换
        /// <summary>
        /// 字符串转换
        /// </summary>
        /// <param name="original">初始字符串</param>
        private static string ReverseByArray(string original)
        {
            char[] sd = original.ToCharArray();
            Array.Reverse(sd);
            return new String(sd);
        }
        #endregion

        #region KeyDES

        private static string _PublicKey = "CHANGEME";  //公钥

        /// <summary>
        /// KeyDES
        /// </summary>
        public static string KeyDES
        {
            get { return _PublicKey; }
        }
        #endregion

        #region DES加密公开算法
        /// <summary>
        /// DES加密公开算法
        /// </summary>
        /// <param name="pToEncrypt">待处理的字符串</param>
        /// <param name="strKey">密钥</param>
        public static string DESEncrypt(string pToEncrypt, string strKey)
        {
            //实例实现DES加密的加密服务提供程序
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //将加密密文的字符转化为字节
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt); //转换为字符
            // DES needs an 8-byte key and an 8-byte IV, so strKey must encode to exactly 8 ASCII
            // bytes or these setters throw; the same bytes serve as key and IV, and DESDecrypt
            // must be given the same strKey.
            DES.Key = Encoding.ASCII.GetBytes(strKey);
            DES.IV = Encoding.ASCII.GetBytes(strKey);
            //创建指定流 写入流的链接接入
            MemoryStream ms = new MemoryStream();
            //建一个cs来链接，ms和DES的算法加密对象
            CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(), CryptoStreamMode.Write);
            //输入ms所有字节
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Flushing writes the final padded block (PKCS7 by default), so the ciphertext is a
            // multiple of 8 bytes; even an empty string gives one block, 16 hex characters.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }
        #endregion

        #region DES解密公开算法
        /// <summary>
        /// DES解密公开算法
        /// </summary>
        /// <param name="pToDecrypt">待处理的字符串</param>
        /// <param name="strKey">密钥</param>
        public static string DESDecrypt(string pToDecrypt, string strKey)
        {
            //实例实现DES加密的加密服务提供程序
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //创建指定流 写入流的链接接入
            MemoryStream ms = new MemoryStream();
            // Reads the hex pairs back into bytes; an odd final character is ignored and a non-hex
            // pair throws FormatException.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (System.Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            DES.Key = Encoding.ASCII.GetBytes(strKey);
            DES.IV = Encoding.ASCII.GetBytes(strKey);
            //建一个cs来链接，ms和DES的算法加密对象
            CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);
            //输入ms所有字节
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Throws CryptographicException when the padding does not check out, for instance
            // after a wrong key or truncated input.
            cs.FlushFinalBlock();

            // Encoding.Default is used both here and in DESEncrypt, so round trips hold only where
            // both run with the same default encoding.
            return Encoding.Default.GetString(ms.ToArray());
        }
        #endregion

        #region base64位加密
        /// <summary>
        /// base64位加密
        /// </summary>
        /// <param name="data">基础存储字符串</param>
        public static string Base64Encode(string data)
        {
            try
            {
                byte[] bytes = new byte[data.Length];
                bytes = Encoding.UTF8.GetBytes(data);
                string strEncode = Convert.ToBase64String(bytes);
                return strEncode;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64 Encode" + ex.Message);
            }
        }
        #endregion

        #region base64位解密
        /// <summary>
        /// base64位解密
        /// </summary>
        /// <param name="data">基础存储字符串</param>
        public static string Base64Decode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encodingTool = new System.Text.UTF8Encoding();
                Decoder decodingTool = encodingTool.GetDecoder();
                byte[] todecodeByte = Convert.FromBase64String(data);
                // Counts the decoded characters first so the array is sized exactly before
                // GetChars fills it; invalid Base64 throws FormatException from FromBase64String,
                // which is rethrown wrapped.
                int charCount = decodingTool.GetCharCount(todecodeByte, 0, todecodeByte.Length);
                char[] decodedChar = new char[charCount];
                decodingTool.GetChars(todecodeByte, 0, todecodeByte.Length, decodedChar, 0);
                string result = new String(decodedChar);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64 Decode" + ex.Message);
            }
        }
        #endregion
    }
}
