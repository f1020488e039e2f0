/*
 * Manages application registrations in table REG_A1. REG_A1_20 is compared with the machine code,
 * and only rows with REG_A1_70 = '0' are counted by lists, lookups and the quota. SaveRegister is
 * the single public write path: it first runs VlidateMaxAppNum, which may consult a dictionary
 * entry and the dongle interfaces, and only then inserts or updates. Every public method except
 * GetRegisterList returns an MsResult, with resultBool true on success and exceptions turned into
 * "-999" with their message. Text goes into SQL with quotes doubled, numbers through ToSqlNumber
 * and id lists through ToIdList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;

namespace Callemex.Common
{
    public class RegisterSQL : IRegister
    {
        /// <summary>
        /// Null input gives -990. Otherwise the quota check runs first, and if it fails its result
        /// is returned and nothing is written, for updates as well as inserts. An empty str10,
        /// which a null also reads as, selects insert; any other value updates the row with that
        /// id.
        /// </summary>
        public MsResult SaveRegister(MsRegister ms)
        {
            MsResult mr = new MsResult();
            try
            {
                if (null != ms)
                {
                    mr = VlidateMaxAppNum();
                    if (mr.resultBool)
                    {
                        if (string.IsNullOrEmpty(ms.str10))
                        {
                            mr = saveRegister(ms);
                        }
                        else
                        {
                            mr = updateRegister(ms);
                        }
                    }
                }
                else
                {
                    mr.resultNum = "-990";
                    mr.resultMsg = "缺少参数！";
                }
            }
            catch (Exception ex)
            {
                mr.resultNum = "-999";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }

        /// <summary>
        /// Inserts a row keyed by the id from GetMaxId and returns that id in resultNum. REG_A1_70
        /// is always written as '0', whatever str70 holds, so the new row is counted by the list,
        /// the validators and the quota at once.
        /// </summary>
        private MsResult saveRegister(MsRegister ms)
        {
            MsResult mr = new MsResult();
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                // The first element is appended to the column list and the second to the values
                // list, so the two must match in count and order.
                string[] arrSysField = SessionExt.GetSysFieldSQL("REG_A1");

                int maxNum = DataUtils.GetMaxId("REG_A1", "REG_A1_10");
                sbSQL.Append("insert into REG_A1 (");
                sbSQL.Append("REG_A1_10,REG_A1_20,REG_A1_30,REG_A1_40,REG_A1_50,");
                sbSQL.Append("REG_A1_60,REG_A1_70,REG_A1_80,REG_A1_90,REG_A1_100,");
                sbSQL.Append("REG_A1_110,REG_A1_120,REG_A1_130,REG_A1_140,REG_A1_150,");
                sbSQL.Append("REG_A1_160,REG_A1_170,");
                sbSQL.Append(arrSysField[0]);
                sbSQL.Append(")");
                sbSQL.Append("values ( ");
                sbSQL.Append(maxNum.ToString()).Append(",'");
                sbSQL.Append(EscapeSql(ms.str20)).Append("',");
                // REG_A1_30 is written unquoted. An empty str30 becomes SQL null, and a
                // non-numeric one throws FormatException, which the catch reports as -999.
                sbSQL.Append(ToSqlNumber(ms.str30)).Append(",'");
                sbSQL.Append(EscapeSql(ms.str40)).Append("','");
                sbSQL.Append(EscapeSql(ms.str50)).Append("','");
                sbSQL.Append(EscapeSql(ms.str60)).Append("',");
                sbSQL.Append("'0','");
                sbSQL.Append(EscapeSql(ms.str80)).Append("','");
                sbSQL.Append(EscapeSql(ms.str90)).Append("','");
                sbSQL.Append(EscapeSql(ms.str100)).Append("','");
                sbSQL.Append(EscapeSql(ms.str110)).Append("','");
                sbSQL.Append(EscapeSql(ms.str120)).Append("','");
                sbSQL.Append(EscapeSql(ms.str130)).Append("','");
                sbSQL.Append(EscapeSql(ms.str140)).Append("','");
                sbSQL.Append(EscapeSql(ms.str150)).Append("','");
                sbSQL.Append(EscapeSql(ms.str160)).Append("','");
                sbSQL.Append(EscapeSql(ms.str170)).Append("',");
                sbSQL.Append(arrSysField[1]).Append(")");

                int exeResult = DataAccessor.ExecuteNonQuery(sbSQL.ToString());
                sbSQL = null;
                arrSysField = null;

                if (exeResult > 0)
                {
                    mr.resultNum = maxNum.ToString();
                    mr.resultBool = true;
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                mr.resultNum = "-999";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }

        /// <summary>
        /// Rewrites every column except the key and REG_A1_70, so an update never changes that
        /// flag. REG_A1_10 is compared as a quoted text value. On success resultNum echoes str10,
        /// and zero matched rows gives -1 without setting resultBool.
        /// </summary>
        private MsResult updateRegister(MsRegister ms)
        {
            MsResult mr = new MsResult();
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("update REG_A1 set ");
                sbSQL.Append(" REG_A1_20='").Append(EscapeSql(ms.str20)).Append("',");
                sbSQL.Append(" REG_A1_30=").Append(ToSqlNumber(ms.str30)).Append(",");
                sbSQL.Append(" REG_A1_40='").Append(EscapeSql(ms.str40)).Append("',");
                sbSQL.Append(" REG_A1_50='").Append(EscapeSql(ms.str50)).Append("',");
                sbSQL.Append(" REG_A1_60='").Append(EscapeSql(ms.str60)).Append("',");
                sbSQL.Append(" REG_A1_80='").Append(EscapeSql(ms.str80)).Append("',");
                sbSQL.Append(" REG_A1_90='").Append(EscapeSql(ms.str90)).Append("',");
                sbSQL.Append(" REG_A1_100='").Append(EscapeSql(ms.str100)).Append("',");
                sbSQL.Append(" REG_A1_110='").Append(EscapeSql(ms.str110)).Append("',");
                sbSQL.Append(" REG_A1_120='").Append(EscapeSql(ms.str120)).Append("',");
                sbSQL.Append(" REG_A1_130='").Append(EscapeSql(ms.str130)).Append("',");
                sbSQL.Append(" REG_A1_140='").Append(EscapeSql(ms.str140)).Append("',");
                sbSQL.Append(" REG_A1_150='").Append(EscapeSql(ms.str150)).Append("',");
                sbSQL.Append(" REG_A1_160='").Append(EscapeSql(ms.str160)).Append("',");
                sbSQL.Append(" REG_A1_170='").Append(EscapeSql(ms.str170)).Append("' ");
                sbSQL.Append(" where REG_A1_10='").Append(EscapeSql(ms.str10)).Append("'");

                int exeResult = DataAccessor.ExecuteNonQuery(sbSQL.ToString());
                if (exeResult > 0)
                {
                    mr.resultNum = ms.str10;
                    mr.resultBool = true;
                    mr.resultMsg = "保存成功！";
                }
                else
                {
                    mr.resultNum = "-1";
                    mr.resultMsg = "保存失败！";
                }
                sbSQL = null;
            }
            catch (Exception ex)
            {
                mr.resultNum = "-999";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }

        /// <summary>
        /// Accepts one id or a comma-separated list; ToIdList normalizes "3, '5',7" to "3,5,7",
        /// giving IN (3,5,7). An empty argument or any part that is not a long gives -990 and
        /// deletes nothing. Success means at least one row went, not that every listed id existed.
        /// </summary>
        public MsResult DeleteRegister(string registerId)
        {
            MsResult mr = new MsResult();
            try
            {
                string idList = string.IsNullOrEmpty(registerId) ? null : ToIdList(registerId);
                if (!string.IsNullOrEmpty(idList))
                {
                    string strSQL = "DELETE FROM REG_A1 WHERE REG_A1_10 IN (" + idList + ")";
                    int exeResult = DataAccessor.ExecuteNonQuery(strSQL);
                    if (exeResult > 0)
                    {
                        mr.resultNum = "1";
                        mr.resultBool = true;
                        mr.resultMsg = "删除成功！";
                    }
                    else
                    {
                        mr.resultNum = "-1";
                        mr.resultMsg = "删除失败！";
                    }
                }
                else
                {
                    mr.resultNum = "-990";
                    mr.resultMsg = "缺少注册ID，删除失败！";
                }
            }
            catch (Exception ex)
            {
                mr.resultNum = "-999";
                mr.resultMsg = ex.Message;
            }
            return mr;
        }
        
        /// <summary>
        /// Lists only rows with REG_A1_70 = '0' and reads just the first eight columns, so str90 to
        /// str170 come back empty. A non-empty trimmed queryText is appended after AND verbatim and
        /// must be a SQL condition. msquery and its queryText must not be null because Trim is
        /// called on them; any failure is rethrown.
        /// </summary>
        public List<MsRegister> GetRegisterList(MsQuery msquery)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append(" SELECT REG_A1_10, REG_A1_20, REG_A1_30, REG_A1_40, REG_A1_50, REG_A1_60, ");
                sbSQL.Append(" REG_A1_70, REG_A1_80 FROM REG_A1 WHERE REG_A1_70='0' ");
                if (!string.IsNullOrEmpty(msquery.queryText.Trim()))
                {
                    sbSQL.Append(" AND ").Append(msquery.queryText.Trim());
                }

                DataTable dt = DataAccessor.ExecuteDataSet(sbSQL.ToString()).Tables[0];
                sbSQL.Clear();
                sbSQL = null;

                List<MsRegister> modules = new List<MsRegister>();
                if (null != dt && dt.Rows.Count > 0)
                {
                    MsRegister ms = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        ms = new MsRegister();
                        ms.str10 = dr["REG_A1_10"].ToString();
                        ms.str20 = dr["REG_A1_20"].ToString();
                        ms.str30 = dr["REG_A1_30"].ToString();
                        ms.str40 = dr["REG_A1_40"].ToString();
                        ms.str50 = dr["REG_A1_50"].ToString();
                        ms.str60 = dr["REG_A1_60"].ToString();
                        ms.str70 = dr["REG_A1_70"].ToString();
                        ms.str80 = dr["REG_A1_80"].ToString();
                        modules.Add(ms);
                    }
                }
                return modules;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ExecuteScalar yields REG_A1_10 of the first active row whose REG_A1_20 equals mac, and a
        /// positive id means registered and is returned in resultNum. When no row matches, obj is
        /// null and the result goes back with no fields set here.
        /// </summary>
        public MsResult ValidateIsRegister(string mac)
        {
            MsResult ms = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(mac))
                {
                    ms.resultNum = "-990";
                    ms.resultMsg = "缺少机器码，验证失败！";
                    return ms;
                }

                string sql = " SELECT REG_A1_10 FROM REG_A1 WHERE REG_A1_70='0' AND REG_A1_20='" + EscapeSql(mac) + "'";

                object obj = DataAccessor.ExecuteScalar(sql);
                if (null != obj)
                {
                    // The id is converted with ToInt16, so an id above 32767 overflows and ends in
                    // the -999 branch.
                    int result = Convert.ToInt16(obj.ToString());
                    if (result > 0)
                    {
                        ms.resultNum = result.ToString();
                        ms.resultBool = true;
                        ms.resultMsg = "设备已注册，通过验证！";
                    }
                    else
                    {
                        ms.resultNum = "-1";
                        ms.resultMsg = "设备未注册，请注册后使用！";
                    }
                }
            }
            catch (Exception ex)
            {
                ms.resultNum = "-999";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// Here resultBool true means a duplicate exists: another active row already holds this
        /// mac. When editing, id excludes the record itself, so mac "A1" with id "12" ignores row
        /// 12 and reports a repeat only if another active row has "A1". A non-numeric id gives
        /// -990.
        /// </summary>
        public MsResult ValidateSerialNumberIsRepeat(string mac, string id)
        {
            MsResult ms = new MsResult();
            try
            {
                if (string.IsNullOrEmpty(mac))
                {
                    ms.resultNum = "-990";
                    ms.resultMsg = "缺少机器码，验证失败！";
                    return ms;
                }

                string sql = string.Empty;
                if (string.IsNullOrEmpty(id))
                {
                    sql = " SELECT REG_A1_10 FROM REG_A1 WHERE REG_A1_70='0' AND REG_A1_20='" + EscapeSql(mac) + "'";
                }
                else
                {
                    long idNo;
                    if (!long.TryParse(id, out idNo))
                    {
                        ms.resultNum = "-990";
                        ms.resultMsg = "缺少注册ID，验证失败！";
                        return ms;
                    }
                    sql = " SELECT REG_A1_10 FROM REG_A1 WHERE REG_A1_70='0' AND REG_A1_20='" + EscapeSql(mac) + "' AND REG_A1_10<>" + id;
                }

                // A null scalar means no matching row, and the result is returned without a
                // message; the not-registered text is set only when the scalar is non-null but
                // prints empty, as a NULL REG_A1_10 would.
                object obj = DataAccessor.ExecuteScalar(sql);
                if (null != obj)
                {
                    if (!string.IsNullOrEmpty(obj.ToString()))
                    {
                        ms.resultNum = "-1";
                        ms.resultBool = true;
                        ms.resultMsg = "此序列号已注册过！";
                    }
                    else
                    {
                        ms.resultMsg = "未注册，可继续注册！";
                    }
                }
            }
            catch (Exception ex)
            {
                ms.resultNum = "-999";
                ms.resultMsg = ex.Message;
            }
            return ms;
        }

        /// <summary>
        /// Decides whether another registration may be saved. Dictionary entry 904002 selects the
        /// mode: a value of exactly 36 characters turns on the dongle checks, while a missing entry
        /// or any other length passes at once. With the checks on, ValidateIsCommon passing is
        /// enough; otherwise GetDogInfo supplies XML whose app element is the allowed count,
        /// compared with the number of active REG_A1 rows.
        /// </summary>
        private MsResult VlidateMaxAppNum()
        {
            MsResult ms = new MsResult();
            ms.resultBool = false;
            try
            {
                bool isCreateDog = false;
                //只有3.0版本高版本才需要插加密狗
                Callemex.Interface.DictionaryInterface dictInterface = new Callemex.Interface.DictionaryInterface();
                MsDict msdict = dictInterface.GetDictObject("904002");
                if (null != msdict)
                {
                    if (msdict.dicValue.Length == 36)
                    {
                        isCreateDog = true;
                    }
                }

                Callemex.Interface.CommonCryptInterface commonCryptInterface = new Callemex.Interface.CommonCryptInterface();
                if (isCreateDog)
                {
                    ms = commonCryptInterface.ValidateIsCommon();
                    if (ms.resultBool)
                    {
                        ms.resultNum = "1";
                        ms.resultBool = true;
                        ms.resultMsg = "通狗不需要验证！";
                    }
                    else
                    {
                        ms = commonCryptInterface.GetDogInfo("944003", "applicense.dat");
                        // If GetDogInfo fails or returns no XML, its own result is returned
                        // unchanged, so the outcome depends on what it set.
                        if (ms.resultBool && !string.IsNullOrEmpty(ms.baseMeno1))
                        {
                            string maxAppNum = ReadXMLInfo(ms.baseMeno1, "app");
                            // ReadXMLInfo returns exception text when the XML or the app node is
                            // unusable, so ToInt32 then throws and the outer catch reports -990
                            // with resultBool false.
                            int maxNum = !string.IsNullOrEmpty(maxAppNum) ? Convert.ToInt32(maxAppNum) : 0;
                            int useAppNum = 0;
                            string sql = "select count(REG_A1_10) AS appNum FROM REG_A1 WHERE REG_A1_70='0' ";
                            object obj = DataAccessor.ExecuteScalar(sql);

                            if (null != obj)
                            {
                                useAppNum = Convert.ToInt32(obj.ToString());
                                // A limit of 0 means no limit; otherwise with app = 5, four active
                                // rows still allow a new one and five refuse it with -1.
                                if (maxNum == 0)
                                {
                                    ms.resultNum = "1";
                                    ms.resultBool = true;
                                    ms.resultMsg = "不限制APP个数！";
                                }
                                else if (useAppNum < maxNum)
                                {
                                    ms.resultNum = "1";
                                    ms.resultBool = true;
                                    ms.resultMsg = "还在最大个数限制内，可以新增！";
                                }
                                else
                                {
                                    ms.resultBool = false;
                                    ms.resultNum = "-1";
                                    ms.resultMsg = "APP注册数已满！";
                                }
                            }
                        }
                    }

                }

                else
                {
                    ms.resultNum = "1";
                    ms.resultBool = true;
                    ms.resultMsg = "低版本无需加密狗或密钥验证！";
                }
                return ms;
            }
            catch (Exception ex)
            {
                ms.resultBool = false;
                ms.resultNum = "-990";
                ms.resultMsg = ex.Message;
                return ms;
            }
        }

        /// <summary>
        /// Parses strXML as a single root element and returns the text of its first direct child
        /// named nodeName, e.g. "&lt;root&gt;&lt;app&gt;10&lt;/app&gt;&lt;/root&gt;" with "app"
        /// gives "10". Malformed XML or a missing child returns the exception message instead of
        /// throwing, so the result is either the node's text or that message.
        /// </summary>
        private string ReadXMLInfo(string strXML,string nodeName)
        {
            string nodeValue = string.Empty;
            try
            {
                System.Xml.Linq.XElement m_docRoot;
                m_docRoot = System.Xml.Linq.XElement.Parse(strXML);
                nodeValue = m_docRoot.Element(nodeName).Value;
            }
            catch (Exception ex)
            {
                nodeValue = ex.Message;
            }
            return nodeValue;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL literal; null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the SQL literal for a numeric column, and empty input gives null. Other input is
        /// trimmed first because the allowed styles reject surrounding spaces. Only a leading sign
        /// and a decimal point are accepted, in invariant culture, so " -12.50 " gives "-12.50"
        /// while "1,000" or "1e3" throws FormatException.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            if (string.IsNullOrEmpty(value)) return "null";
            decimal number;
            if (!decimal.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("数值格式不正确！");
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits on commas, trims spaces and then single quotes from each part, and requires every
        /// part to parse as a long; one bad or empty part, as in "3,,5", returns null for the whole
        /// list. Each id is reformatted through long, so "007" becomes "7".
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (!long.TryParse(part.Trim().Trim('\''), out id)) return null;
                list.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", list.ToArray());
        }

    }
}
