/*
 * Manages input templates and runs an import of spreadsheet rows into LVC_A1, building all SQL as
 * concatenated strings and executing it through DataAccessor. Templates are a header row in
 * INPLVC_A2 plus INPLVC_R2 rows that map dictionary ids to column names; save and update put every
 * statement in one list and send it in a single ExecuteNonQuery call. WriteToServerTmp stages rows
 * into TMP_A2, then calls SaveTransInfo, UpdateIDByName, CleanTempField and one of the two copy
 * methods in that order, and stops at the first step whose first result element reads as zero or
 * less. The copy methods take the import record id as DataUtils.GetMaxId minus one, so they rely
 * on SaveTransInfo having just inserted that record. Undo, state checks and deletes then work on
 * INPLVC_A1 and its link table INPLVC_R1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;

using Callemex.Asm.Message;

using Callemex.Interface;
using Callemex.Lvc.Message;
using Callemex.Message;
using Callemex.SysLogin;
using Callemex.Utils;

namespace Callemex.Lvc
{
    /// <summary>
    /// Interface接入实现类
    /// </summary>
    public class TransASE : ITrans
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' literal, so it's
            // becomes it''s. A null value stays null, and appending null adds nothing, so the
            // literal around it ends up as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 以方括号引用列名
        /// </summary>
        private static string SqlColumn(string name)
        {
            // Trims the name, then doubles any closing bracket so it cannot end the bracketed
            // identifier early: " a]b " becomes [a]]b]. A null name throws on Trim.
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 只允许由数字、逗号、负号和空格组成的ID列表
        /// </summary>
        private static string SqlIdList(string ids)
        {
            // Null or empty input is returned unchanged, so callers that append it after "=" or
            // inside "IN (...)" get nothing there.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Any character outside digits, comma, minus and space swaps the whole list for NULL.
            // For example "3, 4" passes unchanged but "3;x" becomes NULL, and a comparison with
            // NULL, by = or by IN, matches no rows.
            foreach (char ch in ids)
            {
                if ((ch < '0' || ch > '9') && ch != ',' && ch != '-' && ch != ' ')
                {
                    return "NULL";
                }
            }
            return ids;
        }

        /**
         * 更新输入模版
         * */
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId)
        {
            // Convert.ToInt32 throws on non-numeric text and is not caught here, so the caller
            // sees the exception instead of an MsResult; a null id converts to 0.
            int templateId = Convert.ToInt32(_templateId);
            return updateTemple(msTemp, msTempRelList, templateId);
        }

        /// <summary>
        /// Builds one UPDATE for the header, one DELETE for the old column mapping and one INSERT
        /// per mapping row, then runs them together; a count above zero is reported as "1".
        /// </summary>
        private MsResult updateTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, int tempID)
        {
            MsResult msResult = new MsResult();
            List<string> strList = new List<string>();

            LoginUser MsLoginUser = Callemex.Utils.Common.MsLoginUser;
            StringBuilder build = new StringBuilder();
            string[] strSysField = SessionExt.GetSysFieldSQL("INP_A2");
            // The fresh compact date is written back onto the caller's msTemp as well as into the
            // UPDATE.
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.compactDate);

            //添加输入模版
            build.Append("UPDATE INPLVC_A2 SET INP_A2_20='").Append(SqlText(msTemp.tempName)).Append("',");
            // The user id and date are appended without escaping; only the template name goes
            // through SqlText.
            build.Append("INP_A2_50='").Append(MsLoginUser.UserId).Append("',INP_A2_60='").Append(msTemp.createDate);
            // tempID is an int, so it is appended bare, without quotes.
            build.Append("' WHERE INP_A2_10=").Append(tempID);
            strList.Add(build.ToString());
            // Remove(0, Length) empties the builder for the next statement; each statement is
            // copied into strList first.
            build.Remove(0, build.ToString().Length);
            // Every existing mapping row of the template is deleted, so the new list replaces the
            // old mapping instead of merging with it.
            build.Append("DELETE FROM  INPLVC_R2 WHERE INP_R2_10=").Append(tempID);
            strList.Add(build.ToString());
            build.Remove(0, build.ToString().Length);
            // A null list still gets one placeholder row with empty strings; an empty but non-null
            // list adds no mapping rows at all.
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string assetDictId = msTempRelList[i].assetDictId;
                    build.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                    build.Append(" VALUES (");
                    build.Append("'").Append(tempID).Append("',");
                    build.Append("'").Append(SqlText(assetDictId)).Append("',");
                    build.Append("'").Append(SqlText(msTempRelList[i].inputColmnName)).Append("',");
                    build.Append("'").Append(SqlText(msTempRelList[i].inputColmnCustomName)).Append("')");
                    strList.Add(build.ToString());
                    build.Remove(0, build.ToString().Length);
                }
            }
            else
            {
                build.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                build.Append(" VALUES (");
                build.Append("'").Append(tempID).Append("',");
                build.Append("'").Append("',");
                build.Append("'").Append("',");
                build.Append("'").Append("')");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
            }

            try
            {
                // Any positive total from the statement list counts as success, so success does
                // not require every statement to affect rows.
                int count = DataAccessor.ExecuteNonQuery(strList);
                if (count > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新失败！";
                }
            }
            catch (Exception exp)
            {
                // "-990" marks an exception; the exception text is handed back as the message.
                msResult.resultNum = "-990";
                msResult.resultMsg = exp.Message;
            }
            finally
            {
                // Clearing the locals here has no effect on the returned result.
                strList = null;
                build = null;
            }
            return msResult;
        }

        /**
         * 保存输入模版
         * */
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            // The new template id comes from saveNewTemple's result and is not stored on msTemp.
            return saveNewTemple(msTemp, msTempRelList);

        }

        /// <summary>
        /// 新增界面输入的模版。
        /// </summary>
        /// <param name="msTempRelList">auto-dictID</param>
        /// <returns></returns>
        private MsResult saveNewTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            // Inserts the header row and its mapping rows under a new id from DataUtils.GetMaxId
            // and returns that id in resultNum on success.
            MsResult msResult = new MsResult();
            List<string> strList = new List<string>();

            LoginUser MsLoginUser = Callemex.Utils.Common.MsLoginUser;
            StringBuilder build = new StringBuilder();
            // Element 0 holds extra column names and element 1 their values; they are appended to
            // the column list and value list respectively, so both must line up.
            string[] strSysField = SessionExt.GetSysFieldSQL("INP_A2");
            // The same id is used for the header and for every mapping row, so they are linked
            // without reading anything back.
            int tempID = DataUtils.GetMaxId("INPLVC_A2", "INP_A2_10");
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.compactDate);

            //添加输入模版
            build.Append("INSERT INTO INPLVC_A2");
            build.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            build.Append(strSysField[0]).Append(" )");
            build.Append(" VALUES (");
            build.Append("'").Append(tempID).Append("',");
            build.Append("'").Append(SqlText(msTemp.tempName)).Append("',");
            // INP_A2_30 is always inserted as an empty string here.
            build.Append("'").Append("',");
            build.Append("'").Append(SqlText(msTemp.tempType)).Append("',");
            build.Append("'").Append(MsLoginUser.UserId).Append("',");
            build.Append("'").Append(msTemp.createDate).Append("',");
            build.Append(strSysField[1]).Append(")");
            strList.Add(build.ToString());
            build.Remove(0, build.ToString().Length);

            // As in updateTemple, a null list yields one placeholder mapping row and an empty list
            // yields none.
            if (msTempRelList != null)
            {
                string assetDictId;
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    assetDictId = msTempRelList[i].assetDictId;
                    build.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                    build.Append(" VALUES (");
                    build.Append("'").Append(tempID).Append("',");
                    build.Append("'").Append(SqlText(assetDictId)).Append("',");
                    build.Append("'").Append(SqlText(msTempRelList[i].inputColmnName)).Append("',");
                    build.Append("'").Append(SqlText(msTempRelList[i].inputColmnCustomName)).Append("')");
                    strList.Add(build.ToString());
                    build.Remove(0, build.ToString().Length);
                }
            }
            else
            {
                build.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                build.Append(" VALUES (");
                build.Append("'").Append(tempID).Append("',");
                build.Append("'").Append("',");
                build.Append("'").Append("',");
                build.Append("'").Append("')");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
            }
            try
            {
                int count = DataAccessor.ExecuteNonQuery(strList);
                if (count > 0)
                {
                    // On success resultNum carries the new template id instead of "1", so callers
                    // can use it for later calls.
                    msResult.resultNum = tempID.ToString();
                    msResult.resultMsg = "保存成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "保存失败！";
                }
            }
            catch (Exception exp)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = exp.Message;
            }
            finally
            {
                strList = null;
                build = null;
            }

            return msResult;
        }

        /**
         * 根据ID删除模版
         * */
        public MsResult DeleteTemplateById(string templateId)
        {
            // Deletes the mapping rows first and then the header row, both in one list; inum
            // repeats resultNum as an int.
            MsResult result = new MsResult();

            if (!String.IsNullOrEmpty(templateId))
            {
                try
                {
                    List<string> strList = new List<string>();
                    // templateId goes through SqlIdList, so an id with letters becomes NULL,
                    // matches nothing, leaves count at 0 and reports "-1".
                    strList.Add(" DELETE FROM INPLVC_R2 WHERE INP_R2_10=" + SqlIdList(templateId));
                    strList.Add(" DELETE FROM INPLVC_A2 WHERE INP_A2_10=" + SqlIdList(templateId));
                    int count = DataAccessor.ExecuteNonQuery(strList);
                    if (count > 0)
                    {
                        result.inum = 1;
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.inum = -1;
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
                catch (Exception ex)
                {
                    result.inum = -990;
                    result.resultNum = "-990";
                    result.resultMsg = ex.Message;
                }
            }
            else
            {
                // Null or empty templateId runs no SQL and returns "-999".
                result.inum = -999;
                result.resultNum = "-999";
                result.resultMsg = "操作失败，缺少必要参数！";
            }
            return result;
        }

        /**
         * 检验名称是否存在
         * */
        public bool CheckTemplate(MsInputTemp msTemp)
        {
            // Returns true when no template with this name and type exists yet, that is, when the
            // name is free.
            return getCheckTemplate(msTemp);
        }

        private bool getCheckTemplate(MsInputTemp msTemp)
        {
            bool flag = false;
            // Name and type must both match, so the same name under another type counts as free.
            string strSQL = "SELECT INP_A2_10 FROM INPLVC_A2 WHERE INP_A2_20='" + SqlText(msTemp.tempName) + "' AND INP_A2_40='" + SqlText(msTemp.tempType) + "'";
            DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(strSQL);
            // Assumes the DataSet holds at least one table; any returned row makes the name count
            // as taken.
            if (ds.Tables[0].Rows.Count > 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Looks up a template id by name and type; with several matches the last row read wins,
        /// and with none the result stays 0.
        /// </summary>
        public int getTempIDByName(MsInputTemp msTemp)
        {
            int tempId = 0;
            string sqlText = "SELECT INP_A2_10 FROM INPLVC_A2 WHERE INP_A2_20='" + SqlText(msTemp.tempName) + "' AND INP_A2_40='" + SqlText(msTemp.tempType) + "' ";
            using (IDataReader idr = Callemex.Utils.DataAccessor.ExecuteReader(sqlText))
            {
                while (idr.Read())
                {
                    // The value goes through ToString and then Convert.ToInt32, so a non-numeric
                    // id throws.
                    tempId = Convert.ToInt32(idr["INP_A2_10"].ToString());
                }
            }
            return tempId;
        }

        /// <summary>
        /// 物品增加单字段显示SQL
        /// </summary>
        /// <returns></returns>
        public string GetTransAstListSQL()
        {
            // Returns the text of a parenthesised subquery for use as a source elsewhere; nothing
            // is run here. Filtering on C.BAS_A1_20 and D.BAS_A1_20 in WHERE drops records that
            // have no matching C or D row, even though those are left joins, and rows come newest
            // id first.
            string query = "(SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,"
            + "\r\n            INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,"
            + "\r\n            B.SYS_A1_40 AS INP_A1_60Name,C.BAS_A1_40 AS INP_A1_50Name,D.BAS_A1_40 AS INP_A1_80Name"
            + "\r\n            FROM ((INPLVC_A1 A LEFT JOIN SYS_A1 B ON A.INP_A1_60=B.SYS_A1_10)"
            + "\r\n            LEFT JOIN BAS_A1 C ON A.INP_A1_50=C.BAS_A1_30) LEFT JOIN BAS_A1 D ON A.INP_A1_80=D.BAS_A1_30"
            + "\r\n            WHERE INP_A1_100='LVC_A1' AND C.BAS_A1_20='405' AND D.BAS_A1_20='026' ORDER BY INP_A1_10 DESC)";
            return query;
        }

        /// <summary>
        /// 判断导入字段中是否已包含TMP_A2_20
        /// </summary>
        /// <param name="msDictList"></param>
        /// <returns></returns>
        private bool HasExistField20(List<MsLvcDict> msDictList)
        {
            // Tells WriteToServerTmp whether the dictionary already maps TMP_A2_20, so the asset
            // code column is not added to the INSERT twice.
            bool exist = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                // An exact, case-sensitive match on the column name.
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }

        /// <summary>
        /// 保存导入时输入的相关信息到INP_A1表中
        /// </summary>
        /// <param name="msTrans">导入信息实体</param>
        /// <returns>返回主键INP_A1_10</returns>
        private List<string> SaveTransInfo(MsLvcTrans msTrans, string importway)
        {
            // Returns a two-element list: either the new INPLVC_A1 id and a message, or a negative
            // code and a message.
            List<string> res = new List<string>();
            if (null == msTrans)
            {
                // A null msTrans gives "-999" and no SQL runs.
                res.Add("-999");
                res.Add("保存失败,缺少必要参数!");
                return res;
            }
            try
            {
                LoginUser MsLoginUser = Callemex.Utils.Common.MsLoginUser;
                // The id taken here is the one the copy methods later recompute as GetMaxId minus
                // one.
                int importId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10");
                // The file state and import way are written onto the caller's msTrans as well as
                // into the row.
                msTrans.fileState = "405001";
                // Any importway other than "026001" is stored as "026002".
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                // An empty or null user id is stored as an empty string.
                msTrans.importUserId = (!String.IsNullOrEmpty(MsLoginUser.UserId)) ? MsLoginUser.UserId : "";
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.compactDate);
                StringBuilder sb = new StringBuilder();
                string[] strSysField = SessionExt.GetSysFieldSQL("INP_A1");
                sb.Append("INSERT INTO INPLVC_A1");
                sb.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80,INP_A1_100, ");
                sb.Append(strSysField[0]).Append(" )");
                sb.Append(" VALUES (");
                sb.Append("'").Append(importId).Append("',");
                // These fields call Replace directly, so a null file name or error file name
                // throws; the catch turns that into "-990".
                sb.Append("'").Append((msTrans.upFileName).Replace("'", "''")).Append("',");
                sb.Append("'").Append((msTrans.saveFileName).Replace("'", "''")).Append("',");
                sb.Append("'").Append((msTrans.errorFileName).Replace("'", "''")).Append("',");
                sb.Append("'").Append((msTrans.fileState).Replace("'", "''")).Append("',");
                sb.Append("'").Append(msTrans.importUserId).Append("',");
                sb.Append("'").Append(msTrans.importDate).Append("',");
                sb.Append("'").Append((msTrans.importWay).Replace("'", "''")).Append("',");
                // INP_A1_100 is always 'LVC_A1', the same value GetTransAstListSQL filters on.
                sb.Append("'LVC_A1'").Append(",");
                sb.Append(strSysField[1]).Append(")");
                int t = DataAccessor.ExecuteNonQuery(sb.ToString());
                sb = null;
                if (t > 0)
                {
                    // The new id comes first so callers can read it with ConvertStringToInt, where
                    // any positive value means success.
                    res.Add(importId.ToString());
                    res.Add("保存成功!");
                }
                else
                {
                    res.Add("-1");
                    res.Add("保存失败!");
                }
            }
            catch (Exception exp)
            {
                res.Add("-990");
                res.Add("向INP_A1表播入信息时出错，异常如下：" + exp.Message);
            }
            return res;
        }

        /// <summary>
        /// 将输入的字符串转化为int型（自带类型转换太严格）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int ConvertStringToInt(string str)
        {
            // Null or empty gives 0, and text Convert.ToInt32 rejects also gives 0 through the
            // catch. So "12" gives 12, "abc" gives 0 and "-990" gives -990, which lets callers
            // treat any result of zero or less as failure.
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    return Convert.ToInt32(str);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 更新部分字段
        /// 更新物类ID(根据物类编号更新)
        /// 更新部门ID(根据部门编号更新)
        /// 更新人员ID(根据序号更新)
        /// </summary>
        /// <returns></returns>
        private List<string> UpdateIDByName()
        {
            // Resolves the free-text values staged in TMP_A2 into ids and codes by matching them
            // against LVC_A4 and BAS_A1, then returns the total row count and a message.
            List<string> tempRes = new List<string>();
            try
            {
                List<string> strList = new List<string>();
                StringBuilder build = new StringBuilder();
                // The multi-table UPDATE form and the IIf/IsNull functions used below are not
                // accepted by every SQL dialect. This step sets TMP_A2_80 to the LVC_A4 id whose
                // LVC_A4_40 equals the text in TMP_A2_2000.
                build.Append(" UPDATE TMP_A2,LVC_A4 SET TMP_A2.TMP_A2_80 = LVC_A4.LVC_A4_10 ");
                build.Append(" WHERE TMP_A2.TMP_A2_2000 = LVC_A4.LVC_A4_40 ");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                // TMP_A2_120 gets the BAS_A1_30 code whose BAS_A1_40 text matches TMP_A2_2007,
                // limited to BAS_A1_20 '401'.
                build.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 ");
                build.Append(" WHERE  TMP_A2.TMP_A2_2007 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='401' ");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                // TMP_A2_610 is resolved from TMP_A2_2001 the same way, within BAS_A1_20 '051'.
                build.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_610 = BAS_A1.BAS_A1_30 ");
                build.Append(" WHERE TMP_A2.TMP_A2_2001 = BAS_A1.BAS_A1_40 and BAS_A1.BAS_A1_20='051'");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                // This runs after the lookup above and sets only rows whose TMP_A2_2001 is null or
                // empty, giving them '051000' in place of a lookup result.
                build.Append(" UPDATE TMP_A2 SET TMP_A2_610 = '051000' ");
                build.Append(" WHERE IIf(IsNull(TMP_A2_2001),'',TMP_A2_2001) = ''");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                // Unlike the two BAS_A1 lookups before it, this one has no BAS_A1_20 filter, so
                // the text in TMP_A2_2002 is matched against every BAS_A1 row.
                build.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 ");
                build.Append(" WHERE TMP_A2.TMP_A2_2002 = BAS_A1.BAS_A1_40 ");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                // t sums the affected rows of all five statements. If none of them touches a row,
                // for example because TMP_A2 is empty, the step counts as failed.
                int t = DataAccessor.ExecuteNonQuery(strList);
                strList = null;
                if (t > 0)
                {
                    // On success the first element is the positive count, which the caller reads
                    // as a success code.
                    tempRes.Add(t.ToString());
                    tempRes.Add("映射字典编号或是Id成功！");
                }
                else
                {
                    // On failure the staging table is truncated, so a later import starts with no
                    // leftover rows.
                    DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                    tempRes.Add("-1");
                    tempRes.Add("映射字典编号或是Id失败！");
                }
                strList = null;
                build = null;
            }
            catch (Exception exp)
            {
                // The staging table is also truncated when any statement throws.
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                tempRes.Add("-990");
                tempRes.Add("在映射字典编号或Id是出错，异常如下：" + exp.Message);
            }

            return tempRes;
        }

        /// <summary>
        /// 更新导入记录说明
        /// </summary>
        /// <param name="mstrans"></param>
        /// <returns></returns>
        private List<string> UpdateTransMeno(MsLvcTrans mstrans)
        {
            List<string> tempRes = new List<string>();
            try
            {
                // Stores the memo in str90 on the import record named by mstrans.importId; both
                // values are escaped before they are appended.
                string strUpdateSQL = "UPDATE INPLVC_A1 SET INP_A1_90='" + SqlText(mstrans.str90) + "' WHERE INP_A1_10=" + SqlIdList(mstrans.importId);
                int num = DataAccessor.ExecuteNonQuery(strUpdateSQL);
                if (num > 0)
                {
                    // WriteToServerTmp does not check this result, so a failed memo update does
                    // not change the import outcome.
                    tempRes.Add("1");
                    tempRes.Add("更新导入记录表成功！");
                }
                else
                {
                    tempRes.Add("-1");
                    tempRes.Add("更新导入记录表失败！");
                }
            }
            catch (Exception exp)
            {
                tempRes.Add("-990");
                tempRes.Add("更新导入记录表失败，异常如下：" + exp.Message);
            }
            return tempRes;
        }

        /// <summary>
        /// 清理临时表
        /// </summary>
        /// <returns></returns>
        private List<string> CleanTempField()
        {
            List<string> tempRes = new List<string>();
            try
            {
                List<string> strList = new List<string>();
                StringBuilder build = new StringBuilder();
                // Blanks the TMP_A2_2000 to TMP_A2_2018 text columns once UpdateIDByName has used
                // them as lookup keys; none of the copy statements select them, so this must run
                // between the mapping and the copy.
                build.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                int t = DataAccessor.ExecuteNonQuery(strList);
                strList = null;
                strList = null;
                build = null;
                // t is the number of rows updated, so an empty staging table counts as failure
                // here as well.
                if (t > 0)
                {
                    tempRes.Add(t.ToString());
                    tempRes.Add("清理临时字段成功！");
                }
                else
                {
                    // Cleanup on this path uses DELETE FROM, unlike the TRUNCATE used in
                    // UpdateIDByName.
                    DataAccessor.ExecuteNonQuery(" DELETE FROM TMP_A2");
                    tempRes.Add("-1");
                    tempRes.Add("清理临时字段失败！");
                }
            }
            catch (Exception exp)
            {
                DataAccessor.ExecuteNonQuery(" DELETE FROM TMP_A2");
                tempRes.Add("-990");
                tempRes.Add("在清理临时字段时出错，异常如下：" + exp.Message);
            }
            return tempRes;
        }

        /// <summary>
        /// 数据从临时表拷贝到trans_A1
        /// </summary>
        /// <returns></returns>
        public List<string> CopyIncreaseToAsset(string increaseFlag)
        {
            // Copies staged rows into LVC_A1 while linking each one to the import record. A staged
            // row that matches an existing asset on the chosen column is linked as '1' and not
            // copied, and an unmatched staged row is copied and linked as '0'.
            int resRows = 0, importId = 0;
            List<string> res = new List<string>();
            try
            {
                List<string> strList = new List<string>();
                StringBuilder build = new StringBuilder();
                // increaseFlag must hold "sourceColumn,fileColumn"; for example
                // "LVC_A1_20,TMP_A2_20" gives A.[LVC_A1_20] and T.[TMP_A2_20]. A value with no
                // comma throws at compareArr[1], and the catch reports that as "-990".
                string[] compareArr = increaseFlag.Split(',');
                string sourceColumn = "A." + SqlColumn(compareArr[0]);
                string fileColumn = "T." + SqlColumn(compareArr[1]);
                // Minus one recovers the id SaveTransInfo just inserted, assuming no other import
                // record was added in between.
                importId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10") - 1;

                //导入 INPLVC_R1
                string existingAssetId = string.Empty;
                string strAssetID = string.Empty;
                string linkExistingSql = string.Empty;
                string linkNewSql = string.Empty;
                string str8 = string.Empty;
                string str9 = string.Empty;
                // The FULL JOIN returns three kinds of row: staged and matched, staged only (empty
                // LVC_A1_10), and existing only (empty TMP_A2_10).
                string strSQL_ID = "SELECT TMP_A2_10,LVC_A1_10,TMP_A2_810,TMP_A2_840  FROM TMP_A2 T Full JOIN  LVC_A1  A ON " + fileColumn + " = " + sourceColumn;
                DataSet ds_Id = DataAccessor.ExecuteDataSet(strSQL_ID);
                for (int i = 0; i < ds_Id.Tables[0].Rows.Count; i++)
                {
                    // DBNull.ToString() is "", so null join columns appear as empty strings in the
                    // checks below.
                    strAssetID = ds_Id.Tables[0].Rows[i][0].ToString();
                    existingAssetId = ds_Id.Tables[0].Rows[i][1].ToString();
                    str8 = ds_Id.Tables[0].Rows[i][2].ToString();
                    if (string.IsNullOrEmpty(str8))
                    {
                        str8 = "0";
                    }
                    str9 = ds_Id.Tables[0].Rows[i][3].ToString();
                    if (string.IsNullOrEmpty(str9))
                    {
                        str9 = "0";
                    }
                    // Both ids present means the staged row matches an existing asset: the
                    // existing id is linked with flag '1' and no asset row is inserted.
                    if (existingAssetId != "" && strAssetID != "")
                    {
                        linkExistingSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + importId + "','" + SqlText(existingAssetId) + "','1')";
                        strList.Add(linkExistingSql);
                    }
                    else if (existingAssetId == "")
                    {
                        linkNewSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + importId + "','" + SqlText(strAssetID) + "','0')";
                        strList.Add(linkNewSql);
                        build.Append(" INSERT INTO LVC_A1 (   ");
                        build.Append(" LVC_A1_10, LVC_A1_20, LVC_A1_30, LVC_A1_40, LVC_A1_50, LVC_A1_60, LVC_A1_70, LVC_A1_80, ");
                        build.Append(" LVC_A1_90, LVC_A1_100, LVC_A1_110, LVC_A1_120, LVC_A1_130, LVC_A1_140, LVC_A1_150,");
                        build.Append(" LVC_A1_190, LVC_A1_200,LVC_A1_9990, LVC_A1_9991, LVC_A1_9992, LVC_A1_9993, LVC_A1_9994, LVC_A1_9995 )");
                        build.Append(" select ");
                        build.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_50,tmp_a2_40,tmp_a2_520,tmp_a2_210,tmp_a2_80,tmp_a2_950,tmp_a2_960,tmp_a2_970,");
                        build.Append(" tmp_a2_980,tmp_a2_120,tmp_a2_70,tmp_a2_560,tmp_a2_35,tmp_a2_290,tmp_a2_400,");
                        build.Append(" tmp_A2_9990,tmp_A2_9991,tmp_A2_9992,tmp_A2_9993,tmp_A2_9994,tmp_A2_9995");
                        // The staged id goes through SqlIdList, so a non-numeric id becomes NULL
                        // and that INSERT copies no row.
                        build.Append(" FROM  TMP_A2 WHERE  TMP_A2_10 =").Append(SqlIdList(strAssetID));
                        strList.Add(build.ToString());
                        build.Remove(0, build.ToString().Length);
                    }
                }
                // Appended last, so the staging table is emptied only after all links and copies
                // in the same batch.
                strList.Add(" TRUNCATE TABLE TMP_A2");

                // resRows is the combined count of the batch; zero sends control to the branch
                // that removes this import's links and record.
                resRows = DataAccessor.ExecuteNonQuery(strList);
                strList = null;
                if (resRows > 0)
                {
                    res.Add(Convert.ToString(resRows));
                    res.Add("导入成功！");
                }
                else
                {
                    // strList was set to null above, so a new list is needed for the removal
                    // statements.
                    strList = new List<string>();
                    build.Append(" delete INPLVC_R1 where INP_R1_10=").Append(importId);
                    strList.Add(build.ToString());
                    build.Remove(0, build.ToString().Length);
                    build.Append(" delete INPLVC_A1 where INP_A1_10=").Append(importId);
                    strList.Add(build.ToString());
                    build.Remove(0, build.ToString().Length);
                    DataAccessor.ExecuteNonQuery(strList);
                    res.Add("-1");
                    res.Add("操作失败:请稍后再试!");
                }
            }
            catch (Exception exp)
            {
                // On an exception only the staging table is cleared; the INPLVC_A1 record stays,
                // and the caller writes a failure memo onto it.
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                res.Add("-990");
                res.Add("拷贝数据时出错了，异常如下：" + exp.Message);
            }
            return res;
        }

        /// <summary>
        /// 增加数据从临时表拷贝到trans_A1
        /// </summary>
        /// <returns></returns>
        public List<string> CopyTempTableToAsset()
        {
            // Copies every staged row into LVC_A1 as a new asset and links each one to the import
            // record with flag '0'; no matching against existing assets takes place.
            List<string> res = new List<string>();
            int resRows = 0;

            List<string> strList = new List<string>();
            StringBuilder build = new StringBuilder();
            // As in CopyIncreaseToAsset, GetMaxId minus one is taken as the record SaveTransInfo
            // just created.
            int importId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10");
            importId = importId - 1;
            //导入 INPLVC_R1
            string strAssetID = string.Empty;
            string linkSql = string.Empty;
            string errorMessage = string.Empty;

            // This query and the loop run outside the try block, so a failure here reaches the
            // caller as an exception.
            string strSQL_ID = "SELECT TMP_A2_10  FROM TMP_A2";
            DataSet ds_Id = DataAccessor.ExecuteDataSet(strSQL_ID);
            for (int i = 0; i < ds_Id.Tables[0].Rows.Count; i++)
            {
                strAssetID = ds_Id.Tables[0].Rows[i][0].ToString();
                // One link row is added per staged id, all before the bulk copy.
                linkSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + importId + "','" + SqlText(strAssetID) + "','0')";
                strList.Add(linkSql);
            }
            // A single INSERT ... SELECT copies all staged rows at once; its column mapping
            // differs from CopyIncreaseToAsset, for example tmp_a2_320 goes into LVC_A1_300.
            build.Append(" INSERT INTO LVC_A1 (   ");
            build.Append(" LVC_A1_10, LVC_A1_20, LVC_A1_30, LVC_A1_40, LVC_A1_50, LVC_A1_60, LVC_A1_70, LVC_A1_80, ");
            build.Append(" LVC_A1_90, LVC_A1_100, LVC_A1_110, LVC_A1_120, LVC_A1_130, LVC_A1_140,LVC_A1_300,");
            build.Append(" LVC_A1_9990, LVC_A1_9991, LVC_A1_9992, LVC_A1_9993, LVC_A1_9994, LVC_A1_9995 )");
            build.Append(" select ");
            build.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_50,tmp_a2_40,tmp_a2_520,tmp_a2_210,tmp_a2_80,TMP_A2_590,tmp_a2_570,tmp_a2_580,");
            build.Append(" tmp_a2_610,tmp_a2_120,tmp_a2_70,tmp_a2_560,tmp_a2_320,");
            build.Append(" tmp_A2_9990,tmp_A2_9991,tmp_A2_9992,tmp_A2_9993,tmp_A2_9994,tmp_A2_9995");
            build.Append(" FROM  TMP_A2 ");
            strList.Add(build.ToString());
            build.Remove(0, build.ToString().Length);

            // Clears the staging table after the copy within the same batch.
            strList.Add(" DELETE FROM TMP_A2");
            errorMessage = string.Empty;
            try
            {
                resRows = DataAccessor.ExecuteNonQuery(strList);
            }
            catch (Exception exp)
            {
                DataAccessor.ExecuteNonQuery(" DELETE FROM TMP_A2 ");
                // -999 forces the failure branch below and keeps the exception text for the
                // message.
                resRows = -999;
                errorMessage = exp.Message;
            }
            if (resRows > 0)
            {
                // Success returns "1" rather than the row count.
                res.Add("1");
                res.Add("导入成功！");
            }
            else
            {
                // The removal statements are placed in a fresh list, and only they are executed.
                strList = new List<string>();
                build.Append(" delete from INPLVC_R1 where INP_R1_10=").Append(importId);
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                build.Append(" delete from INPLVC_A1 where INP_A1_10=").Append(importId);
                strList.Add(build.ToString());
                build.Remove(0, build.ToString().Length);
                DataAccessor.ExecuteNonQuery(strList);
                // Failure is reported as "-990" both for an exception and for a batch that
                // affected no rows; in the second case errorMessage is empty.
                res.Add("-990");
                res.Add("导入失败，出现以下异常：" + errorMessage);
            }
            return res;
        }

        /// <summary>
        /// 导入Excel数据到临时表 TMP_A1
        /// </summary>
        /// <param name="objDT">excel数据</param>
        /// <returns></returns>
        public string WriteToServerTmp(MsLvcTrans msTrans, DataTable objDT, List<MsLvcDict> msDictList, string increaseFlag)
        {
            // Returns the final memo text when the whole pipeline succeeds, otherwise the message
            // of the first step that failed.
            string result = string.Empty;
            List<string> assetTransList = new List<string>();
            List<string> strList = new List<string>();
            string strTable = string.Empty;
            string strValue = string.Empty;
            string strSQL_V = string.Empty;


            try
            {
                //拼写插入临时表SQL语句
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    // Each spreadsheet row gets its own column list and value list; TMP_A2_10
                    // comes from the "assetID" column and TMP_A2_70 is fixed at '0'.
                    strTable += "TMP_A2_10,";
                    strValue += "'" + SqlText(Convert.ToString(objDT.Rows[i]["assetID"])) + "',";
                    //部门暂时都为使用部门，如果不用，类别没有用户代码
                    strTable += "TMP_A2_70,";
                    strValue += "'0',";
                    // Each dictionary entry maps the spreadsheet column named importChineseName
                    // into the staging column tempTableColumnName.
                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        strTable = strTable + msDictList[j].tempTableColumnName + ",";
                        // Only a columnType of exactly "date" is reformatted to yyyy-MM-dd by
                        // DateLib; other values are copied as text with quotes doubled.
                        if (msDictList[j].columnType.Equals("date"))
                        {
                            strValue = strValue + "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd") + "',";
                        }
                        else
                        {
                            strValue = strValue + "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                        }
                    }
                    //资产编码存储在表中，
                    if (!HasExistField20(msDictList))
                    {
                        strTable += "TMP_A2_20,";
                        strValue += "'" + SqlText(Convert.ToString(objDT.Rows[i]["assetCode"])) + "',";
                    }

                    // With one dictionary entry for TMP_A2_30, a row becomes: insert into
                    // TMP_A2(TMP_A2_10,TMP_A2_70,TMP_A2_30,TMP_A2_20) values('7','0','x','A1').
                    strTable = strTable.TrimEnd(',');
                    strValue = strValue.TrimEnd(',');
                    strSQL_V = " insert into TMP_A2(" + strTable + ") values(" + strValue + ") ";

                    strList.Add(strSQL_V);
                    strTable = "";
                    strValue = "";
                }
                //执行导入DATASET

                SysCryptAuthenty proSysCrypt = new SysCryptAuthenty();
                // When resultNum is not "1", the staged row count is added to the count of LVC_A1
                // rows whose LVC_A1_130 is '0'.
                MsResult Validres = proSysCrypt.CryptValidate();


                if (!Validres.resultNum.Equals("1"))
                {
                    int beforeImport = (Convert.ToInt32(DataAccessor.ExecuteScalar("SELECT Count(1) from LVC_A1 where  LVC_A1_130='0'")));
                    // A resultNum of "2" with that sum above 10, for example 4 new rows and 7
                    // existing, returns the message without staging any row.
                    if (Validres.resultNum.Equals("2") && (objDT.Rows.Count + beforeImport) > 10)
                    {
                        string vssmessage = ("此系统为试用版，只能增加100条资产，10条物品，请联系供应商购买正式版！");
                        return vssmessage;
                    }
                }
                // All staged INSERTs are sent in one call.
                DataAccessor.ExecuteNonQuery(strList);

                // "V" is an internal marker meaning staging succeeded; it is never the final
                // return value.
                result = "V";
            }
            catch (Exception exp)
            {
                // The exception text becomes the return value, and the staging table is truncated.
                result = "数据导入到临时表时出错，异常如下：" + exp.Message;
                string sql = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(sql);
                strSQL_V = "";
                strList = null;
            }


            // The pipeline runs only after staging succeeded; otherwise the staging error or the
            // limit message is returned as is.
            if (result == "V")
            {
                ExcelStandard excelStandard = new ExcelStandard();
                int importId = 0;
                // A non-empty flag selects the matching copy and an empty one selects add-only. A
                // null flag also takes this branch, since null is not equal to "".
                if (increaseFlag != "")
                {
                    //保存导入信息 返回ID
                    assetTransList = SaveTransInfo(msTrans, "026002");
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        // importId is reused to hold each step's parsed first element; zero or
                        // less stops the pipeline.
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            // No record exists yet at this point, so no memo is written before
                            // returning.
                            result = assetTransList[1];
                            return result;
                        }
                        // Kept as text so UpdateTransMeno can address this record.
                        msTrans.importId = assetTransList[0];
                    }
                    //根据物类ID、部门ID、人员ID，更新临时表编码名称
                    assetTransList = UpdateIDByName();
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            // Each later failure writes a memo to the record before returning that
                            // step's message.
                            msTrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            result = assetTransList[1];
                            return result;
                        }
                    }
                    assetTransList = CleanTempField();
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            msTrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            result = assetTransList[1];
                            return result;
                        }
                    }
                    //插入正式表
                    assetTransList = CopyIncreaseToAsset(increaseFlag);
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            msTrans.str90 = "最后导入部分出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            result = assetTransList[1];
                            return result;
                        }
                        // inputrownum is expected to look like "success_failure", for example
                        // "12_3", which gives a memo reporting 12 imported and 3 failed. This code
                        // sits outside the try block, so a badly formed value throws to the
                        // caller.
                        string strRes = excelStandard.inputrownum;
                        string[] rowCounts = strRes.Split('_');
                        if (Convert.ToInt32(rowCounts[1]) > 0)
                        {
                            msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条物品！";
                        }
                        UpdateTransMeno(msTrans);
                        result = msTrans.str90;
                    }
                }
                else
                {
                    //保存导入信息 返回ID
                    assetTransList = SaveTransInfo(msTrans, "026001");
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            result = assetTransList[1];
                            return result;
                        }
                        msTrans.importId = assetTransList[0];
                    }
                    //根据物类ID、部门ID、人员ID，更新临时表编码名称
                    assetTransList = UpdateIDByName();
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            msTrans.str90 = "执行映射方法出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            result = assetTransList[1];
                            return result;
                        }
                    }
                    assetTransList = CleanTempField();
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            msTrans.str90 = "处理临时表字段出错，未导入成功！";
                            UpdateTransMeno(msTrans);
                            result = assetTransList[1];
                            return result;
                        }
                    }
                    //插入正式表
                    assetTransList = CopyTempTableToAsset();
                    if (assetTransList != null && assetTransList.Count > 0)
                    {
                        importId = ConvertStringToInt(assetTransList[0]);
                        if (importId <= 0)
                        {
                            // On this path the memo text is set but UpdateTransMeno is not called
                            // before returning.
                            msTrans.str90 = "最后导入部分出错，未导入成功！";
                            result = assetTransList[1];
                            return result;
                        }
                        string strRes = excelStandard.inputrownum;
                        string[] rowCounts = strRes.Split('_');
                        if (Convert.ToInt32(rowCounts[1]) > 0)
                        {
                            msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条物品！";
                        }
                        UpdateTransMeno(msTrans);
                        result = msTrans.str90;
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// 获得物品最大ID 
        /// </summary>
        /// <returns></returns>
        public int GetAssetMaxID()
        {
            // Returns one less than what DataUtils.GetMaxId gives for LVC_A1_10.
            return DataUtils.GetMaxId("LVC_A1", "LVC_A1_10") - 1;
        }

        public DataTable GetCheckTempNameDataTable()
        {
            // The comma join with the WHERE equality keeps only mapping rows whose dictionary id
            // exists in DIC_B1.
            string strSQL = "SELECT INP_R2_10,INP_R2_20,INP_R2_30,DIC_B1_10 FROM DIC_B1,INPLVC_R2 WHERE INP_R2_20=DIC_B1_10 ";
            return DataAccessor.ExecuteDataSet(strSQL).Tables[0];
        }

        public string GetCheckTempName(string strCname, string strID)
        {
            string columnName = string.Empty;
            // Returns the mapped column name for one dictionary id within one template; if several
            // rows match, the last one read wins, and if none match the result is empty.
            string sqlText = "SELECT INP_R2_30 FROM DIC_B1,INPLVC_R2 WHERE INP_R2_20=DIC_B1_10 AND INP_R2_10='" + SqlText(strID) + "' AND DIC_B1_10='" + SqlText(strCname) + "'";
            using (IDataReader idr = Callemex.Utils.DataAccessor.ExecuteReader(sqlText))
            {
                while (idr.Read())
                {
                    columnName = idr["INP_R2_30"].ToString();
                }
            }
            return columnName;
        }

        public List<DictLib> GetAllTempName()
        {
            // Lists every template; DictLib gets the name first and the id second.
            List<DictLib> dictLibTempNameList = new List<DictLib>();
            //具体查询的SQL语句；
            string sqlText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 ";
            string tempID = "";
            string tempName = "";
            //构建数据字典「Cobject」
            DictLib dictLib;
            using (IDataReader idr = Callemex.Utils.DataAccessor.ExecuteReader(sqlText))
            {
                while (idr.Read())
                {
                    tempID = idr["TEMPID"].ToString();
                    tempName = idr["TEMPNAME"].ToString();
                    dictLib = new DictLib(tempName, tempID);
                    dictLibTempNameList.Add(dictLib);
                }
            }
            return dictLibTempNameList;
        }

        /// <summary>
        /// A null or empty tempType lists every template, the same as the overload without a
        /// parameter.
        /// </summary>
        public List<DictLib> GetAllTempName(string tempType)
        {
            List<DictLib> dictLibTempNameList = new List<DictLib>();
            string sqlText = string.Empty;
            //具体查询的SQL语句；
            if (!string.IsNullOrEmpty(tempType))
            {
                sqlText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 WHERE INP_A2_40='" + SqlText(tempType) + "' ";
            }
            else
            {
                sqlText = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 ";
            }

            string tempID = "";
            string tempName = "";
            //构建数据字典「Cobject」
            DictLib dictLib;
            using (IDataReader idr = Callemex.Utils.DataAccessor.ExecuteReader(sqlText))
            {
                while (idr.Read())
                {
                    tempID = idr["TEMPID"].ToString();
                    tempName = idr["TEMPNAME"].ToString();
                    dictLib = new DictLib(tempName, tempID);
                    dictLibTempNameList.Add(dictLib);
                }
            }
            return dictLibTempNameList;
        }

        /// <summary>
        /// 获取数据字典中需要导入的字段
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList()
        {
            string strSQL = string.Empty;
            string err = string.Empty;
            DataSet dsTmp = new DataSet();
            try
            {
                // Selects the dictionary rows flagged for import on LVC_A1, in import order. The
                // aliases match the MsLvcDict fields that WriteToServerTmp reads, such as
                // importChineseName and tempTableColumnName.
                strSQL = "SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName,[DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,[DIC_B1_160] AS importSequence,[DIC_B1_170] AS tempTableName,[DIC_B1_180] AS tempTableColumnName "
                    + " FROM DIC_B1 WHERE DIC_B1_150='1' AND DIC_B1_20='LVC_A1' "
                    + " ORDER  BY DIC_B1_160 ASC ";
                dsTmp = DataAccessor.ExecuteDataSet(strSQL);
            }
            catch (Exception exp)
            {
                // The error is kept only in a local; the caller receives an empty DataSet with no
                // tables, so indexing Tables[0] on it would throw.
                err = exp.ToString();
            }
            strSQL = null;
            return dsTmp;
        }

        /// <summary>
        /// 获得物品列表数据
        /// </summary>
        /// <returns></returns>
        public string GetAssetListByFlagSQL(string dataType, string importId)
        {
            // Builds a subquery listing the assets linked to one import; dataType selects the link
            // flag, '0' for assets the import created and '1' for existing ones it matched.
            string query = string.Empty;
            try
            {
                StringBuilder strSqlForm = new StringBuilder();
                strSqlForm.Append(" (SELECT A.LVC_A1_10 AS ASSETID,A.LVC_A1_20 AS ASSETCODE,");
                strSqlForm.Append(" A.LVC_A1_30 AS ASSETNAME,A.LVC_A1_50 AS brand,A.LVC_A1_60 AS standard,A.LVC_A1_80 AS sequenceNumber,");
                strSqlForm.Append(" A.LVC_A1_120 AS STATUS,A.LVC_A1_90 AS warningBegin,A.LVC_A1_100 AS warningEnd,");
                strSqlForm.Append(" G.BAS_A1_40 AS STATUSDESC,B.LVC_A4_40 as CATEGORYNAME ");
                strSqlForm.Append("FROM ((LVC_A1 A");
                strSqlForm.Append(" LEFT JOIN BAS_A1 G ON A.LVC_A1_120=G.BAS_A1_30) ");
                // The WHERE clause below filters on W columns, so only assets that have a link row
                // for this import remain.
                strSqlForm.Append(" LEFT JOIN INPLVC_R1 W ON A.LVC_A1_10=W.INP_R1_20) ");
                strSqlForm.Append(" LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10 ");
                strSqlForm.Append("WHERE ");
                strSqlForm.Append(" W.INP_R1_10=");
                strSqlForm.Append("").Append(SqlIdList(importId));
                strSqlForm.Append(" AND W.INP_R1_30=");
                strSqlForm.Append("'").Append(SqlText(dataType)).Append("'");
                strSqlForm.Append(" ORDER BY LVC_A1_10 DESC)");
                query = strSqlForm.ToString();
                strSqlForm = null;
            }
            catch (Exception exp)
            {
                // Rethrowing here passes any exception on to the caller.
                throw exp;
            }
            return query;
        }

        /// <summary>
        /// Excel导入到DataSet
        /// </summary>
        /// <param name="sExcelPath">Excel文件名. 比如 e:\\My.xls</param>
        /// <param name="sSheetName">sheetName.比如 sheet1.txt</param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            // Reads a spreadsheet or delimited text file into a table named "Excel", or returns
            // null when anything fails.
            DataSet ds = new DataSet();
            OleDbConnection objConn = null;
            try
            {
                // For .xls and .xlsx the sSheetName argument is replaced by the first sheet name
                // found in the file.
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    sSheetName = getSheetNames(sExcelPath, fileType);
                    if (fileType.ToUpper() == ".XLS")
                    {
                        objConn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                            + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        objConn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source="
                            + sExcelPath + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
                    }
                }
                else
                {
                    // Any other type is read as delimited text: the folder is the data source and
                    // the file name is the table, so a path ending in \in\a.csv gives folder \in
                    // and table a.csv.
                    int index = sExcelPath.LastIndexOf('\\');
                    string folder = sExcelPath.Substring(0, index);
                    sSheetName = sExcelPath.Substring(index + 1);

                    objConn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    // Only this branch opens the connection itself; for the spreadsheet branches
                    // Fill opens the closed connection and closes it again.
                    objConn.Open();
                }

                OleDbCommand objCmd = new OleDbCommand();
                objCmd.Connection = objConn;
                objCmd.CommandText = "select * from [" + sSheetName + "]";
                objCmd.CommandType = CommandType.Text;

                OleDbDataAdapter ad = new OleDbDataAdapter(objCmd);
                // Every row the provider returns goes into a table named "Excel" inside ds.
                ad.Fill(ds, "Excel");
            }
            catch
            {
                // Any failure gives null, so callers must check for it before using the result.
                if (objConn != null)
                {
                    objConn.Close();
                }
                ds = null;
            }
            finally
            {
                // Closing an already closed OleDbConnection does nothing, so this runs safely
                // after the catch as well.
                if (objConn != null)
                {
                    objConn.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// 获取Excel文件中的第一个sheet名字
        /// </summary>
        public string getSheetNames(string strExcelFileName, string fileType)
        {
            string result = string.Empty;
            string strConn = string.Empty;
            try
            {
                // Only ".XLS" in any case uses the Jet 4.0 provider; every other type, not only
                // .xlsx, uses ACE 12.0.
                if (fileType.ToUpper() == ".XLS")
                {
                    strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strExcelFileName.Trim() + ";Extended Properties=\"Excel 8.0;IMEX=1;\"";
                }
                else
                {
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFileName.Trim() + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"";
                }
                OleDbConnection objConn = new OleDbConnection(strConn);
                objConn.Open();
                // The schema query returns the TABLE entries, and the name of the first row the
                // provider lists is taken.
                DataTable dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                result = dt.Rows[0]["TABLE_NAME"].ToString();

                objConn.Close();
            }
            catch (Exception e)
            {
                // On error the exception text is returned as if it were the sheet name, so
                // GetExcelToDS then queries that text, fails, and returns null.
                result = e.ToString();
            }
            return result;
        }

        #region 撤销功能

        /// <summary>
        /// 执行撤销功能
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        public MsResult DelTransInfo(MsTrans msTrans)
        {
            // Reverses an import: it removes the assets the import created, removes their '0'
            // links and sets the record's state to '405002'. Links flagged '1' and the existing
            // assets they point to are left alone.
            MsResult msResult = new MsResult();
            string sqlDelAsset = string.Empty;
            string sqlDelR1 = string.Empty;
            string sqlTransUpdate = string.Empty;
            int count = 0;
            int resNum = 0;
            string importId = SqlIdList(msTrans.importId);
            string strAssetId = string.Empty;
            try
            {
                // Only links flagged '0', the ones the copy methods wrote for newly inserted
                // assets, are read.
                string newItemsSql = "SELECT INP_R1_20  FROM INPLVC_R1 WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataSet newItems = DataAccessor.ExecuteDataSet(newItemsSql);
                for (int i = 0; i < newItems.Tables[0].Rows.Count; i++)
                {

                    strAssetId = newItems.Tables[0].Rows[i][0].ToString();
                    // Each asset is deleted by its own call and not in one batch, so an exception
                    // partway leaves the earlier deletes in place.
                    sqlDelAsset = "delete from LVC_A1 where LVC_A1_10=" + SqlIdList(strAssetId);
                    DataAccessor.ExecuteNonQuery(sqlDelAsset);
                }

                sqlDelR1 = "delete from INPLVC_R1  WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataAccessor.ExecuteNonQuery(sqlDelR1);

                // The state update decides success; the asset and link deletes do not affect
                // resultNum.
                sqlTransUpdate = "UPDATE INPLVC_A1 SET INP_A1_50='405002' WHERE INP_A1_10=" + importId;
                resNum = DataAccessor.ExecuteNonQuery(sqlTransUpdate);
                if (resNum > 0)
                {
                    // count is never changed, so success is reported as "0" and failure as "-1".
                    msResult.resultNum = count.ToString();
                    msResult.resultMsg = "完成删除！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }
                sqlDelAsset = null;
            }
            catch (Exception exp)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = exp.Message;
            }
            return msResult;
        }

        /**
        * 删除操作，模版是否有关联，不关联则可以删除
        * */
        public MsResult UpdateTransState(MsTrans msTrans)
        {
            // A null msTrans returns "-999" without touching the database.
            MsResult msResult = new MsResult();
            if (null == msTrans)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            return updateTransState(msTrans);
        }

        private MsResult updateTransState(MsTrans msTrans)
        {
            MsResult msResult = new MsResult();

            //物品独有
            try
            {
                int count = 0;
                string importId = msTrans.importId;
                // Sets the record's state to '405003'; only INPLVC_A1 changes.
                string strUpdateSQL = "UPDATE INPLVC_A1 SET INP_A1_50='405003' WHERE INP_A1_10=" + SqlIdList(importId);
                int num = Callemex.Utils.DataAccessor.ExecuteNonQuery(strUpdateSQL);
                if (num > 0)
                {
                    // As in DelTransInfo, success is reported as "0".
                    msResult.resultNum = count.ToString();
                    msResult.resultMsg = "完成！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                strUpdateSQL = null;


            }
            catch (Exception exp)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = exp.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 查询此单，是否能执行撤销
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public MsResult QueryOrderState(string orderIds)
        {
            // Collects the INP_A1_20 values of the given records whose INP_A1_50 is not '405002',
            // the state DelTransInfo sets, joined with semicolons. An empty message means every
            // record found is in that state.
            MsResult result = new MsResult();
            StringBuilder strMessage = new StringBuilder();
            try
            {
                string strSQL = "SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, INP_A1_80  FROM INPLVC_A1 where INP_A1_10 IN (" + SqlIdList(orderIds) + ") ORDER BY INP_A1_10 DESC";
                DataTable dt = Callemex.Utils.DataAccessor.ExecuteDataSet(strSQL).Tables[0];
                if (null != dt && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A null INP_A1_50 becomes "" through ToString, so such a record is listed
                        // as well.
                        if (!dt.Rows[i]["INP_A1_50"].ToString().Equals("405002"))
                        {
                            strMessage.Append(dt.Rows[i]["INP_A1_20"]).Append(";");
                        }
                    }
                }

                result.resultMsg = strMessage.ToString().TrimEnd(';');
            }
            catch
            {
            }
            return result;
        }
        #endregion

        /**
         * 批量删除撤销对应Transfer单据
         * */
        public MsResult DeleteTransOrder(string transIds)
        {
            // Deletes only INPLVC_A1 rows; their INPLVC_R1 links and any assets stay in place. A
            // null or empty list runs nothing and returns the MsResult with its default fields.
            MsResult msResult = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(transIds))
                {
                    // SqlIdList turns a list containing any disallowed character into IN (NULL),
                    // which deletes nothing and reports "-1".
                    string sqlDelW = "delete from INPLVC_A1 where INP_A1_10 in (" + SqlIdList(transIds) + ")";
                    int count = DataAccessor.ExecuteNonQuery(sqlDelW);
                    if (count > 0)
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
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }
    }
}
