/*
 * Stores and reports the system's encryption setting, kept as flags in the BAS_A1 dictionary
 * table. SaveCrypt picks one of three paths by cryptValue. "904002" opens the lock, RSA-encrypts
 * the content and writes it to the lock. "904001" only RSA-encrypts. Any other value encrypts the
 * string from NoCryptString. Each successful path then calls UpdateDefaultValue twice, once for
 * the crypt type and once for the content type, to move that type's flag to the matching row.
 * GetDefaultValueByType and VerificationCryptType read those flags back. Public methods answer
 * with a list whose first entry is a status code and whose second is a message or value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Callemex.Message;
using System.IO;
using Callemex.Utils;
using System.Data;

namespace Callemex.CommonCrypt
{
    /// <summary>
    /// 功能：实现对通用加密服务
    /// </summary>
    public class CommonCryptASE : ICommonCrypt
    {
        /// <summary>
        /// 保存加密方式，解密方式，以及更新字典对应的不加密内容
        /// </summary>
        /// <param name="msCommonCrypt"></param>
        /// <returns></returns>
        public List<string> SaveCrypt(MsCommonCrypt msCommonCrypt)
        {
            List<string> resultDataList = new List<string>();
            if (null == msCommonCrypt)
            {
                resultDataList.Add("-999");
                resultDataList.Add("操作失败:缺少必要参数!");
                return resultDataList;
            }
            try
            {
                CryptLockBLL cryptBLL = new CryptLockBLL();
                if (msCommonCrypt.cryptValue=="904002")
                {
                    // OpenLock returns an int; its string form is both compared with the accepted
                    // codes "0" and "8" and passed to GetMessageByNum to build the error text.
                    string resFlag = cryptBLL.OpenLock().ToString();
                    if (resFlag == "0" || resFlag == "8")
                    {
                        resultDataList = Callemex.Utils.RSACrypt.RSAEncrypt(msCommonCrypt.content);
                        if (null != resultDataList && resultDataList.Count > 0 && resultDataList[0] == "0")
                        {
                            // The lock receives msCommonCrypt.content itself, not the RSA output,
                            // and only after the RSA step reported "0".
                            cryptBLL.WriteLock(msCommonCrypt.content);
                            resultDataList= UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                            // Here the content type's flag goes to the entry whose value is "0",
                            // while the 904001 branch uses contentValue.
                            resultDataList = UpdateDefaultValue(msCommonCrypt.contentType, "0");
                            // UpdateDefaultValue always returns a two-entry list, so indexes 0 and
                            // 1 exist and are replaced with the success pair.
                            resultDataList[0] = "0";
                            resultDataList[1] = "加密成功！";
                        }
                        else
                        {
                          return resultDataList;   
                        }
                        
                    }
                    else
                    {
                        resultDataList.Add("-1");
                        resultDataList.Add(cryptBLL.GetMessageByNum(resFlag));
                        return resultDataList;
                    }
                }
                else if (msCommonCrypt.cryptValue == "904001")
                {
                    resultDataList= Callemex.Utils.RSACrypt.RSAEncrypt(msCommonCrypt.content);
                    // As in the lock branch, the RSA step must report "0" before the dictionary is
                    // updated.
                    if (null != resultDataList && resultDataList.Count > 0 && resultDataList[0] == "0")
                    {
                        resultDataList= UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                        resultDataList = UpdateDefaultValue(msCommonCrypt.contentType, msCommonCrypt.contentValue);
                        resultDataList[0] = "0";
                        resultDataList[1] = "加密成功！";
                    }
                    else
                    {
                        return resultDataList ;
                    }
                     
                }
                else
                {
                    // Unlike the other two branches, any non-empty RSA result is accepted here;
                    // its first entry is not checked for "0".
                    resultDataList = Callemex.Utils.RSACrypt.RSAEncrypt(Callemex.Utils.RSACrypt.NoCryptString());
                    if (null != resultDataList && resultDataList.Count > 0)
                    {
                        resultDataList = UpdateDefaultValue(msCommonCrypt.cryptType, msCommonCrypt.cryptValue);
                        resultDataList = UpdateDefaultValue(msCommonCrypt.contentType, "0");
                        resultDataList[0] = "0";
                        resultDataList[1] = "设置不加密成功！";
                    }
                    else
                    {
                        return resultDataList;
                    }

                }
            }
            catch
            {
                // A new list is built because resultDataList may already hold entries from calls
                // that completed before the exception.
                resultDataList = new List<string>();
                resultDataList.Add("-1");
                resultDataList.Add("加密出现异常，请重试！");
            }
            return resultDataList;
        }


        /// <summary>
        /// 依据加密类型获取系统默认加密方式
        /// </summary>
        /// <param name="dicType"></param>
        /// <returns></returns>
        public string GetDefaultValueByType(string dicType)
        {
            string defaultValue = string.Empty;
            // Only rows whose BAS_A1_50 flag is 1 qualify; with several matches
            // the last one read wins, and with none the result is an empty string.
            string strSql = "select BAS_A1_30 from BAS_A1 where BAS_A1_50 = '1' and BAS_A1_20='" + EscapeSql(dicType) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    defaultValue = dr["BAS_A1_30"].ToString();
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// 生成加密证书
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filename"></param>
        private void saveToFile(string filename, string data)
        {
            // File.CreateText creates the file or overwrites an existing one, and WriteLine adds a
            // line terminator after data.
            using (StreamWriter sw = File.CreateText(filename))
            {
                sw.WriteLine(data);
                sw.Close();
            }
        }

        /// <summary>
        /// 更新字典对应的default值
        /// </summary>
        /// <param name="dictType"></param>
        /// <param name="dictValue"></param>
        private List<string> UpdateDefaultValue(string dictType, string dictValue)
        {
            List<string> resultValue = new List<string>();
            List<string> strSqlArr = new List<string>();
            // Clearing first and setting second matters: in the reverse order the clear would also
            // reset the row just set. If no row has dictValue, the type is left with no flagged
            // entry.
            strSqlArr.Add("update BAS_A1 set BAS_A1_50 = 0 where BAS_A1_20 = '" + EscapeSql(dictType)+"'");
            // The second statement matches on both type and value, so only the chosen entry of
            // this type is flagged.
            strSqlArr.Add("update BAS_A1 set BAS_A1_50 = 1 where BAS_A1_20 = '" + EscapeSql(dictType) + "' and BAS_A1_30 = '" + EscapeSql(dictValue) + "'");
            // The status depends only on whether ExecuteNonQuery reports a count above zero for
            // the statement list; otherwise "0" is returned.
            if(DataAccessor.ExecuteNonQuery(strSqlArr)>0)
            {
              resultValue.Add("1");
              resultValue.Add("更新成功！");
            }
            else
            {
              resultValue.Add("0");
              resultValue.Add("更新失败！");
            }
            return resultValue;
            

        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null is passed through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取当前系统的加密方式
        /// </summary>
        /// <returns></returns>
        public List<string> VerificationCryptType()
        {
            List<string> resultValue = new List<string>();
            try
            {
                // Reads the flag of the row whose value is "904002"; the caller gets that flag
                // text as the second entry.
                string strSql = " SELECT BAS_A1_50 FROM BAS_A1 WHERE BAS_A1_30='904002' ORDER BY BAS_A1_30 ASC";
                object objCryptType = DataAccessor.ExecuteScalar(strSql);
                // A null scalar gives "-1"; a database error is caught below and reported as
                // "-990" with its message.
                if (null != objCryptType)
                {
                    resultValue.Add("1");
                    resultValue .Add(objCryptType.ToString());
                }
                else
                {
                    resultValue.Add("-1");
                    resultValue .Add("获取验证类型失败！");
                }

            }
            catch (Exception Err)
            {
                resultValue.Add("-990");
                resultValue .Add(Err .Message);
            }
            return resultValue;
        }

    }
}
