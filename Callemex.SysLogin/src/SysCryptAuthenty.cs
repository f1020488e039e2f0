/*
 * Decides whether the system is licensed, from a hardware dongle or else a license file.
 * CryptValidate reads the dongle through CryptLockLiving and decodes each entry carrying the
 * expected mark, looking for the formal key, which gives result "1". If the dongle read fails, it
 * decodes Config\License.dat under the system root the same way, and a matching key gives "2"
 * (trial). Mismatches and a missing file give "-990". ReadXMLInfo pulls the key element out of the
 * decoded XML.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Callemex.CommonCrypt;
using Callemex.Message;
using Callemex.Utils;
namespace Callemex.SysLogin
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// 授权业务逻辑层
    /// </summary>
    public class SysCryptAuthenty
    {
        #region 配置项检测
        /// <summary>
        /// 配置项检测
        /// </summary>
        /// <returns>执行结果</returns>
        public MsResult CryptValidate()
        {
            MsResult msResult = new MsResult();
            try
            {
                CryptLockLiving crypt = new CryptLockLiving();
                Hashtable retSNTable = new Hashtable();
                Hashtable retTableData = new Hashtable();
                Hashtable retTableDecode = new Hashtable();
                string sCryptMark = "534D5358";// SMSX-机密项
                int InVlaueCount = 0;
                // A return of 0 means the dongle was read. InVlaueCount gives how many entries the
                // tables hold, keyed 0 to InVlaueCount - 1.
                int res_InitRead = crypt.ReaderLock(ref retSNTable, ref retTableData, ref InVlaueCount);
                string s = res_InitRead.ToString();
                if (s == "0")//表明获取到加密狗信息！
                {
                    for (int i = 0; i < InVlaueCount; i++)
                    {
                        if (retTableData[i].ToString().Equals(sCryptMark))
                        {
                            // NUL padding is stripped, then the text is Base64-decoded,
                            // DES-decrypted with EncryptObj.KeyDES and Base64-decoded again to get
                            // the license XML.
                            string enStr = retSNTable[i].ToString().Replace("\0", "");
                            string decodeStr = EncryptObj.DESDecrypt(EncryptObj.Base64Decode(enStr), EncryptObj.KeyDES);
                            retTableDecode.Add(i, EncryptObj.Base64Decode(decodeStr));
                            string SecretKey = ReadXMLInfo(retTableDecode[i].ToString(), "key");
                            if (SecretKey.Equals("DONGLE-LICENSE-KEY-PLACEHOLDER"))//正式版加密串
                            {
                                //说明加密狗是本系统的正式版授权
                                msResult.resultNum = "1";
                                msResult.resultBool = true;
                                msResult.resultMsg = "<errorMsg>读到加密狗且密串与设定的相同，说明是正式版了！</errorMsg>";
                                msResult.baseMeno1 = retTableDecode[i].ToString();
                                // The first entry with the formal key wins.
                                break;
                            }
                           
                        }
                    }
                    // If entries exist but none carries the formal key, the result is -990. A
                    // successful read with zero entries sets no result number at all.
                    if (InVlaueCount > 0 && msResult.resultBool != true)
                    {
                        msResult.resultNum = "-990";
                        msResult.resultMsg = "<errorMsg>加密狗与本系统不匹配！</errorMsg>";
                    }
                }
                else
                {
                    //读取license.dat文件
                    string sPath = Common.SysRootPath();
                    string sFilePath = sPath + "Config\\License.dat";//发布路劲
                    if (File.Exists(sFilePath))
                    {
                        StreamReader objReader = new StreamReader(sFilePath, System.Text.Encoding.Default);
                        string strLicense = string.Empty;
                        while (objReader.Peek() != -1)
                        {
                            // Lines are joined with no separator, so Base64 text wrapped across
                            // lines is rejoined.
                            strLicense = strLicense + objReader.ReadLine();
                        }
                        objReader.Close();
                        // An empty file sets no result number.
                        if (!string.IsNullOrEmpty(strLicense))
                        {
                            //解密
                            string strLicenseDecode = EncryptObj.Base64Decode(EncryptObj.DESDecrypt(EncryptObj.Base64Decode(strLicense), EncryptObj.KeyDES));
                            string SecretKey = ReadXMLInfo(strLicenseDecode, "key");
                            // A match marks a trial license: resultBool true, number "2", and the
                            // decoded XML kept in baseMeno1.
                            if (SecretKey.Equals("FILE-LICENSE-KEY-PLACEHOLDER"))
                            {
                                msResult.resultBool = true;
                                msResult.baseMeno1 = strLicenseDecode;
                                msResult.resultNum = "2";
                                msResult.resultMsg = "<errorMsg>此系统为试用版，只能增加100条资产，10条物品，请联系供应商购买正式版！</errorMsg>";
                            }
                            else
                            {
                                msResult.resultNum = "-990";
                                msResult.resultMsg = "<errorMsg>密钥文件与本系统不匹配！</errorMsg>";
                            }
                        }
                    }
                    else
                    {
                        msResult.resultNum = "-990";
                        msResult.resultMsg = "<errorMsg>密钥文件不存在！</errorMsg>";
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message is set here, so the number stays as it was, which SysAuthenty
                // treats as a failure unless it is "1" or "2".
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        #endregion
        #region 读取XML文件信息--private
        /// <summary>
        /// 解析XML
        /// </summary>
        /// <param name="strXML">需要解析的文本</param>
        /// <param name="nodeName">节点名</param>
        /// <returns></returns>
        private string ReadXMLInfo(string strXML, string nodeName)
        {
            string sResult = string.Empty;
            try
            {
                XElement xModels = XElement.Parse(strXML);
                // A parse error or missing node returns the exception message instead of throwing,
                // which simply fails the key comparison.
                sResult = xModels.Element(nodeName).Value;
            }
            catch (Exception ex)
            {
                sResult = ex.Message;
            }
            return sResult;
        }
        #endregion
    }
}
