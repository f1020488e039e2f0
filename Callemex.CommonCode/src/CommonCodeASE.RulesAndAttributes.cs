/*
 * Reads and writes code rules in DIC_D2 and attribute-code settings in DIC_D3. Each method builds
 * its SQL text with a StringBuilder, runs it through DataAccessor, and maps each row onto
 * MsCodeRule or MsCodeAttr. Display names come from one of two places: the Hashtable returned by
 * getDictTable, looked up with the raw column values, or LEFT JOINs on BAS_A1 that match BAS_A1_30
 * and read BAS_A1_40. Both save methods send an object with an empty id to a private insert and
 * any other object to a private update. Write methods answer with MsResult codes: "1" or an id on
 * success, "-1" when no row changed, "-999" for a missing argument, and "-990" with the exception
 * message. SetSequence reorders a code's rules by swapping the DIC_D2_130 values of two
 * neighbouring rules.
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
        #region 编码规则
        /// <summary>
        /// 获取编码规则
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public List<MsCodeRule> GetCodeRule(MsCodeRule msQuery)
        {
            List<MsCodeRule> msLib = new List<MsCodeRule>();
            Hashtable dictInfoHash = new Hashtable();
            // The values of this table end up in the *Name fields below, looked up with the raw
            // DIC_D2 column values as keys; one table serves the whole read.
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D2.* ");
            strSql.Append(" FROM DIC_D2  ");
            // long.Parse throws for a null, empty or non-numeric codeId, and this method does not
            // catch it, so the caller gets the exception. A codeId of "12" gives WHERE
            // DIC_D2_20=12.
            strSql.Append(" WHERE DIC_D2_20=").Append(long.Parse(msQuery.codeId)).Append(" ");
            // Rows arrive in DIC_D2_130 order, so the list follows the rules' sequence numbers; a
            // code with no rules yields an empty list.
            strSql.Append(" ORDER BY DIC_D2_130 ");

            // The using block closes the reader even when one of the name lookups below throws
            // partway through the rows.
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsCodeRule tempInfo = null;
                while (idr.Read())
                {
                    tempInfo = new MsCodeRule();
                    // Every column is copied as text through ToString, so a NULL column (DBNull)
                    // becomes an empty string, never null.
                    tempInfo.ruleId = idr["DIC_D2_10"].ToString();
                    tempInfo.codeId = idr["DIC_D2_20"].ToString();
                    tempInfo.ruleType = idr["DIC_D2_30"].ToString();
                    tempInfo.ruleUnit = idr["DIC_D2_40"].ToString();
                    tempInfo.ruleContent = idr["DIC_D2_50"].ToString();
                    tempInfo.length = idr["DIC_D2_60"].ToString();
                    tempInfo.format = idr["DIC_D2_70"].ToString();
                    tempInfo.fillStyle = idr["DIC_D2_80"].ToString();
                    tempInfo.fileChar = idr["DIC_D2_90"].ToString();
                    tempInfo.startPosition = idr["DIC_D2_100"].ToString();
                    tempInfo.endPosition = idr["DIC_D2_110"].ToString();
                    tempInfo.flowStartPosition = idr["DIC_D2_120"].ToString();
                    tempInfo.sequenceNum = idr["DIC_D2_130"].ToString();
                    tempInfo.specialFlag1 = idr["DIC_D2_140"].ToString();
                    tempInfo.specialFlag2 = idr["DIC_D2_150"].ToString();
                    tempInfo.specialFlag3 = idr["DIC_D2_160"].ToString();
                    tempInfo.operatComponetName = idr["DIC_D2_170"].ToString();
                    tempInfo.operatClassName = idr["DIC_D2_180"].ToString();
                    tempInfo.memo = idr["DIC_D2_190"].ToString();
                    tempInfo.categoryCode1 = idr["DIC_D2_200"].ToString();
                    tempInfo.categoryCode2 = idr["DIC_D2_210"].ToString();
                    tempInfo.beforMaxValue = idr["DIC_D2_220"].ToString();
                    tempInfo.value = idr["DIC_D2_230"].ToString();

                    #region 名称
                    // The rule type name is looked up outside any try. If the Hashtable has no
                    // entry for this value, the indexer yields null, ToString throws, and the
                    // exception leaves the method; the rows read so far are lost.
                    tempInfo.ruleTypeName = dictInfoHash[idr["DIC_D2_30"]].ToString();
                    // When the rule type equals "054002", the unit column holds a DIC_D3 key, so
                    // its name is read from DIC_D3_110, costing one extra query per such row. Any
                    // other type resolves the unit through the dictionary table, and that lookup
                    // also throws when no entry matches.
                    if (idr["DIC_D2_30"].ToString() == "054002")
                    {
                        tempInfo.ruleUnitName = GetAttrShowName(idr["DIC_D2_40"].ToString());
                    }
                    else
                    {
                        tempInfo.ruleUnitName = dictInfoHash[idr["DIC_D2_40"]].ToString();
                    }
                    // These four lookups share one try, so the first missing entry ends the block.
                    // If DIC_D2_80 has no entry, for example, ruleContentName keeps its value but
                    // fillStyleName and both category names stay unset.
                    try
                    {
                        tempInfo.ruleContentName = dictInfoHash[idr["DIC_D2_50"]].ToString();
                        tempInfo.fillStyleName = dictInfoHash[idr["DIC_D2_80"]].ToString();
                        tempInfo.categoryCode1Name = dictInfoHash[idr["DIC_D2_200"]].ToString();
                        tempInfo.categoryCode2Name = dictInfoHash[idr["DIC_D2_210"]].ToString();
                    }
                    catch { }
                    #endregion
                    msLib.Add(tempInfo);
                }
            }
            return msLib;
        }
        /// <summary>
        /// 根据ID获取编码规则
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeRule GetCodeRuleById(MsCodeRule msQuery)
        {
            // Stays null when no row matches. If several rows share the id, each one overwrites
            // the last, and the last row read is returned.
            MsCodeRule tempInfo = null;
            Hashtable dictInfoHash = new Hashtable();
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D2.* ");
            strSql.Append(" FROM DIC_D2  ");
            // ruleId is appended as given, without parsing, so its text becomes the literal
            // compared with DIC_D2_10.
            strSql.Append(" WHERE DIC_D2_10=").Append(msQuery.ruleId).Append(" ");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    tempInfo = new MsCodeRule();
                    tempInfo.ruleId = idr["DIC_D2_10"].ToString();
                    tempInfo.codeId = idr["DIC_D2_20"].ToString();
                    tempInfo.ruleType = idr["DIC_D2_30"].ToString();
                    tempInfo.ruleUnit = idr["DIC_D2_40"].ToString();
                    tempInfo.ruleContent = idr["DIC_D2_50"].ToString();
                    tempInfo.length = idr["DIC_D2_60"].ToString();
                    tempInfo.format = idr["DIC_D2_70"].ToString();
                    tempInfo.fillStyle = idr["DIC_D2_80"].ToString();
                    tempInfo.fileChar = idr["DIC_D2_90"].ToString();
                    tempInfo.startPosition = idr["DIC_D2_100"].ToString();
                    tempInfo.endPosition = idr["DIC_D2_110"].ToString();
                    tempInfo.flowStartPosition = idr["DIC_D2_120"].ToString();
                    tempInfo.sequenceNum = idr["DIC_D2_130"].ToString();
                    tempInfo.specialFlag1 = idr["DIC_D2_140"].ToString();
                    tempInfo.specialFlag2 = idr["DIC_D2_150"].ToString();
                    tempInfo.specialFlag3 = idr["DIC_D2_160"].ToString();
                    tempInfo.operatComponetName = idr["DIC_D2_170"].ToString();
                    tempInfo.operatClassName = idr["DIC_D2_180"].ToString();
                    tempInfo.memo = idr["DIC_D2_190"].ToString();
                    tempInfo.categoryCode1 = idr["DIC_D2_200"].ToString();
                    tempInfo.categoryCode2 = idr["DIC_D2_210"].ToString();
                    tempInfo.beforMaxValue = idr["DIC_D2_220"].ToString();
                    tempInfo.value = idr["DIC_D2_230"].ToString();

                    #region 名称
                    // Type and unit names resolve the same way as in GetCodeRule, including the
                    // throw on a missing type entry; only the later four lookups are guarded
                    // differently.
                    tempInfo.ruleTypeName = dictInfoHash[idr["DIC_D2_30"]].ToString();
                    if (idr["DIC_D2_30"].ToString() == "054002")
                    {
                        tempInfo.ruleUnitName = GetAttrShowName(idr["DIC_D2_40"].ToString());
                    }
                    else
                    {
                        tempInfo.ruleUnitName = dictInfoHash[idr["DIC_D2_40"]].ToString();
                    }
                    // The outer try covers the content name. If that lookup fails, the nested
                    // blocks are skipped and all three later names stay unset. A failure inside a
                    // nested block leaves only that one name unset.
                    try
                    {
                        tempInfo.ruleContentName = dictInfoHash[idr["DIC_D2_50"]].ToString();
                        try
                        {
                            tempInfo.fillStyleName = dictInfoHash[idr["DIC_D2_80"]].ToString();
                        }
                        catch { }
                        try
                        {
                            tempInfo.categoryCode1Name = dictInfoHash[idr["DIC_D2_200"]].ToString();
                        }
                        catch { }
                        try
                        {
                            tempInfo.categoryCode2Name = dictInfoHash[idr["DIC_D2_210"]].ToString();
                        }
                        catch { }
                    }
                    catch { }
                    #endregion
                }
            }
            return tempInfo;
        }
        /// <summary>
        /// 根据ID删除编码规则
        /// </summary>
        /// <param name="ruleId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeRule(string ruleId)
        {
            MsResult msResult = new MsResult();
            try
            {
                int executeNum = -1;

                // The check sits inside the try, so a null or empty id returns "-999" before any
                // SQL is built.
                if (string.IsNullOrEmpty(ruleId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> list = new List<string>();
                // long.Parse turns a non-numeric id into an exception. The catch below answers it
                // with "-990" and the parse error's message, and the delete never runs.
                list.Add("Delete from DIC_D2 WHERE DIC_D2_10=" + long.Parse(ruleId));
                // The list overload receives a single statement here. A count above zero reports
                // "1"; zero rows, for an unknown id, gives "-1".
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
        /// 保存编码规则(新增 和修改)
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        public MsResult SaveCodeRule(MsCodeRule msCodeRule)
        {
            MsResult msResult = new MsResult();
            // A null rule returns "-999" without touching the database; this check is not inside a
            // try.
            if (null == msCodeRule)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // An empty or null ruleId means a new rule and goes to addCodeRule. Any other value is
            // taken as an existing key for updateCodeRule, which returns the codeId rather than
            // "1" on success.
            if (string.IsNullOrEmpty(msCodeRule.ruleId))
            {
                msResult = addCodeRule(msCodeRule);
            }
            else
            {
                msResult = updateCodeRule(msCodeRule);
            }
            return msResult;
        }
        /// <summary>
        /// 设置序列
        /// </summary>
        /// <param name="ruleId"></param>
        /// <param name="codeId"></param>
        /// <param name="seqType"></param>
        /// <returns></returns>
        public MsResult SetSequence(string ruleId, string codeId, string seqType)
        {
            MsResult msResult = new MsResult();
            int executeNum = -1;
            try
            {
                // Only codeId is checked. A null or unknown ruleId passes this point and results
                // in no swap further down.
                if (string.IsNullOrEmpty(codeId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                Hashtable seqHash = new Hashtable();
                DataSet ds = new DataSet();
                List<string> sqlList = new List<string>();
                List<string> seqList = new List<string>();
                string curSeq = string.Empty;
                StringBuilder strSql = new StringBuilder();
                // Reads every rule of the code in DIC_D2_130 order, so seqList is built in the
                // order the database sorts that column.
                strSql.Append("SELECT DIC_D2_10,DIC_D2_130 FROM DIC_D2 WHERE DIC_D2_20=");
                strSql.Append(long.Parse(codeId)).Append(" ORDER BY DIC_D2_130");
                ds = DataAccessor.ExecuteDataSet(strSql.ToString());
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    seqList.Add(ds.Tables[0].Rows[i]["DIC_D2_130"].ToString());
                    // seqHash maps each sequence value to a rule id. If two rules share a sequence
                    // value, the later row overwrites the earlier one in seqHash, while seqList
                    // keeps both entries.
                    seqHash[ds.Tables[0].Rows[i]["DIC_D2_130"].ToString()] = ds.Tables[0].Rows[i]["DIC_D2_10"].ToString();
                    // curSeq captures the sequence value of the rule to move. It stays empty when
                    // ruleId matches no row.
                    if (ds.Tables[0].Rows[i]["DIC_D2_10"].ToString() == ruleId)
                    {
                        curSeq = ds.Tables[0].Rows[i]["DIC_D2_130"].ToString();
                    }
                }
                string upDownSeq = string.Empty;
                string updateRuleID = string.Empty;
                // Worked case: rows A=10, B=20, C=30 and ruleId B. B is found at index 1. With
                // seqType "1" the neighbour value is 10 and A is updateRuleID, so B becomes 10 and
                // A becomes 20. Any other seqType picks index 2, so B becomes 30 and C becomes 20.
                for (int i = 0; i < seqList.Count; i++)
                {
                    if (seqList[i] == curSeq)
                    {
                        // seqType "1" means the previous entry. Every other value, null included,
                        // means the next entry.
                        if (seqType == "1")
                        {
                            // At the first position (moving up) or the last position (moving
                            // down), upDownSeq stays empty and no statements are queued.
                            if (i != 0)
                            {
                                upDownSeq = seqList[i - 1];
                            }
                        }
                        else
                        {
                            if (i != seqList.Count - 1)
                            {
                                upDownSeq = seqList[i + 1];
                            }
                        }
                        if (!string.IsNullOrEmpty(upDownSeq))
                        {
                            updateRuleID = seqHash[upDownSeq].ToString();
                            // Both updates go into one list sent together. The moved rule takes
                            // the neighbour's value and the neighbour takes curSeq, so the two
                            // values are exchanged rather than duplicated.
                            sqlList.Add("update DIC_D2 set DIC_D2_130=" + upDownSeq + " where DIC_D2_10=" + ruleId);
                            sqlList.Add("update DIC_D2 set DIC_D2_130=" + curSeq + " where DIC_D2_10=" + updateRuleID);
                        }
                        // Only the first position matching curSeq is handled; the loop stops here
                        // whether or not a swap was queued.
                        break;
                    }
                }
                // When there is nothing to swap, because the rule is at an edge or was not found,
                // executeNum is set to 1 and the caller still gets "1".
                if (sqlList.Count > 0)
                {
                    executeNum = DataAccessor.ExecuteNonQuery(sqlList);
                }
                else
                {
                    executeNum = 1;
                }
                if (executeNum > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "设置顺序成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "设置顺序失败！";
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
        /// 添加编码规则
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private MsResult addCodeRule(MsCodeRule msCodeRule)
        {
            MsResult msRes = new MsResult();
            try
            {
                // The number from DataUtils.GetMaxId for DIC_D2_10 is written as the new rule's
                // key. That call and the insert run as separate statements.
                int currMaxValue = DataUtils.GetMaxId("DIC_D2", "DIC_D2_10");
                // The first element is appended to the column list and the second to the VALUES
                // list. The two must therefore describe the same extra columns in the same order.
                string[] arry = SessionExt.GetSysFieldSQL("DIC_D2");
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" INSERT INTO DIC_D2 (");
                strSql.Append(" DIC_D2_10,DIC_D2_20,DIC_D2_30,DIC_D2_40,DIC_D2_50,DIC_D2_60,DIC_D2_70,DIC_D2_80,");
                strSql.Append(" DIC_D2_90,DIC_D2_100,DIC_D2_110,DIC_D2_120,DIC_D2_130,DIC_D2_140,DIC_D2_150,DIC_D2_160,");
                strSql.Append(" DIC_D2_170,DIC_D2_180,DIC_D2_190,DIC_D2_200,DIC_D2_210,DIC_D2_220,DIC_D2_230, ");
                strSql.Append(arry[0]).Append(" )");
                strSql.Append(" VALUES (  ");
                // The key and codeId go in unquoted, as numbers. codeId is not parsed here, so its
                // text enters the statement unchanged.
                strSql.Append("").Append(currMaxValue).Append(",");
                strSql.Append("").Append(msCodeRule.codeId).Append(",");
                strSql.Append("'").Append(msCodeRule.ruleType).Append("',");
                strSql.Append("'").Append(msCodeRule.ruleUnit).Append("',");
                strSql.Append("'").Append(msCodeRule.ruleContent).Append("',");
                strSql.Append("'").Append(msCodeRule.length).Append("',");
                strSql.Append("'").Append(msCodeRule.format).Append("',");
                strSql.Append("'").Append(msCodeRule.fillStyle).Append("',");
                strSql.Append("'").Append(msCodeRule.fileChar).Append("',");
                // Empty position and sequence fields are stored as 0 on insert. updateCodeRule
                // instead leaves such columns out, keeping the stored value.
                if (string.IsNullOrEmpty(msCodeRule.startPosition))
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append("").Append(msCodeRule.startPosition).Append(",");
                }
                if (string.IsNullOrEmpty(msCodeRule.endPosition))
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append("").Append(msCodeRule.endPosition).Append(",");
                }
                if (string.IsNullOrEmpty(msCodeRule.flowStartPosition))
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append("").Append(msCodeRule.flowStartPosition).Append(",");
                }
                if (string.IsNullOrEmpty(msCodeRule.sequenceNum))
                {
                    strSql.Append("0,");
                }
                else
                {
                    strSql.Append("").Append(msCodeRule.sequenceNum).Append(",");
                }
                strSql.Append("'").Append(msCodeRule.specialFlag1).Append("',");
                strSql.Append("'").Append(msCodeRule.specialFlag2).Append("',");
                strSql.Append("'").Append(msCodeRule.specialFlag3).Append("',");
                strSql.Append("'").Append(msCodeRule.operatComponetName).Append("',");
                strSql.Append("'").Append(msCodeRule.operatClassName).Append("',");
                strSql.Append("'").Append(msCodeRule.memo).Append("',");
                strSql.Append("'").Append(msCodeRule.categoryCode1).Append("',");
                strSql.Append("'").Append(msCodeRule.categoryCode2).Append("',");
                strSql.Append("'").Append(msCodeRule.beforMaxValue).Append("',");
                strSql.Append("'").Append(msCodeRule.value).Append("',");
                // The comma left after the value field is followed by arry[1], so the VALUES list
                // ends with the extra system field values.
                strSql.Append(arry[1]).Append(")");
                // Any exception from building or running the insert is caught below and returned
                // as "-990" with its message. An affected-row count of zero gives "-1".
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                if (executeNum > 0)
                {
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
        /// 修改编码规则
        /// </summary>
        /// <param name="msCodeRule"></param>
        /// <returns></returns>
        private MsResult updateCodeRule(MsCodeRule msCodeRule)
        {
            MsResult msRes = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" UPDATE DIC_D2 SET ");
                // codeId is parsed with long.Parse, so a null or non-numeric code id lands in the
                // catch with "-990" before any SQL is sent.
                strSql.Append(" DIC_D2_20=").Append(long.Parse(msCodeRule.codeId)).Append(",");
                strSql.Append(" DIC_D2_30='").Append(EscapeSql(msCodeRule.ruleType)).Append("',");
                strSql.Append(" DIC_D2_40='").Append(EscapeSql(msCodeRule.ruleUnit)).Append("',");
                strSql.Append(" DIC_D2_50='").Append(EscapeSql(msCodeRule.ruleContent)).Append("',");
                strSql.Append(" DIC_D2_60='").Append(EscapeSql(msCodeRule.length)).Append("',");
                strSql.Append(" DIC_D2_70='").Append(EscapeSql(msCodeRule.format)).Append("',");
                strSql.Append(" DIC_D2_80='").Append(EscapeSql(msCodeRule.fillStyle)).Append("',");
                strSql.Append(" DIC_D2_90='").Append(EscapeSql(msCodeRule.fileChar)).Append("',");
                // A numeric column appears in SET only when a value is given, and that value is
                // parsed: "5" becomes DIC_D2_100=5 and "x" throws. Each optional clause ends with
                // a comma and is followed by fixed clauses, so the SQL stays well formed whichever
                // fields are left out.
                if (!string.IsNullOrEmpty(msCodeRule.startPosition))
                {
                    strSql.Append(" DIC_D2_100=").Append(long.Parse(msCodeRule.startPosition)).Append(",");
                }
                if (!string.IsNullOrEmpty(msCodeRule.endPosition))
                {
                    strSql.Append(" DIC_D2_110=").Append(long.Parse(msCodeRule.endPosition)).Append(",");
                }
                if (!string.IsNullOrEmpty(msCodeRule.flowStartPosition))
                {
                    strSql.Append(" DIC_D2_120=").Append(long.Parse(msCodeRule.flowStartPosition)).Append(",");
                }
                if (!string.IsNullOrEmpty(msCodeRule.sequenceNum))
                {
                    strSql.Append(" DIC_D2_130=").Append(long.Parse(msCodeRule.sequenceNum)).Append(",");
                }
                strSql.Append(" DIC_D2_140='").Append(EscapeSql(msCodeRule.specialFlag1)).Append("',");
                strSql.Append(" DIC_D2_150='").Append(EscapeSql(msCodeRule.specialFlag2)).Append("',");
                strSql.Append(" DIC_D2_160='").Append(EscapeSql(msCodeRule.specialFlag3)).Append("',");
                strSql.Append(" DIC_D2_170='").Append(EscapeSql(msCodeRule.operatComponetName)).Append("',");
                strSql.Append(" DIC_D2_180='").Append(EscapeSql(msCodeRule.operatClassName)).Append("',");
                strSql.Append(" DIC_D2_190='").Append(EscapeSql(msCodeRule.memo)).Append("',");
                strSql.Append(" DIC_D2_200='").Append(EscapeSql(msCodeRule.categoryCode1)).Append("',");
                strSql.Append(" DIC_D2_210='").Append(EscapeSql(msCodeRule.categoryCode2)).Append("',");
                // DIC_D2_220 is cleared on every update, whatever msCodeRule.beforMaxValue holds.
                // GetBeforMaxValue then returns an empty string for this rule until the column is
                // written again.
                strSql.Append(" DIC_D2_220='',");
                // DIC_D2_230 is the last SET clause and carries no trailing comma, which is why it
                // comes after all the optional clauses.
                strSql.Append(" DIC_D2_230='").Append(EscapeSql(msCodeRule.value)).Append("'");
                // ruleId must parse as a number; the WHERE clause then limits the update to that
                // one rule.
                strSql.Append(" WHERE DIC_D2_10=").Append(long.Parse(msCodeRule.ruleId)).Append("");
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                if (executeNum > 0)
                {
                    // On success resultNum carries the rule's codeId rather than the "1" that
                    // addCodeRule returns.
                    msRes.resultNum = msCodeRule.codeId;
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
        /// <summary>
        /// 根据编码对象查询编码规则
        /// </summary>
        /// <returns></returns>
        private List<MsCodeRule> GetCodeRuleByCodeObj(string codeObject)
        {
            List<MsCodeRule> msLib = new List<MsCodeRule>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D2.*, ");
            // Names come from six LEFT JOINs on BAS_A1. Each matches one DIC_D2 code column
            // against BAS_A1_30 and reads BAS_A1_40 under an alias. A code with no match keeps its
            // rule row and gets NULL, which ToString turns into an empty name.
            strSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            strSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            strSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            strSql.Append(" FROM DIC_D2  ");
            strSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2_30=A.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2_40=B.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2_50=C.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2_80=D.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2_200=E.BAS_A1_30 ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2_210=F.BAS_A1_30 ");
            // Rules are selected through every DIC_D1 row whose DIC_D1_20 equals codeObject. If
            // several code objects share that value, all their rules come back together, sorted by
            // DIC_D2_130.
            strSql.Append(" WHERE DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_20='");
            strSql.Append(codeObject).Append("') ");
            strSql.Append(" ORDER BY DIC_D2_130 ");
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsCodeRule tempInfo = null;
                while (idr.Read())
                {
                    tempInfo = new MsCodeRule();
                    tempInfo.ruleId = idr["DIC_D2_10"].ToString();
                    tempInfo.codeId = idr["DIC_D2_20"].ToString();
                    tempInfo.ruleType = idr["DIC_D2_30"].ToString();
                    tempInfo.ruleUnit = idr["DIC_D2_40"].ToString();
                    tempInfo.ruleContent = idr["DIC_D2_50"].ToString();
                    tempInfo.length = idr["DIC_D2_60"].ToString();
                    tempInfo.format = idr["DIC_D2_70"].ToString();
                    tempInfo.fillStyle = idr["DIC_D2_80"].ToString();
                    tempInfo.fileChar = idr["DIC_D2_90"].ToString();
                    tempInfo.startPosition = idr["DIC_D2_100"].ToString();
                    tempInfo.endPosition = idr["DIC_D2_110"].ToString();
                    tempInfo.flowStartPosition = idr["DIC_D2_120"].ToString();
                    tempInfo.sequenceNum = idr["DIC_D2_130"].ToString();
                    tempInfo.specialFlag1 = idr["DIC_D2_140"].ToString();
                    tempInfo.specialFlag2 = idr["DIC_D2_150"].ToString();
                    tempInfo.specialFlag3 = idr["DIC_D2_160"].ToString();
                    tempInfo.operatComponetName = idr["DIC_D2_170"].ToString();
                    tempInfo.operatClassName = idr["DIC_D2_180"].ToString();
                    tempInfo.memo = idr["DIC_D2_190"].ToString();
                    tempInfo.categoryCode1 = idr["DIC_D2_200"].ToString();
                    tempInfo.categoryCode2 = idr["DIC_D2_210"].ToString();
                    tempInfo.beforMaxValue = idr["DIC_D2_220"].ToString();
                    tempInfo.value = idr["DIC_D2_230"].ToString();
                    // Unlike the Hashtable-based readers, names here come straight from the join
                    // aliases, so a missing entry never throws.
                    tempInfo.ruleTypeName = idr["ruleTypeName"].ToString();
                    tempInfo.ruleUnitName = idr["ruleUnitName"].ToString();
                    tempInfo.ruleContentName = idr["ruleContentName"].ToString();
                    tempInfo.fillStyleName = idr["fillStyleName"].ToString();
                    tempInfo.categoryCode1Name = idr["categoryCode1Name"].ToString();
                    tempInfo.categoryCode2Name = idr["categoryCode2Name"].ToString();
                    msLib.Add(tempInfo);
                }
            }
            return msLib;
        }
        /// <summary>
        /// 根据编码对象及编码类型查询编码规则
        /// </summary>
        /// <returns>流水号、日期在生成时单独查询</returns>
        public MsCodeRule GetCodeRuleByUnit(string codeId, string ruleUnit)
        {
            MsCodeRule msCodeRule = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D2.*, ");
            strSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            strSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            strSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            // Each join is wrapped in its own parentheses, the nesting Access (Jet) SQL needs when
            // one FROM clause chains several joins. Six joins take six opening brackets.
            strSql.Append(" FROM ((((((DIC_D2  ");
            strSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2.DIC_D2_30=A.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2.DIC_D2_40=B.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2.DIC_D2_50=C.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2.DIC_D2_80=D.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2.DIC_D2_200=E.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2.DIC_D2_210=F.BAS_A1_30) ");
            // codeId must parse as a number, and that parse is not caught here. ruleUnit goes
            // through EscapeSql and is quoted.
            strSql.Append(" WHERE DIC_D2_20=").Append(long.Parse(codeId));
            strSql.Append(" AND DIC_D2_40='").Append(EscapeSql(ruleUnit)).Append("' ");
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                // When several rules of the code share the unit, the last row read wins. With no
                // match, null is returned.
                while (idr.Read())
                {
                    msCodeRule = new MsCodeRule();
                    msCodeRule.ruleId = idr["DIC_D2_10"].ToString();
                    msCodeRule.codeId = idr["DIC_D2_20"].ToString();
                    msCodeRule.ruleType = idr["DIC_D2_30"].ToString();
                    msCodeRule.ruleUnit = idr["DIC_D2_40"].ToString();
                    msCodeRule.ruleContent = idr["DIC_D2_50"].ToString();
                    msCodeRule.length = idr["DIC_D2_60"].ToString();
                    msCodeRule.format = idr["DIC_D2_70"].ToString();
                    msCodeRule.fillStyle = idr["DIC_D2_80"].ToString();
                    msCodeRule.fileChar = idr["DIC_D2_90"].ToString();
                    msCodeRule.startPosition = idr["DIC_D2_100"].ToString();
                    msCodeRule.endPosition = idr["DIC_D2_110"].ToString();
                    msCodeRule.flowStartPosition = idr["DIC_D2_120"].ToString();
                    msCodeRule.sequenceNum = idr["DIC_D2_130"].ToString();
                    msCodeRule.specialFlag1 = idr["DIC_D2_140"].ToString();
                    msCodeRule.specialFlag2 = idr["DIC_D2_150"].ToString();
                    msCodeRule.specialFlag3 = idr["DIC_D2_160"].ToString();
                    msCodeRule.operatComponetName = idr["DIC_D2_170"].ToString();
                    msCodeRule.operatClassName = idr["DIC_D2_180"].ToString();
                    msCodeRule.memo = idr["DIC_D2_190"].ToString();
                    msCodeRule.categoryCode1 = idr["DIC_D2_200"].ToString();
                    msCodeRule.categoryCode2 = idr["DIC_D2_210"].ToString();
                    msCodeRule.beforMaxValue = idr["DIC_D2_220"].ToString();
                    msCodeRule.value = idr["DIC_D2_230"].ToString();
                    msCodeRule.ruleTypeName = idr["ruleTypeName"].ToString();
                    msCodeRule.ruleUnitName = idr["ruleUnitName"].ToString();
                    msCodeRule.ruleContentName = idr["ruleContentName"].ToString();
                    msCodeRule.fillStyleName = idr["fillStyleName"].ToString();
                    msCodeRule.categoryCode1Name = idr["categoryCode1Name"].ToString();
                    msCodeRule.categoryCode2Name = idr["categoryCode2Name"].ToString();
                }
            }
            return msCodeRule;
        }
        /// <summary>
        /// 根据编码对象及编码类型查询编码规则列表
        /// </summary>
        /// <returns></returns>
        private List<MsCodeRule> GetCodeRuleList(MsCodeRule msQuery)
        {
            List<MsCodeRule> msLib = new List<MsCodeRule>();
            string sqlWhere = string.Empty;
            // There are three filters. A rangType other than "0" selects the rules of every DIC_D1
            // row with DIC_D1_100 = '051001' and DIC_D1_20 = rangType. "0" with a codeId narrows
            // to that code under the same DIC_D1_100 condition. "0" without a codeId uses
            // DIC_D2_20=0. A null rangType is not equal to "0", so it takes the first branch and
            // is appended as an empty literal.
            if (msQuery.rangType != "0")
            {
                sqlWhere = " WHERE  DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_100='051001' AND DIC_D1_20='" + msQuery.rangType + "')";
            }
            else
            {
                if (!string.IsNullOrEmpty(msQuery.codeId))
                {
                    // codeId is appended unquoted and unparsed, so it must be numeric text for the
                    // statement to run.
                    sqlWhere = " WHERE DIC_D2_20 IN (SELECT DIC_D1_10 FROM DIC_D1 WHERE DIC_D1_100='051001') AND DIC_D2_20=" + msQuery.codeId;
                }
                else
                {
                    // With no range and no code, only rules stored under code id 0 are returned,
                    // which is an empty list if there are none.
                    sqlWhere = " WHERE DIC_D2_20=0 ";
                }
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D2.*,DIC_D1_20, ");
            strSql.Append(" A.BAS_A1_40 AS ruleTypeName,B.BAS_A1_40 AS ruleUnitName, ");
            strSql.Append(" C.BAS_A1_40 AS ruleContentName,D.BAS_A1_40 AS fillStyleName, ");
            strSql.Append(" E.BAS_A1_40 AS categoryCode1Name,F.BAS_A1_40 AS categoryCode2Name ");
            // Seven opening brackets match the seven parenthesised joins. The last join brings in
            // DIC_D1 so each rule carries its code object's DIC_D1_20.
            strSql.Append(" FROM (((((((DIC_D2  ");
            strSql.Append(" LEFT JOIN BAS_A1 A ON DIC_D2.DIC_D2_30=A.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 B ON DIC_D2.DIC_D2_40=B.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 C ON DIC_D2.DIC_D2_50=C.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 D ON DIC_D2.DIC_D2_80=D.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 E ON DIC_D2.DIC_D2_200=E.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN BAS_A1 F ON DIC_D2.DIC_D2_210=F.BAS_A1_30) ");
            strSql.Append(" LEFT JOIN DIC_D1 G ON DIC_D2.DIC_D2_20=G.DIC_D1_10) ");
            strSql.Append(sqlWhere);
            strSql.Append(" ORDER BY DIC_D2_130 ");
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                MsCodeRule tempInfo = null;
                while (idr.Read())
                {
                    tempInfo = new MsCodeRule();
                    tempInfo.ruleId = idr["DIC_D2_10"].ToString();
                    tempInfo.codeId = idr["DIC_D2_20"].ToString();
                    tempInfo.ruleType = idr["DIC_D2_30"].ToString();
                    tempInfo.ruleUnit = idr["DIC_D2_40"].ToString();
                    tempInfo.ruleContent = idr["DIC_D2_50"].ToString();
                    tempInfo.length = idr["DIC_D2_60"].ToString();
                    tempInfo.format = idr["DIC_D2_70"].ToString();
                    tempInfo.fillStyle = idr["DIC_D2_80"].ToString();
                    tempInfo.fileChar = idr["DIC_D2_90"].ToString();
                    tempInfo.startPosition = idr["DIC_D2_100"].ToString();
                    tempInfo.endPosition = idr["DIC_D2_110"].ToString();
                    tempInfo.flowStartPosition = idr["DIC_D2_120"].ToString();
                    tempInfo.sequenceNum = idr["DIC_D2_130"].ToString();
                    tempInfo.specialFlag1 = idr["DIC_D2_140"].ToString();
                    tempInfo.specialFlag2 = idr["DIC_D2_150"].ToString();
                    tempInfo.specialFlag3 = idr["DIC_D2_160"].ToString();
                    tempInfo.operatComponetName = idr["DIC_D2_170"].ToString();
                    tempInfo.operatClassName = idr["DIC_D2_180"].ToString();
                    tempInfo.memo = idr["DIC_D2_190"].ToString();
                    tempInfo.categoryCode1 = idr["DIC_D2_200"].ToString();
                    tempInfo.categoryCode2 = idr["DIC_D2_210"].ToString();
                    tempInfo.beforMaxValue = idr["DIC_D2_220"].ToString();
                    tempInfo.value = idr["DIC_D2_230"].ToString();
                    tempInfo.ruleTypeName = idr["ruleTypeName"].ToString();
                    tempInfo.ruleUnitName = idr["ruleUnitName"].ToString();
                    tempInfo.ruleContentName = idr["ruleContentName"].ToString();
                    tempInfo.fillStyleName = idr["fillStyleName"].ToString();
                    tempInfo.categoryCode1Name = idr["categoryCode1Name"].ToString();
                    tempInfo.categoryCode2Name = idr["categoryCode2Name"].ToString();
                    // rangType on each returned rule is filled from the joined DIC_D1_20, the same
                    // column the first filter compares against.
                    tempInfo.rangType = idr["DIC_D1_20"].ToString();
                    msLib.Add(tempInfo);
                }
            }
            return msLib;
        }
        /// <summary>
        /// 获取流水号
        /// </summary>
        /// <returns></returns>
        public string GetBeforMaxValue(string ruleId)
        {
            string beforMaxValue = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // ruleId is parsed as a number, and a failure throws to the caller. An unknown id
            // returns an empty string, as does a NULL column.
            strSql.Append(" SELECT DIC_D2_220 FROM DIC_D2 WHERE DIC_D2_10=").Append(long.Parse(ruleId));
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    beforMaxValue = idr["DIC_D2_220"].ToString();
                }
            }
            return beforMaxValue;
        }
        /// <summary>
        /// 获取属性编码的显示名称
        /// </summary>
        /// <param name="attrCodeId"></param>
        /// <returns></returns>
        private string GetAttrShowName(string attrCodeId)
        {
            string returnValue = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // DIC_D3_10 is compared as a quoted string. With no match the result is an empty
            // string; with several matches the last row read wins. GetCodeRule and GetCodeRuleById
            // call this once for each rule row whose type is "054002".
            strSql.Append(" SELECT DIC_D3_110 FROM DIC_D3 WHERE DIC_D3_10='").Append(attrCodeId).Append("' ");
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    returnValue = idr["DIC_D3_110"].ToString();
                }
            }
            return returnValue;
        }
        #endregion

        #region 属性编码设置
        /// <summary>
        /// 根据ID查询属性编码
        /// </summary>
        /// <param name="msQuery"></param>
        /// <returns></returns>
        public MsCodeAttr GetAttrInfoById(MsCodeAttr msQuery)
        {
            MsCodeAttr msCodeAttr = null;
            Hashtable dictInfoHash = new Hashtable();
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D3.*,BAS_A1_40 AS flowNumberName ");
            strSql.Append(" FROM (DIC_D3  ");
            strSql.Append(" LEFT JOIN BAS_A1 ON DIC_D3.DIC_D3_120=BAS_A1.BAS_A1_30) ");
            // Both ruleId and codeType must match, so the same key under a different code type
            // returns null.
            strSql.Append(" WHERE DIC_D3_10='").Append(msQuery.ruleId).Append("' ");
            strSql.Append(" AND DIC_D3_20='").Append(msQuery.codeType).Append("' ");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {

                // With several matching rows, each overwrites msCodeAttr, so the last row read is
                // returned.
                while (idr.Read())
                {
                    msCodeAttr = new MsCodeAttr();
                    msCodeAttr.ruleId = idr["DIC_D3_10"].ToString();
                    msCodeAttr.codeType = idr["DIC_D3_20"].ToString();
                    msCodeAttr.mainTableName = idr["DIC_D3_30"].ToString();
                    msCodeAttr.mainTableKeyField = idr["DIC_D3_40"].ToString();
                    msCodeAttr.mainTableRelaField = idr["DIC_D3_50"].ToString();
                    msCodeAttr.hasRelaTable = idr["DIC_D3_60"].ToString();
                    msCodeAttr.relaTableName = idr["DIC_D3_70"].ToString();
                    msCodeAttr.relaTableKeyField = idr["DIC_D3_80"].ToString();
                    msCodeAttr.relaTableValueField = idr["DIC_D3_90"].ToString();
                    msCodeAttr.relaTableOtherName = idr["DIC_D3_100"].ToString();
                    msCodeAttr.attrName = idr["DIC_D3_110"].ToString();
                    msCodeAttr.flowNumber = idr["DIC_D3_120"].ToString();
                    msCodeAttr.categoryCode1 = idr["DIC_D3_130"].ToString();
                    msCodeAttr.categoryCode2 = idr["DIC_D3_140"].ToString();
                    #region 名称
                    // The code type name is looked up outside the try. A missing dictionary entry
                    // makes ToString throw out of the method.
                    msCodeAttr.codeTypeName = dictInfoHash[idr["DIC_D3_20"]].ToString();
                    // Only the exact value "051001" in DIC_D3_60 yields the first label. NULL,
                    // empty or any other value yields the second.
                    if (idr["DIC_D3_60"].ToString() == "051001")
                    {
                        msCodeAttr.hasRelaTableName = "有联表";
                    }
                    else
                    {
                        msCodeAttr.hasRelaTableName = "没有联表";
                    }
                    // flowNumberName comes from the LEFT JOIN on DIC_D3_120, so an unmatched flow
                    // number gives an empty string rather than an exception.
                    msCodeAttr.flowNumberName = idr["flowNumberName"].ToString();
                    // A missing entry for the first category also skips the second lookup. Either
                    // both category names stay unset or only the second does.
                    try
                    {
                        msCodeAttr.categoryCode1Name = dictInfoHash[idr["DIC_D3_130"]].ToString();
                        msCodeAttr.categoryCode2Name = dictInfoHash[idr["DIC_D3_140"]].ToString();
                    }
                    catch { }
                    #endregion
                }
            }
            return msCodeAttr;
        }
        /// <summary>
        /// 根据编码类型查询属性编码
        /// </summary>
        /// <returns></returns>
        public List<MsCodeAttr> GetAttrInfoByType(MsCodeAttr msQuery)
        {
            List<MsCodeAttr> msLib = new List<MsCodeAttr>();
            MsCodeAttr msCodeAttr = null;
            Hashtable dictInfoHash = new Hashtable();
            dictInfoHash = getDictTable();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT DIC_D3.*,BAS_A1_40 AS flowNumberName ");
            strSql.Append(" FROM (DIC_D3  ");
            strSql.Append(" LEFT JOIN BAS_A1 ON DIC_D3.DIC_D3_120=BAS_A1.BAS_A1_30) ");
            strSql.Append(" WHERE DIC_D3_20='").Append(msQuery.codeType).Append("' ");

            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {

                while (idr.Read())
                {
                    // A new object is created for every row, so each list entry is distinct even
                    // though the variable is declared outside the loop.
                    msCodeAttr = new MsCodeAttr();
                    msCodeAttr.ruleId = idr["DIC_D3_10"].ToString();
                    msCodeAttr.codeType = idr["DIC_D3_20"].ToString();
                    msCodeAttr.mainTableName = idr["DIC_D3_30"].ToString();
                    msCodeAttr.mainTableKeyField = idr["DIC_D3_40"].ToString();
                    msCodeAttr.mainTableRelaField = idr["DIC_D3_50"].ToString();
                    msCodeAttr.hasRelaTable = idr["DIC_D3_60"].ToString();
                    msCodeAttr.relaTableName = idr["DIC_D3_70"].ToString();
                    msCodeAttr.relaTableKeyField = idr["DIC_D3_80"].ToString();
                    msCodeAttr.relaTableValueField = idr["DIC_D3_90"].ToString();
                    msCodeAttr.relaTableOtherName = idr["DIC_D3_100"].ToString();
                    msCodeAttr.attrName = idr["DIC_D3_110"].ToString();
                    msCodeAttr.flowNumber = idr["DIC_D3_120"].ToString();
                    msCodeAttr.categoryCode1 = idr["DIC_D3_130"].ToString();
                    msCodeAttr.categoryCode2 = idr["DIC_D3_140"].ToString();
                    #region 名称
                    // The mapping and name rules are the same as in GetAttrInfoById, applied to
                    // each row. One missing code type entry throws and discards the whole list.
                    msCodeAttr.codeTypeName = dictInfoHash[idr["DIC_D3_20"]].ToString();
                    if (idr["DIC_D3_60"].ToString() == "051001")
                    {
                        msCodeAttr.hasRelaTableName = "有联表";
                    }
                    else
                    {
                        msCodeAttr.hasRelaTableName = "没有联表";
                    }
                    msCodeAttr.flowNumberName = idr["flowNumberName"].ToString();
                    try
                    {
                        msCodeAttr.categoryCode1Name = dictInfoHash[idr["DIC_D3_130"]].ToString();
                        msCodeAttr.categoryCode2Name = dictInfoHash[idr["DIC_D3_140"]].ToString();
                    }
                    catch { }
                    #endregion
                    msLib.Add(msCodeAttr);
                }
            }
            return msLib;
        }
        /// <summary>
        /// 保存属性编码(新增 和修改)
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        public MsResult SaveAttrInfo(MsCodeAttr msCodeAttr)
        {
            MsResult msResult = new MsResult();
            if (null == msCodeAttr)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            // An empty ruleId inserts a new setting. Any other value goes to updateAttrInfo, which
            // returns the ruleId as resultNum on success.
            if (string.IsNullOrEmpty(msCodeAttr.ruleId))
            {
                msResult = addAttrInfo(msCodeAttr);
            }
            else
            {
                msResult = updateAttrInfo(msCodeAttr);
            }
            return msResult;
        }
        /// <summary>
        /// 根据ID删除属性编码
        /// </summary>
        /// <param name="ruleId"></param>
        /// <returns></returns>
        public MsResult DeleteCodeAttr(string ruleId)
        {
            MsResult msResult = new MsResult();
            try
            {
                int executeNum = -1;

                // The null-or-empty check runs inside the try and returns "-999" before any SQL is
                // built.
                if (string.IsNullOrEmpty(ruleId))
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "操作失败:缺少必要参数!";
                    return msResult;
                }
                List<string> list = new List<string>();
                // The id is escaped and quoted, so DIC_D3_10 is matched as text. Zero rows
                // affected gives "-1", and any exception gives "-990".
                list.Add("Delete from DIC_D3 WHERE DIC_D3_10='" + EscapeSql(ruleId) + "'");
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
        /// 添加属性代码配置
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        private MsResult addAttrInfo(MsCodeAttr msCodeAttr)
        {
            MsResult msRes = new MsResult();
            try
            {
                // The value from DataUtils.GetMaxId is turned into text and inserted unquoted as
                // the new key. It is not handed back: the result carries "1" on success.
                string currId = DataUtils.GetMaxId("DIC_D3", "DIC_D3_10").ToString();
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" INSERT INTO DIC_D3 (");
                strSql.Append(" DIC_D3_10,DIC_D3_20,DIC_D3_30,DIC_D3_40,DIC_D3_50,DIC_D3_60,DIC_D3_70,DIC_D3_80,");
                strSql.Append(" DIC_D3_90,DIC_D3_100,DIC_D3_110,DIC_D3_120,DIC_D3_130,DIC_D3_140)");
                strSql.Append(" VALUES (  ");
                strSql.Append("").Append(currId).Append(",");
                // The remaining thirteen properties go in as quoted text, in column order
                // DIC_D3_20 to DIC_D3_140. A null property appends nothing and is stored as an
                // empty string.
                strSql.Append("'").Append(msCodeAttr.codeType).Append("',");
                strSql.Append("'").Append(msCodeAttr.mainTableName).Append("',");
                strSql.Append("'").Append(msCodeAttr.mainTableKeyField).Append("',");
                strSql.Append("'").Append(msCodeAttr.mainTableRelaField).Append("',");
                strSql.Append("'").Append(msCodeAttr.hasRelaTable).Append("',");
                strSql.Append("'").Append(msCodeAttr.relaTableName).Append("',");
                strSql.Append("'").Append(msCodeAttr.relaTableKeyField).Append("',");
                strSql.Append("'").Append(msCodeAttr.relaTableValueField).Append("',");
                strSql.Append("'").Append(msCodeAttr.relaTableOtherName).Append("',");
                strSql.Append("'").Append(msCodeAttr.attrName).Append("',");
                strSql.Append("'").Append(msCodeAttr.flowNumber).Append("',");
                strSql.Append("'").Append(msCodeAttr.categoryCode1).Append("',");
                strSql.Append("'").Append(msCodeAttr.categoryCode2).Append("')");
                // Zero affected rows gives "-1". Any exception, from building the text or from
                // ExecuteNonQuery, is caught below as "-990" with its message.
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                if (executeNum > 0)
                {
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
        /// 修改属性编码
        /// </summary>
        /// <param name="msCodeAttr"></param>
        /// <returns></returns>
        private MsResult updateAttrInfo(MsCodeAttr msCodeAttr)
        {
            MsResult msRes = new MsResult();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // codeType (DIC_D3_20) is not in the SET list, so an update never moves a setting
                // to another code type. GetAttrInfoById still finds it under its original type.
                strSql.Append(" UPDATE DIC_D3 SET ");
                strSql.Append(" DIC_D3_30='").Append(msCodeAttr.mainTableName).Append("',");
                strSql.Append(" DIC_D3_40='").Append(msCodeAttr.mainTableKeyField).Append("',");
                strSql.Append(" DIC_D3_50='").Append(msCodeAttr.mainTableRelaField).Append("',");
                strSql.Append(" DIC_D3_60='").Append(msCodeAttr.hasRelaTable).Append("',");
                strSql.Append(" DIC_D3_70='").Append(msCodeAttr.relaTableName).Append("',");
                strSql.Append(" DIC_D3_80='").Append(msCodeAttr.relaTableKeyField).Append("',");
                strSql.Append(" DIC_D3_90='").Append(msCodeAttr.relaTableValueField).Append("',");
                strSql.Append(" DIC_D3_100='").Append(msCodeAttr.relaTableOtherName).Append("',");
                strSql.Append(" DIC_D3_110='").Append(msCodeAttr.attrName).Append("',");
                strSql.Append(" DIC_D3_120='").Append(msCodeAttr.flowNumber).Append("',");
                strSql.Append(" DIC_D3_130='").Append(msCodeAttr.categoryCode1).Append("',");
                strSql.Append(" DIC_D3_140='").Append(msCodeAttr.categoryCode2).Append("'");
                // The rule id is matched as a quoted string, the same form DeleteCodeAttr and
                // GetAttrInfoById use.
                strSql.Append(" WHERE DIC_D3_10='").Append(msCodeAttr.ruleId).Append("' ");
                int executeNum = DataAccessor.ExecuteNonQuery(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
                if (executeNum > 0)
                {
                    // On success resultNum carries the ruleId rather than "1". Zero rows affected,
                    // as for an unknown id, gives "-1".
                    msRes.resultNum = msCodeAttr.ruleId;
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
        #endregion

        #region 下拉框绑定(属性编码)
        /// <summary>
        /// 根据类型获取属性编码字典表(下拉框数据)
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetRuleAttrDict(string codeType)
        {
            // An empty or null codeType returns null, not an empty list. A valid type with no
            // matching rows returns an empty list.
            if (string.IsNullOrEmpty(codeType)) return null;
            StringBuilder strSql = new StringBuilder();
            // Only rows whose DIC_D3_120 equals '051001' are offered. The IN list holds just the
            // one escaped type.
            strSql.Append(" SELECT DIC_D3_10,DIC_D3_110 FROM DIC_D3 WHERE DIC_D3_120='051001' ");
            strSql.Append(" AND  DIC_D3_20 in ('").Append(EscapeSql(codeType)).Append("') ");
            // Sorting by DIC_D3_10 decides which of two rows with the same text is kept below: the
            // one read first.
            strSql.Append(" ORDER BY DIC_D3_10 ");
            List<DictLib> dictLibList = new List<DictLib>();
            using (IDataReader idr = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (idr.Read())
                {
                    DictLib tempLib = new DictLib();
                    tempLib.dictText = idr["DIC_D3_110"].ToString();
                    tempLib.dictValue = idr["DIC_D3_10"].ToString();
                    // Entries are deduplicated by display text, keeping the first row read and
                    // using its id as the value. Example: rows (1, "Color") and (2, "Color") give
                    // a single entry whose value is "1".
                    if (!isExistList(dictLibList, tempLib.dictText))
                    {
                        dictLibList.Add(tempLib);
                    }
                }
            }
            return dictLibList;
        }
        /// <summary>
        /// 判断是否有相同的字符
        /// </summary>
        /// <param name="dictLibList"></param>
        /// <param name="dictText"></param>
        /// <returns></returns>
        private bool isExistList(List<DictLib> dictLibList, string dictText)
        {
            // The linear scan compares text with ==, so the match is case-sensitive and two null
            // texts count as equal. Each new row costs one pass over the list built so far.
            bool isExist = false;
            for (int i = 0; i < dictLibList.Count; i++)
            {
                if (dictLibList[i].dictText == dictText)
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        #endregion
    }
}
