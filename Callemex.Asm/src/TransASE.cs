/*
 * Imports asset rows into ASM_A1 and keeps each import's history in INP_A1, with one INP_R1 link
 * per asset, flagged '0' when inserted and '1' when updated. WriteToServerTmp stages a DataTable
 * as INSERTs into the shared TMP_A2 table. It then calls SaveTransInfo, UpdateIDByName,
 * CleanTempField and CopyTempTableToAsset or CopyIncreaseToAsset in that order, and a non-positive
 * result from any step stops the chain. Other members read workbooks through OLE DB, list and
 * clear imports, keep mapping templates in INP_A2 and INP_R2, and sum asset counts. State lives
 * only in the database, TMP_A2 and the HTTP session.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Web.UI;

using Callemex.Utils;
using Callemex.Message;
using Callemex;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    using Common = Callemex.Utils.Common;
    /// <summary>
    /// The class has no fields, so any instance behaves the same. Everything a step needs comes
    /// from its arguments, the database or HttpContext.Current.Session.
    /// </summary>
    public class TransASE : ITrans
    {
        #region ITrans 成员

        /// <summary>
        /// Returns every import record, newest first by INP_A1_10, or an empty list when INP_A1 has
        /// no rows. The three LEFT JOINs add the importing user's name and two code names, so a
        /// record whose user or code has no match is still listed, with empty names.
        /// </summary>
        public List<Message.MsTrans> GetTransAstList()
        {
            List<Message.MsTrans> msTransList = new List<Message.MsTrans>();
            // Each LEFT JOIN closes one of the three opening brackets. BAS_A1 is joined twice
            // under different aliases: S matches INP_A1_50 and gives stateName, and T matches
            // INP_A1_80 and gives importType.
            string sql = @"  SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,   INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,  U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType  FROM (((INP_A1  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60)  LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50)  LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80)  ORDER BY INP_A1_10 DESC";
            MsTrans msTrans;
            // The using block disposes the reader even if mapping a row throws. DBNull.ToString()
            // returns an empty string, so null columns arrive as "" rather than null.
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    msTrans = new MsTrans();
                    // Each record gets a fresh MsTrans. Plain fields hold the raw INP_A1 columns
                    // and the *Name fields hold the joined display text. str90 carries INP_A1_90,
                    // the summary message that UpdateTransMeno writes at the end of an import.
                    msTrans.importId = dr["INP_A1_10"].ToString();
                    msTrans.upFileName = dr["INP_A1_20"].ToString();
                    msTrans.saveFileName = dr["INP_A1_30"].ToString();
                    msTrans.errorFileName = dr["INP_A1_40"].ToString();
                    msTrans.fileState = dr["INP_A1_50"].ToString();
                    msTrans.fileStateName = dr["stateName"].ToString();
                    msTrans.importUserId = dr["INP_A1_60"].ToString();
                    msTrans.importUserName = dr["operator"].ToString();
                    msTrans.importDate = dr["INP_A1_70"].ToString();
                    msTrans.importWay = dr["INP_A1_80"].ToString();
                    msTrans.importWayName = dr["importType"].ToString();
                    msTrans.str90 = dr["INP_A1_90"].ToString();
                    msTrans.str100 = dr["INP_A1_100"].ToString();
                    msTrans.str110 = dr["INP_A1_110"].ToString();
                    msTrans.str120 = dr["INP_A1_120"].ToString();
                    msTrans.str130 = dr["INP_A1_130"].ToString();
                    msTrans.str140 = dr["INP_A1_140"].ToString();
                    msTransList.Add(msTrans);
                    msTrans = null;
                }
            }
            return msTransList;
        }

        /// <summary>
        /// Uses the same mapping as the parameterless overload, but puts the query's text into a
        /// WHERE clause. msquery must not be null. Its queryText is appended as raw SQL after " 1=1
        /// ", so it has to begin with a connector such as AND.
        /// </summary>
        public List<Message.MsTrans> GetTransAstList(Callemex.Message.MsQuery msquery)
        {
            List<Message.MsTrans> msTransList = new List<Message.MsTrans>();
            //执行查询的SQL语句
            string whereStr = " 1=1 ";

            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                // $$importType$$ stands for the INP_A1_140 column. A queryText of " AND
                // $$importType$$='x'" becomes " 1=1  AND INP_A1_140='x'". An empty queryText
                // leaves just 1=1, which returns every record.
                whereStr += msquery.queryText.Replace("$$importType$$","INP_A1_140");
            }

            // The caller's text sits between WHERE and the fixed ORDER BY, so it cannot supply its
            // own ordering.
            string qsql = @"  SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,   INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,  U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType  FROM (((INP_A1  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60)  LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50)  LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80)  WHERE " + whereStr + " ORDER BY INP_A1_10 DESC";

            MsTrans msTrans;
            using (IDataReader dr = DataAccessor.ExecuteReader(qsql))
            {
                while (dr.Read())
                {
                    msTrans = new MsTrans();
                    msTrans.importId = dr["INP_A1_10"].ToString();
                    msTrans.upFileName = dr["INP_A1_20"].ToString();
                    msTrans.saveFileName = dr["INP_A1_30"].ToString();
                    msTrans.errorFileName = dr["INP_A1_40"].ToString();
                    msTrans.fileState = dr["INP_A1_50"].ToString();
                    msTrans.fileStateName = dr["stateName"].ToString();
                    msTrans.importUserId = dr["INP_A1_60"].ToString();
                    msTrans.importUserName = dr["operator"].ToString();
                    msTrans.importDate = dr["INP_A1_70"].ToString();
                    msTrans.importWay = dr["INP_A1_80"].ToString();
                    msTrans.importWayName = dr["importType"].ToString();
                    msTrans.str90 = dr["INP_A1_90"].ToString();
                    msTrans.str100 = dr["INP_A1_100"].ToString();
                    msTrans.str110 = dr["INP_A1_110"].ToString();
                    msTrans.str120 = dr["INP_A1_120"].ToString();
                    msTrans.str130 = dr["INP_A1_130"].ToString();
                    msTrans.str140 = dr["INP_A1_140"].ToString();
                    msTransList.Add(msTrans);
                    msTrans = null;
                }
            }
            return msTransList;
        }

        /// <summary>
        /// Returns the listing query as text without running it. The text is wrapped in parentheses
        /// with its ORDER BY inside, so a caller can embed it in another statement.
        /// </summary>
        public string GetTransAstListSQL()
        {
            string sql = @"  (SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,   INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,  U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType  FROM (((INP_A1  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60)  LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50)  LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80)  ORDER BY INP_A1_10 DESC) ";
            return sql;
        }

        /// <summary>
        /// Builds the same filtered text as the querying overload, with the same placeholder rule.
        /// queryText must again begin with a connector; only the enclosing parentheses differ.
        /// </summary>
        public string GetTransAstListSQL(Callemex.Message.MsQuery msquery)
        {
            //执行查询的SQL语句
            string whereStr = " 1=1 ";
            if (!string.IsNullOrEmpty(msquery.queryText))
            {
                whereStr += msquery.queryText.Replace("$$importType$$", "INP_A1_140");
            }

            string sql = @"  (SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70,   INP_A1_80, INP_A1_90, INP_A1_100, INP_A1_110, INP_A1_120, INP_A1_130, INP_A1_140,  U.SYS_A1_40 AS operator, S.BAS_A1_40 AS stateName,T.BAS_A1_40 AS importType  FROM (((INP_A1  LEFT JOIN SYS_A1 U ON U.SYS_A1_10=INP_A1.INP_A1_60)  LEFT JOIN BAS_A1 S ON S.BAS_A1_30=INP_A1.INP_A1_50)  LEFT JOIN BAS_A1 T ON T.BAS_A1_30=INP_A1.INP_A1_80)  where " + whereStr + " ORDER BY INP_A1_10 DESC) ";
            return sql;
        }

        /// <summary>
        /// Lists the assets linked to one import for one link flag, INP_R1_30, as a new DataSet
        /// with a single table shaped by initAssetTableColumns. CopyTempTableToAsset and
        /// CopyIncreaseToAsset write '0' for inserted assets and '1' for updated ones, so dataType
        /// selects one of these groups.
        /// </summary>
        public DataSet GetAssetListByFlag(string dataType, string importId)
        {
            DataSet ds = new DataSet();
            try
            {
                DataTable dTable = new DataTable();
                #region 创建DataTable
                // The columns are added before any query runs, so even when no asset matches, the
                // caller gets a table with the full column set and zero rows.
                initAssetTableColumns(ref dTable);
                #endregion

                #region 获取资产信息表

                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,");
                sb.Append(" ASM_A1_50 AS assetName,ASM_A1_60 AS assetTypeCode,ASM_A1_90 AS astcount,");
                sb.Append(" ASM_A1_110 AS userId,ASM_A1_120 AS status,ASM_A1_170,ASM_A1_180,");
                sb.Append(" ASM_A1_190,ASM_A1_210 AS gugexinghao,ASM_A1_220 AS shebieNo,");
                sb.Append(" R.BAS_A1_40 as danwei,ASM_A1_270 AS oriworth,ASM_A1_290 as insdt,");
                sb.Append(" ASM_A1_310 AS currWfmId,U.BAS_A1_40 as isPrint,V.BAS_A1_40 as isFixAsset, ");
                sb.Append(" ASM_A1_380,I.SYS_A2_20 as useDept,ASM_A1_390,ASM_A1_540,");
                sb.Append(" ASM_A1_420,ASM_A1_430,S.DIC_A4_40 AS category,");
                sb.Append(" ASM_A1_500 AS useyear,ASM_A1_560 AS pmemo,");
                sb.Append(" ASM_A1_580 AS pactNumber,ASM_A1_590, ASM_A1_600,");
                sb.Append(" E.SYS_A1_40 AS ResponseName,ASM_A1_640,ASM_A1_650,ASM_A1_660, ");
                sb.Append(" ASM_A1_750,ASM_A1_760,ASM_A1_790,ASM_A1_800 as pureWorth, ");
                sb.Append(" O.SYS_A2_20 AS manageDept,P.BAS_A1_40 AS addtype,Q.BAS_A1_40 AS exststype,");
                sb.Append(" F.BAS_A1_40 AS assetTypeName,G.BAS_A1_40 AS statusName ");
                // The twelve opening parentheses match the twelve LEFT JOINs below, each join
                // closing one. Adding or removing a join means changing this count as well.
                sb.Append(" FROM ((((((((((((ASM_A1 ");
                sb.Append(" LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
                sb.Append(" LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
                sb.Append(" LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
                sb.Append(" LEFT JOIN SYS_A2 O ON ASM_A1.ASM_A1_160=O.SYS_A2_10) ");
                sb.Append(" LEFT JOIN BAS_A1 P ON ASM_A1.ASM_A1_170=P.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1.ASM_A1_180=Q.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 R ON ASM_A1.ASM_A1_250=R.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 U ON ASM_A1.ASM_A1_320=U.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 V ON ASM_A1.ASM_A1_330=V.BAS_A1_30) ");
                sb.Append(" LEFT JOIN SYS_A1 E ON ASM_A1.ASM_A1_110=E.SYS_A1_10) ");
                // This join is what restricts the result. The WHERE on W's columns drops every
                // asset that has no link row, so this LEFT JOIN behaves like an inner join.
                sb.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20) ");
                sb.Append(" WHERE ");
                // ToSqlId parses importId as a whole number. A non-numeric id throws here, and the
                // catch below passes the exception on to the caller.
                sb.Append(" W.INP_R1_10=").Append(ToSqlId(importId));
                sb.Append(" AND W.INP_R1_30=");
                // dataType goes in as a quoted string literal, with its single quotes doubled.
                sb.Append("'").Append(EscapeSqlText(dataType)).Append("'");
                sb.Append(" ORDER BY ASM_A1_10 DESC");

                DataSet rawDS = DataAccessor.ExecuteDataSet(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                DataTable rawTable = rawDS.Tables[0];

                DataRow rawRow, nRow;
                int rawRowCount = rawTable.Rows.Count;
                // Copies each raw alias into a fixed column name. purId, purCode and ASM_A1_290
                // are never set, so they stay DBNull, and the insdt value (ASM_A1_290 in the
                // query) goes to insDt instead.
                for (int i = 0; i < rawRowCount; i++)
                {
                    rawRow = rawTable.Rows[i];

                    nRow = dTable.NewRow();
                    nRow["assetId"] = rawRow["assetId"].ToString();
                    nRow["assetCode"] = rawRow["assetCode"].ToString();
                    nRow["assetStatus"] = rawRow["status"].ToString();
                    nRow["assetName"] = rawRow["assetName"].ToString();
                    nRow["charaTypeName"] = rawRow["assetTypeName"].ToString();
                    nRow["statusDesc"] = rawRow["statusName"].ToString();
                    nRow["oriWorth"] = rawRow["oriworth"].ToString();
                    // ResponseName, the user joined on ASM_A1_110, fills both userName and the
                    // ResponseName column.
                    nRow["userName"] = rawRow["ResponseName"].ToString();
                    // deptName comes from the department joined on ASM_A1_100 (alias useDept). The
                    // management department joined on ASM_A1_160 goes to the ASM_A1_160 column.
                    nRow["deptName"] = rawRow["useDept"].ToString();
                    nRow["insDt"] = rawRow["insdt"].ToString();
                    nRow["modelNo"] = rawRow["gugexinghao"].ToString();
                    nRow["serialNo"] = rawRow["shebieNo"].ToString();
                    nRow["category"] = rawRow["category"].ToString();
                    nRow["pactNum"] = rawRow["pactNumber"].ToString();
                    nRow["assetType"] = rawRow["assetTypeCode"].ToString();
                    nRow["currWfmId"] = rawRow["currWfmId"].ToString();
                    nRow["pureWorth"] = rawRow["pureWorth"].ToString();
                    // From here on, the target columns carry ASM_A1 field names. ASM_A1_160, 170,
                    // 180, 320 and 330 receive display names from SYS_A2 or BAS_A1, not the raw
                    // codes.
                    nRow["ASM_A1_90"] = rawRow["astcount"].ToString();
                    nRow["ASM_A1_160"] = rawRow["manageDept"].ToString();
                    nRow["ASM_A1_170"] = rawRow["addtype"].ToString();
                    nRow["ASM_A1_180"] = rawRow["exststype"].ToString();
                    nRow["ASM_A1_190"] = rawRow["ASM_A1_190"].ToString();
                    nRow["DANWEI"] = rawRow["danwei"].ToString();
                    nRow["ASM_A1_320"] = rawRow["isPrint"].ToString();
                    nRow["ASM_A1_330"] = rawRow["isFixAsset"].ToString();
                    nRow["ASM_A1_420"] = rawRow["ASM_A1_420"].ToString();
                    nRow["ASM_A1_430"] = rawRow["ASM_A1_430"].ToString();
                    nRow["ASM_A1_500"] = rawRow["useyear"].ToString();
                    nRow["ASM_A1_540"] = rawRow["ASM_A1_540"].ToString();
                    nRow["ASM_A1_560"] = rawRow["pmemo"].ToString();
                    nRow["ASM_A1_590"] = rawRow["ASM_A1_590"].ToString();
                    nRow["ASM_A1_600"] = rawRow["ASM_A1_600"].ToString();
                    nRow["ResponseName"] = rawRow["ResponseName"].ToString();
                    nRow["ASM_A1_640"] = rawRow["ASM_A1_640"].ToString();
                    nRow["ASM_A1_650"] = rawRow["ASM_A1_650"].ToString();
                    nRow["ASM_A1_660"] = rawRow["ASM_A1_660"].ToString();
                    nRow["ASM_A1_750"] = rawRow["ASM_A1_750"].ToString();
                    nRow["ASM_A1_760"] = rawRow["ASM_A1_760"].ToString();
                    nRow["ASM_A1_790"] = rawRow["ASM_A1_790"].ToString();
                    dTable.Rows.Add(nRow);
                }

                rawDS = null;
                sb = null;
                ds.Tables.Add(dTable);

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, including a bad importId, reaches the caller as an exception, so
                // the method never returns a partly filled DataSet.
                throw ex;
            }
            return ds;
        }

        /// <summary>
        /// Undoes the inserting half of an import. It deletes every ASM_A1 row linked with flag
        /// '0', removes those links and writes the cleared state code into INP_A1_50. Links flagged
        /// '1', and the assets they point to, stay as they are, so changes made by
        /// CopyIncreaseToAsset remain. The statements run one at a time; if one throws, the earlier
        /// deletes stay applied and the result is -990 with the exception message.
        /// </summary>
        public MsResult DelTransInfo(Callemex.Asm.Message.MsTrans msTrans)
        {
            MsResult msResult = new MsResult();

            #region 完成清除操作

            string delINP_R1SQL = string.Empty;
            string deleteSql = string.Empty;
            string updateState = string.Empty;
            int resultNum = 0;
            int updateTransState = 0;
            string importId = msTrans.importId;
            string assetId = string.Empty;
            try
            {
                // ToSqlId normalises the id, for example " 007 " to "7", and throws on anything
                // that is not a whole number. That exception lands in the catch and becomes -990.
                importId = ToSqlId(importId);
                // Only links flagged '0' are read, so assets that an import updated (flag '1') are
                // never deleted here.
                string sql = "SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetId = ds.Tables[0].Rows[i][0].ToString();
                    // assetId comes straight from INP_R1_20 and is spliced in unquoted, so each
                    // link must hold a numeric asset id.
                    deleteSql = "delete from ASM_A1 where ASM_A1_10=" + assetId;
                    DataAccessor.ExecuteNonQuery(deleteSql);
                }
                delINP_R1SQL = "delete from INP_R1  WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataAccessor.ExecuteNonQuery(delINP_R1SQL);
                // This is the state QueryOrderState skips when it lists new and finished records.
                updateState = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10=" + importId;
                updateTransState = DataAccessor.ExecuteNonQuery(updateState);
                // Success is reported as "0", because resultNum keeps its initial 0. Failure is -1
                // when no INP_A1 row has this id.
                if (updateTransState > 0)
                {
                    msResult.resultNum = resultNum.ToString();
                    msResult.resultMsg = "清除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "清除失败！";
                }
                delINP_R1SQL = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }

            #endregion

            return msResult;
        }

        /// <summary>
        /// Marks one import record with state 012003. The success code is "0", not a positive
        /// number. -1 means no row had the id, and -990 carries an exception message, including the
        /// FormatException from a non-numeric id.
        /// </summary>
        public MsResult UpdateTransState(Callemex.Asm.Message.MsTrans msTrans)
        {
            MsResult msResult = new MsResult();
            try
            {
                int iResult = 0;
                string importId = ToSqlId(msTrans.importId);
                string updateState = "UPDATE INP_A1 SET INP_A1_50='012003' WHERE INP_A1_10=" + importId;
                int resultNum = DataAccessor.ExecuteNonQuery(updateState);
                if (resultNum > 0)
                {
                    msResult.resultNum = iResult.ToString();
                    msResult.resultMsg = "操作成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                updateState = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Inserts the INP_A1 record for a new import and returns its new id in resultNum.
        /// WriteToServerTmp parses that id and stores it as the importId before later steps use it.
        /// A null msTrans gives -999 without touching the database. Any exception, including a null
        /// file name or a missing login user, gives -990 with a prefixed message.
        /// </summary>
        private MsResult SaveTransInfo(Callemex.Asm.Message.MsTrans msTrans, string importway)
        {
            MsResult msResult = new MsResult();
            if (null == msTrans)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }

            /************************先向导入记录表中写入导入数据，reslutNum是导入记录表的编号inpID***********************/
            try
            {
                LoginUser loginUser = Common.MsLoginUser;
                // The id is taken from DataUtils.GetMaxId before the insert. CopyTempTableToAsset
                // and CopyIncreaseToAsset later use GetMaxId on the same column minus one as the
                // import id for their INP_R1 links, so the two values must agree; that also needs
                // no other INP_A1 row to be added in between.
                int reslutNum = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
                // Every new record starts in state 012001, which QueryOrderState reports as a
                // newly added import.
                msTrans.fileState = "012001";
                // Only the exact code 026001 is kept; any other value, null included, is stored as
                // 026002. WriteToServerTmp passes 026002 when increaseFlag is non-empty and 026001
                // when it is empty.
                if (importway == "026001")
                {
                    msTrans.importWay = "026001";
                }
                else
                {
                    msTrans.importWay = "026002";
                }
                // An empty or null user id is stored as an empty string. A null loginUser throws
                // and ends up as -990.
                msTrans.importUserId = !string.IsNullOrEmpty(loginUser.UserId) ?loginUser.UserId:"";
                msTrans.importDate = DateLib.GetSysCurDateTime(FormatType.minute);
                StringBuilder sb = new StringBuilder();

                // GetSysFieldSQL supplies a column list in [0] and a value list in [1]. Both are
                // appended after a trailing comma, so each must be non-empty, and they must list
                // their items in the same order.
                string[] sysFS = SessionExt.GetSysFieldSQL("INP_A1");
                sb.Append("INSERT INTO INP_A1");
                sb.Append("(INP_A1_10,INP_A1_20,INP_A1_30,INP_A1_40,INP_A1_50,INP_A1_60,INP_A1_70,INP_A1_80, ");
                sb.Append(sysFS[0]).Append(" )");
                sb.Append(" VALUES (");
                // The numeric id is written as a quoted literal, like every other value in this
                // statement.
                sb.Append("'").Append(reslutNum).Append("',");
                // File names and codes have their single quotes doubled; importUserId and
                // importDate are appended unchanged.
                sb.Append("'").Append(msTrans.upFileName.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msTrans.saveFileName.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msTrans.errorFileName.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msTrans.fileState.Replace("'", "''")).Append("',");
                sb.Append("'").Append(msTrans.importUserId).Append("',");
                sb.Append("'").Append(msTrans.importDate).Append("',");
                sb.Append("'").Append(msTrans.importWay.Replace("'", "''")).Append("',");
                sb.Append(sysFS[1]).Append(")");

                // A positive affected-row count means the record exists. The id in reslutNum then
                // becomes the result code that callers parse.
                int resultNum = DataAccessor.ExecuteNonQuery(sb.ToString());
                sb = null;
                if (resultNum > 0)
                {
                    msResult.resultNum = reslutNum.ToString();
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
                msResult.resultNum = "-990";
                msResult.resultMsg = "向INP_A1表播入信息时出错，异常如下:" + ex.Message;

            }
            return msResult;
            /***********************************导入记录表中写入导入成功********************************************/
        }

        /// <summary>
        /// Reads the import column dictionary for ASM_A1: the DIC_B1 rows flagged in DIC_B1_150, in
        /// import order (DIC_B1_160), each with the temp-table column it feeds. The aliases carry
        /// the same names as the MsAssetDict members that WriteToServerTmp reads.
        /// </summary>
        public DataSet GetAstDicList()
        {
            string strSQL = string.Empty;
            string err = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                strSQL = " SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName," +
                            " [DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,[DIC_B1_160] AS importSequence," +
                            " [DIC_B1_170] AS tempTableName,[DIC_B1_180] AS tempTableColumnName  " +
                            " FROM DIC_B1 WHERE DIC_B1_150='1' AND DIC_B1_20='ASM_A1' " +
                            " ORDER  BY DIC_B1_160 ASC ";
                ds = DataAccessor.ExecuteDataSet(strSQL);
            }
            catch (Exception e)
            {
                // The exception text is kept only in a local variable. The caller receives the
                // DataSet created above, which has no tables, so reading Tables[0] from it throws.
                err = e.ToString();
            }
            strSQL = null;
            return ds;
        }
        /// <summary>
        /// Runs the same query, taking the flag column and the table name from msquery. queryText
        /// is used as a column name compared with '1', and tableName is quoted. queryText
        /// DIC_B1_150 with tableName ASM_A1 reproduces the parameterless overload.
        /// </summary>
        public DataSet GetAstDicList(Callemex.Message.MsQuery msquery)
        {
            string strSQL = string.Empty;
            string err = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                strSQL = " SELECT [DIC_B1_10] AS assetDictId,[DIC_B1_30] AS columnName,[DIC_B1_60] AS engName," +
                            " [DIC_B1_70] AS columnType,[DIC_B1_140] AS importChineseName,[DIC_B1_160] AS importSequence," +
                            " [DIC_B1_170] AS tempTableName,[DIC_B1_180] AS tempTableColumnName  " +
                            " FROM DIC_B1 WHERE " + msquery.queryText + "='1' AND DIC_B1_20='"+EscapeSqlText(msquery.tableName)+"' " +
                            " ORDER  BY DIC_B1_160 ASC ";
                ds = DataAccessor.ExecuteDataSet(strSQL);
            }
            catch (Exception e)
            {
                err = e.ToString();
            }
            strSQL = null;
            return ds;
        }

        /// <summary>
        /// Loads the first worksheet, or a delimited text file, into table "Excel" of a new
        /// DataSet, and returns null on any failure inside the try. The file type comes from the
        /// session key "fileType", which is read before the try, so a missing session or key throws
        /// to the caller instead of returning null.
        /// </summary>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName)
        {

            HttpContext httpContext = HttpContext.Current;  
            string strExcelFileType =httpContext.Session["fileType"].ToString();
            DataSet importAssetDS = new DataSet();

            OleDbConnection odcConnection = null;
            try
            {
                // ToUpper makes the test case-insensitive, so ".Xlsx" takes the workbook branch.
                // Every other extension, ".csv" included, falls to the text-file branch.
                if (strExcelFileType.ToUpper() == ".XLS" || strExcelFileType.ToUpper() == ".XLSX")
                {
                    // The sSheetName argument is always replaced: here by the first table name the
                    // provider reports, and in the text branch by the file name. If getSheetNames
                    // fails, it returns exception text, the select below then fails, and the
                    // method returns null.
                    sSheetName = getSheetNames(sExcelPath, strExcelFileType);
                    if (strExcelFileType.ToUpper() == ".XLS")
                    {
                        // .xls files use the Jet 4.0 provider with IMEX=1, which reads mixed-type
                        // columns as text. .xlsx files use the ACE 12.0 provider with HDR=Yes.
                        odcConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        odcConnection = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
                    }
                }
                else
                {
                    int split=sExcelPath.LastIndexOf('\\');
                    string excelpath=sExcelPath.Substring(0,split);
                    sSheetName = sExcelPath.Substring(split+1);
                    odcConnection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelpath + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    // Only this branch opens the connection itself. In the workbook branches,
                    // OleDbDataAdapter.Fill opens the closed connection and closes it again
                    // afterwards.
                    odcConnection.Open();
                }

                // OleDbCommand对象用于设置sql查询指令
                OleDbCommand oleDbComm = new OleDbCommand();
                oleDbComm.Connection = odcConnection;
                // Square brackets allow a sheet name such as "Sheet1$", or a file name containing
                // a dot, to be used as the table name.
                oleDbComm.CommandText = "select * from [" + sSheetName + "]";
                oleDbComm.CommandType = CommandType.Text;
                //OleDbDataAdapter 对象实现Excel数据源与Dataset数据集之间的桥梁
                OleDbDataAdapter odDataAdapt = new OleDbDataAdapter(oleDbComm);
                // The first-row headers become the column names. WriteToServerTmp later looks
                // values up by these names through importChineseName, so the headers must match
                // the dictionary.
                odDataAdapt.Fill(importAssetDS, "Excel");
            }
            catch 
            {
                // Close also runs in finally; calling Close on an OleDbConnection that is already
                // closed does nothing.
                if (odcConnection != null)
                {
                    odcConnection.Close();
                }
                importAssetDS = null;
            }
            finally
            {
                if (odcConnection != null)
                {
                    odcConnection.Close();
                }
            }
            return importAssetDS;

        }
        
        /// <summary>
        /// Follows the same loading rules as the session-based overload, but takes the file type as
        /// an argument, so it does not need a web request. A null fileType throws inside the try,
        /// and the method returns null.
        /// </summary>
        public DataSet GetExcelToDS(string sExcelPath, string sSheetName, string fileType)
        {
            DataSet importAssetDS = new DataSet();

            OleDbConnection odcConnection = null;
            try
            {
                if (fileType.ToUpper() == ".XLS" || fileType.ToUpper() == ".XLSX")
                {
                    sSheetName = getSheetNames(sExcelPath, fileType);
                    if (fileType.ToUpper() == ".XLS")
                    {
                        odcConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 8.0;IMEX=1;\"");
                    }
                    else
                    {
                        odcConnection = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sExcelPath + ";Extended Properties=\"Excel 12.0;HDR=Yes;\"");
                    }
                }
                else
                {
                    int split = sExcelPath.LastIndexOf('\\');
                    string excelpath = sExcelPath.Substring(0, split);
                    sSheetName = sExcelPath.Substring(split + 1);
                    odcConnection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelpath + ";Extended Properties='Text;FMT=Delimited;HDR=YES;'");
                    odcConnection.Open();
                }

                // OleDbCommand对象用于设置sql查询指令
                OleDbCommand oleDbComm = new OleDbCommand();
                oleDbComm.Connection = odcConnection;
                oleDbComm.CommandText = "select * from [" + sSheetName + "]";
                oleDbComm.CommandType = CommandType.Text;
                //OleDbDataAdapter 对象实现Excel数据源与Dataset数据集之间的桥梁
                OleDbDataAdapter odDataAdapt = new OleDbDataAdapter(oleDbComm);
                odDataAdapt.Fill(importAssetDS, "Excel");
            }
            catch
            {
                if (odcConnection != null)
                {
                    odcConnection.Close();
                }
                importAssetDS = null;
            }
            finally
            {
                if (odcConnection != null)
                {
                    odcConnection.Close();
                }
            }
            return importAssetDS;

        }

        /// <summary>
        /// Returns the field-to-column mapping of one import template: each INP_R2 row's dictionary
        /// field id (INP_R2_20) and its column name (INP_R2_30). tempID must parse as a whole
        /// number; otherwise ToSqlId throws to the caller.
        /// </summary>
        public DataSet GetTempToDS(string tempID)
        {
            string sql = "SELECT INP_R2_20 AS assetID,INP_R2_30 AS tempName "; 
            sql+=" FROM INP_R2 WHERE INP_R2_10=" + ToSqlId(tempID);
            return DataAccessor.ExecuteDataSet(sql);
        }

        /// <summary>
        /// get the first sheet of the Excel file
        /// </summary>
        /// <param name="strExcelFileName">the excel name</param>
        /// <returns>the excel's first sheet name</returns>
        public string getSheetNames(string strExcelFileName, string fileType)
        {
            // Opens the workbook only to read its schema, and returns the TABLE_NAME of the first
            // row the provider lists, for example "Sheet1$".
            string sheetName = string.Empty;
            string strCon = string.Empty;
            try
            {
                // Any type other than ".xls", in any letter case, gets the ACE 12.0 provider.
                if (fileType.ToUpper() == ".XLS")
                {
                    strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strExcelFileName.Trim() +
                                                          ";Extended Properties=Excel 8.0;";
                }
                else
                {
                    strCon = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFileName.Trim() +
                                                         ";Extended Properties=Excel 12.0;";
                }
                OleDbConnection myExcelConn = new OleDbConnection(strCon);
                myExcelConn.Open();
                // The restriction array filters on its fourth entry, TABLE_TYPE, so only entries
                // of type TABLE are listed.
                DataTable excelSchemaTable = myExcelConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                // A workbook with no tables makes Rows[0] throw, and the catch below turns that
                // into the returned text.
                sheetName = excelSchemaTable.Rows[0]["TABLE_NAME"].ToString();

                myExcelConn.Close();
            }
            catch (Exception err)
            {
                // The exception text is returned in place of a sheet name. The caller's query on
                // that name then fails, and the failure is caught there.
                sheetName = err.ToString();
            }

            return sheetName;
        }

        /// <summary>
        /// 获取资产相关的最大ID
        /// </summary>
        public int GetAssetMaxID()
        {
            // Returns one less than DataUtils.GetMaxId for ASM_A1_10. This is the same minus-one
            // rule the copy steps apply to INP_A1 ids.
            return DataUtils.GetMaxId("ASM_A1", "ASM_A1_10") - 1;
        }

        /// <summary>
        /// DataTable-->DataBase
        /// </summary>
        public MsResult WriteToServerTmp(DataTable objDT, List<MsAssetDict> msDictList, string increaseFlag)
        {

            // Stages the rows of objDT in TMP_A2, then runs the whole import chain. It reads the
            // import record from the session key "msTrans" and the success and failure counts from
            // "inputexcel". A non-empty increaseFlag selects the merge through
            // CopyIncreaseToAsset. An empty one selects the plain insert through
            // CopyTempTableToAsset followed by UpdateMaxID. Each step's resultNum is parsed, and a
            // value of zero or below stops the chain and returns that step's result.
            string stageStatus = string.Empty;
            MsResult msResult = new MsResult();
            List<string> lstSql = new List<string>();

            string strFields = string.Empty;
            string strFieldsValues = string.Empty;
            string strSQLs = string.Empty;

            /**************************************************数据写入临时表中***********************/
            try
            {
                // One INSERT is built per source row. The field and value strings are reset at the
                // end of each iteration, so each statement stands alone.
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    strFields += "TMP_A2_10,";
                    // objDT must have a column named assetID; a missing column throws and sends
                    // the method to the catch.
                    strFieldsValues += "'" + objDT.Rows[i]["assetID"] + "',";
                    strFields += "TMP_A2_70,";
                    // TMP_A2_70 is always staged as '0'.
                    strFieldsValues += "'0',";

                    // The dictionary decides both ends of each value: tempTableColumnName names
                    // the TMP_A2 column, and importChineseName names the header in objDT.
                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        strFields += msDictList[j].tempTableColumnName + ",";
                        // columnType is compared exactly and case-sensitively, so "Date" would
                        // take the text branch. Dates are rewritten by DateLib.FormatDate with the
                        // pattern yyyy-MM-dd HH:mm.
                        if (msDictList[j].columnType.Equals("date"))
                        {
                            strFieldsValues += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd HH:mm") + "',";
                        }
                        else if (msDictList[j].columnType.Equals("number"))
                        {
                            // An empty number cell becomes an unquoted SQL null, so the column
                            // stays empty instead of receiving an empty string.
                            if (string.IsNullOrEmpty(objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                            {
                                strFieldsValues += "null,";
                            }
                            else
                            {
                                // Non-empty numbers pass through Common.ClearSpecialChar with
                                // ReplaceType.replaceAll, and text passes through it with
                                // ReplaceType.special. What each removes is decided there, and the
                                // result is still wrapped in quotes.
                                strFieldsValues += "'" + (Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), ReplaceType.replaceAll)) + "',";
                            }
                        }
                        else
                        {
                            strFieldsValues += "'" + (Common.ClearSpecialChar(objDT.Rows[i][msDictList[j].importChineseName].ToString(), ReplaceType.special)) + "',";
                        }
                    }
                    //判断第20字段是否存在
                    if (HasExistField20(msDictList))
                    {
                    }
                    else
                    {
                        // When the dictionary does not map TMP_A2_20 itself, the code is taken
                        // from objDT's assetCode column, so every staged row carries a code.
                        strFields += "TMP_A2_20,";
                        strFieldsValues += "'" + objDT.Rows[i]["assetCode"] + "',";
                    }
                    // TrimEnd removes the comma left after the last field and the last value.
                    strFields = strFields.TrimEnd(',');
                    strFieldsValues = strFieldsValues.TrimEnd(',');
                    strSQLs = " insert into TMP_A2(" + strFields + ") values(" + strFieldsValues + ") ";
                    lstSql.Add(strSQLs);
                    strFields = "";
                    strFieldsValues = "";
                }

                // All statements go to DataAccessor as one list. The returned count is not
                // checked, so only an exception counts as failure here.
                DataAccessor.ExecuteNonQuery(lstSql);
                stageStatus = "V";
            }
            catch (Exception ex)
            {
                // On failure the message is kept only in stageStatus, which is never returned. The
                // caller receives the MsResult created at the start, with its defaults. TRUNCATE
                // empties all of TMP_A2, not only the rows this call staged.
                stageStatus = "数据导入到临时表时出错，异常如下：" + ex.Message;
                strSQLs = " TRUNCATE TABLE TMP_A2";
                DataAccessor.ExecuteNonQuery(strSQLs);
                strSQLs = "";
                lstSql = null;
            }
            finally
            {
            }
            /***************************************************数据写入临时表完成************************/
            if (stageStatus == "V")
            {
                int resultNum = 0;
                // The import record comes from the session, so this overload needs an HTTP request
                // whose session holds an MsTrans under "msTrans". A missing record makes
                // SaveTransInfo return -999, which stops the chain.
                MsTrans msTrans = (MsTrans)HttpContext.Current.Session["msTrans"];
                // increaseFlag is expected as "assetColumn,tempColumn", the pair
                // CopyIncreaseToAsset joins on. A null flag is not equal to "" either, so it takes
                // this path and ends in CopyIncreaseToAsset's catch with -990.
                if (increaseFlag != "")
                {
                    // SaveTransInfo must come first, because it creates the INP_A1 row whose id
                    // the copy step reuses and UpdateTransMeno updates.
                    msResult = SaveTransInfo(msTrans, "026002");
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        return msResult;
                    }
                    else
                    {
                        // The new id is kept on the MsTrans, so UpdateTransMeno can address the
                        // record on every later exit.
                        msTrans.importId = msResult.resultNum;
                    }
                    // UpdateIDByName reads the name columns from TMP_A2_2000 upwards, so it must
                    // run before CleanTempField blanks them.
                    msResult = UpdateIDByName();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(msTrans);
                        return msResult;
                    }
                    msResult = CleanTempField();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(msTrans);
                        return msResult;
                    }
                    // When CopyIncreaseToAsset's batch reports no affected rows, it deletes the
                    // INP_A1 record and links for the id it computed, so the memo update below
                    // then matches no row. When it throws, the record is kept and the memo is
                    // written.
                    msResult = CopyIncreaseToAsset(increaseFlag);
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "最后导入部分出错，未导入成功！";
                        UpdateTransMeno(msTrans);
                        return msResult;
                    }
                    // Session "inputexcel" must hold "succeeded_failed". "18_2" gives the message
                    // that 18 rows were imported and 2 failed, and "20_0" gives the all-succeeded
                    // message with 20. A value without '_' makes rowCounts[1] throw, and a missing
                    // key throws NullReferenceException; neither is caught.
                    string[] rowCounts = ((string)(HttpContext.Current.Session["inputexcel"])).Split('_');
                    if (Convert.ToInt32(rowCounts[1]) > 0)
                    {
                        msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                    }
                    else
                    {
                        msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                    }
                    UpdateTransMeno(msTrans);
                    stageStatus = msResult.resultMsg;
                }
                else
                {
                    // The plain path records import way 026001 and then repeats the same two
                    // preparation steps.
                    msResult = SaveTransInfo(msTrans, "026001");
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        return msResult;
                    }
                    else
                    {
                        msTrans.importId = msResult.resultNum;
                    }
                    msResult = UpdateIDByName();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(msTrans);
                        return msResult;
                    }
                    msResult = CleanTempField();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(msTrans);
                        return msResult;
                    }
                    // CopyTempTableToAsset inserts every staged row as a new asset, without any
                    // matching against existing assets.
                    msResult = CopyTempTableToAsset();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        msTrans.str90 = "最后导入部分出错，未导入成功！";
                        return msResult;
                    }
                    string[] rowCounts = ((string)(HttpContext.Current.Session["inputexcel"])).Split('_');
                    if (Convert.ToInt32(rowCounts[1]) > 0)
                    {
                        msTrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                    }
                    else
                    {
                        msTrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                    }
                    UpdateTransMeno(msTrans);
                    stageStatus = msResult.resultMsg;
                    // The returned result is UpdateMaxID's, so after a successful import the
                    // caller sees the outcome of the code-rule update. The import summary is kept
                    // only in INP_A1_90.
                    msResult = UpdateMaxID();
                }
            }
            return msResult;

        }

        /// <summary>
        /// DataTable-->DataBase
        /// </summary>
        public MsResult WriteToServerTmp(Callemex.Asm.Message.MsTrans mstrans, DataTable objDT, List<MsAssetDict> msDictList, string increaseFlag)
        {

            // Runs the same chain as the session-based overload, with four differences. The import
            // record arrives as mstrans, the temp table is emptied with DELETE instead of
            // TRUNCATE, values are cleaned with plain Replace calls, and the row counts come from
            // ExcelStandard.inputrownum rather than from the session.
            string stageStatus = string.Empty;
            MsResult msResult = new MsResult();
            List<string> lstSql = new List<string>();

            string strFields = string.Empty;
            string strFieldsValues = string.Empty;
            string strSQLs = string.Empty;


            /**************************************************数据写入临时表中***********************/
            try
            {
                for (int i = 0; i < objDT.Rows.Count; i++)
                {
                    strFields += "TMP_A2_10,";
                    strFieldsValues += "'" + objDT.Rows[i]["assetID"] + "',";
                    strFields += "TMP_A2_70,";
                    strFieldsValues += "'0',";

                    for (int j = 0; j < msDictList.Count; j++)
                    {
                        strFields += msDictList[j].tempTableColumnName + ",";
                        if (msDictList[j].columnType.Equals("date"))
                        {
                            strFieldsValues += "'" + DateLib.FormatDate(objDT.Rows[i][msDictList[j].importChineseName].ToString(), "yyyy-MM-dd HH:mm") + "',";
                        }
                        else if (msDictList[j].columnType.Equals("number"))
                        {
                            if(string.IsNullOrEmpty( objDT.Rows[i][msDictList[j].importChineseName].ToString()))
                            {
                                strFieldsValues += "null,";                            
                            }
                            else
                            {
                                // Numbers lose every single quote and comma before being quoted,
                                // so a cell showing 1,200 is staged as '1200'.
                                strFieldsValues += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'","").Replace(",","") + "',";
                            }
                        }
                        else
                        {
                            // Text has its single quotes doubled. Take dictionary entries
                            // TMP_A2_50 (text, Desk) and TMP_A2_270 (number, empty), with no
                            // TMP_A2_20 entry, on a row with assetID 5 and assetCode A001. They
                            // give: insert into
                            // TMP_A2(TMP_A2_10,TMP_A2_70,TMP_A2_50,TMP_A2_270,TMP_A2_20)
                            // values('5','0','Desk',null,'A001').
                            strFieldsValues += "'" + objDT.Rows[i][msDictList[j].importChineseName].ToString().Replace("'", "''") + "',";
                        }
                    }
                    //判断第20字段是否存在
                    if (HasExistField20(msDictList))
                    {
                    }
                    else
                    {
                        strFields += "TMP_A2_20,";
                        strFieldsValues += "'" + objDT.Rows[i]["assetCode"] + "',";
                    }
                    strFields = strFields.TrimEnd(',');
                    strFieldsValues = strFieldsValues.TrimEnd(',');
                    strSQLs = " insert into TMP_A2(" + strFields + ") values(" + strFieldsValues + ") ";
                    lstSql.Add(strSQLs);
                    strFields = "";
                    strFieldsValues = "";
                }

                DataAccessor.ExecuteNonQuery(lstSql);
                stageStatus = "V";
            }
            catch (Exception ex)
            {
                stageStatus = "数据导入到临时表时出错，异常如下：" + ex.Message;
                // This DELETE clears every row of TMP_A2, the same scope as the TRUNCATE in the
                // other overload.
                strSQLs = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(strSQLs);
                strSQLs = "";
                lstSql = null;
            }
            finally
            {
            }
            /***************************************************数据写入临时表完成************************/
            if (stageStatus == "V")
            {
                // The counts are read from a freshly created ExcelStandard, so the summary uses
                // whatever its inputrownum holds right after construction.
                ExcelStandard es = new ExcelStandard();
                int resultNum = 0;
                if (increaseFlag != "")
                {
                    msResult = SaveTransInfo(mstrans, "026002");
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        return msResult;
                    }
                    else
                    {
                        mstrans.importId = msResult.resultNum;
                    }
                    msResult = UpdateIDByName();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msResult;
                    }
                    msResult = CleanTempField();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msResult;
                    }
                    msResult = CopyIncreaseToAsset(increaseFlag);
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "最后导入部分出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msResult;
                    }
                    // This path needs inputrownum to contain '_'. Without it, rowCounts[1] throws
                    // IndexOutOfRangeException outside any catch.
                    string[] rowCounts = es.inputrownum.Split('_');
                    if (Convert.ToInt32(rowCounts[1]) > 0)
                    {
                        mstrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                    }
                    else
                    {
                        mstrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                    }
                    UpdateTransMeno(mstrans);
                    stageStatus = msResult.resultMsg;
                }
                else
                {
                    msResult = SaveTransInfo(mstrans, "026001");
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        return msResult;
                    }
                    else
                    {
                        mstrans.importId = msResult.resultNum;
                    }
                    msResult = UpdateIDByName();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "执行映射方法出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msResult;
                    }
                    msResult = CleanTempField();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "处理临时表字段出错，未导入成功！";
                        UpdateTransMeno(mstrans);
                        return msResult;
                    }
                    msResult = CopyTempTableToAsset();
                    resultNum = ConvertStringToInt(msResult.resultNum);
                    if (resultNum <= 0)
                    {
                        mstrans.str90 = "最后导入部分出错，未导入成功！";
                        return msResult;
                    }
                    string[] rowCounts = es.inputrownum.Split('_');
                    // A value without '_' splits into one element. The message then says the
                    // counts were not obtained, instead of throwing.
                    if (rowCounts.Length > 1)
                    {
                        if (Convert.ToInt32(rowCounts[1]) > 0)
                        {
                            mstrans.str90 = "导入成功" + rowCounts[0] + "条，导入失败" + rowCounts[1] + "条，请查看出错数据！";
                        }
                        else
                        {
                            mstrans.str90 = "全部导入成功，共" + rowCounts[0] + "条资产！";
                        }
                    }
                    else
                    {
                        mstrans.str90 = "正确、错误记录数没取到！";
                    }
                      
                    
                    UpdateTransMeno(mstrans);
                    stageStatus = msResult.resultMsg;
                    msResult = UpdateMaxID();
                    if (!string.IsNullOrEmpty(mstrans.str90))
                    {
                        // The result code is UpdateMaxID's, but its message is replaced by the
                        // import summary whenever one was set, so the caller displays the summary.
                        msResult.resultMsg = mstrans.str90;
                    }
                }
            }
            return msResult;

        }

        /// <summary>
        /// Resolves the names typed in the file into ids, one UPDATE per lookup. Each statement
        /// pairs a TMP_A2 name column (TMP_A2_2000 and up) with a dictionary table and writes the
        /// matching id into the real TMP_A2 column. A name with no match leaves its target column
        /// as staged. All 14 statements run as one list. A non-positive result or an exception
        /// empties TMP_A2 and returns -1 or -990.
        /// </summary>
        private MsResult UpdateIDByName()
        {
            MsResult msResult = new MsResult();
            List<string> lsSql;
            StringBuilder sb;
            try
            {
                lsSql = new List<string>();
                sb = new StringBuilder();

                // The comma-separated table list with a WHERE is an implicit inner join, so only
                // the rows whose name equals DIC_A4_40 are changed.
                sb.Append(" UPDATE TMP_A2,DIC_A4 SET TMP_A2.TMP_A2_80 = DIC_A4.DIC_A4_10 ");// --设置资产种类
                sb.Append(" WHERE TMP_A2.TMP_A2_2000 = DIC_A4.DIC_A4_40 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_100 =SYS_A2.SYS_A2_10 ");//--设置责任部门
                sb.Append(" WHERE TMP_A2.TMP_A2_2001= SYS_A2.SYS_A2_20 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,SYS_A1 SET TMP_A2.TMP_A2_110 = SYS_A1.SYS_A1_10 ");//--设置责任人
                sb.Append(" WHERE TMP_A2.TMP_A2_2002 = SYS_A1.SYS_A1_40 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,SYS_A2 SET TMP_A2.TMP_A2_160 = SYS_A2.SYS_A2_10 ");//--设置管理部门
                sb.Append(" WHERE TMP_A2.TMP_A2_2003 = SYS_A2.SYS_A2_20 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,DIC_A5 SET TMP_A2.TMP_A2_260 = DIC_A5.DIC_A5_10 ");//--设置使用方向
                sb.Append(" WHERE TMP_A2.TMP_A2_2004 = DIC_A5.DIC_A5_40 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,PVD_A1 SET TMP_A2.TMP_A2_300 = PVD_A1.PVD_A1_10 ");//--设置供应商
                sb.Append(" WHERE TMP_A2.TMP_A2_2005 = PVD_A1.PVD_A1_20 ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                // BAS_A1 holds several code groups, so each BAS_A1 lookup also fixes BAS_A1_20 to
                // one group. Without that, a name used in two groups could match a code from the
                // wrong group.
                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_60 = BAS_A1.BAS_A1_30 ");//--设置资产类别
                sb.Append(" WHERE  TMP_A2.TMP_A2_2006 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='003' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_120 = BAS_A1.BAS_A1_30 ");//--修改资产状态
                sb.Append(" WHERE  TMP_A2.TMP_A2_2007 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='001' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_170 = BAS_A1.BAS_A1_30 ");//--设置增加方式
                sb.Append(" WHERE  TMP_A2.TMP_A2_2008 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='020' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_180 = BAS_A1.BAS_A1_30 ");//--设置存在方式
                sb.Append(" WHERE  TMP_A2.TMP_A2_2009 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='004' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_250 = BAS_A1.BAS_A1_30 ");//--设置计量单位
                sb.Append(" WHERE  TMP_A2.TMP_A2_2010 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='015' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_320 = BAS_A1.BAS_A1_30 ");//--设置打印标签
                sb.Append(" WHERE  TMP_A2.TMP_A2_2012 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='032' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                // TMP_A2_2011 and TMP_A2_2012 are paired the other way round from their order in
                // the list: 2012 feeds TMP_A2_320 and 2011 feeds TMP_A2_330.
                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_330 = BAS_A1.BAS_A1_30 ");//--设置固定资产类型
                sb.Append(" WHERE TMP_A2.TMP_A2_2011 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='033' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                sb.Append(" UPDATE TMP_A2,BAS_A1 SET TMP_A2.TMP_A2_360 = BAS_A1.BAS_A1_30 ");//--设置币种
                sb.Append(" WHERE  TMP_A2.TMP_A2_2014 = BAS_A1.BAS_A1_40 AND BAS_A1.BAS_A1_20='036' ");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                // Only a positive result from the batch counts as success. What the batch returns
                // is decided by DataAccessor.
                int iResult = DataAccessor.ExecuteNonQuery(lsSql);
                lsSql = null;
                if (iResult > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "映射字典编号或是Id成功！";
                }
                else
                {
                    // On failure the staged rows are discarded, so a new attempt has to stage the
                    // file again.
                    string sql = "DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(sql);
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "映射字典编号或是Id失败！";
                }
                lsSql = null;
                sb = null;
            }
            catch (Exception ex)
            {
                string sql = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sql);
                msResult.resultNum = "-990";
                msResult.resultMsg = "在映射字典编号或Id是出错，异常如下：" + ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// After UpdateIDByName has used them, this blanks the 19 name columns TMP_A2_2000 to
        /// TMP_A2_2018 in every staged row. That includes TMP_A2_2013 and 2015 to 2018, which no
        /// lookup reads. The UPDATE has no WHERE, so on an already empty TMP_A2 it changes nothing;
        /// if the batch then returns zero, the step reports -1.
        /// </summary>
        private MsResult CleanTempField()
        {
            MsResult msResult = new MsResult();
            List<string> lsSql;
            StringBuilder sb;
            try
            {
                lsSql = new List<string>();
                sb = new StringBuilder();

                sb.Append("UPDATE TMP_A2 set TMP_A2.TMP_A2_2000 = '',");
                sb.Append("TMP_A2.TMP_A2_2001 = '',TMP_A2.TMP_A2_2002 = '',");
                sb.Append("TMP_A2.TMP_A2_2003 = '',TMP_A2.TMP_A2_2004 = '',");
                sb.Append("TMP_A2.TMP_A2_2005 = '',");
                sb.Append("TMP_A2.TMP_A2_2006 = '',TMP_A2.TMP_A2_2007 = '',");
                sb.Append("TMP_A2.TMP_A2_2008 = '',TMP_A2.TMP_A2_2009 = '',");
                sb.Append("TMP_A2.TMP_A2_2010 = '',TMP_A2.TMP_A2_2011 = '',");
                sb.Append("TMP_A2.TMP_A2_2012 = '',TMP_A2.TMP_A2_2013 = '',");
                sb.Append("TMP_A2.TMP_A2_2014 = '',TMP_A2.TMP_A2_2015 = '',");
                sb.Append("TMP_A2.TMP_A2_2016 = '',TMP_A2.TMP_A2_2017 = '',");
                sb.Append("TMP_A2.TMP_A2_2018 = ''");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);

                int iResult = DataAccessor.ExecuteNonQuery(lsSql);
                lsSql = null;
                sb = null;
                if (iResult > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "清理临时字段成功！";
                }
                else
                {
                    string sql = " DELETE FROM TMP_A2";
                    DataAccessor.ExecuteNonQuery(sql);
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "清理临时字段失败！";
                }
            }
            catch (Exception ex)
            {
                string sql = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sql);
                msResult.resultNum = "-990";
                msResult.resultMsg = "在清理临时字段时出错，异常如下：" + ex.Message;
            }
            return msResult;
        }

        #region 辅助方法
        /// <summary>
        /// Tells whether the dictionary maps a column to TMP_A2_2006, matching the name exactly and
        /// case-sensitively. An empty list gives false.
        /// </summary>
        private bool HasExistField2006(List<MsAssetDict> msDictList)
        {
            bool flag = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_2006")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// WriteToServerTmp uses this to decide whether to add TMP_A2_20 from the assetCode column.
        /// The match is exact and case-sensitive, so "tmp_a2_20" in the dictionary would not count,
        /// and the code column would then appear twice in the column list.
        /// </summary>
        private bool HasExistField20(List<MsAssetDict> msDictList)
        {
            bool flag = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_20")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Checks for TMP_A2_770 in the same exact, case-sensitive way.
        /// </summary>
        private bool HasExistField770(List<MsAssetDict> msDictList)
        {
            bool flag = false;
            for (int i = 0; i < msDictList.Count; i++)
            {
                if (msDictList[i].tempTableColumnName == "TMP_A2_770")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: it's becomes
        /// it''s. Null stays null, and string concatenation then renders it as nothing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the value as a 64-bit integer with the invariant culture and prints it back, so "
        /// 0042 " becomes "42" and "-7" stays "-7". Anything else throws: FormatException for "12a"
        /// or "", OverflowException beyond the long range, and NullReferenceException from Trim for
        /// null.
        /// </summary>
        private static string ToSqlId(string value)
        {
            return long.Parse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Applies ToSqlId to each comma-separated item and keeps single quotes around items that
        /// had them: "1, '2' ,3" becomes "1,'2',3". An empty string or an empty item, as in "1,,2",
        /// throws FormatException. "'ab'" also throws, because its inside is not a number.
        /// </summary>
        private static string ToSqlIdList(string values)
        {
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // An item counts as quoted only when it is at least two characters long and has a
                // quote at both ends. A lone "'" is therefore not quoted, and it fails to parse.
                bool quoted = item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'");
                string id = ToSqlId(quoted ? item.Substring(1, item.Length - 2) : item);
                items[i] = quoted ? "'" + id + "'" : id;
            }
            return string.Join(",", items);
        }

        #endregion

        /// <summary>
        /// 实现直接导入到主表
        /// </summary>
        public MsResult CopyTempTableToAsset()
        {
            // Inserts every staged TMP_A2 row as a new ASM_A1 asset, links each to the import with
            // flag '0', and empties TMP_A2, all as one statement list. When the batch reports
            // nothing or throws, TMP_A2 is cleared, and the INP_A1 record and its INP_R1 links are
            // deleted. The method then returns -990 with any exception text.
            MsResult msResult = new MsResult();
            int iResult = 0;
            List<string> lsSql = new List<string>();
            StringBuilder sb = new StringBuilder();
            int maxId = DataUtils.GetMaxId("INP_A1", "INP_A1_10");
            // The import id is GetMaxId minus one, which must equal the id SaveTransInfo has just
            // inserted, because this method receives no id of its own.
            int inpID = maxId - 1;//获取导入记录的inpID号

            string sql = string.Empty;
            string assetId = string.Empty;
            string sql3 = string.Empty;
            string sql4 = string.Empty;

            // This read runs outside the try, so a database error here throws to the caller
            // instead of producing -990.
            string sql5 = "SELECT TMP_A2_10  FROM TMP_A2";
            DataSet ds = DataAccessor.ExecuteDataSet(sql5);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                assetId = ds.Tables[0].Rows[i][0].ToString();
                // Each link row pairs the import id with the staged TMP_A2_10, the id the asset
                // keeps as ASM_A1_10, and with flag '0'. DelTransInfo later uses that flag to find
                // the assets to delete.
                sql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + inpID + "','" + assetId + "','0')";
                lsSql.Add(sql);
            }

            // The column list below and the select list after it are matched by position: ASM_A1_n
            // takes tmp_a2_n, ending with the 999x columns. A column added to one list must be
            // added at the same place in the other, and in CopyIncreaseToAsset's copy too.
            sb.Append(" INSERT INTO ASM_A1 (   ");
            sb.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80, ");
            sb.Append(" ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
            sb.Append("  ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
            sb.Append("  ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
            sb.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
            sb.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
            sb.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
            sb.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
            sb.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
            sb.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
            sb.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
            sb.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
            sb.Append(" select ");
            sb.Append(" tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
            sb.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
            sb.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
            sb.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
            sb.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
            sb.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
            sb.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
            sb.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
            sb.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
            sb.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
            sb.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
            sb.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
            sb.Append(" FROM  TMP_A2 ");
            lsSql.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            // Emptying TMP_A2 is the last statement of the same list, so after success the staging
            // table is ready for the next import.
            sql3 = " DELETE FROM TMP_A2";
            lsSql.Add(sql3);
            string err = string.Empty;

            try
            {
                // Success is judged on the result of the whole list; no count is checked per
                // statement.
                iResult = DataAccessor.ExecuteNonQuery(lsSql);
            }
            catch (Exception ex)
            {
                string sql6 = " DELETE FROM TMP_A2 ";
                DataAccessor.ExecuteNonQuery(sql6);
                iResult = -999;
                err = ex.Message;
            }
            if (iResult > 0)
            {
                msResult.resultNum = "1";
                msResult.resultMsg = "导入成功！";
            }
            else
            {
                // Rolls back by hand: removes all links and the import record for inpID, whether
                // or not they were written.
                lsSql = new List<string>();
                sb.Append(" delete from  INP_R1 where INP_R1_10=").Append(inpID);
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
                sb.Append(" delete from INP_A1 where INP_A1_10=").Append(inpID);
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
                DataAccessor.ExecuteNonQuery(lsSql);
                msResult.resultNum = "-990";
                msResult.resultMsg = "导入失败，出现以下异常：" + err;//导入失败
            }
            return msResult;
        }

        /// <summary>
        /// Parses a result code and maps null, empty and unparsable text to 0, so the import chain
        /// treats them as failure. "12" gives 12, "-990" gives -990 and "abc" gives 0.
        /// </summary>
        private int ConvertStringToInt(string str)
        {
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
        /// 实现部分资产的修改和增加到主表
        /// </summary>
        public MsResult CopyIncreaseToAsset(string increaseFlag)
        {
            // Merges the staged rows into ASM_A1 on a key pair taken from increaseFlag. A staged
            // row that matches an asset updates ASM_A1_810 and ASM_A1_840 of that asset and is
            // linked with flag '1'. A staged row with no match is inserted as a new asset and
            // linked with flag '0'. All statements, ending with emptying TMP_A2, run as one list.
            int iResult = 0;
            int inpID = 0;
            MsResult msResult = new MsResult();

            try
            {
                List<string> lsSql = new List<string>();
                StringBuilder sb = new StringBuilder();

                // increaseFlag must have the form "assetColumn,tempColumn". For example,
                // "ASM_A1_20,TMP_A2_20" joins T.TMP_A2_20 to A.ASM_A1_20. With no comma, zj[1]
                // throws, and the catch returns -990 after emptying TMP_A2.
                string[] zj = increaseFlag.Split(',');
                string zj1 = "A." + zj[0].ToString();
                string zj2 = "T." + zj[1].ToString();
                //获取导入记录的inpID号
                inpID = DataUtils.GetMaxId("INP_A1", "INP_A1_10") - 1;

                string sql = string.Empty;//拼凑出来的沓SQL
                string sql4 = string.Empty;//拼凑资产修改的SQL
                string sql3 = string.Empty;//拼凑导入记录的SQL
                string sql5 = string.Empty;//要删除的临时表中的修改项的SQL
                string qsql = string.Empty;//修改的SQL
                string strcode = string.Empty;
                string strName = string.Empty;
                string strDeptName = string.Empty;
                string strPlanDoneDate = string.Empty;

                // The full join returns three kinds of row: both sides present, where a staged row
                // matches an asset; only the staged side, where ASM_A1_10 is empty; and only the
                // asset side, where TMP_A2_10 is empty. The columns are read by position: 0 is
                // TMP_A2_10, 1 is ASM_A1_10, 2 is TMP_A2_810 and 3 is TMP_A2_840.
                qsql = "SELECT TMP_A2_10,ASM_A1_10,TMP_A2_810,TMP_A2_840  FROM TMP_A2 T " +
                       "Full JOIN  ASM_A1  A ON " + zj2 + " = " + zj1;
                DataSet ds = DataAccessor.ExecuteDataSet(qsql);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // strDeptName holds the staged id and strcode holds the matched asset id.
                    // ToString on DBNull gives "", and that is how a missing side shows up below.
                    strDeptName = ds.Tables[0].Rows[i][0].ToString();
                    strcode = ds.Tables[0].Rows[i][1].ToString();
                    strName = ds.Tables[0].Rows[i][2].ToString();

                    // Empty update values become 0 because they are spliced into the UPDATE
                    // unquoted. A staged row with TMP_A2_810 empty and TMP_A2_840 equal to 5
                    // produces SET ASM_A1_810=0,asm_a1_840 =5.
                    if (string.IsNullOrEmpty(strName))
                    {
                        strName = "0";
                    }
                    strPlanDoneDate = ds.Tables[0].Rows[i][3].ToString();
                    if (string.IsNullOrEmpty(strPlanDoneDate))
                    {
                        strPlanDoneDate = "0";
                    }
                    // A matched pair links the existing asset with flag '1' and updates only two
                    // fields. The other staged columns of that row are not copied, and the staged
                    // row is not inserted.
                    if (strcode != "" && strDeptName != "")
                    {
                        sql3 = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + inpID + "','" + strcode + "','1')";
                        lsSql.Add(sql3);
                        sql4 = "UPDATE ASM_A1 SET ASM_A1_810=" + strName + ",asm_a1_840 =" + strPlanDoneDate + "  WHERE ASM_A1_10= '" + strcode + "'";
                        lsSql.Add(sql4);
                    }
                    else if (strcode == "")
                    {
                        // An unmatched staged row is linked with flag '0' and inserted by an
                        // INSERT ... SELECT filtered on its TMP_A2_10, using the same positional
                        // column lists as CopyTempTableToAsset. Rows that exist only in ASM_A1
                        // reach the empty else branch and produce nothing.
                        sql = "INSERT INTO INP_R1 (INP_R1_10,INP_R1_20,INP_R1_30) VALUES ('" + inpID + "','" + strDeptName + "','0')";
                        lsSql.Add(sql);
                        sb.Append(" INSERT INTO ASM_A1  (");
                        sb.Append(" ASM_A1_10, ASM_A1_20, ASM_A1_30, ASM_A1_35, ASM_A1_40, ASM_A1_50, ASM_A1_60, ASM_A1_70, ASM_A1_80,");
                        sb.Append("  ASM_A1_90, ASM_A1_100, ASM_A1_110, ASM_A1_120, ASM_A1_130, ASM_A1_140, ASM_A1_150, ASM_A1_160,");
                        sb.Append(" ASM_A1_170, ASM_A1_180, ASM_A1_190, ASM_A1_200, ASM_A1_210, ASM_A1_220, ASM_A1_230, ASM_A1_240,");
                        sb.Append(" ASM_A1_250, ASM_A1_260, ASM_A1_270, ASM_A1_280, ASM_A1_290, ASM_A1_300, ASM_A1_310, ASM_A1_320, ASM_A1_330,");
                        sb.Append(" ASM_A1_340, ASM_A1_350, ASM_A1_360, ASM_A1_370, ASM_A1_380, ASM_A1_390, ASM_A1_400, ASM_A1_410, ASM_A1_420,");
                        sb.Append(" ASM_A1_430, ASM_A1_440, ASM_A1_450, ASM_A1_460, ASM_A1_470, ASM_A1_480, ASM_A1_490, ASM_A1_500, ASM_A1_510,");
                        sb.Append(" ASM_A1_520, ASM_A1_530, ASM_A1_540, ASM_A1_550, ASM_A1_560, ASM_A1_570, ASM_A1_580, ASM_A1_590, ASM_A1_600,");
                        sb.Append(" ASM_A1_610, ASM_A1_620, ASM_A1_630, ASM_A1_640, ASM_A1_650, ASM_A1_660, ASM_A1_670, ASM_A1_680, ASM_A1_690,");
                        sb.Append(" ASM_A1_700, ASM_A1_710, ASM_A1_720, ASM_A1_730, ASM_A1_740, ASM_A1_750, ASM_A1_760, ASM_A1_770, ASM_A1_780,");
                        sb.Append(" ASM_A1_790, ASM_A1_800, ASM_A1_810, ASM_A1_820, ASM_A1_830, ASM_A1_840, ASM_A1_850, ASM_A1_860, ASM_A1_870,");
                        sb.Append(" ASM_A1_880, ASM_A1_890, ASM_A1_900, ASM_A1_910, ASM_A1_920, ASM_A1_930, ASM_A1_940, ASM_A1_9990, ASM_A1_9991,");
                        sb.Append(" ASM_A1_9992, ASM_A1_9993, ASM_A1_9994, ASM_A1_9995 )");
                        sb.Append(" SELECT ");
                        sb.Append("  tmp_a2_10,tmp_a2_20,tmp_a2_30,tmp_a2_35,tmp_a2_40,tmp_a2_50,tmp_a2_60,tmp_a2_70,tmp_a2_80,");
                        sb.Append(" tmp_a2_90, tmp_a2_100, tmp_a2_110,tmp_a2_120,tmp_a2_130,tmp_a2_140,tmp_a2_150,tmp_a2_160, ");
                        sb.Append(" tmp_a2_170,tmp_a2_180,tmp_a2_190,tmp_a2_200,tmp_a2_210,tmp_a2_220,tmp_a2_230,tmp_a2_240,");
                        sb.Append(" tmp_a2_250,tmp_a2_260,tmp_a2_270,tmp_a2_280,tmp_a2_290,tmp_a2_300,tmp_a2_310,tmp_a2_320,tmp_a2_330,");
                        sb.Append(" tmp_a2_340,tmp_a2_350,tmp_a2_360,tmp_a2_370,tmp_a2_380,tmp_a2_390,tmp_a2_400,tmp_a2_410,tmp_a2_420,");
                        sb.Append(" tmp_a2_430,tmp_a2_440,tmp_a2_450,tmp_a2_460,tmp_a2_470,tmp_a2_480,tmp_a2_490,tmp_a2_500,tmp_a2_510,");
                        sb.Append(" tmp_a2_520,tmp_a2_530,tmp_a2_540,tmp_a2_550,tmp_a2_560,tmp_a2_570,tmp_a2_580,tmp_a2_590,tmp_a2_600,");
                        sb.Append(" tmp_a2_610,tmp_a2_620,tmp_a2_630,tmp_a2_640,tmp_a2_650,tmp_a2_660,tmp_a2_670,tmp_a2_680,tmp_a2_690,");
                        sb.Append(" tmp_a2_700,tmp_a2_710,tmp_a2_720,tmp_a2_730,tmp_a2_740,tmp_a2_750,tmp_a2_760,tmp_a2_770,tmp_a2_780,");
                        sb.Append(" tmp_a2_790,tmp_a2_800,tmp_a2_810,tmp_a2_820,tmp_a2_830,tmp_a2_840,tmp_a2_850,tmp_a2_860,tmp_a2_870,");
                        sb.Append(" tmp_a2_880,tmp_a2_890,tmp_a2_900,tmp_a2_910,tmp_a2_920,tmp_a2_930,tmp_a2_940,TMP_A2_9990,TMP_A2_9991,");
                        sb.Append(" TMP_A2_9992,TMP_A2_9993,TMP_A2_9994,TMP_A2_9995");
                        // The staged id is appended unquoted, so TMP_A2_10 must hold numeric text.
                        sb.Append(" FROM  TMP_A2 WHERE  TMP_A2_10 =").Append(strDeptName);
                        lsSql.Add(sb.ToString());
                        sb.Remove(0, sb.ToString().Length);
                    }
                    else
                    {
                    }
                }
                // TMP_A2 is emptied by the last statement, after every merge statement in the
                // list.
                sql5 = " DELETE FROM TMP_A2";
                lsSql.Add(sql5);
                iResult = DataAccessor.ExecuteNonQuery(lsSql);
                lsSql = null;
                if (iResult > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "导入成功！";
                }
                else
                {
                    // Uses the same manual cleanup as CopyTempTableToAsset. An exception instead
                    // goes to the catch, which empties TMP_A2 but keeps the INP_A1 record.
                    lsSql = new List<string>();
                    sb.Append(" delete from INP_R1 where INP_R1_10=").Append(inpID);
                    lsSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                    sb.Append(" delete from INP_A1 where INP_A1_10=").Append(inpID);
                    lsSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                    DataAccessor.ExecuteNonQuery(lsSql);
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                string sql5 = " DELETE FROM TMP_A2";
                DataAccessor.ExecuteNonQuery(sql5);
                msResult.resultNum = "-990";
                msResult.resultMsg = "拷贝数据时出错了，异常如下：" + ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Writes mstrans.str90 into INP_A1_90 of the record mstrans.importId and reports back as a
        /// two-item list, code first, then message. Its callers in this class ignore the list, so a
        /// failed memo update never stops an import. A non-numeric importId becomes -990 inside the
        /// list.
        /// </summary>
        private List<string> UpdateTransMeno(MsTrans mstrans)
        {
            List<string> msResult = new List<string>();
            try
            {
                string sql = "UPDATE INP_A1 SET INP_A1_90='" + EscapeSqlText(mstrans.str90) + "' WHERE INP_A1_10=" + ToSqlId(mstrans.importId);
                int rNum = DataAccessor.ExecuteNonQuery(sql);
                if (rNum > 0)
                {
                    msResult.Add("1");
                    msResult.Add("更新导入记录表成功！");
                }
                else
                {
                    msResult.Add("-1");
                    msResult.Add("更新导入记录表失败！");
                }
            }
            catch (Exception ex)
            {
                msResult.Add("-990");
                msResult.Add("更新导入记录表失败，异常如下：" + ex.Message);
            }
            return msResult;
        }

        private MsResult UpdateMaxID()
        {
            MsResult msResult = new MsResult();
            string amaxcode = string.Empty;
            try
            {
                // Takes the code of the asset with the highest ASM_A1_10 among those with a
                // non-empty code, and copies it into DIC_D2_220 of the DIC_D2 row whose DIC_D2_20
                // is 1. With no such asset, ExecuteScalar gives null, ToString throws, and the
                // result is -990.
                Object o1 = DataAccessor.ExecuteScalar("select top 1 asm_a1_20 from asm_a1 where  asm_a1_20 <> ''  order by asm_a1_10 DESC ");
                amaxcode = o1.ToString().Trim();
                // -1 means no DIC_D2 row has DIC_D2_20 equal to 1.
                int rNum = DataAccessor.ExecuteNonQuery("update DIC_D2 set DIC_D2_220='" + amaxcode + "' where DIC_D2_20=1   ");
                if (rNum > 0)
                {
                    msResult.resultNum = "1";
                    msResult.resultMsg = "更新编码规则的最大值成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "更新编码规则的最大值失败！";
                }
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = "更新编码规则的最大值失败，异常如下：" + ex.Message;
            }
            return msResult;
        }

        #region 导入模板生成

        /// <summary>
        /// 更新用户模板
        /// </summary>
        /// <returns></returns>
        public MsResult UpdateTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList, string _templateId)
        {
            MsResult msResult = new MsResult();
            // _templateId must be an integer string, because Convert.ToInt32 throws
            // FormatException for anything else. Null converts to 0, and updateTemple then writes
            // its relation rows under template id 0.
            int tempID = Convert.ToInt32(_templateId);
            msResult = updateTemple(msTemp, msTempRelList, tempID);
            return msResult;
        }

        /// <summary>
        /// 检查是否已存在
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        public bool CheckTemplate(MsInputTemp msTemp)
        {
            // Returns true when no template with this name and type exists, that is, when the name
            // is free, and false when one is found.
            return getCheckTemplate(msTemp);
        }
        
        /// <summary>
        /// 保存一个新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        public MsResult SaveTemplate(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            // On success, resultNum holds the new template id.
            return saveNewTemple(msTemp, msTempRelList);
        }

        /// <summary>
        /// 根据字典名获取被检查的列
        /// </summary>
        /// <returns></returns>
        public string GetCheckTempName(string fieldID, string templateId)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(fieldID) && !string.IsNullOrEmpty(templateId))
            {
                // Both ids go through ToSqlId, so non-numeric text throws to the caller. The join
                // keeps only relations whose field still exists in DIC_B1.
                string sql = "SELECT INP_R2_30 FROM DIC_B1,INP_R2 WHERE INP_R2_20=DIC_B1_10 AND INP_R2_10=" + ToSqlId(templateId) + " AND DIC_B1_10=" + ToSqlId(fieldID);
                using (IDataReader dr = DataAccessor.ExecuteReader(sql))
                {
                    while (dr.Read())
                    {
                        // When several rows match, the last one read wins. No match leaves the
                        // empty string.
                        result = dr["INP_R2_30"].ToString();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取所有的模板
        /// </summary>
        /// <returns>模板列表</returns>
        public List<DictLib> GetAllTempName()
        {
            // Lists every template as a DictLib, with the name as text and the id as value, in
            // whatever order the database returns them.
            List<DictLib> msDictLibList = new List<DictLib>();
            string sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 ";
            string TEMPID = "";
            string TEMPNAME = "";
            DictLib msTempLib;
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    TEMPID = dr["TEMPID"].ToString();
                    TEMPNAME = dr["TEMPNAME"].ToString();
                    msTempLib = new DictLib(TEMPNAME, TEMPID);
                    msDictLibList.Add(msTempLib);
                }
            }
            return msDictLibList;
        }

        /// <summary>
        /// 根据模板类型获取模板
        /// </summary>
        /// <param name="tempType">模板类型</param>
        /// <returns></returns>
        public List<DictLib> GetAllTempName(string tempType)
        {
            List<DictLib> msDictLibList = new List<DictLib>();
            string sql = string.Empty;
            if (!string.IsNullOrEmpty(tempType))
            {
                // An empty or null type lists every template.
                sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 WHERE INP_A2_40='" + EscapeSqlText(tempType) + "' ";
            }
            else
            {
                sql = "SELECT INP_A2_10 AS TEMPID,INP_A2_20 AS TEMPNAME FROM INP_A2 ";
            }
            string TEMPID = "";
            string TEMPNAME = "";
            // The placeholder entry with value "0" always comes first, even when no template
            // exists.
            DictLib msTempLib = new DictLib("--请选择模板名称--", "0");
            msDictLibList.Add(msTempLib);
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    TEMPID = dr["TEMPID"].ToString();
                    TEMPNAME = dr["TEMPNAME"].ToString();
                    msTempLib = new DictLib(TEMPNAME, TEMPID);
                    msDictLibList.Add(msTempLib);
                }
            }
            return msDictLibList;
        }

        #endregion

        #region 资产统计

        /// <summary>
        /// Maps each asset type code (DIC_A4_30) to the total of ASM_A1_90 over assets of that
        /// type. Only DIC_A4 rows whose DIC_A4_20 starts with 0002 and is longer than 8 characters
        /// are included. One count query runs per type, and Hashtable.Add throws ArgumentException
        /// if two types share a code.
        /// </summary>
        public System.Collections.Hashtable GetAssetType()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            DataTable bigClassDT = new DataTable();
            string key = string.Empty;
            string value = string.Empty;
            int count = 0;
            string sql = "select DIC_A4_10,DIC_A4_30 from DIC_A4 where DIC_A4_20 like '0002%' and len(DIC_A4_20)>8 ";
            bigClassDT = DataAccessor.ExecuteDataSet(sql).Tables[0];
            for (int i = 0; i < bigClassDT.Rows.Count; i++)
            { 
                key=bigClassDT.Rows[i]["DIC_A4_30"].ToString();
                value = bigClassDT.Rows[i]["DIC_A4_10"].ToString();
                count = GetAssetTypeValue(value);
                ht.Add(key, count);
            }
            
            return ht;
        }

        /// <summary>
        /// Builds the same kind of map for two-character type codes. Each count covers every type
        /// whose code begins with that prefix: for "01" it sums the assets of types 01, 0101,
        /// 010203 and so on.
        /// </summary>
        public System.Collections.Hashtable GetAssetTypeXZ()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            DataTable bigClassDT = new DataTable();
            string key = string.Empty;
            string value = string.Empty;
            int count = 0;
            string sql = "select DIC_A4_10,DIC_A4_30 from DIC_A4 where len(DIC_A4_30)=2 ";
            bigClassDT = DataAccessor.ExecuteDataSet(sql).Tables[0];
            for (int i = 0; i < bigClassDT.Rows.Count; i++)
            {
                key = bigClassDT.Rows[i]["DIC_A4_30"].ToString();
                value = bigClassDT.Rows[i]["DIC_A4_10"].ToString();
                // The count is looked up by the code rather than by DIC_A4_10, because it matches
                // by prefix.
                count = GetAssetTypeValueByCode(key);
                ht.Add(key, count);
            }

            return ht;
        }

        /// <summary>
        /// Maps each PRJ_A1 project with PRJ_A1_80 = 0, keyed by PRJ_A1_20, to the total ASM_A1_90
        /// of assets whose ASM_A1_900 equals PRJ_A1_10. A project with no assets maps to 0.
        /// </summary>
        public System.Collections.Hashtable GetStockCode()
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            DataTable stockCodeDT = new DataTable();
            string key = string.Empty;
            string value = string.Empty;
            int count = 0;
            string sql = "select PRJ_A1_10,PRJ_A1_20 from PRJ_A1 where PRJ_A1_80=0 ";
            stockCodeDT = DataAccessor.ExecuteDataSet(sql).Tables[0];
            for (int i = 0; i < stockCodeDT.Rows.Count; i++)
            {
                key = stockCodeDT.Rows[i]["PRJ_A1_20"].ToString();
                value = stockCodeDT.Rows[i]["PRJ_A1_10"].ToString();
                count = GetStockCodeValue(value);
                ht.Add(key, count);
            }
            return ht;
        }

        #endregion

        #region 辅助方法

        #region 导入模板

        /// <summary>
        /// 检查是否已存在
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        private bool getCheckTemplate(MsInputTemp msTemp)
        {
            // Both name and type must match. With duplicate templates the row count is still above
            // zero, and the result is false.
            bool flag = false;
            string sql = "SELECT INP_A2_10 FROM INP_A2 WHERE INP_A2_20='" + EscapeSqlText(msTemp.tempName) + "' AND INP_A2_40='"+EscapeSqlText(msTemp.tempType)+"'";
            DataSet ds = DataAccessor.ExecuteDataSet(sql);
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
        /// 通过模板名称获取模板编号
        /// </summary>
        /// <param name="msTemp"></param>
        /// <returns></returns>
        public int getTempIDByName(MsInputTemp msTemp)
        {
            // Returns the id of the template with this name and type, the last one read if several
            // match, or 0 when none does. A non-numeric id would throw in Convert.ToInt32.
            int resultNum=0;
            string sql = "SELECT INP_A2_10 FROM INP_A2 WHERE INP_A2_20='" + EscapeSqlText(msTemp.tempName) + "' AND INP_A2_40='"+EscapeSqlText(msTemp.tempType)+"' ";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    resultNum = Convert.ToInt32(dr["INP_A2_10"].ToString());
                }
            }

            return resultNum;
        }

        /// <summary>
        /// 保存一个新模板
        /// </summary>
        /// <param name="msTemp"></param>
        /// <param name="msTempRelList"></param>
        /// <returns></returns>
        private MsResult saveNewTemple(MsInputTemp msTemp, List<MsInputTempRel> msTempRelList)
        {
            // Builds the INP_A2 insert and one INP_R2 row per relation, then runs them as one
            // list. resultNum carries the new template id on success, and -1 or -990 otherwise.
            // The user id comes from Common.MsLoginUser, so a null login user throws before the
            // try and reaches the caller.
            MsResult msResult = new MsResult();
            List<string> lsSql = new List<string>();
            LoginUser loginUser = Common.MsLoginUser;
            StringBuilder sb = new StringBuilder();

            string[] sysFS = SessionExt.GetSysFieldSQL("INP_A2");
            // Follows the same GetMaxId rule as SaveTransInfo: the id is taken before inserting
            // and reused for every relation row.
            int maxId = DataUtils.GetMaxId("INP_A2", "INP_A2_10");

            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.minute);
            sb.Append("INSERT INTO INP_A2");
            sb.Append("(INP_A2_10,INP_A2_20,INP_A2_30,INP_A2_40,INP_A2_50,INP_A2_60, ");
            sb.Append(sysFS[0]).Append(" )");

            sb.Append(" VALUES (");

            sb.Append("'").Append(maxId).Append("',");
            sb.Append("'").Append(EscapeSqlText(msTemp.tempName)).Append("',");
            // INP_A2_30 is always written as an empty string.
            sb.Append("'").Append("',");
            sb.Append("'").Append(EscapeSqlText(msTemp.tempType)).Append("',");
            sb.Append("'").Append(loginUser.UserId).Append("',");
            sb.Append("'").Append(msTemp.createDate).Append("',");

            sb.Append(sysFS[1]).Append(")");
            lsSql.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            // A null list writes a single INP_R2 row with empty values; an empty list writes no
            // relation rows.
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string fieldID = msTempRelList[i].assetDictId;

                    sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                    sb.Append(" VALUES (");
                    sb.Append("'").Append(maxId).Append("',");
                    sb.Append("'").Append(EscapeSqlText(fieldID)).Append("',");
                    sb.Append("'").Append(EscapeSqlText(msTempRelList[i].inputColmnName)).Append("',");
                    sb.Append("'").Append(EscapeSqlText(msTempRelList[i].inputColmnCustomName)).Append("')");
                    lsSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }
            }
            else
            {
                sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                sb.Append(" VALUES (");
                sb.Append("'").Append(maxId).Append("',");
                sb.Append("'").Append("").Append("',");
                sb.Append("'").Append("").Append("',");
                sb.Append("'").Append("").Append("')");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
            }
            try
            {
                int resultNum = DataAccessor.ExecuteNonQuery(lsSql);
                if (resultNum > 0)
                {
                    msResult.resultNum = maxId.ToString();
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
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                lsSql = null;
                sb = null;
            }
            finally
            {
            }
            lsSql = null;
            sb = null;
            return msResult;
        }

        /// <summary>
        /// 根据tableName和assetDictId取得对应的DicID
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="assetDictId"></param>
        /// <returns></returns>
        private int getDicID(string tableName, string assetDictId)
        {
            // Returns the DIC_B1_10 of the dictionary entry whose temp-table column DIC_B1_180
            // equals assetDictId within table tableName. If several match, the last one read wins;
            // if none does, the result is 0.
            int resultNum = 0;
            string sql = "SELECT DIC_B1_10 FROM DIC_B1 WHERE DIC_B1_180='" + EscapeSqlText(assetDictId) + "' AND DIC_B1_20='" + EscapeSqlText(tableName) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    resultNum = Convert.ToInt32(dr["DIC_B1_10"].ToString());
                }
            }

            return resultNum;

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
            // Rewrites a template in one list. It renames the template and stamps the user and
            // time, deletes all of its INP_R2 relations, then inserts the new ones. When the list
            // runs through, the template holds exactly the relations passed in. INP_A2_40, the
            // type, is not changed.
            MsResult msResult = new MsResult();
            List<string> lsSql = new List<string>();
            LoginUser loginUser = Common.MsLoginUser;
            StringBuilder sb = new StringBuilder();

            string[] sysFS = SessionExt.GetSysFieldSQL("INP_A2");
            msTemp.createDate = DateLib.GetSysCurDateTime(FormatType.minute);
            // tempID is an int, so it is appended without quotes. createDate is set on msTemp and
            // written to INP_A2_60, replacing the time stored when the template was saved.
            sb.Append("UPDATE INP_A2 SET INP_A2_20='" + EscapeSqlText(msTemp.tempName) + "',INP_A2_50='"+loginUser.UserId+"',INP_A2_60='"+msTemp.createDate+"' WHERE INP_A2_10=" + tempID);
            lsSql.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            //先删除，再插入
            sb.Append("DELETE FROM  INP_R2 WHERE INP_R2_10=" + tempID);
            lsSql.Add(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            // A null list again gives one empty relation row, as in saveNewTemple.
            if (msTempRelList != null)
            {
                for (int i = 0; i < msTempRelList.Count; i++)
                {
                    string fieldID = msTempRelList[i].assetDictId.ToString();

                    sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                    sb.Append(" VALUES (");
                    sb.Append("'").Append(tempID).Append("',");
                    sb.Append("'").Append(EscapeSqlText(fieldID)).Append("',");
                    sb.Append("'").Append(EscapeSqlText(msTempRelList[i].inputColmnName)).Append("',");
                    sb.Append("'").Append(EscapeSqlText(msTempRelList[i].inputColmnCustomName)).Append("')");
                    lsSql.Add(sb.ToString());
                    sb.Remove(0, sb.ToString().Length);
                }
            }
            else
            {
                sb.Append("INSERT INTO INP_R2(INP_R2_10,INP_R2_20,INP_R2_30,INP_R2_50) ");
                sb.Append(" VALUES (");
                sb.Append("'").Append(tempID).Append("',");
                sb.Append("'").Append("").Append("',");
                sb.Append("'").Append("").Append("',");
                sb.Append("'").Append("").Append("')");
                lsSql.Add(sb.ToString());
                sb.Remove(0, sb.ToString().Length);
            }
            try
            {
                int resultNum = DataAccessor.ExecuteNonQuery(lsSql);
                if (resultNum > 0)
                {
                    // Success is "1" here, not the template id.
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
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
                lsSql = null;
                sb = null;
            }
            finally
            {
            }
            lsSql = null;
            sb = null;
            return msResult;
        }
        
        #endregion

        #region 导入交易记录表

        /// <summary>
        /// 设置导入记录对象相关属性
        /// </summary>
        /// <param name="msTrans"></param>
        private void setTransObj(ref MsTrans msTrans)
        {
            // Fills the three display names of msTrans from its ids, one query each. An id without
            // a match leaves an empty string.
            string importUserId = msTrans.importUserId;
            string fileState = msTrans.fileState;
            string importWay = msTrans.importWay;

            msTrans.importUserName = getImportUserName(importUserId);
            msTrans.fileStateName = getFileStateName(fileState);
            msTrans.importWayName = getImportWayName(importWay);

        }

        /// <summary>
        /// 根据导入人获取导入人的名称
        /// </summary>
        /// <param name="importUserId"></param>
        /// <returns></returns>
        private string getImportUserName(string importUserId)
        {
            string userName = "";
            // Reads from the V_USER view. If several rows share the id, the last one read wins.
            string sql = "SELECT USERNAME FROM V_USER WHERE USERID='" + EscapeSqlText(importUserId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    userName = dr["USERNAME"].ToString();
                }
            }
            return userName;
        }

        /// <summary>
        /// 获取导入记录的文件状态名称
        /// </summary>
        /// <param name="fileStateId"></param>
        /// <returns></returns>
        private string getFileStateName(string fileStateId)
        {
            string fileStateName = "";
            // Restricting BAS_A1_20 to '012' matches the prefix of the state codes this class
            // writes, such as 012001 and 012003.
            string sql = "SELECT BAS_A1_40 FROM BAS_A1 WHERE BAS_A1_20='012'  AND BAS_A1_30='" + EscapeSqlText(fileStateId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    fileStateName = dr["BAS_A1_40"].ToString();
                }
            }
            return fileStateName;
        }

        /// <summary>
        /// 获取导入记录的导入方式名称
        /// </summary>
        /// <param name="importWayId"></param>
        /// <returns></returns>
        private string getImportWayName(string importWayId)
        {
            string fileStateName = "";
            // Runs the same lookup in group '026', the prefix of the import way codes 026001 and
            // 026002 written by SaveTransInfo.
            string sql = "SELECT BAS_A1_40 FROM BAS_A1 WHERE BAS_A1_20='026'  AND BAS_A1_30='" + EscapeSqlText(importWayId) + "'";
            using (IDataReader dr = DataAccessor.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    fileStateName = dr["BAS_A1_40"].ToString();
                }
            }
            return fileStateName;
        }

        /// <summary>
        /// 清除已经执行的导入
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult delTransInfo(MsTrans msTrans)
        {
            // Takes the same steps, with the same results, as the public DelTransInfo. It deletes
            // the assets linked with flag '0' one by one, removes those links and marks the record
            // with the cleared state.
            MsResult msResult = new MsResult();

            string delINP_R1SQL = string.Empty;//INP_R1表中传过来相关文件编号的语句
            string deleteSql = string.Empty;//删除ASM_A1表中数据的语句
            string updateState = string.Empty;//修改导入记录表中的状态的语句
            int resultNum = 0;//中间变量
            int updateTransState = 0;//修改导入记录表中状态的中间变量
            string importId = msTrans.importId;
            string assetId = string.Empty;
            try
            {
                importId = ToSqlId(importId);
                string sql = "SELECT INP_R1_20  FROM INP_R1 WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    assetId = ds.Tables[0].Rows[i][0].ToString();
                    deleteSql = "delete from ASM_A1 where ASM_A1_10=" + assetId;
                    DataAccessor.ExecuteNonQuery(deleteSql);
                }
                delINP_R1SQL = "delete from INP_R1  WHERE INP_R1_30='0' AND INP_R1_10=" + importId;
                DataAccessor.ExecuteNonQuery(delINP_R1SQL);
                updateState = "UPDATE INP_A1 SET INP_A1_50='012002' WHERE INP_A1_10=" + importId;
                updateTransState = DataAccessor.ExecuteNonQuery(updateState);
                if (updateTransState > 0)
                {
                    msResult.resultNum = resultNum.ToString();
                    msResult.resultMsg = "清除成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "清除失败！";
                }
                delINP_R1SQL = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 修改导入记录状态为：完成
        /// </summary>
        /// <param name="msTrans"></param>
        /// <returns></returns>
        private MsResult updateTransState(MsTrans msTrans)
        {
            // Behaves like the public UpdateTransState: it writes state 012003 and reports success
            // as "0".
            MsResult msResult = new MsResult();
            try
            {
                int iResult = 0;
                string importId = ToSqlId(msTrans.importId);
                string updateState = "UPDATE INP_A1 SET INP_A1_50='012003' WHERE INP_A1_10=" + importId;
                int resultNum = DataAccessor.ExecuteNonQuery(updateState);
                if (resultNum > 0)
                {
                    msResult.resultNum = iResult.ToString();
                    msResult.resultMsg = "操作成功！";
                }
                else
                {
                    msResult.resultNum = "-1";
                    msResult.resultMsg = "操作失败！";
                }
                updateState = null;
            }
            catch (Exception ex)
            {
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// 根据导入记录和数据类型查询（0--导入部分;1--修改部分）
        /// </summary>
        /// <param name="operType">导入记录编号</param>
        /// <param name="importType">增量(0);修改量(1)</param>
        /// <returns></returns>
        private DataSet getAssetsByFlag(string operType, string importType)
        {
            // Variant of GetAssetListByFlag that joins the V_USER and V_DEPT views instead of
            // SYS_A1 and SYS_A2. It quotes the import id as text instead of parsing it. operType
            // is the import id and importType the link flag, and the output table has the same
            // columns.
            DataSet dsResult = new DataSet();
            #region 创建DataTable
            DataTable dtTable = new DataTable();
            initAssetTableColumns(ref dtTable);
            #endregion

            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
            sb.Append(" ASM_A1.ASM_A1_50 AS ASSETNAME,ASM_A1.ASM_A1_60 AS assetType,ASM_A1.ASM_A1_90 AS ASTCOUNT,");
            sb.Append(" ASM_A1.ASM_A1_110 AS CHARATYPE,ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_170,ASM_A1.ASM_A1_180,ASM_A1.ASM_A1_190,");
            sb.Append(" ASM_A1.ASM_A1_210 AS MODELNO,ASM_A1.ASM_A1_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A1.ASM_A1_270 AS ORIWORTH,ASM_A1.ASM_A1_290 as INSDT,");
            sb.Append(" ASM_A1.ASM_A1_310 AS currWfmId,U.BAS_A1_40 as ASM_A1_320,V.BAS_A1_40 as ASM_A1_330,ASM_A1.ASM_A1_380 AS USEDEPTID,I.DEPTNAME,ASM_A1_390 AS USEUSERID, ");
            sb.Append(" ASM_A1.ASM_A1_420,ASM_A1.ASM_A1_430,S.DIC_A4_40 AS category,");
            sb.Append(" ASM_A1.ASM_A1_500 AS USEYEAR,ASM_A1_540,ASM_A1.ASM_A1_560 MEMO,ASM_A1.ASM_A1_580 AS pactNum,ASM_A1.ASM_A1_590 AS RUKU, ");
            sb.Append(" ASM_A1.ASM_A1_600,E.USERNAME AS ResponseName,ASM_A1.ASM_A1_640,ASM_A1.ASM_A1_650,ASM_A1.ASM_A1_660, ");
            sb.Append(" ASM_A1.ASM_A1_750,ASM_A1.ASM_A1_760,ASM_A1.ASM_A1_790,ASM_A1.ASM_A1_800 as pureWorth, ");
            sb.Append(" O.DEPTNAME AS MANAGEDEPT,P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE,R.BAS_A1_40 AS DANWEI,");
            sb.Append(" F.BAS_A1_40 AS CHARATYPENAME,G.BAS_A1_40 AS STATUSDESC,H.USERNAME ");
            sb.Append("FROM ASM_A1 ");
            sb.Append(" LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
            sb.Append(" LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
            sb.Append(" LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
            sb.Append(" LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
            sb.Append(" LEFT JOIN V_DEPT O ON ASM_A1_160=O.DEPTID ");
            sb.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_170=P.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180=Q.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 R ON ASM_A1_250=R.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 U ON ASM_A1_320=U.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 V ON ASM_A1_330=V.BAS_A1_30 ");
            sb.Append(" LEFT JOIN PVD_A1 D ON ASM_A1_540=D.PVD_A1_10 ");
            sb.Append(" LEFT JOIN V_USER E ON ASM_A1_110=E.USERID ");

            // These are plain LEFT JOINs, without the nested parentheses that GetAssetListByFlag
            // uses.
            sb.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20 ");
            sb.Append("WHERE ");
            sb.Append(" W.INP_R1_10=");
            // The import id is compared as a quoted literal, so no number parsing happens here.
            sb.Append("'").Append(EscapeSqlText(operType)).Append("'");
            sb.Append(" AND W.INP_R1_30=");
            sb.Append("'").Append(EscapeSqlText(importType)).Append("'");
            sb.Append(" ORDER BY ASM_A1_10 DESC");


            DataSet rawDataSet = DataAccessor.ExecuteDataSet(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            #region 取出各项结果
            DataTable rawDataTable = rawDataSet.Tables[0];

            DataRow rawRow, nRow;
            int rawRowCount = rawDataTable.Rows.Count;
            string sTypeDesc = "";
            for (int i = 0; i < rawRowCount; i++)
            {
                rawRow = rawDataTable.Rows[i];

                nRow = dtTable.NewRow();
                nRow["assetId"] = rawRow["ASSETID"].ToString();
                nRow["assetCode"] = rawRow["ASSETCODE"].ToString();
                nRow["assetStatus"] = rawRow["STATUS"].ToString();
                nRow["assetName"] = rawRow["ASSETNAME"].ToString();
                nRow["charaTypeName"] = rawRow["CHARATYPENAME"].ToString();
                nRow["statusDesc"] = rawRow["STATUSDESC"].ToString();
                nRow["oriWorth"] = rawRow["ORIWORTH"].ToString();
                sTypeDesc = rawRow["USEUSERID"].ToString();
                // userName comes from H.USERNAME, the user joined on ASM_A1_110.
                nRow["userName"] = rawRow["USERNAME"].ToString();
                nRow["deptName"] = rawRow["DEPTNAME"].ToString();

                nRow["insDt"] = rawRow["INSDT"].ToString();
                nRow["modelNo"] = rawRow["MODELNO"].ToString();
                nRow["serialNo"] = rawRow["SERIALNO"].ToString();
                nRow["category"] = rawRow["category"].ToString();
                nRow["pactNum"] = rawRow["pactNum"].ToString();
                // DataRow lookup falls back to a case-insensitive match, so "AssetType" finds the
                // column aliased assetType.
                nRow["assetType"] = rawRow["AssetType"].ToString();
                nRow["currWfmId"] = rawRow["currWfmId"].ToString();
                nRow["pureWorth"] = rawRow["pureWorth"].ToString();
                nRow["ASM_A1_90"] = rawRow["ASTCOUNT"].ToString();
                nRow["ASM_A1_160"] = rawRow["MANAGEDEPT"].ToString();
                
                nRow["ASM_A1_170"] = rawRow["ADDSTYLE"].ToString();
                nRow["ASM_A1_180"] = rawRow["EXSTSTYLE"].ToString();
                nRow["ASM_A1_190"] = rawRow["ASM_A1_190"].ToString();
                nRow["DANWEI"] = rawRow["DANWEI"].ToString();
                 
                
                nRow["ASM_A1_320"] = rawRow["ASM_A1_320"].ToString();
                nRow["ASM_A1_330"] = rawRow["ASM_A1_330"].ToString();
                nRow["ASM_A1_420"] = rawRow["ASM_A1_420"].ToString();
                nRow["ASM_A1_430"] = rawRow["ASM_A1_430"].ToString();


                nRow["ASM_A1_500"] = rawRow["USEYEAR"].ToString();
                nRow["ASM_A1_540"] = rawRow["ASM_A1_540"].ToString();
                nRow["ASM_A1_560"] = rawRow["MEMO"].ToString();
                nRow["ASM_A1_590"] = rawRow["RUKU"].ToString();
                nRow["ASM_A1_600"] = rawRow["ASM_A1_600"].ToString();
                nRow["ResponseName"] = rawRow["ResponseName"].ToString();
                nRow["ASM_A1_640"] = rawRow["ASM_A1_640"].ToString();


                nRow["ASM_A1_650"] = rawRow["ASM_A1_650"].ToString();
                nRow["ASM_A1_660"] = rawRow["ASM_A1_660"].ToString();


                nRow["ASM_A1_750"] = rawRow["ASM_A1_750"].ToString();
                nRow["ASM_A1_760"] = rawRow["ASM_A1_760"].ToString();
                nRow["ASM_A1_790"] = rawRow["ASM_A1_790"].ToString();
                  
                dtTable.Rows.Add(nRow);
            }
            #endregion

            rawDataSet = null;
            sb = null;
            dsResult.Tables.Add(dtTable);

            return dsResult;
        }

        /// <summary>
        /// 创建DataTable
        /// </summary>
        /// <param name="dTable"></param>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Defines 42 string columns shared by GetAssetListByFlag and getAssetsByFlag. The
            // table must start without these columns, since adding an existing column name throws
            // DuplicateNameException. A new output field needs a column here and an assignment in
            // both of those methods.
            dTable.Columns.Add("assetId", typeof(string));            //    资产id
            dTable.Columns.Add("assetCode", typeof(string));          //    资产编码
            dTable.Columns.Add("purId", typeof(string));              //    政府采购id
            dTable.Columns.Add("purCode", typeof(string));            //    政府采购编码
            dTable.Columns.Add("assetStatus", typeof(string));        //    资产状态
            dTable.Columns.Add("assetName", typeof(string));          //    资产名称
            dTable.Columns.Add("charaTypeName", typeof(string));      //    特征分类
            dTable.Columns.Add("statusDesc", typeof(string));         //    资产状态
            dTable.Columns.Add("oriWorth", typeof(string));           //    资产原值
            dTable.Columns.Add("deptName", typeof(string));           //    部门名称
            dTable.Columns.Add("userName", typeof(string));           //    责任人
            dTable.Columns.Add("insDt", typeof(string));              //    购建日期
            dTable.Columns.Add("modelNo", typeof(string));            //    型号
            dTable.Columns.Add("serialNo", typeof(string));           //    序列号
            dTable.Columns.Add("category", typeof(string));           //    资产种类
            dTable.Columns.Add("pactNum", typeof(string));            //    合同号
            dTable.Columns.Add("assetType", typeof(string));          //    资产分类
            dTable.Columns.Add("currWfmId", typeof(string));          //    审批流实例id
            dTable.Columns.Add("pureWorth", typeof(string));          //    资产净值
            dTable.Columns.Add("ASM_A1_90", typeof(string));          //    资产数量
            dTable.Columns.Add("ASM_A1_160", typeof(string));         //    管理部门
            dTable.Columns.Add("ASM_A1_170", typeof(string));         //    增加方式
            dTable.Columns.Add("ASM_A1_180", typeof(string));         //    存在方式
            dTable.Columns.Add("ASM_A1_190", typeof(string));         //    规格型号
            dTable.Columns.Add("DANWEI", typeof(string));             //    单位
            dTable.Columns.Add("ASM_A1_290", typeof(string));         //    购建净额
            dTable.Columns.Add("ASM_A1_320", typeof(string));         //    打印标签
            dTable.Columns.Add("ASM_A1_330", typeof(string));         //    固定资产类型
            dTable.Columns.Add("ASM_A1_420", typeof(string));         //    维护登记
            dTable.Columns.Add("ASM_A1_430", typeof(string));         //    预警值

            dTable.Columns.Add("ASM_A1_500", typeof(string));         //    使用年限
            dTable.Columns.Add("ASM_A1_540", typeof(string));         //    供应商地址
            dTable.Columns.Add("ASM_A1_560", typeof(string));         //    备注
            dTable.Columns.Add("ASM_A1_590", typeof(string));         //    入库编号
            dTable.Columns.Add("ASM_A1_600", typeof(string));         //    固定资产题目ID
            dTable.Columns.Add("ResponseName", typeof(string));          //    责任人
            dTable.Columns.Add("ASM_A1_640", typeof(string));         //    合同原值
            dTable.Columns.Add("ASM_A1_650", typeof(string));         //    固定资产清理数

            dTable.Columns.Add("ASM_A1_660", typeof(string));         //    资产合计数
            dTable.Columns.Add("ASM_A1_750", typeof(string));         //    父资产UUID
            dTable.Columns.Add("ASM_A1_760", typeof(string));         //    父资产id
            dTable.Columns.Add("ASM_A1_790", typeof(string));         //    父资产编码
        }
        #endregion

        /// <summary>
        /// 获取编码数
        /// </summary>
        /// <param name="typeID">编码ID</param>
        /// <returns></returns>
        private int GetAssetTypeValue(string typeID)
        {
            // isnull turns an empty sum into 0, so a type with no assets gives 0 rather than
            // DBNull.
            string sql = " SELECT isnull(sum(asm_a1_90),0) AS typecount  FROM asm_a1 WHERE asm_a1_80='" + EscapeSqlText(typeID) + "'";
            object result = DataAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 获取编码前缀下的资产数
        /// </summary>
        /// <param name="typeCode">编码前缀</param>
        /// <returns></returns>
        private int GetAssetTypeValueByCode(string typeCode)
        {
            // LIKE with the code followed by % matches the code itself and every longer code that
            // starts with it.
            string sql = " SELECT isnull(sum(asm_a1_90),0) AS typecount  FROM asm_a1 WHERE asm_a1_80 in (select DIC_A4_10 from DIC_A4 where DIC_A4_30 like '" + EscapeSqlText(typeCode) + "%')";
            object result = DataAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 获取编码数
        /// </summary>
        /// <param name="typeID">编码ID</param>
        /// <returns></returns>
        private int GetStockCodeValue(string typeID)
        {
            // Sums ASM_A1_90 over the assets whose ASM_A1_900 equals the given project id; isnull
            // turns no match into 0.
            string sql = " SELECT isnull(sum(asm_a1_90),0) AS stockcount  FROM asm_a1 WHERE asm_a1_900='" + EscapeSqlText(typeID) + "'";
            object result = DataAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }

        #endregion


        public string GetDeptCodeByDeptName(string deptName)
        {
            // Convert.ToString turns a null scalar into an empty string, so an unknown department
            // name gives "" rather than an exception.
            Object o =  DataAccessor.ExecuteScalar("select sys_a2_80 from SYS_A2 where SYS_A2_20='" + EscapeSqlText(deptName) + "'");
            return Convert.ToString(o).Trim();
        }

        public string GetAssetTypeCodeByAssetTypeName(string assetTypeName)
        {
            string result = string.Empty;
            string preTypeCodeStr = string.Empty;
            string deficiency = string.Empty;
            try
            {
                // Looks up the code DIC_A4_30 by exact type name and pads it on the right with
                // zeros to six characters. A code of exactly six characters is returned as is, and
                // a longer one gives the empty string. An unknown name (null scalar), a null
                // argument and a database error all give "-999".
                Object o = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + EscapeSqlText(assetTypeName.Trim()) + "'");
                preTypeCodeStr = o.ToString().Trim();
                if (preTypeCodeStr.Length == 6)
                {
                    result = preTypeCodeStr;
                }
                else if (preTypeCodeStr.Length < 6)
                {
                    // Appends 6 minus the length zeros: "0103" becomes "010300" and "01" becomes
                    // "010000".
                    for (int i = 0; i < (6 - preTypeCodeStr.Length); i++)
                    {
                        deficiency += "0";
                    }
                    result = preTypeCodeStr + deficiency;
                }
            }
            catch
            {
                result = "-999";
            }
            return result;
        }

        public string GetAssetTypeCodeByLangZi(string assetTypeName)
        {
            string result = string.Empty;
            string preTypeCodeStr = string.Empty;
            try
            {
                Object o = DataAccessor.ExecuteScalar("select DIC_A4_30 from DIC_A4 where DIC_A4_40='" + EscapeSqlText(assetTypeName.Trim()) + "'");
                preTypeCodeStr = o.ToString().Trim();
                // Returns the code only when it is exactly six characters. Shorter or longer codes
                // give "", and failures give "-999".
                if (preTypeCodeStr.Length == 6)
                {
                    result = preTypeCodeStr;
                }
            }
            catch
            {
                result = "-999";
            }
            return result;
        }

        public int GetAssetTypeCount(string tmpType)
        {
            string result = "0";
            try
            {
                // Finds the asset with the highest ASM_A1_10 whose code contains tmpType anywhere,
                // and returns the number in the code's last five characters: "AB01200017" gives
                // 17. No match returns 0.
                string sql = " select asm_a1_20 from asm_a1 where asm_a1_10=(select max(asm_a1_10) from asm_a1 WHERE asm_a1_20 like '%" + EscapeSqlText(tmpType) + "%')";
                Object o = DataAccessor.ExecuteScalar(sql);
                if (o != null)
                {
                    result = o.ToString();
                    // A code shorter than five characters makes Substring throw after result
                    // already holds the whole code, and the empty catch keeps that value.
                    // Convert.ToInt32 below then parses the full code: "12" gives 12, while a
                    // non-numeric code throws FormatException to the caller.
                    result = result.Substring(result.Length - 5, 5);
                }
            }
            catch
            {
            }
            return Convert.ToInt32(result);
        }

        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix)
        {
            // Takes characters 6 to 10 of each code with the given prefix (SQL SUBSTRING counts
            // from 1), converts them to int and returns the largest as text: "AB01200017" gives
            // "17", without leading zeros. No match makes MAX null, and the method returns null. A
            // non-numeric slice makes the query fail, and the exception reaches the caller.
            Object o = DataAccessor.ExecuteScalar("select max(Convert(int,substring(ASM_A1_20,6,5))) from ASM_A1 where ASM_A1_20 like '" + EscapeSqlText(beforePrefix) + "%'");
            if (o == null || o == DBNull.Value)
            {
                return null;
            }
            else
            {
                return o.ToString().Trim();
            }
        }

        public string GetMaxAssetCodeByBeforePrefix(string beforePrefix, int beginIndex, int subLength)
        {
            // Does the same with a slice chosen by the caller: beginIndex 6 with subLength 5
            // reproduces the overload above. Both numbers are ints and are appended as they stand.
            Object o = DataAccessor.ExecuteScalar("select max(Convert(int,substring(ASM_A1_20," + beginIndex + "," + subLength + "))) from ASM_A1 where ASM_A1_20 like '" + EscapeSqlText(beforePrefix) + "%'");
            if (o == null || o == DBNull.Value)
            {
                return null;
            }
            else
            {
                return o.ToString().Trim();
            }
        }

        public Callemex.Message.MsResult QueryOrderState(string orderIds)
        {
            StringBuilder sbNew = new StringBuilder();
            StringBuilder sbOld = new StringBuilder();
            MsResult msResult = new MsResult();
            try
            {
                // Builds a message that names the selected import records still in state 012001 or
                // 012003, for example "a.xls、b.xls是新增的导入记录，". Records in other states are skipped.
                // The ids go through ToSqlIdList, so any non-numeric item throws into the catch
                // and returns inum -990.
                string sql = "SELECT INP_A1_10, INP_A1_20, INP_A1_30, INP_A1_40, INP_A1_50, INP_A1_60, INP_A1_70, INP_A1_80  FROM INP_A1 where INP_A1_10 IN (" + ToSqlIdList(orderIds) + ") ORDER BY INP_A1_10 DESC";
                DataTable dt = (DataAccessor.ExecuteDataSet(sql)).Tables[0];
                // With no matching rows, neither inum nor resultMsg is set, so the caller gets
                // MsResult's defaults.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["INP_A1_50"].ToString().Equals("012002"))
                        { }
                        else
                        {
                            //012001是新增的记录;012003是完成导入的记录，不允许删除
                            if (dt.Rows[i]["INP_A1_50"].ToString().Equals("012001"))
                            {
                                // File names from INP_A1_20 are joined with the ideographic comma
                                // 、, and TrimEnd below removes the last one.
                                sbNew.Append(dt.Rows[i]["INP_A1_20"]).Append("、");
                            }
                            else if (dt.Rows[i]["INP_A1_50"].ToString().Equals("012003"))
                            {
                                sbOld.Append(dt.Rows[i]["INP_A1_20"]).Append("、");
                            }
                        }
                    }
                    string result = string.Empty;
                    if (!string.IsNullOrEmpty(sbNew.ToString()))
                    {
                        result = sbNew.ToString().TrimEnd('、') + "是新增的导入记录，";
                    }
                    if (!string.IsNullOrEmpty(sbOld.ToString()))
                    {
                        result += sbOld.ToString().TrimEnd('、') + "是完成的导入记录，";
                    }
                    
                    // inum is 1 whenever rows were found, even when none was new or finished and
                    // the message is empty.
                    msResult.inum = 1;
                    msResult.resultMsg = result;
                    sbNew = null;
                    sbOld = null;
                }
            }
            catch(Exception ex)
            {
                msResult.inum = -990;
                msResult.resultMsg = ex.Message;
            }
            return msResult;
        }

        /// <summary>
        /// Deletes the INP_A1 records for a comma-separated id list; their INP_R1 links and assets
        /// are not touched. An empty or null list does nothing and returns MsResult's defaults. A
        /// non-numeric item throws inside ToSqlIdList and gives -990.
        /// </summary>
        public Callemex.Message.MsResult DeleteTransOrder(string transIds)
        {
            MsResult result = new MsResult();
            try
            {
                if (!string.IsNullOrEmpty(transIds))
                {
                    string sql = "delete from INP_A1 where INP_A1_10 in (" + ToSqlIdList(transIds) + ")";
                    int iResult = DataAccessor.ExecuteNonQuery(sql);
                    if (iResult > 0)
                    {
                        result.resultNum = "1";
                        result.resultMsg = "删除成功！";
                    }
                    else
                    {
                        result.resultNum = "-1";
                        result.resultMsg = "删除失败！";
                    }
                }
            }
            catch(Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }

        public DataTable GetCheckTempNameDataTable()
        {
            DataTable dt = new DataTable();
            // Returns the field relations of every template joined to the dictionary, one row per
            // INP_R2 row whose field still exists in DIC_B1.
            string sql = "SELECT INP_R2_10,INP_R2_20,INP_R2_30,DIC_B1_10 FROM DIC_B1,INP_R2 WHERE INP_R2_20=DIC_B1_10 ";
            dt = DataAccessor.ExecuteDataSet(sql).Tables[0];
            return dt;
        }


        public string GetAssetListByFlagSQL(string dataType, string importId)
        {
            // Returns the text of the GetAssetListByFlag query in parentheses, without running it.
            // Its astcount and oriworth aliases are the columns GetGirdSumAndCount sums. A
            // non-numeric importId throws from ToSqlId and is rethrown.
            string result = string.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();

                #region 获取资产信息表

                sb.Append(" (SELECT ASM_A1_10 AS assetId,ASM_A1_20 AS assetCode,");
                sb.Append(" ASM_A1_50 AS assetName,ASM_A1_60 AS assetTypeCode,ASM_A1_90 AS astcount,");
                sb.Append(" ASM_A1_110 AS userId,ASM_A1_120 AS status,ASM_A1_170,ASM_A1_180,");
                sb.Append(" ASM_A1_190,ASM_A1_210 AS gugexinghao,ASM_A1_220 AS shebieNo,");
                sb.Append(" R.BAS_A1_40 as danwei,ASM_A1_270 AS oriworth,ASM_A1_290 as insdt,");
                sb.Append(" ASM_A1_310 AS currWfmId,U.BAS_A1_40 as isPrint,V.BAS_A1_40 as isFixAsset, ");
                sb.Append(" ASM_A1_380,I.SYS_A2_20 as useDept,ASM_A1_390,ASM_A1_540,");
                sb.Append(" ASM_A1_420,ASM_A1_430,S.DIC_A4_40 AS category,");
                sb.Append(" ASM_A1_500 AS useyear,ASM_A1_560 AS pmemo,");
                sb.Append(" ASM_A1_580 AS pactNumber,ASM_A1_590, ASM_A1_600,");
                sb.Append(" E.SYS_A1_40 AS ResponseName,ASM_A1_640,ASM_A1_650,ASM_A1_660, ");
                sb.Append(" ASM_A1_750,ASM_A1_760,ASM_A1_790,ASM_A1_800 as pureWorth, ");
                sb.Append(" O.SYS_A2_20 AS manageDept,P.BAS_A1_40 AS addtype,Q.BAS_A1_40 AS exststype,");
                sb.Append(" F.BAS_A1_40 AS assetTypeName,G.BAS_A1_40 AS statusName ");
                sb.Append(" FROM ((((((((((((ASM_A1 ");
                sb.Append(" LEFT JOIN BAS_A1 F ON ASM_A1.ASM_A1_60=F.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 G ON ASM_A1.ASM_A1_120=G.BAS_A1_30) ");
                sb.Append(" LEFT JOIN DIC_A4 S ON ASM_A1.ASM_A1_80=S.DIC_A4_10) ");
                sb.Append(" LEFT JOIN SYS_A2 I ON ASM_A1.ASM_A1_100=I.SYS_A2_10) ");
                sb.Append(" LEFT JOIN SYS_A2 O ON ASM_A1.ASM_A1_160=O.SYS_A2_10) ");
                sb.Append(" LEFT JOIN BAS_A1 P ON ASM_A1.ASM_A1_170=P.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1.ASM_A1_180=Q.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 R ON ASM_A1.ASM_A1_250=R.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 U ON ASM_A1.ASM_A1_320=U.BAS_A1_30) ");
                sb.Append(" LEFT JOIN BAS_A1 V ON ASM_A1.ASM_A1_330=V.BAS_A1_30) ");
                sb.Append(" LEFT JOIN SYS_A1 E ON ASM_A1.ASM_A1_110=E.SYS_A1_10) ");
                sb.Append(" LEFT JOIN INP_R1 W ON ASM_A1.ASM_A1_10=W.INP_R1_20) ");
                sb.Append(" WHERE ");
                sb.Append(" W.INP_R1_10=").Append(ToSqlId(importId));
                sb.Append(" AND W.INP_R1_30=");
                sb.Append("'").Append(EscapeSqlText(dataType)).Append("'");
                sb.Append(" ORDER BY ASM_A1_10 DESC) ");

                result = sb.ToString();
                sb = null;

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 删除系统模板
        /// </summary>
        /// <param name="templateId">模板ID</param>
        /// <returns>操作结果</returns>
        public MsResult DeleteTemplateById(string templateId)
        {
            // Deletes a template's relations before the template itself, both in one list. An
            // empty id gives -999, and a non-numeric one gives -990 with the exception text. In
            // every branch, inum and resultNum carry the same code.
            MsResult result = new MsResult();
            if (!string.IsNullOrEmpty(templateId))
            {
                try
                {
                    List<string> sqlList = new List<string>();
                    string idValue = ToSqlId(templateId);
                    string itemSql = " DELETE FROM  INP_R2 WHERE INP_R2_10=" + idValue;
                    sqlList.Add(itemSql);
                    string masSql = " DELETE FROM INP_A2 WHERE INP_A2_10=" + idValue;
                    sqlList.Add(masSql);
                    int rNum = DataAccessor.ExecuteNonQuery(sqlList);
                    if (rNum > 0)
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
                catch(Exception ex)
                {
                    result.inum = -990;
                    result.resultNum = "-990";
                    result.resultMsg = ex.Message;
                }
            }
            else
            {
                result.inum = -999;
                result.resultNum = "-999";
                result.resultMsg = "操作失败，缺少必要参数！";
            }
            return result;
        }

        /// <summary>
        /// 获取GirdView的资产数量，资产原值
        /// </summary>
        /// <param name="baseSql"></param>
        public DataSet GetGirdSumAndCount(string baseSql)
        {
            // Wraps baseSql as a derived table and returns one row holding the asset count and the
            // total original value. Rows (2, 100) and (3, 50) give 5 and 2*100 + 3*50 = 350.
            // baseSql must expose columns named astcount and oriworth.
            string sql = string.Format("select sum(astcount),sum(astcount*oriworth) from ({0})", baseSql);
            return DataAccessor.ExecuteDataSet(sql);
        }

        #endregion
    }
}
