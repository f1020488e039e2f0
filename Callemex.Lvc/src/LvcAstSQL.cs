/*
 * Reads and writes asset rows in LVC_A1 by building SQL text and running it through DataAccessor,
 * and records each add, edit and delete as a row in LOG_A1. SaveAsset sends a request to
 * addnewAsset or updateAsset depending on whether an asset id is present. Both copy staged image
 * bytes from ATT_A3 through saveImage, and both build log entries with the Assemble*Log methods,
 * which AddOperateAssetLog then writes. Text placed inside SQL literals has its quotes doubled by
 * SqlText or Replace, and numeric ids go through SqlId or SqlIdList, which throw on anything that
 * is not an integer. Where-fragments passed in by callers are appended unchanged. Most public
 * methods catch exceptions and return an empty list, zero, false, null or a negative result code
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.Interface;
namespace Callemex.Lvc
{
    /// <summary>
    /// Implements ILvcAst for the asset table. It keeps no fields, so every method works only on
    /// its arguments, the shared login user and the database.
    /// </summary>
    public class LvcAstSQL : ILvcAst
    {
        #region 获取可用固定资产相关

        /// <summary>
        /// Returns a parenthesised subquery rather than a full statement, so the caller can use it
        /// as a derived table. Only rows with LVC_A1_130 = '0' are included, which excludes rows
        /// that DeleteAssets has marked '1'. BAS_A1 is joined twice under two BAS_A1_20 groups
        /// (aliases C and D) to add display names for LVC_A1_300 and LVC_A1_110.
        /// </summary>
        public string GetLvcAstListSQL(MsQuery msQuery)
        {
            string str = "(SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,D.BAS_A1_40 AS LVC_A1_110Name,C.BAS_A1_40 AS LVC_A1_300Name\r\n            FROM LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10 LEFT JOIN BAS_A1 C ON A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'\r\n            LEFT JOIN BAS_A1 D ON A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051' WHERE LVC_A1_130='0' ";
            // queryText is appended right after the LVC_A1_130 condition, so it must begin with a
            // connector such as AND. A null queryText also passes this test, but concatenating
            // null adds nothing, so the base filter is used alone.
            if (msQuery.queryText != string.Empty)
                str += msQuery.queryText;
            // The closing parenthesis matches the one that opens str. Without it, the returned
            // text could not be wrapped by the caller.
            str += ")";
            return str;
        }

        public string GetLvcAstStockListSQL(string whereStr)
        {
            return string.Empty;

        }

        public DataTable GetLvcAstStockList(string whereStr)
        {
            return null;
        }

        public DataSet GetLvcAstStockCount(string whereStr)
        {
            return null;
        }

        /// <summary>
        /// Runs the same joined query as GetLvcAstListSQL and maps each row to an MsLvc. Any
        /// exception is swallowed, so the caller gets the rows mapped so far, or an empty list. It
        /// never gets null.
        /// </summary>
        public List<MsLvc> GetLvcAstList(string whereStr, string addressId)
        {
            List<MsLvc> lstTmp = new List<MsLvc>();
            try
            {
                string strSql = @"SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,D.BAS_A1_40 AS LVC_A1_110Name,C.BAS_A1_40 AS LVC_A1_300Name
                FROM LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10 LEFT JOIN BAS_A1 C ON A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' ";
                // whereStr is appended after the base condition and must start with AND or
                // similar. A null value concatenates as nothing.
                if (whereStr != string.Empty)
                    strSql = strSql + whereStr;
                DataSet dsDict = DataAccessor.ExecuteDataSet(strSql);
                // An empty result, or a result with no tables, returns the empty list without
                // reaching the loop.
                if (null != dsDict && dsDict.Tables.Count > 0 && dsDict.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsDict.Tables[0].Rows.Count; i++)
                    {
                        MsLvc msLvc = new MsLvc();
                        msLvc.assetId=dsDict.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msLvc.assetCode=dsDict.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msLvc.assetName=dsDict.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msLvc.brand=dsDict.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msLvc.standard=dsDict.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msLvc.category=dsDict.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msLvc.categoryName=dsDict.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msLvc.sequenceNumber=dsDict.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        // ToString on an empty or DBNull cell gives an empty string, so a missing
                        // warning bound becomes "0" here. getAssetObject and GetCodeLvc apply the
                        // same default.
                        msLvc.warningBegin=dsDict.Tables[0].Rows[i]["LVC_A1_90"].ToString()==string.Empty?"0":dsDict.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd=dsDict.Tables[0].Rows[i]["LVC_A1_100"].ToString()==string.Empty?"0":dsDict.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        // disabled receives the BAS_A1 display name from alias D, not the raw
                        // LVC_A1_110 code that getAssetObject stores in the same property.
                        msLvc.disabled=dsDict.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status=dsDict.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect=dsDict.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        // string8 receives the joined display name of LVC_A1_300, not the stored
                        // code.
                        msLvc.string8 =dsDict.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        lstTmp.Add(msLvc);
                    }
                }
            }
            catch { }
            return lstTmp;
        }
        /// <summary>
        /// 获取最大值
        /// </summary>
        /// <returns></returns>
        public int GetMaxValueByDateTime(string tmpType)
        {
            // Finds the largest LVC_A1_20 that starts with tmpType and returns its last four
            // characters as an int. Codes are compared as strings, so fixed-width suffixes order
            // correctly. Example: if the largest match is the prefix followed by 0041, the result
            // is 41. A missing or empty result, or a value whose tail is not four digits, throws
            // inside the try and yields 0.
            int retValue = 0;

            string maxStockCode = string.Empty;
            try
            {
                // The prefix has its quotes doubled and is followed by the LIKE wildcard, so it
                // matches any code that begins with tmpType.
                object objretValue = DataAccessor.ExecuteScalar("select max(LVC_A1_20) from LVC_A1 where LVC_A1_20 like '" + SqlText(tmpType) + "%' ");

                maxStockCode = objretValue.ToString().Trim();

                if (null != maxStockCode)
                {
                    retValue = Convert.ToInt32(maxStockCode.Substring(maxStockCode.Length - 4, 4));
                }
            }
            catch
            {
                retValue = 0;
            }
            return retValue;
        }


        #endregion

        #region 编辑物品相关

        #region 保存
        /// <summary>
        /// Entry point for saving one asset. A null argument returns code "-999" without touching
        /// the database. Otherwise the shared login user is read once and passed down, so the
        /// insert or update and its log use the same user.
        /// </summary>
        public MsResult SaveAsset(MsLvc msAst)
        {
            MsResult msResult = new MsResult();
            if (null==msAst)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            // A null or empty assetId means a new row. Any other value is treated as the id of an
            // existing row, and updateAsset will throw ArgumentException through SqlId if that
            // value is not an integer.
            if (string.IsNullOrEmpty(msAst.assetId))//新增
            {
                msResult=addnewAsset(msAst,loginUser);                
            }
            else//编辑
            {
                msResult=updateAsset(msAst,loginUser);
            }
            return msResult;
        }

        /// <summary>
        /// Updates every editable column of one LVC_A1 row, stores an optional new image, and logs
        /// a field-by-field diff. This method has no catch, so a null string field on msAst throws
        /// NullReferenceException out of SaveAsset from the Trim or Replace calls below.
        /// </summary>
        private MsResult updateAsset(MsLvc msAst, LoginUser loginUser)
        {
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();
            string assetId =msAst.assetId;
            string deptId = !string.IsNullOrEmpty(loginUser.DeptId) ? loginUser.DeptId : "";
            string nowDt = DateLib.GetSysCurDateTime(FormatType.second);
            MsLvc msLvcOld = null;
            if (!string.IsNullOrEmpty(msAst.assetId))
            {
                // The old snapshot must be read before the UPDATE runs. Reading it afterwards
                // would make AssembleEditAssetLog compare the new values with themselves and log
                // nothing.
                msLvcOld=GetAssetObject(assetId,eGetAstOper.TABLE);
            }
            // A blank name is replaced with the category's str40 from BaseLvcBLL. If that lookup
            // returns null, the name is saved as an empty string.
            string assetName = msAst.assetName.Trim();
            //标准名称为空，设为物品类型名称
            if (string.IsNullOrEmpty(assetName))
            {
                BaseLvcBLL baseLvcBLL = new BaseLvcBLL();
                MsLvcCategory powerAstType = null;
                powerAstType = baseLvcBLL.GetAstTypeObject(msAst.category, false);
                assetName = powerAstType != null ? powerAstType.str40 : "";
            }
            // All values are built into one UPDATE statement. Each text value has its quotes
            // doubled before it goes between quotes.
            strSql.Append(@"update LVC_A1 set ");
            strSql.Append("LVC_A1_20='" + msAst.assetCode.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_30='" + assetName.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_50='" + msAst.brand.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_60='" + msAst.standard.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_70='" + msAst.category.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_80='" + msAst.sequenceNumber.Replace("'", "''") + "',");
            // An empty warning bound is written as '0', which matches the "0" default used when
            // rows are read back.
            strSql.Append("LVC_A1_90='" + (string.IsNullOrEmpty(msAst.warningBegin) ? "0" : SqlText(msAst.warningBegin)) + "',");
            strSql.Append("LVC_A1_100='" + (string.IsNullOrEmpty(msAst.warningEnd) ? "0" : SqlText(msAst.warningEnd)) + "',");
            strSql.Append("LVC_A1_110='" + msAst.disabled.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_120='" + msAst.status.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_130='" + msAst.effect.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_140='" + msAst.memo.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_150='" + msAst.purchaseId.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_190='" + msAst.drawDt.Replace("'", "''") + "',");
            strSql.Append("LVC_A1_200='" + msAst.insDt.Replace("'", "''") + "',");
            // The last-updater id and the update time are always overwritten with the current user
            // and the current server time, whatever the caller supplied.
            strSql.Append("LVC_A1_210='" + loginUser.UserId + "',");
            strSql.Append("LVC_A1_220='" + Callemex.Utils.DateLib.GetSysCurDateTime(Callemex.Utils.FormatType.second) + "',");
            // SqlText returns null for a null string8, and concatenating null produces the literal
            // '', so a null value is stored as an empty string.
            strSql.Append("LVC_A1_300='" + SqlText(msAst.string8) + "'");
            strSql.Append(" where LVC_A1_10=" + SqlId(msAst.assetId));
            
            // A count of zero means no row has this id. That takes the failure branch, and no
            // image is saved and no log is written.
            int assetCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            if (assetCount > 0)
            {
                // The image is copied only after the row update succeeds. saveImage returns a new
                // MsResult, but the resultNum and resultMsg set next replace its values.
                if (!string.IsNullOrEmpty(msAst.imgGuid))
                    msResult = saveImage(msAst.imgGuid, assetId);
                // On success, resultNum carries the asset id, baseMeno1 the code and baseMeno2 the
                // status. Failures use negative codes.
                msResult.resultNum =assetId;
                msResult.resultMsg = "保存成功！";
                msResult.baseMeno1 = msAst.assetCode;
                msResult.baseMeno2 = msAst.status;
                // getAssetObject reads the binary image column with ToString, which gives
                // "System.Byte[]" when an image is stored. Substituting that text when no new
                // image was given keeps the imgGuid comparison from logging a change. This also
                // changes the caller's object.
                msAst.imgGuid = !string.IsNullOrEmpty(msAst.imgGuid) ? msAst.imgGuid : "System.Byte[]";
                List<MsLog> lsLogs = AssembleEditAssetLog(msLvcOld, msAst);
                if (lsLogs != null && lsLogs.Count > 0)
                {
                    AddOperateAssetLog(lsLogs);
                }

            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            strSql=null;
            return msResult;
        }

        /// <summary>
        /// Compares an old and a new MsLvc and returns at most one MsLog that describes every
        /// changed field as "label:old 改为 new". Either argument being null, a failed column lookup,
        /// or any exception yields an empty list, so the save still succeeds without a log.
        /// </summary>
        public List<MsLog> AssembleEditAssetLog(MsLvc oldAst, MsLvc newAst)
        {
            List<MsLog> lsEditLogs = new List<MsLog>();
            try
            {
                if (null != oldAst && null != newAst)
                {
                    //获取该表的所有列名和列中文名
                    List<MsLvcDict> ListMsDicCol = new List<MsLvcDict>();
                    // Labels come from the DIC_B1 rows for LVC_A1 whose DIC_B1_90 is '1'. ht maps
                    // each engName (the MsLvc property name used as key below) to its chineseName.
                    ListMsDicCol = GetColumnsByWhereStr("DIC_B1_20='LVC_A1' AND DIC_B1_90='1'");
                    if (null != ListMsDicCol)
                    {
                        Hashtable ht = new Hashtable();
                        foreach (var item in ListMsDicCol)
                        {
                            // Hashtable.Add throws on a duplicate engName. The outer catch then
                            // returns an empty list, so no edit log is written at all.
                            ht.Add(item.engName, item.chineseName);
                        }
                        StringBuilder sb = new StringBuilder();
                        // One log object collects all changes. It is added to the list only if at
                        // least one field differed.
                        MsLog msLog = new MsLog();
                        try
                        {
                            string key = string.Empty;
                            string oldValue = string.Empty;
                            string newValue = string.Empty;
                            DictionaryInterface dictinf = new DictionaryInterface();
                            // Old values come from the database through ToString and are never
                            // null. A null new value makes Equals return false, so it is logged as
                            // a change.
                            if (!oldAst.assetCode.Equals(newAst.assetCode))
                            {
                                key = "assetCode";
                                // If a key has no DIC_B1 label, ht returns null and Append(null)
                                // adds nothing, so the entry starts with ":".
                                sb.Append(ht[key]).Append(":").Append(oldAst.assetCode).Append(" 改为 ").Append(newAst.assetCode).Append("；");
                            }
                            if (!oldAst.assetName.Equals(newAst.assetName))
                            {
                                key = "assetName";
                                sb.Append(ht[key]).Append(":").Append(oldAst.assetName).Append(" 改为 ").Append(newAst.assetName).Append("；");
                            }
                            if (!oldAst.purchaseId.Equals(newAst.purchaseId))
                            {
                                key = "purchaseId";
                                sb.Append(ht[key]).Append(":").Append(oldAst.purchaseId).Append(" 改为 ").Append(newAst.purchaseId).Append("；");
                            }
                            if (!oldAst.imgGuid.Equals(newAst.imgGuid))
                            {
                                key = "imgGuid";
                                sb.Append(ht[key]).Append(":").Append(oldAst.imgGuid).Append(" 改为 ").Append(newAst.imgGuid).Append("；");
                            }
                            // Category is logged when it changed from a value other than "0", or
                            // whenever the new value is "0". Example: old "5" to new "9" is
                            // logged; old "0" to new "9" is not; old "0" to new "0" is logged with
                            // both sides empty.
                            if ((!oldAst.category.Equals(newAst.category) && !oldAst.category.Equals("0")) || newAst.category.Equals("0"))
                            {
                                // An empty or "0" category has no LVC_A4 row to look up, so it is
                                // shown as empty text instead of a path.
                                if (!string.IsNullOrEmpty(oldAst.category) && !oldAst.category.Equals("0"))
                                {
                                    oldValue = GetFullName("LVC_A1_70", oldAst.category);
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                                {
                                    newValue = GetFullName("LVC_A1_70", newAst.category);
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                key = "category";
                                sb.Append(ht[key]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }

                            // Status codes are shown by their dictionary names. If GetDictObject
                            // yields null, reading dicName throws and the inner catch drops the
                            // whole log, including changes already collected.
                            if (!oldAst.status.Equals(newAst.status))
                            {
                                if (!string.IsNullOrEmpty(oldAst.status))
                                {
                                    oldValue = dictinf.GetDictObject(oldAst.status).dicName;
                                }
                                else
                                {
                                    oldValue = string.Empty;
                                }
                                if (!string.IsNullOrEmpty(newAst.status))
                                {
                                    newValue = dictinf.GetDictObject(newAst.status).dicName;
                                }
                                else
                                {
                                    newValue = string.Empty;
                                }
                                key = "status";
                                sb.Append(ht[key]).Append(":").Append(oldValue).Append(" 改为 ").Append(newValue).Append("；");
                            }
                            if (!oldAst.brand.Equals(newAst.brand))
                            {
                                key = "brand";
                                sb.Append(ht[key]).Append(":").Append(oldAst.brand).Append(" 改为 ").Append(newAst.brand).Append("；");
                            }
                            if (!oldAst.standard.Equals(newAst.standard))
                            {
                                key = "standard";
                                sb.Append(ht[key]).Append(":").Append(oldAst.standard).Append(" 改为 ").Append(newAst.standard).Append("；");
                            }
                            if (!oldAst.drawDt.Equals(newAst.drawDt))
                            {
                                key = "drawDt";
                                sb.Append(ht[key]).Append(":").Append(oldAst.drawDt).Append(" 改为 ").Append(newAst.drawDt).Append("；");
                            }
                            if (!oldAst.insDt.Equals(newAst.insDt))
                            {
                                key = "insDt";
                                sb.Append(ht[key]).Append(":").Append(oldAst.insDt).Append(" 改为 ").Append(newAst.insDt).Append("；");
                            }
                            if (!oldAst.memo.Equals(newAst.memo))
                            {
                                key = "memo";
                                sb.Append(ht[key]).Append(":").Append(oldAst.memo).Append(" 改为 ").Append(newAst.memo).Append("；");
                            }
                            if (!oldAst.sequenceNumber.Equals(newAst.sequenceNumber))
                            {
                                key = "sequenceNumber";
                                sb.Append(ht[key]).Append(":").Append(oldAst.sequenceNumber).Append(" 改为 ").Append(newAst.sequenceNumber).Append("；");
                            }
                            // An empty builder means no compared field differed, and the returned
                            // list stays empty.
                            if (!string.IsNullOrEmpty(sb.ToString()))
                            {
                                string logDesc = string.Empty;
                                // The header names the asset by its old code and name, so a
                                // renamed asset is identified by what it was before the edit.
                                logDesc = " 修改物品:[" + oldAst.assetCode + "-" + oldAst.assetName + "]：";
                                // The same operation type is used by the add and delete logs. The
                                // function codes are 908001 for add, 908002 for edit and 908003
                                // for delete.
                                msLog.logOperaType = "907001";
                                msLog.functionCode = "908002";
                                // Removes the full-width semicolon left after the last change.
                                msLog.logDesc = logDesc + sb.ToString().TrimEnd(new char[] { '；' });
                                lsEditLogs.Add(msLog);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            catch
            {
            }
            return lsEditLogs;

        }

        /// <summary>
        /// Loads DIC_B1 column metadata ordered by DIC_B1_130. whereStr is inserted unchanged after
        /// WHERE. There is no catch, so failures propagate to the caller, and no matching rows
        /// gives an empty list.
        /// </summary>
        private List<MsLvcDict> GetColumnsByWhereStr(string whereStr)
        {
            List<MsLvcDict> dics = new List<MsLvcDict>();
            StringBuilder sb = new StringBuilder();
            DataSet ds = new DataSet();
            sb.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr))
            {
                sb.Append(" where ").Append(whereStr);
            }
            sb.Append(" order by DIC_B1_130 ");
            ds = DataAccessor.ExecuteDataSet(sb.ToString());
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsLvcDict msLvcDict = new MsLvcDict();
                    msLvcDict.assetDictId = ds.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    msLvcDict.tableName = ds.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    msLvcDict.columnName = ds.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    msLvcDict.initChineseName = ds.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    // chineseName and engName are the two fields that AssembleEditAssetLog reads
                    // to label the changes.
                    msLvcDict.chineseName = ds.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    msLvcDict.engName = ds.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    msLvcDict.columnType = ds.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    msLvcDict.columnDisplayName = ds.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    msLvcDict.isView = ds.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    msLvcDict.isViewControl = ds.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    msLvcDict.isOutput = ds.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    msLvcDict.isListView = ds.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    msLvcDict.sequence = ds.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    msLvcDict.importChineseName = ds.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    msLvcDict.importIsEffect = ds.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    msLvcDict.importSequence = ds.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    msLvcDict.tempTableName = ds.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    msLvcDict.tempTableColumnName = ds.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    msLvcDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    msLvcDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    msLvcDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    msLvcDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    msLvcDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    msLvcDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    msLvcDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    dics.Add(msLvcDict);
                }
            }
            return dics;
        }

        /// <summary>
        /// Returns null for an empty id without querying. enOperType does not change the query, so
        /// every operation type reads the same row.
        /// </summary>
        public MsLvc GetAssetObject(string assetId, eGetAstOper enOperType)
        {

            MsLvc msLvc = null;
            if (string.IsNullOrEmpty(assetId))
                return msLvc;

            msLvc = getAssetObject(assetId);
            return msLvc;
        }

        /// <summary>
        /// Loads one asset by id, including the image column and the category path. No match
        /// returns null. If several rows match, the reader loop overwrites msLvc, so the last row
        /// wins.
        /// </summary>
        public MsLvc getAssetObject(string assetId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT *,B.LVC_A4_40 as categoryName");
            strSql.Append(" FROM LVC_A1 A  ");
            strSql.Append(" left join LVC_A4 B ON A.lvc_a1_70=B.LVC_A4_10  ");
            // The id is compared as a quoted literal, not through SqlId, so a non-numeric id
            // simply finds no row instead of throwing.
            strSql.Append(" WHERE LVC_A1_10='").Append(SqlText(assetId)).Append("'");
            MsLvc msLvc = null;
            using (IDataReader IDReader = DataAccessor.ExecuteReader(strSql.ToString()))
            {
                while (IDReader.Read())
                {
                    msLvc = new MsLvc();
                    msLvc.assetId = IDReader["LVC_A1_10"].ToString();
                    msLvc.assetCode = IDReader["LVC_A1_20"].ToString();
                    msLvc.assetName = IDReader["LVC_A1_30"].ToString();
                    // The binary image column becomes "System.Byte[]" through ToString when
                    // present and an empty string when null. updateAsset relies on this text for
                    // its diff.
                    msLvc.imgGuid = IDReader["LVC_A1_40"].ToString();
                    msLvc.brand = IDReader["LVC_A1_50"].ToString();
                    msLvc.standard = IDReader["LVC_A1_60"].ToString();
                    msLvc.category = IDReader["LVC_A1_70"].ToString();
                    msLvc.sequenceNumber = IDReader["LVC_A1_80"].ToString();
                    msLvc.warningBegin = IDReader["LVC_A1_90"].ToString() == string.Empty ? "0" : IDReader["LVC_A1_90"].ToString();
                    msLvc.warningEnd = IDReader["LVC_A1_100"].ToString() == string.Empty ? "0" : IDReader["LVC_A1_100"].ToString();
                    // Unlike GetLvcAstList and GetCodeLvc, disabled holds the raw LVC_A1_110 code
                    // here, not a joined display name.
                    msLvc.disabled = IDReader["LVC_A1_110"].ToString();
                    msLvc.status = IDReader["LVC_A1_120"].ToString();
                    msLvc.effect = IDReader["LVC_A1_130"].ToString();
                    msLvc.memo = IDReader["LVC_A1_140"].ToString();
                    msLvc.purchaseId = IDReader["LVC_A1_150"].ToString();
                    msLvc.quantity = IDReader["LVC_A1_160"].ToString();
                    msLvc.purchaseDetailId = IDReader["LVC_A1_170"].ToString();
                    msLvc.isacceptance = IDReader["LVC_A1_180"].ToString();
                    msLvc.drawDt = IDReader["LVC_A1_190"].ToString();
                    msLvc.insDt = IDReader["LVC_A1_200"].ToString();
                    msLvc.udpR = IDReader["LVC_A1_210"].ToString();
                    msLvc.udpDt = IDReader["LVC_A1_220"].ToString();
                    msLvc.string1 = IDReader["LVC_A1_230"].ToString();
                    msLvc.string2 = IDReader["LVC_A1_240"].ToString();
                    msLvc.string8 = IDReader["LVC_A1_300"].ToString();
                    // A non-empty category code is turned into its full "parent--child" path by
                    // GetCategoryNameByCode. Only an empty code falls back to the single joined
                    // LVC_A4_40 name.
                    if (!string.IsNullOrEmpty(IDReader["LVC_A1_70"].ToString()))
                    {
                        msLvc.categoryName = GetCategoryNameByCode(IDReader["LVC_A1_70"].ToString(), "LVC_A4", "LVC_A4_10", "LVC_A4_20", "LVC_A4_40");
                    }
                    else
                    {
                        msLvc.categoryName = IDReader["categoryName"].ToString();
                    }
                }
            }
            return msLvc;

        }

        #endregion

        #region 保存前台数据
        /// <summary>
        /// 保存前的数据
        /// </summary>
        /// <param name="msAst"></param>
        /// <param name="loginUser"></param>
        /// <returns></returns>
        private MsResult addnewAsset(MsLvc msAst, LoginUser loginUser)
        {
            // Inserts a new LVC_A1 row, generates a code when none was given, copies the image,
            // and logs the addition. The steps run in that order because the code generation and
            // the image copy both need the inserted row's id.
            CommonCodeInterface commonCodeInf = new CommonCodeInterface();
            MsResult msResult = new MsResult();
            StringBuilder strSql = new StringBuilder();

            // Element 0 of the returned array is appended to the column list and element 1 to the
            // VALUES list, so the two must correspond one to one.
            string[] lvcA1SysField = SessionExt.GetSysFieldSQL("LVC_A1");//系统公共字段
            strSql.Append("INSERT INTO LVC_A1");
            // The order of this column list must match the order of the values appended below, one
            // value per column.
            strSql.Append("(LVC_A1_10,LVC_A1_20,LVC_A1_30,LVC_A1_40,LVC_A1_50,LVC_A1_60,LVC_A1_70,LVC_A1_80,LVC_A1_90,LVC_A1_100,LVC_A1_110, ");
            strSql.Append("LVC_A1_120,LVC_A1_130,LVC_A1_140,LVC_A1_150,LVC_A1_170,LVC_A1_190,LVC_A1_200,LVC_A1_300,");
            strSql.Append(lvcA1SysField[0]).Append(" )");

            strSql.Append(" VALUES (");
            int higherID = 0;
            // This id is reused for the code update, the image copy, the rollback delete and the
            // resultNum returned to the caller.
            higherID = DataUtils.GetMaxId("LVC_A1", "LVC_A1_10");//自动生成ID
            strSql.Append("'").Append(higherID).Append("',");
            strSql.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            // The image text is written into LVC_A1_40 for now. saveImage replaces it with the
            // real bytes when imgGuid is non-empty.
            strSql.Append("'").Append(SqlText(msAst.imgGuid)).Append("',");
            strSql.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.category.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.sequenceNumber.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(string.IsNullOrEmpty(msAst.warningBegin) ? "0" : SqlText(msAst.warningBegin)).Append("',");
            strSql.Append("'").Append(string.IsNullOrEmpty(msAst.warningEnd) ? "0" : SqlText(msAst.warningEnd)).Append("',");
            strSql.Append("'").Append(msAst.disabled.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.purchaseId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.purchaseDetailId.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            strSql.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            // Unlike updateAsset, string8 is passed to Replace directly, so a null value throws
            // NullReferenceException here instead of being stored as empty.
            strSql.Append("'").Append(msAst.string8.Replace("'", "''")).Append("',");
            strSql.Append(lvcA1SysField[1]).Append(")");

            // A result of zero skips every later step and reports "-1".
            int assetCount = DataAccessor.ExecuteNonQuery(strSql.ToString());
            strSql.Remove(0, strSql.ToString().Length);
            string assetCode;
            if (assetCount > 0)
            {
                try
                {
                    // A code is generated only when the caller left it empty. The row already
                    // exists at this point with an empty LVC_A1_20, and the code is written
                    // afterwards.
                    if (string.IsNullOrEmpty(msAst.assetCode))
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(msAst.assetCode))
                            {
                                // The prefix is the local date as yyyyMMdd, followed by the next
                                // four-digit counter. Example: if the highest code for the prefix
                                // ends in 0041, GetMaxValueByDateTime returns 41, which becomes 42
                                // and then "0042". With no match the counter starts at 0001.
                                // Values above 9999 format with five digits.
                                string codeCreated = DateTime.Now.ToString("yyyyMMdd");//年月日
                                //根据当前日期获取生成的物品最大ID
                                int maxRValue = GetMaxValueByDateTime(codeCreated);
                                maxRValue++;
                                string maxNum = string.Format("{0:0000}", maxRValue);
                                assetCode = codeCreated + maxNum;
                                //更新code
                                msAst.assetCode = assetCode;
                            }
                            if (!string.IsNullOrEmpty(msAst.assetCode))
                            {
                                // The generated code is stored before the log is built, so the log
                                // shows the final code. An add log is written only on this
                                // generated-code path.
                                UpdateAssetCode(higherID.ToString(), msAst.assetCode);
                                List<MsLog> lsLogs = AssembleAddAssetLog(msAst);
                                if (lsLogs != null && lsLogs.Count > 0)
                                {
                                    AddOperateAssetLog(lsLogs);
                                }
                            }
                            else
                            {
                                DeleteAsset(higherID.ToString());
                                msResult.resultNum = "-1";
                                msResult.resultMsg = "保存失败！";
                                msResult.baseMeno1 = "0";
                                msResult.baseMeno2 = "0";
                                return msResult;
                            }
                        }
                        catch (Exception e)
                        {
                            // Rolls back by physically deleting the just-inserted row through
                            // DeleteAsset. That also deletes LVC_R1 rows for the id and writes a
                            // delete log.
                            DeleteAsset(higherID.ToString());
                            msResult.resultNum = "-990";
                            msResult.resultMsg = e.Message;
                            msResult.baseMeno1 = "0";
                            msResult.baseMeno2 = "0";
                            return msResult;
                        }
                    }
                    // Runs for both generated and caller-supplied codes. As in updateAsset, the
                    // fields set next replace saveImage's resultNum and resultMsg.
                    if (!string.IsNullOrEmpty(msAst.imgGuid))
                    {
                        msResult = saveImage(msAst.imgGuid, higherID.ToString());
                    }
                    msResult.resultNum = higherID.ToString();
                    msResult.resultMsg = "保存成功！";
                    msResult.baseMeno1 = msAst.assetCode;
                    msResult.baseMeno2 = msAst.status;
                }
                catch (Exception e)
                {
                    // Exceptions caught here do not remove the inserted row. The caller gets
                    // "-990" and the exception message.
                    msResult.resultNum = "-990";
                    msResult.resultMsg = e.Message;
                    msResult.baseMeno1 = "0";
                    msResult.baseMeno2 = "0";
                }
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "保存失败！";
                msResult.baseMeno1 = "0";
                msResult.baseMeno2 = "0";
            }
            return msResult;
        }
        #endregion

        #region 保存图片
        /// <summary>
        /// imgGuid must have the form "guid,length". Bytes are read from the ATT_A3 staging row
        /// with that guid, written into LVC_A1_40, and the staging row is then deleted. A missing
        /// comma, a bad length or a database error is caught and returned as "-990".
        /// </summary>
        private MsResult saveImage(string imgGuid, string assetId)
        {
            MsResult msResult = new MsResult();
            try
            {
                string[] strImgguidRight = imgGuid.Split(',');
                string sGuid = strImgguidRight[0];
                string sFileLen = strImgguidRight[1];
                byte[] imgContent = getImgContent(sGuid, sFileLen);

                // The bytes go in as a binary parameter, @pContent, because a byte array cannot be
                // embedded in the text like the other values.
                string strSql = "UPDATE LVC_A1 SET LVC_A1_40=@pContent WHERE LVC_A1_10='" + SqlText(assetId) + "'";
                IDataParameter pImg = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                pImg.Value = imgContent;
                IDataParameter[] pms = { pImg };
                int retImgValue = DataAccessor.ExecuteNonQuery(strSql, pms);

                // The staging row is deleted only after its bytes are copied. resultNum is "1"
                // only when this delete removed a row, whatever the earlier update returned.
                strSql = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + SqlText(sGuid) + "'";
                retImgValue = DataAccessor.ExecuteNonQuery(strSql);
                if (retImgValue > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Allocates a buffer of the declared length and copies the ATT_A3_20 column into it. If no
        /// row matches, or the stored data is shorter, the rest of the buffer stays zero. A
        /// non-numeric length throws FormatException, and a negative one throws OverflowException
        /// when the array is created.
        /// </summary>
        private byte[] getImgContent(string sGuid, string sFileLen)
        {
            int l_len = int.Parse(sFileLen);//文件长度
            byte[] l_arr = new byte[l_len];
            long l_cur = 0;
            string strSql = "SELECT ATT_A3_10,ATT_A3_20 FROM ATT_A3 WHERE ATT_A3_10='" + SqlText(sGuid) + "'";
            using (IDataReader IDReader = DataAccessor.ExecuteReader(strSql))
            {
                if (IDReader.Read())
                {
                    // Column index 1 is ATT_A3_20, the second column of the SELECT above. At most
                    // l_len bytes are copied starting from offset 0.
                    l_cur = IDReader.GetBytes(1, 0, l_arr, 0, l_len);
                    //将数据库中的附件信息转储到 l_arr
                }
            }

            return l_arr;
        }
        #endregion

        /// <summary>
        /// Physically deletes one asset and its LVC_R1 rows, then logs the deletion. Returns a
        /// two-item list of code and message: "1" on success, "-1" when nothing was deleted, "-999"
        /// for an empty id and "-990" with the exception message otherwise, including a non-integer
        /// id rejected by SqlId.
        /// </summary>
        public List<string> DeleteAsset(string assetId)
        {
            List<string> ls = new List<string>();
            if (string.IsNullOrEmpty(assetId))
            {
                ls.Add("-999");
                ls.Add("保存失败,缺少必要参数!");
                return ls;
            }
            try
            {
                // The log must be assembled before the DELETE runs, because it reads the asset's
                // code and name from LVC_A1, which would be gone afterwards.
                List<MsLog> lsLogs = AssembleDeleteAssetLog(assetId, true);
                // Two DELETE statements are sent as one command text. LVC_R1 rows are matched on
                // LVC_R1_10, the same asset-id column that ValidateAssetOrder checks.
                string strSQL = "DELETE FROM LVC_A1 WHERE LVC_A1_10='" + SqlText(assetId) + "'  DELETE FROM LVC_R1 WHERE LVC_R1_10=" + SqlId(assetId) + "";
                int deletedRows = DataAccessor.ExecuteNonQuery(strSQL);
                if (deletedRows > 0)
                {
                    if (lsLogs != null && lsLogs.Count > 0)
                    {
                        AddOperateAssetLog(lsLogs);
                    }
                    ls.Add("1");
                    ls.Add("删除成功!");
                }
                else
                {
                    ls.Add("-1");
                    ls.Add("删除失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception ex)
            {
                ls.Add("-990");
                ls.Add(ex.Message);
            }
            return ls;

        }

        /// <summary>
        /// Builds one log listing the code and name of every asset in the comma-separated id list.
        /// isPhysics only changes the wording between physical and logical deletion. No matching
        /// rows, or an invalid id rejected by SqlIdList, yields an empty list.
        /// </summary>
        private List<MsLog> AssembleDeleteAssetLog(string assetIds, bool isPhysics)
        {
            List<MsLog> lsLogs = new List<MsLog>();
            try
            {
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // Rows come back in descending id order, so the log lists assets in that
                    // order, not in the order of the ids given.
                    DataSet ds = getAssets("  LVC_A1_10 IN (" + SqlIdList(assetIds) + ")");
                    MsLog msLog = null;
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        msLog = new MsLog();
                        StringBuilder sbInfo = new StringBuilder();
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // The lowercase column names are the ones defined by
                            // initAssetTableColumns, not the uppercase aliases of the underlying
                            // query.
                            sbInfo.Append("物品编号：").Append(ds.Tables[0].Rows[i]["assetCode"].ToString()).Append("、");
                            sbInfo.Append("物品名称：").Append(ds.Tables[0].Rows[i]["assetName"].ToString()).Append("，");

                        }
                        msLog.logOperaType = "907001";//操作类型物品管理
                        msLog.functionCode = "908003";//操作功能模块：物品删除
                        if (isPhysics)
                        {
                            // Removes the full-width comma left after the last asset.
                            msLog.logDesc = "物理删除物品如下 ： " + sbInfo.ToString().TrimEnd(new char[] { '，' });
                        }
                        else
                        {
                            msLog.logDesc = "逻辑删除物品如下 ：" + sbInfo.ToString().TrimEnd(new char[] { '，' });
                        }
                        lsLogs.Add(msLog);
                    }
                    ds = null;
                    msLog = null;
                }
            }
            catch
            {
            }
            return lsLogs;
        }

        /// <summary>
        /// Selects id, code and name for the rows matching whereClause and copies them into a new
        /// three-column table. The result always holds exactly one table, possibly empty.
        /// whereClause is inserted unchanged after WHERE and must not be empty.
        /// </summary>
        private DataSet getAssets(string whereClause)
        {

            DataSet dsTab = new DataSet();
            DataTable dTable = new DataTable();
            // The columns must exist before NewRow is called, because NewRow builds each row from
            // the table's current schema.
            initAssetTableColumns(ref dTable);

            //物品表
            StringBuilder sbSQL = new StringBuilder();
            // The uppercase aliases are the names read back from dataRow in the copy loop.
            sbSQL.Append(" SELECT LVC_A1.LVC_A1_10 AS ASSETID,LVC_A1.LVC_A1_20 AS ASSETCODE,LVC_A1.LVC_A1_30 AS ASSETNAME");
            sbSQL.Append(" FROM LVC_A1 ");
            sbSQL.Append("WHERE ");
            sbSQL.Append(whereClause);
            sbSQL.Append(" ORDER BY LVC_A1_10 DESC");
            DataSet dsAst = DataAccessor.ExecuteDataSet(sbSQL.ToString());
            sbSQL.Remove(0, sbSQL.ToString().Length);

            DataTable dtAst = dsAst.Tables[0];
            DataRow dataRow;
            DataRow newRow;

            int recordCnt = dtAst.Rows.Count;
            for (int i = 0; i < recordCnt; i++)
            {
                dataRow = dtAst.Rows[i];
                newRow = dTable.NewRow();
                newRow["assetId"] = dataRow["ASSETID"].ToString();
                newRow["assetCode"] = dataRow["ASSETCODE"].ToString();
                newRow["assetName"] = dataRow["ASSETNAME"].ToString();
                dTable.Rows.Add(newRow);
            }

            dsAst = null;
            sbSQL = null;
            dsTab.Tables.Add(dTable);

            return dsTab;
        }

        /// <summary>
        /// Defines the string columns that getAssets fills and AssembleDeleteAssetLog reads by
        /// name.
        /// </summary>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            //物品表
            dTable.Columns.Add("assetId", typeof(System.String)); // 物品ID
            dTable.Columns.Add("assetCode", typeof(System.String));//物品编号
            dTable.Columns.Add("assetName", typeof(System.String));//物品名称
        }

        /// <summary>
        /// Sets LVC_A1_20 for one id. Returns [id, success message] or ["0", failure message].
        /// SqlId throws ArgumentException for a non-integer id.
        /// </summary>
        private List<string> UpdateAssetCode(string assetId, string assetCode)
        {
            List<string> ls = new List<string>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update LVC_A1 set LVC_A1_20 = '" + assetCode.Replace("'", "''") + "' where LVC_A1_10=" + SqlId(assetId) + "");
            int updatedRows = DataAccessor.ExecuteNonQuery(strSql.ToString());
            if (updatedRows > 0)
            {
                ls.Add(assetId);
                ls.Add("保存成功!");
            }
            else
            {
                ls.Add("0");
                ls.Add("保存失败:服务器忙,请稍后再次尝试保存!");
            }
            return ls;

        }

        /// <summary>
        /// Builds the single "new asset" log with code, name and category path. An empty category
        /// leaves the path blank, and an exception returns an empty list.
        /// </summary>
        private List<MsLog> AssembleAddAssetLog(MsLvc msAst)
        {
            List<MsLog> lsLogs = new List<MsLog>();
            try
            {
                if (null != msAst)
                {
                    string assetCategoryFullName = string.Empty;
                    DictionaryInterface dictInf = new DictionaryInterface();
                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        assetCategoryFullName = GetFullName("LVC_A1_70", msAst.category);
                    }
                    MsLog msLog = new MsLog();
                    msLog.logOperaType = "907001";
                    msLog.functionCode = "908001";
                    msLog.logDesc = " 新增物品：编号 :" + msAst.assetCode + " 、名称：" + msAst.assetName + " 、分类：" + assetCategoryFullName + "";
                    lsLogs.Add(msLog);
                }

            }
            catch
            {
            }
            return lsLogs;

        }

        /// <summary>
        /// Only LVC_A1_70 is resolved, to a category path. Any other field name returns an empty
        /// string.
        /// </summary>
        private string GetFullName(string fieldName, string id)
        {
            string fullName = string.Empty;

            switch (fieldName)
            {

                case "LVC_A1_70"://物品分类
                    fullName = GetCategoryNameByCode(id, "LVC_A4", "LVC_A4_10", "LVC_A4_20", "LVC_A4_40");
                    break;

            }
            return fullName;
        }

        /// <summary>
        /// Turns a category id into a path of names joined by "--". The code is read from codeName
        /// and split into 4-character prefixes, one per level. Example: code 000100020003 gives
        /// prefixes 0001, 00010002 and 000100020003, and their names form "A--B--C". There is no
        /// catch, so database errors propagate to the caller.
        /// </summary>
        private string GetCategoryNameByCode(string id, string tableName, string tableId, string codeName, string name)
        {
            string categoryName = string.Empty;
            string codes = string.Empty;
            string code = string.Empty;

            string strSql = " select " + codeName + " from " + tableName + " where " + tableId + " = '" + SqlText(id) + "'";
            DataSet ds = DataAccessor.ExecuteDataSet(strSql);
            // Only the first row's code is used. With no row, code stays empty and the method
            // returns an empty string.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                code = ds.Tables[0].Rows[0][0].ToString();
            }
            if (!string.IsNullOrEmpty(code))
            {
                // Integer division ignores a tail shorter than 4 characters. A 10-character code
                // gives 2 levels. A code shorter than 4 characters leaves codes empty.
                int miCount = code.Length / 4;
                for (int i = 1; i <= miCount; i++)
                {
                    codes += "'" + SqlText(code.Substring(0, i * 4)) + "',";
                }
                codes = codes.TrimEnd(new char[] { ',' });

                // Ordering by the code puts each shorter prefix before its extensions, so the
                // names run from root to leaf.
                strSql = " select " + name + " from " + tableName + " where " + codeName + " in (" + codes + ") order by " + codeName;
                DataSet dsDict = DataAccessor.ExecuteDataSet(strSql);
                if (null != dsDict)
                {
                    for (int j = 0; j < dsDict.Tables[0].Rows.Count; j++)
                    {
                        // The separator is added after every name except the last, so the path has
                        // no trailing "--".
                        if (j == dsDict.Tables[0].Rows.Count - 1)
                        {
                            categoryName += dsDict.Tables[0].Rows[j][0].ToString();
                        }
                        else
                        {
                            categoryName += dsDict.Tables[0].Rows[j][0].ToString() + "--";
                        }
                    }
                }
            }
            return categoryName;
        }




        /// <summary>
        /// Inserts one LOG_A1 row per entry, each with its own id from GetMaxId and the current
        /// login user. A success adds the pair "1" and a message to the result. The first exception
        /// stops the remaining inserts and appends "-999" with its message.
        /// </summary>
        private List<string> AddOperateAssetLog(List<MsLog> lstMslog)
        {
            List<string> ls = new List<string>();
            try
            {
                if (lstMslog != null && lstMslog.Count > 0)
                {
                    for (int i = 0; i < lstMslog.Count; i++)
                    {
                        StringBuilder sb = new StringBuilder();
                        LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                        // As in addnewAsset, element 0 extends the column list and element 1 the
                        // VALUES list.
                        string[] logSysField = SessionExt.GetSysFieldSQL("LOG_A1");//系统公共字段
                        int maxId = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");//自动生成ID
                        sb.Append(" insert into LOG_A1 ( LOG_A1_10, LOG_A1_20, LOG_A1_30, LOG_A1_40, LOG_A1_50, LOG_A1_60, LOG_A1_70, LOG_A1_80, LOG_A1_90,");
                        sb.Append(logSysField[0]).Append(" ) ");
                        // The id is written without quotes, as a number.
                        sb.Append(" VALUES (" + maxId + ",");
                        // The type and function codes are inserted without doubling quotes. The
                        // callers in this class pass digit-only literals.
                        sb.Append("'").Append(lstMslog[i].logOperaType).Append("',");
                        sb.Append("'").Append(loginUser.LoginName.Replace("'", "''")).Append("',");
                        sb.Append("'").Append(loginUser.UserName.Replace("'", "''")).Append("',");
                        // After the function code, LOG_A1_60 and LOG_A1_70 are filled with empty
                        // strings, and the timestamp goes into LOG_A1_80.
                        sb.Append("'").Append(lstMslog[i].functionCode).Append("',").Append("'',").Append("'',");
                        sb.Append("'").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',");
                        // The description is the only log text taken from asset data, so its
                        // quotes are doubled before insertion.
                        sb.Append("'").Append(lstMslog[i].logDesc.Replace("'", "''")).Append("',");
                        sb.Append(logSysField[1]).Append(")");

                        int retValue = DataAccessor.ExecuteNonQuery(sb.ToString());

                        if (retValue > 0)
                        {
                            ls.Add("1");
                            ls.Add("日志添加成功！");
                        }
                        sb = null;
                        loginUser = null;
                        logSysField = null;
                    }
                }
            }
            catch (Exception e)
            {
                ls.Add("-999");
                ls.Add(e.Message);
            }
            return ls;
        }

        /// <summary>
        /// 判断当前物品是否存在单据
        /// </summary>
        /// <param name="assetIds">物品ID</param>
        /// <returns></returns>
        public string ValidateAssetOrder(string assetIds)
        {
            // Returns an empty string when no LVC_B1 or LVC_B2 document references the given ids,
            // and otherwise a message that blocks deletion. The LVC_R1 check runs first and
            // returns immediately. An invalid id list throws in SqlIdList, and the catch returns
            // the same empty string as "no documents".
            string retValue = string.Empty;
            try
            {
                string idList = SqlIdList(assetIds);
                // The WHERE clause filters on columns of the joined LVC_R1, so only documents with
                // a matching line are counted.
                string sql = string.Format("select * from LVC_B1 A left join LVC_R1 B on A.LVC_B1_10=B.LVC_R1_20 WHERE B.LVC_R1_10 in ({0}) ", idList);
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {//入库单存在
                    retValue = "物品存在入库单，不可删除";
                    return retValue;
                }
                // Runs only if the first check found nothing, and uses the same id list against
                // LVC_R2 and LVC_B2.
                string r2Sql = string.Format("select * from LVC_B2 A left join LVC_R2 B on A.LVC_B2_10=B.LVC_R2_20 WHERE B.LVC_R2_10 in ({0}) ", idList);
                DataSet r2Ds = DataAccessor.ExecuteDataSet(r2Sql);
                if (null != r2Ds && r2Ds.Tables.Count > 0 && r2Ds.Tables[0].Rows.Count > 0)
                {//出库单存在
                    retValue = "物品存在出库单，不可删除";
                    return retValue;
                }

            }
            catch
            {

            }
            return retValue;
        }


        /// <summary>
        /// 根据物品Id删除物品
        /// </summary>
        /// <param name="assetIds">物品ID串</param>
        /// <returns>是否成功</returns>
        public bool DeleteAssets(string assetIds)
        {
            // Marks the listed assets as deleted by setting LVC_A1_130 to '1', which hides them
            // from every query here that filters on '0'. Returns true only if at least one row
            // changed. Any exception, including a null login user or a non-integer id, returns
            // false.
            bool retValue = false;
            try
            {
                LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                if (string.IsNullOrEmpty(assetIds)) return false;
                // The user id is written unquoted, and the time is written with minute precision,
                // unlike updateAsset's GetSysCurDateTime value.
                string sql = "UPDATE LVC_A1 SET LVC_A1_130='1' ,LVC_A1_210=" + loginUser.UserId + ",LVC_A1_220='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' WHERE LVC_A1_10 in (" + SqlIdList(assetIds) + ")";
                int num = DataAccessor.ExecuteNonQuery(sql);
                if (num > 0)
                {
                    // Because the rows are only flagged and not removed, the log can be assembled
                    // after the update, unlike in DeleteAsset.
                    List<MsLog> lsLogs = AssembleDeleteAssetLog(assetIds, false);
                    if (lsLogs != null && lsLogs.Count > 0)
                    {
                        AddOperateAssetLog(lsLogs);
                    }
                    retValue = true;
                }
            }
            catch
            {
                return false;
            }
            return retValue;

        }

        /// <summary>
        /// 验证编码是否存在
        /// </summary>
        /// <param name="codeStr"></param>
        /// <returns></returns>
        public bool VerificationCode(string codeStr,string mid)
        {
            // Returns true when another non-deleted row already uses codeStr in LVC_A1_80, the
            // column mapped to sequenceNumber. A non-empty mid excludes that row so an asset does
            // not clash with itself. A null mid reaches SqlId, which throws, and the catch returns
            // false, the same as "not found".
            bool retValue = false;
            try
            {
                string sqlWhere=string.Empty;
                if(mid!=string.Empty)
                    sqlWhere=sqlWhere+" and LVC_A1_10<>"+SqlId(mid);
                string sql = string.Format("select * from LVC_A1 where LVC_A1_80='{0}' and LVC_A1_130='0' {1}", SqlText(codeStr),sqlWhere);
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    retValue = true;
                }
            }
            catch
            {
               
            }
            return retValue;
            
        }

        /// <summary>
        /// 根据自定义编码查询基础物品
        /// </summary>
        /// <param name="codeStr">编码</param>
        /// <param name="addressId">仓库ID</param>
        /// <returns></returns>
        public MsLvc GetCodeLvc(string codeStr, string addressId)
        {
            // Finds a non-deleted asset by its LVC_A1_80 value. If addressId is given, it also
            // fills string15 with stock on hand and string12 with the average unit price at that
            // address. No match returns null. If several rows match, the last one is kept. An
            // exception returns whatever was built before it.
            MsLvc msLvc = null;
            try
            {
                string strSql = @"SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,D.BAS_A1_40 AS LVC_A1_110Name
                FROM (LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015')
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' and LVC_A1_80='" + SqlText(codeStr) + "'";
                DataSet dsDict = DataAccessor.ExecuteDataSet(strSql);
                if (null != dsDict && dsDict.Tables.Count > 0 && dsDict.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsDict.Tables[0].Rows.Count; i++)
                    {
                        msLvc = new MsLvc();
                        msLvc.assetId = dsDict.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msLvc.assetCode = dsDict.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msLvc.assetName = dsDict.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msLvc.brand = dsDict.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msLvc.standard = dsDict.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msLvc.category = dsDict.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msLvc.categoryName = dsDict.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msLvc.sequenceNumber = dsDict.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        msLvc.warningBegin = dsDict.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : dsDict.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd = dsDict.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : dsDict.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msLvc.disabled = dsDict.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status = dsDict.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect = dsDict.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msLvc.string8  = dsDict.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        // A null addressId also passes this test. GetStore then fails in SqlId,
                        // catches the exception and returns a DataSet with no tables, so the else
                        // branch sets both values to "0".
                        if (addressId != string.Empty)
                        {
                            DataSet dsTab = GetStore(addressId,msLvc.assetId);
                            if (null != dsTab && dsTab.Tables.Count > 0 && dsTab.Tables[0].Rows.Count > 0)
                            {
                                // Empty cells become "0" before the arithmetic, so
                                // Convert.ToDecimal never receives an empty string.
                                string instock =dsTab.Tables[0].Rows[0]["instock"].ToString()==string.Empty?"0":dsTab.Tables[0].Rows[0]["instock"].ToString();
                                string instockMoney =dsTab.Tables[0].Rows[0]["instockMoney"].ToString()==string.Empty?"0":dsTab.Tables[0].Rows[0]["instockMoney"].ToString();
                                msLvc.string15 = instock;
                                // The comparison is on the text "0", which keeps the division
                                // below from dividing by a zero quantity when the value is exactly
                                // "0".
                                if (instock!= "0")
                                {
                                    // Average price is money divided by quantity, formatted to
                                    // four decimals. Example: instock 4 and instockMoney 10 give
                                    // 2.5000. Both the conversion and the formatting use the
                                    // current culture.
                                    string instockAvgPrice =(System.Convert.ToDecimal(instockMoney)/System.Convert.ToDecimal(instock)).ToString("0.0000");
                                    msLvc.string12 = instockAvgPrice;
                                }
                                else
                                    msLvc.string12="0";

                            }
                            else
                            {
                                msLvc.string12 = "0";
                                msLvc.string15="0";
                            }
                        }


                    }
                }

            }
            catch
            {
            }
            return msLvc;
        }

        /// <summary>
        /// Computes stock for one asset at one address. Sums of LVC_R2_30 and LVC_R2_270 from
        /// LVC_R2 lines whose LVC_B2_80 is '407002' are input. Sums of LVC_R1_30 and LVC_R1_270
        /// from LVC_R1 lines whose LVC_B1_80 is '408002' are output. instock and instockMoney are
        /// input minus output. Any failure returns an empty DataSet with no tables.
        /// </summary>
        public DataSet GetStore(string address, string assetId)
        {
            DataSet retDs=new DataSet();
            try
            {
                // Inner totals are grouped by asset and address, and output is joined to input on
                // both. Example: inputs 5 and 3 and an output of 2 at the same address give
                // inputCount 8, outputCount 2 and instock 6. An asset with output but no input at
                // an address produces no row. Both ids pass through SqlId.
                string strSql = string.Format(@"SELECT A.*,IIf(IsNull(B.LVC_A1_90),0,B.LVC_A1_90) AS warningBegin,IIf(IsNull(B.LVC_A1_100),0,B.LVC_A1_100) AS warningEnd FROM 
                (SELECT  T.LVC_R2_10 AS assetId ,
                T.LVC_B2_230 AS address ,
                D.LVC_A5_40 AS addressName ,
                T.inputCount ,
                T.outputCount ,
                T.inputMoney ,
                T.outputMoney ,
                B.LVC_A1_20 AS assetCode ,
                B.LVC_A1_30 AS assetName ,
                B.LVC_A1_70 AS category ,
                B.LVC_A1_50 AS brand ,
                B.LVC_A1_60 AS standard ,
                C.LVC_A4_40 AS categoryName ,
                T.inputCount - T.outputCount AS instock,
                T.inputMoney - T.outputMoney AS instockMoney                
                FROM    ((( SELECT    T1.LVC_R2_10 ,
                            T1.LVC_B2_230 ,
                            IIf(IsNull(SUM(T1.LVC_R2_30)),0,SUM(T1.LVC_R2_30)) AS inputCount,
                            IIf(IsNull(SUM(T2.LVC_R1_30)),0,SUM(T2.LVC_R1_30)) AS outputCount,
                            IIf(IsNull(SUM(T1.LVC_R2_270)),0,SUM(T1.LVC_R2_270)) AS inputMoney,
                            IIf(IsNull(SUM(T2.LVC_R1_270)),0,SUM(T2.LVC_R1_270)) AS outputMoney
                  FROM      ( SELECT    A.LVC_R2_10 ,SUM(A.LVC_R2_30) AS LVC_R2_30,SUM(A.LVC_R2_270) AS LVC_R2_270 ,B.LVC_B2_230
                              FROM      (LVC_R2 AS A
                                        LEFT OUTER JOIN LVC_B2 AS B ON A.LVC_R2_20 = B.LVC_B2_10)
                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R2_10 = C.LVC_A1_10
                                                              
                              WHERE     ( B.LVC_B2_80 = '407002' AND C.LVC_A1_110 <> '051001')
                              GROUP BY  A.LVC_R2_10 ,
                                        B.LVC_B2_230
                            ) AS T1
                            LEFT OUTER JOIN ( SELECT    A.LVC_R1_10 ,
                                                        SUM(A.LVC_R1_30) AS LVC_R1_30 ,
                                                        SUM(A.LVC_R1_270) AS LVC_R1_270 ,
                                                        B.LVC_B1_230
                                              FROM      (LVC_R1 AS A
                                                        LEFT OUTER JOIN LVC_B1 AS B ON A.LVC_R1_20 = B.LVC_B1_10)
                                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R1_10 = C.LVC_A1_10
                                                              
                                              WHERE     ( B.LVC_B1_80 = '408002' AND C.LVC_A1_110 <> '051001')
                                              GROUP BY  A.LVC_R1_10 ,
                                                        B.LVC_B1_230
                                            ) AS T2 ON T1.LVC_R2_10 = T2.LVC_R1_10
                                                       AND T1.LVC_B2_230 = T2.LVC_B1_230
                  GROUP BY  T1.LVC_R2_10 ,
                            T1.LVC_B2_230
                ) AS T
                LEFT OUTER JOIN LVC_A1 AS B ON T.LVC_R2_10 = B.LVC_A1_10)
                LEFT OUTER JOIN LVC_A4 AS C ON B.LVC_A1_70 = C.LVC_A4_10)
                LEFT OUTER JOIN LVC_A5 AS D ON T.LVC_B2_230 = D.LVC_A5_10) A LEFT JOIN LVC_A1 B ON A.assetId=B.LVC_A1_10 WHERE assetId={0} AND [address]={1}",SqlId(assetId),SqlId(address));

                retDs= DataAccessor.ExecuteDataSet(strSql);

            }
            catch
            {
            }
            return retDs;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null is returned
        /// unchanged, and concatenating it produces an empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims the value, parses it as a 64-bit integer with the invariant culture and returns
        /// its canonical text. Example: " 007 " becomes "7" and "-5" stays "-5". Null, empty,
        /// non-numeric or out-of-range input throws ArgumentException.
        /// </summary>
        private static string SqlId(string value)
        {
            long id;
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                throw new ArgumentException("Invalid id: " + value);
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Validates a comma-separated id list and rejoins it. Empty entries are dropped, so
        /// "3,,12, 5" becomes "3,12,5". A null or all-empty list throws ArgumentException, and a
        /// whitespace-only entry throws through SqlId.
        /// </summary>
        private static string SqlIdList(string values)
        {
            string[] parts = (values ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                throw new ArgumentException("Invalid id list: " + values);
            for (int i = 0; i < parts.Length; i++)
                parts[i] = SqlId(parts[i]);
            return string.Join(",", parts);
        }
    }
}
