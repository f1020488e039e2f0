using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;

using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Lvc.Message;
using Callemex.Asm.Message;

namespace Callemex.Lvc
{
    /// <summary>
    /// Implements ITrans and holds no fields, so every method works only from its arguments, the
    /// database and the static login user in Callemex.Utils.Common.
    /// </summary>
    public class TransSQL : ITrans
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g.
            // O'Neil becomes O''Neil; null passes through as null, which string concatenation then
            // renders as an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 把列名转为带方括号的SQL标识符
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Null yields null, so a caller that prefixes "A." gets just "A." back.
            if (name == null)
            {
                return null;
            }
            // Trims surrounding spaces and doubles any closing bracket so the name stays one
            // bracketed identifier, e.g. " TMP_A2_20 " becomes [TMP_A2_20] and a]b becomes [a]]b].
            return "[" + name.Trim().Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 把逗号分隔的ID转为带引号的SQL列表
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            // Null or empty input is returned unchanged rather than converted.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            // Splits on commas and quotes each trimmed item separately, so "3, 5" becomes '3','5';
            // an empty item between two commas becomes '' rather than being dropped.
            string[] items = ids.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = "'" + EscapeSql(items[i].Trim()) + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="msTemp">模板信息</param>
        /// <param name="msTempRelList">模板关系表</param>
        /// <param name="_templateId">模板ID</param>
        /// <returns></returns>
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text before any SQL is built,
            // while a null string converts to 0.
            int tempID = Convert.ToInt32(_templateId);
            return updateTemple(msTemp, msTempRelList, tempID);
        }

        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <param name="tempID"></param>
        /// <returns></returns>
        private MsResult updateTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, int tempID)
        {
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();

            // The logged-in user's UserId goes into INP_A2_50, the same column saveNewTemple fills
            // on insert.
            LoginUser objUser = Callemex.Utils.Common.MsLoginUser;

            StringBuilder sbSQL = new StringBuilder();
            string[] strArr = SessionExt.GetSysFieldSQL("INP_A2");//系统字段(通用)
            // The timestamp is stored back on msTemp.createDate, so the caller's object carries
            // the same value that goes into INP_A2_60.
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.time);

            //INPUT模版
            sbSQL.Append("UPDATE INPLVC_A2 SET INP_A2_50='" + objUser.UserId + "',INP_A2_60='" + msTemp.createDate + "' WHERE INP_A2_10=" + tempID);
            // Only the user and time columns are updated; the name in INP_A2_20 and the type in
            // INP_A2_40 keep their saved values.
            sqlList.Add(sbSQL.ToString());
            // Clearing the builder after each statement lets the same StringBuilder assemble the
            // next one, while sqlList keeps the finished strings in execution order.
            sbSQL.Remove(0, sbSQL.ToString().Length);

            //删除原有的关键字段
            sbSQL.Append("DELETE INPLVC_R2 WHERE INP_R2_10=" + tempID);
            // Every relation row of the template is removed first, so the inserts below replace
            // the whole set instead of merging with it.
            sqlList.Add(sbSQL.ToString());
            sbSQL.Remove(0, sbSQL.ToString().Length);

            //插入模板关联表
            if (msTempRelList != null)
            {
                // An empty but non-null list adds no inserts and leaves the template with no
                // relation rows, unlike the null case below.
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    // assetDictId becomes INP_R2_20 and inputColmnName becomes INP_R2_30;
                    // GetCheckTempName later reads INP_R2_30 back by template ID and INP_R2_20.
                    string tempID_R = msTempRelList[i].assetDictId.ToString();
                    sbSQL.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sbSQL.Append(" VALUES (");
                    sbSQL.Append("'" + tempID + "',");
                    sbSQL.Append("'" + EscapeSql(tempID_R) + "',");
                    sbSQL.Append("'" + EscapeSql(msTempRelList[i].inputColmnName) + "')");
                    sqlList.Add(sbSQL.ToString());
                    sbSQL.Remove(0, sbSQL.ToString().Length);
                }
            }
            else//没有ItemTemplate时保存一个空记录
            {
                //插入模板关联表
                sbSQL.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                // A null list still stores one row with an empty dictionary ID and an empty column
                // name, so the template keeps a relation row.
                sbSQL.Append(" VALUES (");
                sbSQL.Append("'" + tempID + "',");
                sbSQL.Append("'" + "',");
                sbSQL.Append("'" + "')");
                sqlList.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);
            }

            //开启事物操作
            SqlConnection conn = new SqlConnection(DataAccessor.ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            SqlCommand cmd = new SqlCommand();
            cmd.Transaction = trans;
            try
            {
                // The outcome rests only on the total DataAccessor reports for the statement list:
                // any positive value gives code 1, zero or less gives -1.
                int ret = DataAccessor.ExecuteNonQuery(sqlList);
                if (ret > 0)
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
            catch (Exception ex)
            {
                // On an exception the code becomes -990 and the exception message is handed back
                // as resultMsg.
                trans.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlList = null;
                sbSQL = null;
            }
            finally
            {
                // The connection is closed whether or not the statements succeeded.
                conn.Close();
            }
            sqlList = null;
            sbSQL = null;


            return msResult;
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="msTemp">模板信息</param>
        /// <param name="msTempRelList">模板关系表</param>
        /// <returns></returns>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            // No duplicate-name test happens here; CheckTemplate is the separate check for that.
            msResult = saveNewTemple(msTemp, msTempRelList);
            return msResult;
        }

        /// <summary>
        /// 保存INPUT模版
        /// </summary>
        /// <returns></returns>
        private MsResult saveNewTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            MsResult msResult = new MsResult();
            List<string> sqlList = new List<string>();
            LoginUser objUser = Callemex.Utils.Common.MsLoginUser;
            StringBuilder sbSQL = new StringBuilder();
            string[] strArr = SessionExt.GetSysFieldSQL("INP_A2");//系统字段(通用)
            // The new template ID comes from DataUtils.GetMaxId on INP_A2_10 and is reused for
            // every relation row below, so the template and its relations share one key.
            int tempID = DataUtils.GetMaxId("INPLVC_A2", "INP_A2_10");
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.time);
            //INPUT模版
            sbSQL.Append("INSERT INTO INPLVC_A2");
            sbSQL.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            // strArr from SessionExt.GetSysFieldSQL supplies a column list in element 0 and the
            // matching value list in element 1; both are appended at the end, in the same order,
            // so their counts must agree.
            sbSQL.Append(strArr[0]).Append(" )");
            sbSQL.Append(" VALUES (");
            sbSQL.Append("'" + tempID + "',");
            sbSQL.Append("'" + EscapeSql(msTemp.tempName) + "',");
            // INP_A2_30 is written as an empty string on every insert.
            sbSQL.Append("'" + "',");
            sbSQL.Append("'" + EscapeSql(msTemp.tempType) + "',");
            sbSQL.Append("'" + objUser.UserId + "',");
            sbSQL.Append("'" + msTemp.createDate + "',");
            sbSQL.Append(strArr[1] + ")");
            sqlList.Add(sbSQL.ToString());
            sbSQL.Remove(0, sbSQL.ToString().Length);
            //插入模板关联表
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string tempID_R = msTempRelList[i].assetDictId.ToString();
                    sbSQL.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                    sbSQL.Append(" VALUES (");
                    sbSQL.Append("'" + tempID + "',");
                    sbSQL.Append("'" + EscapeSql(tempID_R) + "',");
                    sbSQL.Append("'" + EscapeSql(msTempRelList[i].inputColmnName) + "')");
                    sqlList.Add(sbSQL.ToString());
                    sbSQL.Remove(0, sbSQL.ToString().Length);
                }
            }
            else//没有ItemTemplate时保存一个空记录
            {
                //插入模板关联表
                sbSQL.Append("INSERT INTO INPLVC_R2(INP_R2_10,INP_R2_20,INP_R2_30) ");
                sbSQL.Append(" VALUES (");
                sbSQL.Append("'" + tempID + "',");
                sbSQL.Append("'" + "',");
                sbSQL.Append("'" + "')");
                sqlList.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);
            }

            //开启事物操作
            SqlConnection conn = new SqlConnection(DataAccessor.ConnectionString);
            conn.Open();
            SqlTransaction trans = conn.BeginTransaction();
            SqlCommand cmd = new SqlCommand();
            cmd.Transaction = trans;
            try
            {
                // Same outcome rules as updateTemple, with save messages in place of update
                // messages.
                int ret = DataAccessor.ExecuteNonQuery(sqlList);
                if (ret > 0)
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
            catch (Exception ex)
            {
                trans.Rollback();
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                sqlList = null;
                sbSQL = null;
            }
            finally
            {
                conn.Close();
            }
            sqlList = null;
            sbSQL = null;

            return msResult;
        }
        /// <summary>
        /// 通过ID删除物品模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public MsResult DeleteTemplateById(string templateId)
        {
            MsResult msResult = new MsResult();
            // A null or empty ID short-circuits with code -999 and inum -999 without touching the
            // database.
            if (!string.IsNullOrEmpty(templateId))
            {
                try
                {
                    List<string> sqlList = new List<string>();
                    // Relation rows are listed before the template row, so the INPLVC_R2 rows
                    // keyed by this ID are removed ahead of the INPLVC_A2 row they belong to.
                    sqlList.Add(" DELETE FROM INPLVC_R2 WHERE INP_R2_10='" + EscapeSql(templateId) + "'");
                    sqlList.Add(" DELETE FROM INPLVC_A2 WHERE INP_A2_10='" + EscapeSql(templateId) + "'");
                    int ret = DataAccessor.ExecuteNonQuery(sqlList);
                    if (ret > 0)
                    {
                        // inum mirrors resultNum as an integer so callers can test either one.
                        msResult.inum = 1;
                        msResult.resultNum = "1";
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.inum = -1;
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                }
                catch (Exception ex)
                {
                    msResult.inum = -990;
                    msResult.resultNum = "-990";
                    msResult.resultMsg = ex.Message;
                }
            }
            else {
                msResult.inum = -999;
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败，缺少必要参数！";
            }

            return msResult;
        }

        /// <summary>
        /// 检查模板名称是否可用
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        public bool CheckTemplate(MsInputTemp msTemp)
        {
            bool bresult = false;
            // Returns true when the name is free, that is, when no INPLVC_A2 row has that
            // INP_A2_20.
            bresult = getCheckTemplate(msTemp);
            return bresult;
        }

        /// <summary>
        /// 检查模板名称是否已存在
        /// </summary>
        /// <returns></returns>
        private bool getCheckTemplate(MsInputTemp msTemp)
        {
            bool bresult = false;
            string strSQL = "SELECT INP_A2_10 FROM INPLVC_A2 WHERE INP_A2_20='" + EscapeSql(msTemp.tempName) + "'";
            DataSet objDS = DataAccessor.ExecuteDataSet(strSQL);
            // A single matching row is enough to make the name unavailable.
            if (objDS.Tables[0].Rows.Count > 0)
            {
                bresult = false;
            }
            else {
                bresult = true;
            }
            return bresult;
        }

        /// <summary>
        /// 根据模板名称获取模板ID
        /// </summary>
        /// <returns></returns>
        private int getTempIDByName(MsInputTemp msTemp)
        {
            // Returns 0 when no template has the name; if several share it the loop keeps
            // overwriting, so the ID of the last row read is returned.
            int iTempID = 0;
            string strSQL = "SELECT INP_A2_10 FROM INPLVC_A2 WHERE INP_A2_20='" + EscapeSql(msTemp.tempName) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(strSQL))
            {
                while (reader.Read())
                {
                    iTempID = Convert.ToInt32(reader["INP_A2_10"].ToString());
                }
            }
            return iTempID;
        }

        /// <summary>
        /// 查询物品导入记录
        /// </summary>
        /// <returns></returns>
        public string GetTransAstListSQL()
        {
            // Returned as a parenthesised subquery, not executed; INP_A1_50 and INP_A1_80 get
            // their labels from BAS_A1 entries in groups '405' and '026', and only records whose
            // INP_A1_100 is LVC_A1, the value SaveTransInfo writes, are listed.
            string sqlStr = "(SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,\r\n            INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,\r\n            B.USERNAME AS INP_A1_60Name,C.BAS_A1_40 AS INP_A1_50Name,D.BAS_A1_40 AS INP_A1_80Name\r\n            FROM INPLVC_A1 A LEFT JOIN V_USER B ON A.INP_A1_60=B.USERID\r\n            LEFT JOIN BAS_A1 C ON A.INP_A1_50=C.BAS_A1_30 AND C.BAS_A1_20='405'\r\n            LEFT JOIN BAS_A1 D ON A.INP_A1_80=D.BAS_A1_30 AND D.BAS_A1_20='026'\r\n            WHERE INP_A1_100='LVC_A1' ORDER BY INP_A1_10 DESC)";
            return sqlStr;
        }


        /// <summary>
        /// 检查物品大类字典值
        /// </summary>
        /// <returns></returns>
        private bool HasExistField20(List<MsLvcDict> msDictList)
        {
            bool bresult = false;
            // Reports whether any dictionary entry already targets TMP_A2_20; WriteToServerTmp
            // uses it to avoid naming that column twice in one INSERT when it would otherwise add
            // it from the assetCode column.
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    bresult = true;
                    break;
                }
            }
            return bresult;

        }

        /// <summary>
        /// 保存导入记录（单条SQL）
        /// </summary>
        /// <param name="msTrans">导入记录信息</param>
        /// <param name="importway">导入方式</param>
        /// <returns></returns>
        private List<string> SaveTransInfo(MsLvcTrans msTrans,string importway)
        {
            List<string> resultList = new List<string>();
            // A null record returns code -999 at once; on every path the list holds exactly two
            // items, code first and message second, so callers can index 0 and 1.
            if (null == msTrans)
            {
                resultList.Add("-999");
                resultList.Add("保存失败,缺少必要参数!");
                return resultList;
            }
            try
            {
                LoginUser objUser = Callemex.Utils.Common.MsLoginUser;
                // The import ID from DataUtils.GetMaxId on INP_A1_10 is returned as element 0 on
                // success, so a positive first element doubles as the new record's key.
                int importId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10");
                // Every new record starts in state 405001 whatever msTrans held; DelTransInfo and
                // updateTransState later move it to 405002 or 405003.
                msTrans.fileState = "405001";
                // Any value other than exactly "026001", null included, is stored as "026002";
                // WriteToServerTmp passes "026002" for incremental imports and "026001" otherwise.
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                // A null or empty UserId is stored as an empty string.
                msTrans.importUserId = !string.IsNullOrEmpty(objUser.UserId) ? objUser.UserId : "";
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.time);

                StringBuilder sbSQL = new StringBuilder();
                string[] strArr = SessionExt.GetSysFieldSQL("INP_A1");//系统字段(通用)

                //Input导入记录表
                sbSQL.Append("INSERT INTO INPLVC_A1");
                sbSQL.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80,INP_A1_100, ");
                sbSQL.Append(strArr[0]).Append(" )");
                sbSQL.Append(" VALUES (");
                sbSQL.Append("'" + importId + "',");
                // These fields are quoted with Replace directly, so a null file name throws
                // NullReferenceException, which the catch below turns into code -990.
                sbSQL.Append("'" + msTrans.upFileName.Replace("'","''") + "',");
                sbSQL.Append("'" + msTrans.saveFileName.Replace("'", "''") + "',");
                sbSQL.Append("'" + msTrans.errorFileName.Replace("'", "''") + "',");
                sbSQL.Append("'" + msTrans.fileState.Replace("'", "''") + "',");
                sbSQL.Append("'" + msTrans.importUserId + "',");
                sbSQL.Append("'" + msTrans.importDate + "',");
                sbSQL.Append("'" + msTrans.importWay.Replace("'", "''") + "',");
                // INP_A1_100 is fixed to LVC_A1, the filter GetTransAstListSQL applies when
                // listing records.
                sbSQL.Append("'LVC_A1'" + ",");
                sbSQL.Append(strArr[1] + ")");
                int ret = DataAccessor.ExecuteNonQuery(sbSQL.ToString());
                sbSQL = null;
                if (ret > 0)
                {
                    // Success returns the new ID as the code, e.g. "57", rather than "1".
                    resultList.Add(importId.ToString());
                    resultList.Add("保存成功!");
                }
                else
                {
                    resultList.Add("-1");
                    resultList.Add("保存失败!");
                }
            }
            catch (Exception excep)
            {
                resultList.Add("-990");
                resultList.Add("向INP_A1表播入信息时出错，异常如下：" + excep.Message);
            }

            return resultList;
        }

        /// <summary>
        /// 将String类型转为int类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int ConvertStringToInt(string str)
        {
            try
            {
                // Null, empty and non-numeric text all give 0, e.g. "abc" and "" both return 0,
                // which the callers in WriteToServerTmp treat as a failed step.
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
        /// 把临时表的名称转化成对应的ID
        /// </summary>
        private List<string> UpdateIDByName()
        {
            //0  成功
            List<string> resultList = new List<string>();
            try
            {
               // The statements run in list order; category names are resolved before unmatched
               // categories are nulled, and each match compares text with spaces removed on both
               // sides, so "Office Desk" matches "OfficeDesk".
               List<string> list = new List<string>();
               StringBuilder sbSQL = new StringBuilder();

               //物品类别名称映射为ID
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = LVC_A4.LVC_A4_10 FROM LVC_A4 ");
               sbSQL.Append(" WHERE REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(LVC_A4.LVC_A4_40,' ','') ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               //未匹配的物品类别置空
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_80 = NULL   ");
               // Rows whose TMP_A2_2000 found no LVC_A4 name get NULL in TMP_A2_80 instead of
               // keeping whatever was staged there.
               sbSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN LVC_A4 ON  REPLACE(TMP_A2.TMP_A2_2000,' ','') = REPLACE(LVC_A4.LVC_A4_40,' ','') ) ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               //未匹配的状态置空
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = NULL  ");
               // Status runs in the opposite order, nulling unmatched rows first and filling
               // matched ones second; both statements use the same match restricted to BAS_A1
               // group '401', so the result is the same either way.
               sbSQL.Append(" WHERE TMP_A2_10 NOT IN (SELECT TMP_A2_10 FROM TMP_A2 INNER JOIN BAS_A1 ON  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='401'  ) ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               //状态名称映射为编号
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
               sbSQL.Append(" WHERE  REPLACE(TMP_A2.TMP_A2_2007,' ','') = REPLACE(BAS_A1.BAS_A1_40,' ','') AND BAS_A1.BAS_A1_20='401' ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               //是/否 转为 1/0
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2_610 = '0'  ");
               // Any TMP_A2_600 value other than the two exact words, NULL included through
               // isnull, becomes '0', so TMP_A2_610 ends up '1' only for '是'.
               sbSQL.Append(" WHERE  isnull(TMP_A2_600,'')!='是' and isnull(TMP_A2_600,'')!='否'");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2_610 = '1' ");
               sbSQL.Append(" WHERE  isnull(TMP_A2_600,'')='是' ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2_610 = '0' ");
               sbSQL.Append(" WHERE  isnull(TMP_A2_600,'')='否' ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               //字典名称映射为编号
               sbSQL.Append(" UPDATE TMP_A2 SET TMP_A2.TMP_A2_300 = BAS_A1.BAS_A1_30 FROM BAS_A1 ");
               // Unlike the matches above, this one compares TMP_A2_320 with BAS_A1_40 exactly,
               // without removing spaces and without limiting BAS_A1_20 to one group.
               sbSQL.Append(" WHERE TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_40 ");
               list.Add(sbSQL.ToString());
               sbSQL.Remove(0, sbSQL.ToString().Length);

               // The positive total is returned as the code; a non-positive total counts as
               // failure, and on failure or exception TMP_A2 is truncated so the staged rows are
               // discarded.
               int recode = DataAccessor.ExecuteNonQuery(list);
               list = null;
               if (recode > 0)
               {
                   resultList.Add(recode.ToString());
                   resultList.Add("映射字典编号或是Id成功！");

               }
               else
               {
                   DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                   resultList.Add("-1");
                   resultList.Add("映射字典编号或是Id失败！");
               }
               list = null;
               sbSQL = null;

            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                resultList.Add("-990");
                resultList.Add("在映射字典编号或Id是出错，异常如下：" + ex.Message);
            }
            return resultList;
        }

        /// <summary>
        /// 追加备注
        /// </summary>
        private List<string> UpdateTransMeno(MsLvcTrans mstrans)
        {
            //0  成功
            List<string> resultList = new List<string>();
            try
            {
                // Only the remark column INP_A1_90 changes, keyed by msTrans.importId, which
                // WriteToServerTmp sets from SaveTransInfo's returned ID before any remark is
                // written.
                string strSQL = "UPDATE INPLVC_A1 SET INP_A1_90='" + EscapeSql(mstrans.str90) + "' WHERE INP_A1_10='" + EscapeSql(mstrans.importId) + "'";
                int recode = DataAccessor.ExecuteNonQuery(strSQL);
                if (recode > 0)
                {
                    resultList.Add("1");
                    resultList.Add("更新导入记录表成功！");

                }
                else
                {
                    resultList.Add("-1");
                    resultList.Add("更新导入记录表失败！");
                }
            }
            catch (Exception ex)
            {
                resultList.Add("-990");
                resultList.Add("更新导入记录表失败，异常如下：" + ex.Message);
            }
            return resultList;
        }

        /// <summary>
        /// 处理临时表字段
        /// </summary>
        private List<string> CleanTempField()
        {
            //0  成功
            List<string> resultList = new List<string>();
            try
            {
                List<string> list = new List<string>();
                StringBuilder sbSQL = new StringBuilder();

                //还原扩展字段
                sbSQL.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',TMP_A2.TMP_A2_2005 = '',TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',TMP_A2.TMP_A2_2018 = ''");
                // Empties TMP_A2_2000 to TMP_A2_2018; UpdateIDByName reads TMP_A2_2000 and
                // TMP_A2_2007, so it has to run before this step or its lookups would see only
                // empty text.
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                //要导入的物品名称，去掉 |
                sbSQL.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_50 = replace(TMP_A2_50,'|','') where TMP_A2_50 like '%|%' ");
                // Only rows that contain a pipe are touched, e.g. "A|B|C" becomes "ABC".
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                //要导入的物品备注，去掉 |
                sbSQL.Append("UPDATE TMP_A2 SET TMP_A2.TMP_A2_210 = replace(TMP_A2_210,'|','') where TMP_A2_210 like '%|%' ");
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                //要导入的物品名称，去掉回车符
                sbSQL.Append("UPDATE TMP_A2 SET TMP_A2_50 = replace(TMP_A2_50,char(13)+char(10),'')  ");
                // Only the CR LF pair char(13)+char(10) is removed; a lone CR or a lone LF stays
                // in the text.
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                //要导入的物品备注，去掉回车符
                sbSQL.Append("UPDATE TMP_A2 SET TMP_A2_210 = replace(TMP_A2_210,char(13)+char(10),'') ");
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                

                // As in UpdateIDByName, a non-positive total or an exception truncates TMP_A2 and
                // returns a non-positive code.
                int recode = DataAccessor.ExecuteNonQuery(list);
                list = null;
                list = null;
                sbSQL = null;
                if (recode > 0)
                {
                    resultList.Add(recode.ToString());
                    resultList.Add("清理临时字段成功！");

                }
                else
                {
                    DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                    resultList.Add("-1");
                    resultList.Add("清理临时字段失败！");
                }
            }
            catch (Exception ex)
            {
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                resultList.Add("-990");
                resultList.Add("在清理临时字段时出错，异常如下：" + ex.Message);
            }
            return resultList;
        }


        /// <summary>
        /// 将临时表数据全部复制到物品表
        /// </summary>
        public List<string> CopyTempTableToAsset()
        {
            List<string> resultList = new List<string>();
            int recode = 0;
            List<string> list = new List<string>();
            // The batch key maxId below is derived from DataUtils.GetMaxId minus one rather than
            // passed in; it keys the INPLVC_R1 links and the failure cleanup, and it has to equal
            // the INP_A1_10 SaveTransInfo just inserted for DelTransInfo and GetAssetListByFlagSQL
            // to find these links.
            StringBuilder sbSQL = new StringBuilder();
            //获得批次ID
            int maxId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10") - 1;
            string tempID = string.Empty;
            string linkSql = string.Empty;

            // Every staged row gets a link with flag '0', the flag DelTransInfo follows to find
            // assets the import itself created.
            string sqlStr = "SELECT TMP_A2_10  FROM TMP_A2";
            DataSet ds = DataAccessor.ExecuteDataSet(sqlStr);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                tempID = ds.Tables[0].Rows[i][0].ToString();
                linkSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + maxId + "','" + tempID + "','0')";
                list.Add(linkSql);
            }

            // Copies all staged rows in one statement; TMP_A2_10, staged from the assetID column,
            // becomes LVC_A1_10, so link rows and asset rows share that ID.
            sbSQL.Append(" INSERT INTO LVC_A1 (   ");
            sbSQL.Append(" LVC_A1_10, LVC_A1_20, LVC_A1_30, LVC_A1_40, LVC_A1_50, LVC_A1_60, LVC_A1_70, LVC_A1_80, ");
            sbSQL.Append(" LVC_A1_90, LVC_A1_100, LVC_A1_110, LVC_A1_120, LVC_A1_130, LVC_A1_140,");
            sbSQL.Append(" LVC_A1_9990, LVC_A1_9991, LVC_A1_9992, LVC_A1_9993, LVC_A1_9994, LVC_A1_9995 )");
            sbSQL.Append(" select ");
            sbSQL.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_50,tmp_a2_40,tmp_a2_520,tmp_a2_210,tmp_a2_80,TMP_A2_590,tmp_a2_570,tmp_a2_580,");
            sbSQL.Append(" tmp_a2_610,tmp_a2_120,tmp_a2_70,tmp_a2_560,");
            sbSQL.Append(" tmp_A2_9990,tmp_A2_9991,tmp_A2_9992,tmp_A2_9993,tmp_A2_9994,tmp_A2_9995");
            sbSQL.Append(" FROM  TMP_A2 ");
            list.Add(sbSQL.ToString());
            sbSQL.Remove(0, sbSQL.ToString().Length);

            // The truncate is the last statement in the list, after the copy, so the staging table
            // is emptied in the same run.
            list.Add(" TRUNCATE TABLE TMP_A2");

            string errorMsg = string.Empty;
            try
            {
                recode = DataAccessor.ExecuteNonQuery(list);
            }
            catch (Exception ex)
            {
                // An exception also truncates TMP_A2 and forces recode to -999, which sends
                // control into the cleanup branch below.
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2 ");
                recode = -999;
                errorMsg = ex.Message;
            }

            if (recode > 0)//导入新的数据成功
            {
                resultList.Add("1");
                resultList.Add("导入成功！");
            }
            else
            {
                list = new List<string>();
                // On failure the batch's links and its INPLVC_A1 record are deleted by the derived
                // maxId, and the caller gets -990 with the exception text, which is empty when the
                // list ran without throwing but returned a non-positive total.
                sbSQL.Append(" delete INPLVC_R1 where INP_R1_10=").Append(maxId);
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                sbSQL.Append(" delete INPLVC_A1 where INP_A1_10=").Append(maxId);
                list.Add(sbSQL.ToString());
                sbSQL.Remove(0, sbSQL.ToString().Length);

                DataAccessor.ExecuteNonQuery(list);
                resultList.Add("-990");
                resultList.Add("导入失败，出现以下异常：" + errorMsg);
            }

            return resultList;
        }

        /// <summary>
        /// 将新增关联的临时表数据复制到资产表
        /// </summary>
        public List<string> CopyIncreaseToAsset(string increaseFlag)
        {
            int recode = 0;
            int maxId = 0;
            List<string> resultList = new List<string>();

            try
            {
                List<string> list = new List<string>();
                StringBuilder sbSQL = new StringBuilder();
                // increaseFlag is read as "assetColumn,tempColumn", e.g. "LVC_A1_20,TMP_A2_20"
                // gives the join A.[LVC_A1_20] = T.[TMP_A2_20]; with fewer than two parts the
                // index throws and the catch returns -990.
                string[] strArray = increaseFlag.Split(',');
                string itemColumn = "A." + QuoteIdentifier(strArray[0]);
                string tempColumn = "T." + QuoteIdentifier(strArray[1]);
                //获得批次ID
                maxId = DataUtils.GetMaxId("INPLVC_A1", "INP_A1_10") - 1;
                string assetID = string.Empty;
                string tempID = string.Empty;
                string linkSql = string.Empty;
                string sqlStr = string.Empty;

                // The FULL JOIN yields three kinds of rows: staged rows with a matching asset,
                // staged rows without one, and assets with no staged row, which come back with an
                // empty tempID.
                sqlStr = "SELECT TMP_A2_10,LVC_A1_10,TMP_A2_810,TMP_A2_840  FROM TMP_A2 T Full JOIN  LVC_A1  A ON " + tempColumn + " = " + itemColumn;
                DataSet ds = DataAccessor.ExecuteDataSet(sqlStr);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    tempID = ds.Tables[0].Rows[i][0].ToString();
                    assetID = ds.Tables[0].Rows[i][1].ToString();

                    // A staged row that matches an existing asset only gets a link to that asset
                    // with flag '1'; the asset itself is neither inserted nor updated.
                    if (assetID != "" && tempID != "")
                    {
                        linkSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + maxId + "','" + assetID + "','1')";
                        list.Add(linkSql);
                    }
                    else
                    {
                        // A staged row with no match gets a flag '0' link and its own single-row
                        // INSERT into LVC_A1; asset-only rows fall through both branches and add
                        // nothing.
                        if (assetID == "")
                        {
                            linkSql = "INSERT INTO INPLVC_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + maxId + "','" + tempID + "','0')";
                            list.Add(linkSql);
                            sbSQL.Append(" INSERT INTO LVC_A1 (   ");
                            sbSQL.Append(" LVC_A1_10, LVC_A1_20, LVC_A1_30, LVC_A1_40, LVC_A1_50, LVC_A1_60, LVC_A1_70, LVC_A1_80, ");
                            sbSQL.Append(" LVC_A1_90, LVC_A1_100, LVC_A1_110, LVC_A1_120, LVC_A1_130, LVC_A1_140, LVC_A1_150,");
                            // This column set differs from CopyTempTableToAsset's: LVC_A1_80 to
                            // LVC_A1_110 come from TMP_A2_950 to TMP_A2_980, and LVC_A1_150,
                            // LVC_A1_190 and LVC_A1_200 are filled as well.
                            sbSQL.Append(" LVC_A1_190, LVC_A1_200,LVC_A1_9990, LVC_A1_9991, LVC_A1_9992, LVC_A1_9993, LVC_A1_9994, LVC_A1_9995 )");
                            sbSQL.Append(" select ");
                            sbSQL.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_50,tmp_a2_40,tmp_a2_520,tmp_a2_210,tmp_a2_80,tmp_a2_950,tmp_a2_960,tmp_a2_970,");
                            sbSQL.Append(" tmp_a2_980,tmp_a2_120,tmp_a2_70,tmp_a2_560,tmp_a2_35,tmp_a2_290,tmp_a2_400,");
                            sbSQL.Append(" tmp_A2_9990,tmp_A2_9991,tmp_A2_9992,tmp_A2_9993,tmp_A2_9994,tmp_A2_9995");
                            sbSQL.Append(" FROM  TMP_A2 WHERE  TMP_A2_10 ='").Append(EscapeSql(tempID)).Append("'");
                            list.Add(sbSQL.ToString());
                            sbSQL.Remove(0, sbSQL.ToString().Length);
                        } 
                    }
                }
                // The truncate is appended last, so it runs only after every per-row insert in the
                // list.
                list.Add(" TRUNCATE TABLE TMP_A2");
                recode = DataAccessor.ExecuteNonQuery(list);

                list = null;
                if (recode > 0)//导入新的数据成功
                {

                    // Success returns the total count as the code rather than "1";
                    // WriteToServerTmp only checks that it is positive.
                    resultList.Add(recode.ToString());
                    resultList.Add("导入成功！");
                }
                else
                {
                    list = new List<string>();

                    // As in CopyTempTableToAsset, failure removes this batch's links and record by
                    // the derived maxId, but here the code is -1.
                    sbSQL.Append(" delete INPLVC_R1 where INP_R1_10=").Append(maxId);
                    list.Add(sbSQL.ToString());
                    sbSQL.Remove(0, sbSQL.ToString().Length);

                    sbSQL.Append(" delete INPLVC_A1 where INP_A1_10=").Append(maxId);
                    list.Add(sbSQL.ToString());
                    sbSQL.Remove(0, sbSQL.ToString().Length);

                    DataAccessor.ExecuteNonQuery(list);
                    resultList.Add("-1");
                    resultList.Add("操作失败:请稍后再试!");

                }

            }
            catch (Exception ex)
            {
                // An exception truncates TMP_A2 but leaves the batch's INPLVC_A1 record and any
                // links in place.
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                resultList.Add("-990");
                resultList.Add("拷贝数据时出错了，异常如下：" + ex.Message);
            }
            return resultList;
        }

        /// <summary>
        /// 把数据写到数据服务器的临时表，便于映射ID
        /// </summary>
        /// <param name="objDT"></param>
        /// <returns></returns>
        public string WriteToServerTmp(MsLvcTrans msTrans, DataTable objDT, List<MsLvcDict> msDictList, string increaseFlag)
        {
            string result = string.Empty;
            List<string> resultList = new List<string>();
            string insertField = string.Empty;
            string insertValues = string.Empty;
            string insertSQL = string.Empty;
            try
            {
                // Each DataTable row becomes one INSERT into TMP_A2: TMP_A2_10 from the assetID
                // column, TMP_A2_70 fixed to '0', then one column per dictionary entry, reading
                // the DataTable column named by importChineseName into the TMP_A2 column named by
                // tempTableColumnName.
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    insertField += "TMP_A2_10,";
                    insertValues += "'" + EscapeSql(objDT.Rows[i]["assetID"].ToString()) + "',";
                    insertField += "TMP_A2_70,";
                    insertValues += "'0',";
                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        insertField += QuoteIdentifier(msDictList[j].tempTableColumnName) + ",";
                        // Entries whose columnType is exactly "date" are reformatted by
                        // DateLib.FormatDate to yyyy-MM-dd before quoting; every other entry goes
                        // in as its ToString text.
                        if (msDictList[j].columnType.Equals("date"))
                        {
                            insertValues += "'" + EscapeSql(DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd")) + "',";
                        }
                        else
                        {
                            insertValues += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                        }
                    }
                    // assetCode is added as TMP_A2_20 only when no dictionary entry already fills
                    // that column, because naming one column twice would make the INSERT fail.
                    if (!HasExistField20(msDictList))
                    {
                        insertField += "TMP_A2_20,";
                        insertValues += "'" + EscapeSql(objDT.Rows[i]["assetCode"].ToString()) + "',";
                    }
                    // Both lists end with a comma from the last append, which TrimEnd removes
                    // before the statement is formed.
                    insertField = insertField.TrimEnd(',');
                    insertValues = insertValues.TrimEnd(',');
                    insertSQL = " insert into TMP_A2(" + insertField + ") values(" + insertValues + ") ";
                    resultList.Add(insertSQL);
                    // Resetting both strings starts the next row's statement from empty; without
                    // it every INSERT would repeat the earlier rows' columns and values.
                    insertField = "";
                    insertValues = "";
                }
                // All row inserts go in one call and its count is not checked, so only an
                // exception marks this stage as failed.
                DataAccessor.ExecuteNonQuery(resultList);

                // V is the marker tested below; on an exception result holds the error text
                // instead and is returned as it stands, after TMP_A2 has been truncated.
                result = "V";

            }
            catch (Exception ex)
            {
                result = "数据导入到临时表时出错，异常如下：" + ex.Message;
                DataAccessor.ExecuteNonQuery(" TRUNCATE TABLE TMP_A2");
                insertSQL = "";
                resultList = null;
            }
            finally
            {
                
            }

            if (result == "V")
            {
                ExcelStandard excelStandard = new ExcelStandard();
                int recode = 0;
                // Any increaseFlag other than "" takes the incremental path, saving the record
                // with "026002" and finishing with CopyIncreaseToAsset; an empty one saves with
                // "026001" and copies every staged row through CopyTempTableToAsset.
                if (increaseFlag != "")
                {
                    resultList = SaveTransInfo(msTrans,"026002");
                    if (resultList != null && resultList.Count > 0)
                    {
                        // Each step returns [code, message]; ConvertStringToInt turns the code
                        // into a number, and any value at or below zero stops the pipeline and
                        // returns that step's message.
                        recode = ConvertStringToInt(resultList[0]);
                        if (recode <= 0)
                        {
                            result = resultList[1];
                            return result;
                        }
                        else {
                            // The new record ID is kept on msTrans so UpdateTransMeno can write
                            // the outcome remark against it.
                            msTrans.importId = resultList[0];
                        }
                        //字典名称映射为ID
                        resultList = UpdateIDByName();
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "执行映射方法出错，未导入成功！";
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                                return result;
                            }
                        }
                        //处理临时表数据
                        resultList = CleanTempField();
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "处理临时表字段出错，未导入成功！";
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                                return result;
                            }
                        }
                        //增量导入到物品表
                        resultList = CopyIncreaseToAsset(increaseFlag);
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "最后导入部分出错，未导入成功！";
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                                return result;
                            }
                            else
                            {
                                // inputrownum is expected as "succeeded_failed", e.g. "120_3"
                                // gives the remark for 120 imported and 3 failed; without an
                                // underscore rowCounts[1] throws.
                                string inputRowNum = excelStandard.inputrownum;//记数
                                string[] rowCounts = inputRowNum.Split('_');
                                //记录主表备注，说明原因
                                if (Convert.ToInt32(rowCounts[1]) > 0)
                                {
                                    msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                                }
                                else
                                {
                                    msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条物品！";
                                }
                                // The remark is stored on success as well, and the caller receives
                                // the copy step's message.
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                            }
                        }
                    }
                }else{

                    //保存主表，获得ID
                    resultList = SaveTransInfo(msTrans,"026001");
                    // Same sequence as the incremental branch: save the record, map names, clean
                    // fields, then copy, each step able to stop the import.
                    if (resultList != null && resultList.Count > 0)
                    {
                        recode = ConvertStringToInt(resultList[0]);
                        if (recode <= 0)
                        {
                            result = resultList[1];
                            return result;
                        }
                        else {
                            msTrans.importId = resultList[0];
                        }
                        //字典名称映射为ID
                        resultList = UpdateIDByName();
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "执行映射方法出错，未导入成功！";
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                                return result;
                            }
                        }
                        //处理临时表数据
                        resultList = CleanTempField();
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "处理临时表字段出错，未导入成功！";
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                                return result;
                            }
                        }
                        //导入到物品表
                        resultList = CopyTempTableToAsset();
                        if (resultList != null && resultList.Count > 0)
                        {
                            recode = ConvertStringToInt(resultList[0]);
                            if (recode <= 0)
                            {
                                //记录主表备注，说明原因
                                msTrans.str90 = "最后导入部分出错，未导入成功！";
                                result = resultList[1];
                                return result;
                            }
                            else
                            {
                                string inputRowNum = excelStandard.inputrownum;//记数
                                string[] rowCounts = inputRowNum.Split('_');
                                //记录主表备注，说明原因
                                if (Convert.ToInt32(rowCounts[1]) > 0)
                                {
                                    msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                                }
                                else
                                {
                                    msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条物品！";
                                }
                                UpdateTransMeno(msTrans);
                                result = resultList[1];
                            }
                        }
                    }
                }

            }

            return result;
        }

        #region 获得物品列表(获得系统中物品的最大ID)
        /// <summary>
        /// 获得系统中物品的最大ID
        /// </summary>
        public int GetAssetMaxID()
        {
            // Returns one less than DataUtils.GetMaxId for LVC_A1_10, the same adjustment the copy
            // methods apply to INP_A1_10.
            return DataUtils.GetMaxId("LVC_A1", "LVC_A1_10") - 1;
        }
        #endregion

        #region 获得物品导入的临时表名称相关操作
        /// <summary>
        /// 在模板关系表存储临时表名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetCheckTempNameDataTable()
        {
            // The inner join keeps only relation rows whose INP_R2_20 matches a DIC_B1_10.
            string strSQL = "SELECT INP_R2_10,INP_R2_20,INP_R2_30,DIC_B1_10 FROM DIC_B1,INPLVC_R2 WHERE INP_R2_20=DIC_B1_10 ";
            return DataAccessor.ExecuteDataSet(strSQL).Tables[0];
        }

        /// <summary>
        /// 根据当前字典的ID，查找在关系文件中存储的临时表名称
        /// </summary>
        /// <param name="strCname">当前模板的中文名称</param>
        /// <param name="strID">模块主键ID</param>
        /// <returns></returns>
        public string GetCheckTempName(string strCname, string strID)
        {
            string strResult = string.Empty;
            //在模板关系表存储临时表名称
            string strSQL = "SELECT INP_R2_30 FROM DIC_B1,INPLVC_R2 WHERE INP_R2_20=DIC_B1_10 AND INP_R2_10='" + EscapeSql(strID) + "' AND DIC_B1_10='" + EscapeSql(strCname) + "'";

            using (IDataReader reader = DataAccessor.ExecuteReader(strSQL))
            {
                while (reader.Read())
                {
                    strResult = reader["INP_R2_30"].ToString();
                }
            }
            return strResult;
        }
        #endregion

        #region 获得模板
        /// <summary>
        /// 获得INPUT模版
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllTempName()
        {
            List<DictLib> dictList = new List<DictLib>();

            string sqlStrTemp = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 ";
            string TEMPID = "";
            string TEMPNAME = "";
            DictLib msDict;

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStrTemp))
            {
                while (reader.Read())
                {
                    TEMPID = reader["TEMPID"].ToString();
                    TEMPNAME = reader["TEMPNAME"].ToString();
                    // DictLib takes the name first and the ID second.
                    msDict = new DictLib(TEMPNAME, TEMPID);
                    dictList.Add(msDict);
                }
            }

            return dictList;
        }

        /// <summary>
        /// 获得INPUT模版
        /// </summary>
        /// <returns></returns>
        public List<DictLib> GetAllTempName(string tempType)
        {
            List<DictLib> dictList = new List<DictLib>();

            string sqlStrTemp = string.Empty;
            // A null or empty type lists every template; otherwise only those whose INP_A2_40, the
            // column saveNewTemple fills from tempType, equals it.
            if (!string.IsNullOrEmpty(tempType))
            {
                sqlStrTemp = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 WHERE INP_A2_40='" + EscapeSql(tempType) + "' ";
            }
            else
            {
                sqlStrTemp = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INPLVC_A2 ";
            }

            string TEMPID = "";
            string TEMPNAME = "";
            DictLib msDict;

            using (IDataReader reader = DataAccessor.ExecuteReader(sqlStrTemp))
            {
                while (reader.Read())
                {
                    TEMPID = reader["TEMPID"].ToString();
                    TEMPNAME = reader["TEMPNAME"].ToString();
                    msDict = new DictLib(TEMPNAME, TEMPID);
                    dictList.Add(msDict);
                }
            }

            return dictList;
        }
        #endregion
        /// <summary>
        /// 通过字典类型 物品模板的“导入物品字段”
        /// </summary>
        /// <returns></returns>
        public DataSet GetAstDicList()
        {
            // 从字典中取得“资产字典项ID”和“列名称”
            string strSQL = string.Empty;
            string strResult = string.Empty;
            DataSet objDS = new DataSet();
            try
            {
                // The aliases spell the member names WriteToServerTmp reads from MsLvcDict, such
                // as columnType, importChineseName and tempTableColumnName; only entries with
                // DIC_B1_150=1 for LVC_A1 are included, ordered by DIC_B1_160.
                strSQL = "SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName,[DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,[DIC_B1_160] AS importSequence,[DIC_B1_170] AS tempTableName,[DIC_B1_180] AS tempTableColumnName "
                    + " FROM DIC_B1 WHERE DIC_B1_150=1 AND DIC_B1_20='LVC_A1' "
                    + " ORDER  BY DIC_B1_160 ASC ";
                objDS = DataAccessor.ExecuteDataSet(strSQL);
            }
            catch (Exception ex)
            {
                // On an exception the error text stays in a local and the empty DataSet created
                // above, with no tables, is returned.
                strResult = ex.ToString();
            }
            strSQL = null;

            return objDS;
        }

        /// <summary>
        /// 根据导入批次和导入类型查询物品
        /// </summary>
        /// <param name="dataType">导入类型</param>
        /// <param name="importId">导入批次ID</param>
        public string GetAssetListByFlagSQL(string dataType, string importId)
        {
            string sqlStr = string.Empty;
            try
            {
                //查询导入数据
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append(" (SELECT LVC_A1.LVC_A1_10 AS ASSETID,LVC_A1.LVC_A1_20 AS ASSETCODE,"); //物品ID,物品编号
                sbSQL.Append(" LVC_A1.LVC_A1_30 AS ASSETNAME,");//物品名字
                sbSQL.Append(" LVC_A1.LVC_A1_120 AS STATUS,"); //状态
                sbSQL.Append(" G.BAS_A1_40 AS STATUSDESC,B.LVC_A4_40 as CATEGORYNAME "); //状态,物品类别
                sbSQL.Append("FROM LVC_A1 ");
                sbSQL.Append(" LEFT JOIN BAS_A1 G ON LVC_A1_120=G.BAS_A1_30 ");
                // Assets are reached through their INPLVC_R1 links, so dataType '0' lists rows the
                // batch inserted and '1' lists existing assets an incremental batch matched,
                // following the flags the two copy methods write.
                sbSQL.Append(" LEFT JOIN INPLVC_R1 W ON LVC_A1.LVC_A1_10=W.INP_R1_20 ");//导入记录物品关系表
                sbSQL.Append(" LEFT JOIN LVC_A4 B ON LVC_A1.LVC_A1_70=B.LVC_A4_10 ");//物品类别
                sbSQL.Append("WHERE ");
                sbSQL.Append(" W.INP_R1_10=");
                sbSQL.Append("'" + EscapeSql(importId) + "'");
                sbSQL.Append(" AND W.INP_R1_30=");
                sbSQL.Append("'" + EscapeSql(dataType) + "'");
                sbSQL.Append(" ORDER BY LVC_A1_10 DESC)");//根据导入批次和导入类型查询物品

                // Like GetTransAstListSQL, this returns parenthesised SQL text for another query
                // to wrap and does not run it.
                sqlStr = sbSQL.ToString();
                sbSQL = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sqlStr;
        }

        #region 按照sheet的index获取数据
        /// <summary>
        /// 按照sheet的index获取数据
        /// </summary>
        /// <param name="sExcelPath"></param>
        /// <param name="sSheetName"></param>
        /// <returns></returns>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName,string fileType)
        {
            DataSet ds = new DataSet();
            OleDbConnection oleConn = null;
            try
            {
                // For .xls and .xlsx, compared case-insensitively, the extension picks the OLE DB
                // provider and sSheetName is replaced by the first table name getSheetNames
                // reports, so the caller's sheet name is not used.
                if ((fileType.ToUpper() == ".XLS") || (fileType.ToUpper() == ".XLSX"))
                {
                    sSheetName = getSheetNames(sExcelPath,fileType);
                    if (fileType.ToUpper() == ".XLS")
                    {
                        oleConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        oleConn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
                    }
                }
                else
                {
                    int pos = sExcelPath.LastIndexOf('\\');
                    string filePath = sExcelPath.Substring(0, pos);
                    sSheetName = sExcelPath.Substring(pos+1);
                    oleConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filePath + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    oleConn.Open();
                }
                
                OleDbCommand oleCmd = new OleDbCommand();
                oleCmd.Connection = oleConn;
                oleCmd.CommandText = "select * from [" + sSheetName + "]";
                oleCmd.CommandType = CommandType.Text;

                OleDbDataAdapter adapter = new OleDbDataAdapter(oleCmd);
                // The adapter opens a closed connection for the fill itself, which is why only the
                // text branch opens it explicitly; results land in a table named Excel, and any
                // failure makes the method return null.
                adapter.Fill(ds, "Excel");

            }
            catch
            {
                oleConn.Close();
                ds = null;
            }
            finally
            {
                oleConn.Close();
            }
            return ds;
        }
        #endregion

        #region  获取Sheet的名称
        /// <summary>
        /// Opens the workbook only to read its table list and returns the TABLE_NAME of the first
        /// schema row; on any error it returns the exception text in place of a name, which
        /// GetExcelToDS then uses as the table name and fails to query.
        /// </summary>
        public string getSheetNames(string strExcelFileName,string fileType)
        {
            string s = string.Empty;
            string strCon = string.Empty;
            try
            {
                // Any extension other than .XLS, in any letter case, uses the ACE provider.
                if (fileType.ToUpper() == ".XLS")//如果是.XLS文件格式
                {
                    strCon = System.String.Concat("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=", 
                        strExcelFileName.Trim(), ";Extended Properties=Excel 8.0;");
                }
                else//否则是.XLSX文件格式
                {
                    strCon = System.String.Concat(
                        "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=", strExcelFileName.Trim(), ";Extended Properties=Excel 12.0;");
                }

                System.Data.OleDb.OleDbConnection connect = new System.Data.OleDb.OleDbConnection(strCon);
                connect.Open();
                DataTable dt = connect.GetOleDbSchemaTable(
                    System.Data.OleDb.OleDbSchemaGuid.Tables,
                   new object[] { null, null, null, "TABLE" });
                s = dt.Rows[0]["TABLE_NAME"].ToString();
                connect.Close();
            }
            catch (Exception ex)
            {
                s = ex.ToString();
            }
            return s;
        }
        #endregion

        /// <summary>
        /// 删除物品导入界面操作
        /// </summary>
        /// <param name="msTrans"></param>
        public MsResult DelTransInfo(MsTrans msTrans)
        {
            MsResult msResult = new MsResult();
            string deleteLinksSql = string.Empty;
            string deleteItemSql = string.Empty;
            string updateStateSql = string.Empty;
            int recordNum = 0;
            int updatedRows = 0;

            string importId = msTrans.importId;
            string assetId = string.Empty;
            try
            {
                // Only links with flag 0, the assets this batch inserted into LVC_A1, are
                // followed; assets matched with flag 1 by an incremental import stay in place.
                string sqlStr = "SELECT INP_R1_20  FROM INPLVC_R1 WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(importId) + "'";
                DataSet objDS = DataAccessor.ExecuteDataSet(sqlStr);
                for (int i = 0; i < objDS.Tables[0].Rows.Count; i++)
                {
                    assetId = objDS.Tables[0].Rows[i][0].ToString();

                    // Each asset is deleted by its own statement, one database call per row,
                    // before the links are removed.
                    deleteItemSql = "delete from LVC_A1 where LVC_A1_10='" + EscapeSql(assetId) + "'";
                    DataAccessor.ExecuteNonQuery(deleteItemSql);

                }

                deleteLinksSql = "delete from INPLVC_R1  WHERE INP_R1_30=0 AND INP_R1_10='" + EscapeSql(importId) + "'";
                DataAccessor.ExecuteNonQuery(deleteLinksSql);

                // The record itself is kept but set to 405002, the state QueryOrderState leaves
                // out.
                updateStateSql = "UPDATE INPLVC_A1 SET INP_A1_50='405002' WHERE INP_A1_10='" + EscapeSql(importId) + "'";
                updatedRows = DataAccessor.ExecuteNonQuery(updateStateSql);

                if (updatedRows > 0)
                {

                    // recordNum is never incremented, so success reports "0" rather than "1"; the
                    // failure codes here are -1 and -990.
                    msResult.resultNum = recordNum.ToString();
                    msResult.resultMsg = "完成删除！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "删除失败！";
                }

                deleteLinksSql = null;
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }



            return msResult;
        }

        /// <summary>
        /// 更新物品状态
        /// </summary>
        /// <param name="msTrans"></param>
        public MsResult UpdateTransState(MsTrans msTrans)
        {
            MsResult msResult = new MsResult();
            if (null == msTrans)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            return updateTransState(msTrans);
        }

        /// <summary>
        /// 更新物品导入的状态为提交状态
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult updateTransState(MsTrans msTrans)
        {
            MsResult msResult = new MsResult();
            try
            {
                int recordNum = 0;
                string importId = msTrans.importId;
                // Sets state 405003 without checking the current state, so a record already set to
                // 405002 by DelTransInfo is changed too.
                string strSQL = "UPDATE INPLVC_A1 SET INP_A1_50='405003' WHERE INP_A1_10='" + EscapeSql(importId) + "'";
                int updatedRows = DataAccessor.ExecuteNonQuery(strSQL);

                if (updatedRows > 0)
                {

                    // As in DelTransInfo, success reports code "0".
                    msResult.resultNum = recordNum.ToString();
                    msResult.resultMsg = "完成！";

                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }

                strSQL = null;
            }
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }

            return msResult;
        }

        /// <summary>
        /// 查询批次编号，作为文件打印顺序号
        /// </summary>
        /// <returns></returns>
        public MsResult QueryOrderState(string orderIds)
        {
            MsResult msResult = new MsResult();
            StringBuilder sbResult = new StringBuilder();
            try
            {
                // orderIds goes through ToSqlInList, so "3,5" becomes IN ('3','5'); rows come back
                // newest ID first.
                string sqlStr = "SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, INP_A1_80  FROM INPLVC_A1 where INP_A1_10 IN (" + ToSqlInList(orderIds) + ") ORDER BY INP_A1_10 DESC";
                DataTable objDT = DataAccessor.ExecuteDataSet(sqlStr).Tables[0];
                if (objDT != null && objDT.Rows.Count > 0)
                {
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        // Records in state 405002 are skipped, and the INP_A1_20 values of the
                        // rest, the upload file names SaveTransInfo writes, are joined with
                        // semicolons, e.g. "a.xls;b.xls".
                        if (!objDT.Rows[i]["INP_A1_50"].ToString().Equals("405002"))
                        {
                            sbResult.Append(objDT.Rows[i]["INP_A1_20"]).Append(";");
                        }
                    }
                }

                // resultNum is never set and any exception is swallowed, leaving resultMsg unset,
                // so resultMsg is the only output.
                msResult.resultMsg = sbResult.ToString().TrimEnd(';');
            }
            catch
            {

            }

            return msResult;
        }

        /// <summary>
        /// 根据ID删除物品导入记录
        /// </summary>
        /// <param name="transIds"></param>
        /// <returns></returns>
        public MsResult DeleteTransOrder(string transIds)
        {
            MsResult msResult = new MsResult();
            try
            {
                // A null or empty list returns a fresh MsResult with no code or message set.
                if (!string.IsNullOrEmpty(transIds))
                {
                    // Only INPLVC_A1 rows are deleted; the batch's INPLVC_R1 links and LVC_A1
                    // assets stay as they are.
                    string strSQL = "delete from INPLVC_A1 where INP_A1_10 in (" + ToSqlInList(transIds) + ")";
                    int deletedRows = DataAccessor.ExecuteNonQuery(strSQL);
                    if (deletedRows > 0)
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
            catch (Exception e)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = e.Message;
            }



            return msResult;
        }

    }
}
