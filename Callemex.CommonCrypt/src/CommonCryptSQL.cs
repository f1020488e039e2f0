/*
 * Stores the portal's encryption setting. SaveCrypt runs an RSA encryption step through RSACrypt,
 * then records the chosen cryptType and contentType values as flagged defaults in BAS_A1. In
 * BAS_A1, BAS_A1_20 holds the dictionary type, BAS_A1_30 the value, and BAS_A1_50 = '1' marks the
 * active value. For cryptValue "904002", the CryptLockBLL lock must first open with result "0" or
 * "8", and the content is written to it after encryption. GetDefaultValueByType and
 * VerificationCryptType read the flags back, and every list result is a pair of status code then
 * message text.
 */
using System;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Utils;
using System.Data;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 企业门户-加密体系
    /// </summary>
    public class CommonCryptSQL : ICommonCrypt
    {
		/// <summary>
		/// 加密体系操作
		/// </summary>
		/// <param name="msCommonCrypt">消息类</param>
        public List<string> SaveCrypt(MsCommonCrypt msCommonCrypt)
        {
            // Results use the pair [code, message]: "-999" marks a null argument, "-1" a lock or
            // exception failure, and "0" success.
            var returnInfo = new List<string>();
            if (null == msCommonCrypt)
            {
                returnInfo.Add("-999");
                returnInfo.Add("操作失败:缺少必要参数!");
                return returnInfo;
            }

            try
            {
                var lockBll = new CryptLockBLL();
                if (msCommonCrypt.cryptValue == "904002")
                {
                    // OpenLock's result is compared as text. Only "0" and "8" let encryption go
                    // ahead; any other code is turned into a message by GetMessageByNum.
                    string lockresult = lockBll.OpenLock().ToString();
                    if (lockresult == "0" || lockresult == "8")
                    {
                        returnInfo = RSACrypt.RSAEncrypt(msCommonCrypt.content);
                        // The encryption result is passed back unchanged unless its first item is
                        // "0".
                        if (returnInfo != null && returnInfo.Count > 0 && returnInfo[0] == "0")
                        {
                            // The lock is written only after encryption succeeded.
                            lockBll.WriteLock(msCommonCrypt.content);
                        
                            // In this branch the contentType flag is set to "0", while the
                            // "904001" branch uses the caller's contentValue.
                            returnInfo = UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                            returnInfo = UpdateDefaultValue(msCommonCrypt.contentType, "0");
                            // Each UpdateDefaultValue pair replaces the previous one and is then
                            // overwritten, so the caller sees "0" whenever encryption succeeded,
                            // whatever rows the updates touched.
                            returnInfo[0] = "0";
                            returnInfo[1] = "加密成功！";
                        }
                        else
                        {
                            return returnInfo;
                        }
                    }
                    else
                    {
                        returnInfo.Add("-1");
                        returnInfo.Add(lockBll.GetMessageByNum(lockresult));
                    }
                }
                else if (msCommonCrypt.cryptValue == "904001")
                {
                    returnInfo = RSACrypt.RSAEncrypt(msCommonCrypt.content);
                    if (returnInfo != null && returnInfo.Count > 0 && returnInfo[0] == "0")
                    {
                        returnInfo = UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                        returnInfo = UpdateDefaultValue(msCommonCrypt.contentType, msCommonCrypt.contentValue);
                        returnInfo[0] = "0";
                        returnInfo[1] = "加密成功！";
                    }
                    else
                    {
                        return returnInfo;
                    }
                }
                else
                {
                    // Any other cryptValue encrypts the text from NoCryptString. Here success is
                    // judged only by a non-empty result, not by its first code.
                    returnInfo = RSACrypt.RSAEncrypt(RSACrypt.NoCryptString());
                    if (returnInfo != null && returnInfo.Count > 0)
                    {
                        returnInfo = UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                        returnInfo = UpdateDefaultValue(msCommonCrypt.contentType, "0");
                        returnInfo[0] = "0";
                        returnInfo[1] = "设置不加密成功！";
                    }
                    else
                    {
                        return returnInfo;
                    }
                }

            }
            catch
            {
                // A fresh list replaces any partial result, so the caller gets exactly one code
                // and one message.
                returnInfo = new List<string>();
                returnInfo.Add("-1");
                returnInfo.Add("加密出现异常，请重试！");
            }

            return returnInfo;
        }

        /// <summary>
        /// 通过dictType获取已设定加密方式
        /// </summary>
        /// <param name="dicType">字典类型</param>
        public string GetDefaultValueByType(string dicType)
        {
            string returnStr = string.Empty;
            // If several flagged rows match, the loop leaves the last one read; with no match, the
            // empty string is returned.
            string comSql = "select BAS_A1_30 from BAS_A1 where BAS_A1_50 = '1' and BAS_A1_20='" + EscapeSql(dicType) + "'";
            using (IDataReader reader = DataAccessor.ExecuteReader(comSql))
            {
                while (reader.Read())
                {
                    returnStr = reader["BAS_A1_30"].ToString();
                }
            }

            return returnStr;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its SQL literal; null stays null and
            // so adds nothing when concatenated.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// UpdateDefaultValue
        /// </summary>
        /// <param name="dictType">字典类型</param>
        private List<string> UpdateDefaultValue(string dictType, string dictValue)
        {
            var returnInfo = new List<string>();
            var comSQL = new List<string>();
            // Order matters: all values of the type are cleared first, then only rows with the
            // matching value are flagged. Reversed, the clear would undo the set. If dictValue
            // matches no row, every value of the type ends up unflagged.
            comSQL.Add("update BAS_A1 set BAS_A1_50 = 0 where BAS_A1_20 = '" + EscapeSql(dictType) + "'");
            comSQL.Add("update BAS_A1 set BAS_A1_50 = 1 where BAS_A1_20 = '" + EscapeSql(dictType) + "' and BAS_A1_30 = '" + EscapeSql(dictValue) + "'");
            // Success is whatever count ExecuteNonQuery reports for the two statements. The codes
            // here are "1"/"0", unlike SaveCrypt, where "0" means success.
            if (DataAccessor.ExecuteNonQuery(comSQL) > 0)
            {
                returnInfo.Add("1");
                returnInfo.Add("更新成功！");
            }
            else
            {
                returnInfo.Add("0");
                returnInfo.Add("更新失败！");
            }

            return returnInfo;
        }

        /// <summary>
        /// 验证已设定账号的加密设置
        /// </summary>
        public List<string> VerificationCryptType()
        {
            var returnInfo = new List<string>();
            try
            { 
                // Reads the BAS_A1_50 flag of the "904002" row, so ["1", flag] comes back when the
                // scalar read finds a value.
                string comSql = " SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='904002' ORDER BY BAS_A1_30 ASC";
                object scalar = DataAccessor.ExecuteScalar(comSql);
                if (null != scalar)
                {
                    returnInfo.Add("1");
                    returnInfo.Add(scalar.ToString());
                } 
                else
                {
                    returnInfo.Add("-1");
                    returnInfo.Add("获取验证类型失败！");
                }
            }
            catch (Exception e)
            { 
                // Any exception is reported as "-990" with its message instead of being thrown.
                returnInfo.Add("-990");
                returnInfo.Add(e.Message);
            }
            return returnInfo;
        }
	}
}
