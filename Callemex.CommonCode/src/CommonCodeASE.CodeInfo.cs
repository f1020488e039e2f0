/*
 * Manages the code definitions held in DIC_D1, the part of CommonCodeASE that the rule and
 * attribute members build on. Reads fetch DIC_D1 rows and fill in display names from a Hashtable
 * of BAS_A1 code-to-name pairs, which getDictTable loads afresh on every call. SaveCodeInfo sends
 * the call to addCodeInfo or updateCodeInfo depending on whether codeId is empty. DeleteCodeInfo
 * removes a definition together with the DIC_D2 rules whose DIC_D2_20 points at it. EscapeSql and
 * getDictTable are private helpers shared with the other part of the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using Callemex.Message;
using Callemex.Interface;
using Callemex.Utils;

namespace Callemex.CommonCode
{
    public partial class CommonCodeASE : ICommonCode
    {
        #region 编码信息
        /// <summary>
        /// 根据查询条件获取编码信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCodeInfo> GetCodeInfo(MsCodeInfo msQuery)
        {
            List<MsCodeInfo> msLib = new List<MsCodeInfo>();
            Hashtable dictInfoHash = new Hashtable();
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D1.* ");
            strSql.Append(" FROM DIC_D1  ");
            // Filters on the code object DIC_D1_20, not on the key, so one call can return several
            // definitions.
            strSql.Append(" WHERE DIC_D1_20='").Append(EscapeSql(msQuery.objCode)).Append("' ");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsCodeInfo tempInfo = null;
                while (idr.Read())
                {
                    tempInfo = new MsCodeInfo();
                    tempInfo.codeId = idr["DIC_D1_10"].ToString();
                    tempInfo.objCode = idr["DIC_D1_20"].ToString();
                    tempInfo.codeName = idr["DIC_D1_30"].ToString();
                    tempInfo.codeType = idr["DIC_D1_40"].ToString();
                    tempInfo.codeStatus = idr["DIC_D1_50"].ToString();
                    tempInfo.validateRule = idr["DIC_D1_60"].ToString();
                    tempInfo.specialFlag1 = idr["DIC_D1_70"].ToString();
                    tempInfo.specialFlag2 = idr["DIC_D1_80"].ToString();
                    tempInfo.specialFlag3 = idr["DIC_D1_90"].ToString();
                    tempInfo.defaultValue = idr["DIC_D1_100"].ToString();
                    tempInfo.memo = idr["DIC_D1_110"].ToString();
                    tempInfo.categoryCode1 = idr["DIC_D1_120"].ToString();
                    tempInfo.categoryCode2 = idr["DIC_D1_130"].ToString();

                    #region 名称
                    // A code that is missing from BAS_A1 makes the indexer return null, and
                    // ToString on it throws. The empty catch swallows that, so names after the
                    // first missing one stay unset while the row is still added to the list.
                    try
                    {
                        // The keys here are turned into strings, while getDictTable stores the raw
                        // BAS_A1_30 column objects; a lookup succeeds only when the two compare
                        // equal, as they do when that column is read as a string.
                        tempInfo.objCodeName = dictInfoHash[idr["DIC_D1_20"].ToString()].ToString();
                        tempInfo.codeTypeName = dictInfoHash[idr["DIC_D1_40"].ToString()].ToString();
                        tempInfo.codeStatusName = dictInfoHash[idr["DIC_D1_50"].ToString()].ToString();
                        tempInfo.defaultValueName = dictInfoHash[idr["DIC_D1_100"].ToString()].ToString();
                        tempInfo.categoryCode1Name = dictInfoHash[idr["DIC_D1_120"].ToString()].ToString();
                        tempInfo.categoryCode2Name = dictInfoHash[idr["DIC_D1_130"].ToString()].ToString();
                    }
                    catch { }
                    #endregion

                    msLib.Add(tempInfo);
                }
            }
            return msLib;
        }
        /// <summary>
        /// Shared by both parts of the class. It doubles single quotes, so a'b becomes a''b, and
        /// returns null for null, which Append then writes as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 获取数据字典
        /// </summary>
        /// <returns></returns>
        private Hashtable getDictTable()
        {
            // Reads every BAS_A1 code and name pair on each call. Nothing is cached, so callers
            // always get current names, at the cost of a full table read per request.
            Hashtable dictHash = new Hashtable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT BAS_A1_30,BAS_A1_40 FROM BAS_A1 ");
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    // When a code appears more than once, the name from the first row read is kept
                    // and later duplicates are ignored.
                    if (!dictHash.Contains(idr["BAS_A1_30"]))
                    {
                        dictHash[idr["BAS_A1_30"]] = idr["BAS_A1_40"];
                    }
                }
            }
            return dictHash;
        }
        /// <summary>
        /// 根据ID删除获取编码信息
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeInfo(string codeId)
        {
            MsResult msResult = new MsResult();
            int executeNum = -1;
            try
            {
                // An empty id returns "-999" before any SQL runs.
                if (string.IsNullOrEmpty(codeId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> list = new List<string>();
                // long.Parse turns a non-numeric id into a FormatException, which the catch
                // reports as "-990"; a numeric id is written without quotes.
                list.Add("Delete from DIC_D1 WHERE DIC_D1_10=" + long.Parse(codeId));
                // The rules that point at this code through DIC_D2_20 are deleted with it, so no
                // rule is left referring to a definition that is gone.
                list.Add("Delete from DIC_D2 WHERE DIC_D2_20=" + long.Parse(codeId));
                // Success depends only on the count that ExecuteNonQuery returns for the whole
                // list.
                executeNum = DataAccessor.ExecuteNonQuery(list);
                if (executeNum > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "删除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
        /// <summary>
        /// 保存编码信息(新增 和修改)
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        public MsResult SaveCodeInfo(MsCodeInfo msCodeInfo)
        {
            MsResult msResult = new MsResult();
            if (null == msCodeInfo)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // An empty codeId marks a new definition; any other value is taken as the key of the
            // row to update.
            if (string.IsNullOrEmpty(msCodeInfo.codeId))
            {
                msResult = addCodeInfo(msCodeInfo);
            }
            else
            {
                msResult = updateCodeInfo(msCodeInfo);
            }
            return msResult;
        }
        /// <summary>
        /// 根据ID查询编码信息
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeInfo GetCodeInfoById(MsCodeInfo msQuery)
        {
            // Stays null when no row matches, while GetCodeInfo returns an empty list in that
            // case.
            MsCodeInfo msCodeInfo = null;
            Hashtable dictInfoHash = new Hashtable();
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D1.* ");
            strSql.Append(" FROM DIC_D1  ");
            // long.Parse throws on an empty or non-numeric codeId, and this method has no catch,
            // so the exception reaches the caller.
            strSql.Append(" WHERE DIC_D1_10=").Append(long.Parse(msQuery.codeId)).Append(" ");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {

                // DIC_D1_10 is the key, so at most one row is expected; if more came back, the
                // last one would win.
                while (idr.Read())
                {
                    msCodeInfo = new MsCodeInfo();
                    msCodeInfo.codeId = idr["DIC_D1_10"].ToString();
                    msCodeInfo.objCode = idr["DIC_D1_20"].ToString();
                    msCodeInfo.codeName = idr["DIC_D1_30"].ToString();
                    msCodeInfo.codeType = idr["DIC_D1_40"].ToString();
                    msCodeInfo.codeStatus = idr["DIC_D1_50"].ToString();
                    msCodeInfo.validateRule = idr["DIC_D1_60"].ToString();
                    msCodeInfo.specialFlag1 = idr["DIC_D1_70"].ToString();
                    msCodeInfo.specialFlag2 = idr["DIC_D1_80"].ToString();
                    msCodeInfo.specialFlag3 = idr["DIC_D1_90"].ToString();
                    msCodeInfo.defaultValue = idr["DIC_D1_100"].ToString();
                    msCodeInfo.memo = idr["DIC_D1_110"].ToString();
                    msCodeInfo.categoryCode1 = idr["DIC_D1_120"].ToString();
                    msCodeInfo.categoryCode2 = idr["DIC_D1_130"].ToString();

                    #region 名称
                    try
                    {
                        // These lookups use the raw column objects as keys, the same form
                        // getDictTable stored, so no string conversion is needed to match.
                        msCodeInfo.objCodeName = dictInfoHash[idr["DIC_D1_20"]].ToString();
                        msCodeInfo.codeTypeName = dictInfoHash[idr["DIC_D1_40"]].ToString();
                        msCodeInfo.codeStatusName = dictInfoHash[idr["DIC_D1_50"]].ToString();
                        msCodeInfo.defaultValueName = dictInfoHash[idr["DIC_D1_100"]].ToString();
                        msCodeInfo.categoryCode1Name = dictInfoHash[idr["DIC_D1_120"]].ToString();
                        msCodeInfo.categoryCode2Name = dictInfoHash[idr["DIC_D1_130"]].ToString();
                    }
                    catch { }
                    #endregion
                }
            }
            return msCodeInfo;
        }
        /// <summary>
        /// 添加编码配置
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        private MsResult addCodeInfo(MsCodeInfo msCodeInfo)
        {
            MsResult msRes = new MsResult();
            try
            {
                // GetMaxId supplies the new key DIC_D1_10, which is written unquoted as a number.
                int currMaxValue = DataUtils.GetMaxId("DIC_D1", "DIC_D1_10");
                // Element 0 of the pair joins the column list and element 1 the VALUES list, so
                // the two must line up column for column.
                string[] arry = SessionExt.GetSysFieldSQL("DIC_D1");
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" INSERT INTO DIC_D1 (");
                strSql.Append(" DIC_D1_10,DIC_D1_20,DIC_D1_30,DIC_D1_40,DIC_D1_50,DIC_D1_60,DIC_D1_70,DIC_D1_80,");
                strSql.Append(" DIC_D1_90,DIC_D1_100,DIC_D1_110,DIC_D1_120,DIC_D1_130,");
                strSql.Append(arry[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                strSql.Append("").Append(currMaxValue).Append(",");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.objCode)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.codeName)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.codeType)).Append("',");       //编码类型
                strSql.Append("'").Append(EscapeSql(msCodeInfo.codeStatus)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.validateRule)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag1)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag2)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.specialFlag3)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.defaultValue)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.memo)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.categoryCode1)).Append("',");
                strSql.Append("'").Append(EscapeSql(msCodeInfo.categoryCode2)).Append("',");
                strSql.Append(arry[1]).Append(")");
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                if (executeNum > 0)
                {
                    //此处不能为msRes.resultNum = msCodeInfo.codeId;
                    //主界面控制不能刷新
                    msRes.resultNum = "1";
                    msRes.resultMsg = "保存成功！";
                }
                else
                {
                    msRes.resultNum = "-1";
                    msRes.resultMsg = "保存失败！";
                }
            }
            catch (Exception ex)
            {
                msRes.resultNum = "-990";
                msRes.resultMsg = ex.Message;
            }
            return msRes;
        }
        /// <summary>
        /// 修改编码信息
        /// </summary>
        /// <param name="msCodeInfo"></param>
        /// <returns></returns>
        private MsResult updateCodeInfo(MsCodeInfo msCodeInfo)
        {
            MsResult msRes = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" UPDATE DIC_D1 SET ");
                strSql.Append(" DIC_D1_20='").Append(EscapeSql(msCodeInfo.objCode)).Append("',");
                strSql.Append(" DIC_D1_30='").Append(EscapeSql(msCodeInfo.codeName)).Append("',");
                strSql.Append(" DIC_D1_40='").Append(EscapeSql(msCodeInfo.codeType)).Append("',");       //编码类型
                strSql.Append(" DIC_D1_50='").Append(EscapeSql(msCodeInfo.codeStatus)).Append("',");
                strSql.Append(" DIC_D1_60='").Append(EscapeSql(msCodeInfo.validateRule)).Append("',");
                strSql.Append(" DIC_D1_70='").Append(EscapeSql(msCodeInfo.specialFlag1)).Append("',");
                strSql.Append(" DIC_D1_80='").Append(EscapeSql(msCodeInfo.specialFlag2)).Append("',");
                strSql.Append(" DIC_D1_90='").Append(EscapeSql(msCodeInfo.specialFlag3)).Append("',");
                strSql.Append(" DIC_D1_100='").Append(EscapeSql(msCodeInfo.defaultValue)).Append("',");
                strSql.Append(" DIC_D1_110='").Append(EscapeSql(msCodeInfo.memo)).Append("',");
                strSql.Append(" DIC_D1_120='").Append(EscapeSql(msCodeInfo.categoryCode1)).Append("',");
                // Every column from DIC_D1_20 to DIC_D1_130 is overwritten, so a field left null
                // on msCodeInfo is stored as an empty string.
                strSql.Append(" DIC_D1_130='").Append(EscapeSql(msCodeInfo.categoryCode2)).Append("'");
                // Unlike the text fields, the key is parsed with long.Parse, so a non-numeric
                // codeId ends in the catch as "-990".
                strSql.Append(" WHERE DIC_D1_10=").Append(long.Parse(msCodeInfo.codeId)).Append("");
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                if (executeNum > 0)
                {
                    msRes.resultNum = "1";//此处不能为msRes.resultNum = msCodeInfo.codeId;
                    msRes.resultMsg = "更新成功！";
                }
                else
                {
                    msRes.resultNum = "-1";
                    msRes.resultMsg = "更新失败！";
                }
            }
            catch (Exception ex)
            {
                msRes.resultNum = "-990";
                msRes.resultMsg = ex.Message;
            }
            return msRes;
        }
        #endregion
    }
}
