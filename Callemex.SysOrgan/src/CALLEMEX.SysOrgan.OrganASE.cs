/*
 * Reads, updates and inserts organ rows in sys_a4, mapping columns to MsOrgan fields, with each
 * statement built as a SQL string and run through DataAccessor. Values are quoted inline, mostly
 * through EscapeSql. New rows get their id from DataUtils.GetMaxId and have sys_a4_70 set to '0',
 * the flag GetInfoXML requires. The write methods report through MsResult with resultNum "1" on
 * success, "-1" when no rows are affected and "-990" on a caught exception, while GetInfoXML lets
 * errors reach its caller.
 */
using Callemex.Message;
using Callemex.Utils;
using System;
using System.Data;

namespace Callemex.SysOrgan
{
    /// <summary>
    /// 机构类
    /// </summary>
    class OrganASE : IOrgan
    {

        /// <summary>
        /// 获取机构
        /// </summary>
        /// <param name="organId"></param>
        /// <returns></returns>
        public MsOrgan GetInfoXML(string organId)
        {
            // Returned unchanged when no row matches.
            MsOrgan organ = new MsOrgan();
            try
            {
                // With an empty organId only the sys_a4_70 filter applies, and the first row the
                // reader returns is used; there is no ORDER BY to fix which row that is.
                string sWhere = " 1=1  and sys_a4_70='0' ";
                if (!string.IsNullOrEmpty(organId))
                {
                    sWhere += " and sys_a4_10='" + EscapeSql(organId) + "'";
                }

                string sSql = "select sys_a4_10 as organId,sys_a4_20 as organName,sys_a4_30 as organCode,sys_a4_40 as organLayCode,sys_a4_50 as organDesc,sys_a4_60 as organOrder,sys_a4_80 as organShortName from sys_a4 where " + sWhere;
                using (IDataReader reader = DataAccessor.ExecuteReader(sSql))
                {
                    if (reader.Read())
                    {
                        organ.organId = reader["organId"].ToString();
                        organ.organName = reader["organName"].ToString();
                        organ.organCode = reader["organCode"].ToString();
                        // organBM is read from sys_a4_40, the same column SaveNew writes organBM
                        // to.
                        organ.organBM = reader["organLayCode"].ToString();
                        organ.organDesc = reader["organDesc"].ToString();
                        organ.organOrder = reader["organOrder"].ToString();
                        organ.organShortName = reader["organShortName"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so failures reach the caller instead of being turned
                // into an MsResult.
                throw ex;
            }

            return organ;
        }


        /// <summary>
        /// 更新机构信息
        /// </summary>
        /// <param name="msOrgan"></param>
        /// <returns></returns>
        public MsResult Update(MsOrgan msOrgan)
        {
            MsResult ret = new MsResult();
            ret.resultBool = false;
            try
            {
                if (msOrgan != null)
                {
                    // Only sys_a4_20, 30, 50 and 80 are changed. organName, organCode, organDesc
                    // and organShortName must be non-null, because Replace is called on them
                    // directly and a null throws into the catch, returning "-990". An organId that
                    // matches no row yields a count of 0 and "-1".
                    string strSql = "update sys_a4 set " +
                        " sys_a4_20='" + msOrgan.organName.Replace("'", "''") + "', " +
                        " sys_a4_30='" + msOrgan.organCode.Replace("'", "''") + "', " +
                        " sys_a4_50='" + msOrgan.organDesc.Replace("'", "''") + "', " +
                        " sys_a4_80='" + msOrgan.organShortName.Replace("'", "''") + "' " +
                        " where sys_a4_10='" + EscapeSql(msOrgan.organId) + "'";
                    int nRet = DataAccessor.ExecuteNonQuery(strSql);
                    if (nRet > 0)
                    {
                        ret.resultBool = true;
                        ret.resultNum = "1";
                        ret.resultMsg = "更新成功！";
                    }
                    else
                    {
                        ret.resultBool = false;
                        ret.resultNum = "-1";
                        ret.resultMsg = "更新失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                ret.resultBool = false;
                ret.resultNum = "-990";
                ret.resultMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// 保存新机构
        /// </summary>
        /// <param name="msOrg"></param>
        /// <returns></returns>
        public MsResult SaveNew(MsOrgan msOrg)
        {
            MsResult ret = new MsResult();
            ret.resultBool = false;
            try
            {
                if (msOrg != null)
                {
                    // The id is concatenated into the insert unquoted and is not returned to the
                    // caller; resultNum stays "1".
                    string newId = DataUtils.GetMaxId("sys_a4", "sys_a4_10").ToString();

                    // EscapeSql keeps null as null, and concatenating a null string adds nothing,
                    // so a null field is stored as an empty string.
                    string strSql = " INSERT INTO SYS_A4(SYS_A4_10,SYS_A4_20,SYS_A4_30,SYS_A4_40," +
                            " SYS_A4_50,SYS_A4_60,SYS_A4_70,SYS_A4_80,SYS_A4_90,SYS_A4_100) " +
                            " VALUES (" + newId + ",'" + EscapeSql(msOrg.organName) + "','" + EscapeSql(msOrg.organCode) + "'," +
                            " '" + EscapeSql(msOrg.organBM) + "','" + EscapeSql(msOrg.organDesc) + "','" + EscapeSql(msOrg.organOrder) + "'," +
                            "'0', '" + EscapeSql(msOrg.organShortName) + "','" + EscapeSql(msOrg.string1) + "','" + EscapeSql(msOrg.string2) + "') ";
                    int nRet = DataAccessor.ExecuteNonQuery(strSql);
                    if (nRet > 0)
                    {
                        ret.resultBool = true;
                        ret.resultNum = "1";
                        ret.resultMsg = "保存成功！";
                    }
                    else
                    {
                        ret.resultBool = false;
                        ret.resultNum = "-1";
                        ret.resultMsg = "保存失败！";
                    }
                }
            }
            catch (Exception ex)
            {
                ret.resultBool = false;
                ret.resultNum = "-990";
                ret.resultMsg = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// 通过机构名称或首字母获取机构信息XML
        /// </summary>
        /// <param name="queryName"></param>
        /// <param name="sMatchType">0：完全匹配 与 首字符匹配；1：模糊匹配，find in set</param>
        /// <returns></returns>
        public string GetOrganXMLByName(string queryName, string sMatchType)
        { 
            return string.Empty;
        }

        /// <summary>
        /// Doubles single quotes, so A'B becomes A''B; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
