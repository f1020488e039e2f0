/*
 * Builds the SQL used to read asset rows from ASM_A1 and runs it through DataAccessor.
 * GetColumnsByWhereStr loads DIC_B1 dictionary rows into MsAssetDict objects in sequence order.
 * BuilderSqlString and BuilderStatSqlString turn such a list into a SELECT over ASM_A1 with one
 * LEFT JOIN per related lookup, and the caller supplies the WHERE. dealQueryClause and
 * dealOrderClause take filter and order text from an MsQuery and replace $$name$$ placeholders
 * with column names, using the map from getFieldsDict. getAssets runs a fixed joined listing query
 * and copies each row as strings into a table whose columns come from initAssetTableColumns.
 */
using System;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Asm.Message;
using Callemex.Message;
using System.Collections.Generic;


namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset 
    {
        

        #region Common
        /// <summary>
        /// Runs the fixed listing query with whereClause appended verbatim after WHERE, so the
        /// caller must pass a complete, non-empty condition. Returns a new DataSet holding one
        /// table with one row per asset, newest ASM_A1_10 first, and every value stored as a
        /// string.
        /// </summary>
        private DataSet getAssets(string whereClause) {
            #region 构造结果集
            DataSet dsResult = new DataSet();
            DataTable dtResult = new DataTable();
            // initAssetTableColumns adds the columns to dtResult by ref. Every name the copy loop
            // writes, such as assetId or ASM_A1_540, must exist there, or the assignment throws.
            this.initAssetTableColumns(ref dtResult);
            #endregion

            StringBuilder sb = new StringBuilder();

            // Most columns get an alias that the copy loop reads back. Unaliased ones, such as
            // ASM_A1_190 or ASM_A1_420, are read under their own names.
            sb.Append(" SELECT ASM_A1.ASM_A1_10 AS ASSETID,ASM_A1.ASM_A1_20 AS ASSETCODE,");
            sb.Append(" ASM_A1.ASM_A1_50 AS ASSETNAME,ASM_A1.ASM_A1_60 AS assetType,ASM_A1.ASM_A1_90 AS quantity,");
            sb.Append(" ASM_A1.ASM_A1_110 AS CHARATYPE,ASM_A1.ASM_A1_120 AS STATUS,ASM_A1.ASM_A1_170,ASM_A1.ASM_A1_180,ASM_A1.ASM_A1_190,");
            sb.Append(" ASM_A1.ASM_A1_210 AS MODELNO,ASM_A1.ASM_A1_220 AS SERIALNO,R.BAS_A1_40 as DANWEI,ASM_A1.ASM_A1_270 AS ORIWORTH,ASM_A1.ASM_A1_290 as INSDT,");
            sb.Append(" ASM_A1.ASM_A1_310 AS currWfmId,U.BAS_A1_40 as dic2,V.BAS_A1_40 as dic3,ASM_A1.ASM_A1_380 AS USEDEPTID,I.DEPTNAME,ASM_A1_390 AS USEUSERID, ");
            sb.Append(" ASM_A1.ASM_A1_420,ASM_A1.ASM_A1_430,ASM_A1_440 as date4,S.DIC_A4_40 AS category,");
            sb.Append(" ASM_A1.ASM_A1_500 AS USEYEAR,ASM_A1_540,ASM_A1.ASM_A1_560 MEMO,ASM_A1.ASM_A1_580 AS pactNum,ASM_A1.ASM_A1_590 AS RUKU, ");
            sb.Append(" ASM_A1.ASM_A1_600,ASM_A1.ASM_A1_630,ASM_A1.ASM_A1_640,ASM_A1.ASM_A1_650,ASM_A1.ASM_A1_660, ");
            sb.Append(" ASM_A1.ASM_A1_750,ASM_A1.ASM_A1_760,ASM_A1.ASM_A1_780,ASM_A1.ASM_A1_790,ASM_A1.ASM_A1_800 as pureWorth,ASM_A1_830 as num3, ");
            sb.Append(" O.DEPTNAME AS MANAGEDEPT,P.BAS_A1_40 AS ADDSTYLE,Q.BAS_A1_40 AS EXSTSTYLE,R.BAS_A1_40 AS DANWEI,");
            sb.Append(" F.BAS_A1_40 AS CHARATYPENAME,G.BAS_A1_40 AS STATUSDESC,H.USERNAME,C.DIC_A5_40 as address,B.PVD_A1_20 as providerName,E.USERNAME as str11_Name ");
            
            // Every lookup is a LEFT JOIN, so an asset with no match still appears and that
            // lookup's columns are null; DBNull.ToString() then gives an empty string in the copy
            // loop. BAS_A1 is joined seven times under aliases F, G, P, Q, R, U and V, each on
            // BAS_A1_30 against a different ASM_A1 column, so each alias yields its own BAS_A1_40
            // text.
            sb.Append("FROM ASM_A1 ");
            sb.Append("LEFT JOIN BAS_A1 F ON ASM_A1_60=F.BAS_A1_30 ");
            sb.Append("LEFT JOIN BAS_A1 G ON ASM_A1_120=G.BAS_A1_30 ");
            sb.Append("LEFT JOIN DIC_A4 S ON ASM_A1_80=S.DIC_A4_10 ");
            sb.Append("LEFT JOIN V_USER H ON ASM_A1_110=H.USERID ");
            sb.Append("LEFT JOIN V_DEPT I ON ASM_A1_100=I.DEPTID ");
            sb.Append(" LEFT JOIN V_DEPT O ON  ASM_A1_160=O.DEPTID ");
            sb.Append(" LEFT JOIN BAS_A1 P ON ASM_A1_170=P.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 Q ON ASM_A1_180=Q.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 R ON ASM_A1_250=R.BAS_A1_30 ");
            sb.Append(" LEFT JOIN DIC_A5 C ON ASM_A1_260=C.DIC_A5_10 ");
            sb.Append(" LEFT JOIN PVD_A1 B ON ASM_A1_300=B.PVD_A1_10 ");
            sb.Append(" LEFT JOIN BAS_A1 U ON ASM_A1_320=U.BAS_A1_30 ");
            sb.Append(" LEFT JOIN BAS_A1 V ON ASM_A1_330=V.BAS_A1_30 ");
            sb.Append(" LEFT JOIN PVD_A1 D ON ASM_A1_540=D.PVD_A1_10 ");
            sb.Append(" LEFT JOIN V_USER E ON ASM_A1_610=E.USERID ");
            sb.Append("WHERE ");
            sb.Append(whereClause);
            sb.Append(" ORDER BY ASM_A1_10 DESC");
            DataSet ds = DataAccessor.ExecuteDataSet(sb.ToString());
            sb.Remove(0, sb.ToString().Length);

            #region 构造返回数据表并信值
            DataTable dt = ds.Tables[0];
            
            DataRow dr;
            DataRow drTemp;
            int rowCount = dt.Rows.Count;
            string userid = "";
            // Copies each fetched row into dtResult under new names. Several target columns named
            // after raw ASM_A1 fields receive joined display text instead of the stored code.
            for (int i = 0; i < rowCount; i++)
            {
                drTemp = dt.Rows[i];
                dr = dtResult.NewRow();
                dr["assetId"] = drTemp["ASSETID"].ToString();
                dr["assetCode"] = drTemp["ASSETCODE"].ToString();
                dr["assetStatus"] = drTemp["STATUS"].ToString();
                dr["assetName"] = drTemp["ASSETNAME"].ToString();
                dr["charaTypeName"] = drTemp["CHARATYPENAME"].ToString();
                dr["statusDesc"] = drTemp["STATUSDESC"].ToString();
                dr["oriWorth"] = drTemp["ORIWORTH"].ToString();
                userid = drTemp["USEUSERID"].ToString();
                dr["userName"] = drTemp["USERNAME"].ToString();
                dr["deptName"] = drTemp["DEPTNAME"].ToString();
                dr["insDt"] = drTemp["INSDT"].ToString();

                dr["modelNo"] = drTemp["MODELNO"].ToString();
                dr["serialNo"] = drTemp["SERIALNO"].ToString();
                dr["category"] = drTemp["category"].ToString();
                dr["pactNum"] = drTemp["pactNum"].ToString();
                // The source alias is assetType. Reading it as AssetType still works because
                // DataRow column lookup falls back to a case-insensitive match.
                dr["assetType"] = drTemp["AssetType"].ToString();

                dr["currWfmId"] = drTemp["currWfmId"].ToString();
                dr["pureWorth"] = drTemp["pureWorth"].ToString();
                dr["quantity"] = drTemp["quantity"].ToString();

                // MANAGEDEPT is O.DEPTNAME joined on ASM_A1_160, and ADDSTYLE and EXSTSTYLE are
                // BAS_A1_40 texts joined on ASM_A1_170 and ASM_A1_180. These output columns
                // therefore hold names, not codes.
                dr["ASM_A1_160"] = drTemp["MANAGEDEPT"].ToString();
                dr["ASM_A1_170"] = drTemp["ADDSTYLE"].ToString();
                dr["ASM_A1_180"] = drTemp["EXSTSTYLE"].ToString();
                dr["ASM_A1_190"] = drTemp["ASM_A1_190"].ToString();
                dr["DANWEI"] = drTemp["DANWEI"].ToString();
                dr["dic2"] = drTemp["dic2"].ToString();
                dr["dic3"] = drTemp["dic3"].ToString();
                dr["ASM_A1_420"] = drTemp["ASM_A1_420"].ToString();
                dr["ASM_A1_430"] = drTemp["ASM_A1_430"].ToString();
                dr["date4"] = drTemp["date4"].ToString();
                dr["ASM_A1_500"] =drTemp["USEYEAR"].ToString();
                // providerName is B.PVD_A1_20, matched on ASM_A1_300, and that name is what goes
                // into the ASM_A1_540 output column.
                dr["ASM_A1_540"] = drTemp["providerName"].ToString();
                dr["ASM_A1_560"] = drTemp["MEMO"].ToString();
                dr["ASM_A1_590"] = drTemp["RUKU"].ToString();
                dr["ASM_A1_600"] = drTemp["ASM_A1_600"].ToString();
                dr["str11_Name"] = drTemp["str11_Name"].ToString();
                dr["ASM_A1_630"] = drTemp["ASM_A1_630"].ToString();
                dr["ASM_A1_640"] = drTemp["ASM_A1_640"].ToString();
                dr["ASM_A1_650"] = drTemp["ASM_A1_650"].ToString();
                dr["ASM_A1_660"] = drTemp["ASM_A1_660"].ToString();
                dr["addressName"] = drTemp["address"].ToString();
                dr["ASM_A1_780"] = drTemp["ASM_A1_780"].ToString();
                dr["num3"] = drTemp["num3"].ToString();

                dtResult.Rows.Add(dr);
            }
            ds = null;
            #endregion

            
            sb = null;
            
            dsResult.Tables.Add(dtResult);
            return dsResult;
        }

        /// <summary>
        /// Turns dictionary entries into " SELECT &lt;columns&gt; FROM ASM_A1 &lt;joins&gt; "
        /// without a WHERE. Each entry adds "columnName AS engName". An entry whose isRelationTable
        /// is exactly "1" also adds "alias.relationFieldName AS columnDisplayName" and a LEFT JOIN
        /// of relationTableName under alias relationTableByname on columnName =
        /// alias.relationFieldId. Example: ASM_A1_80 as category, alias S on DIC_A4 by DIC_A4_10
        /// showing DIC_A4_40 as categoryName, yields "ASM_A1_80 AS category,S.DIC_A4_40 AS
        /// categoryName" and " LEFT JOIN DIC_A4 S ON ASM_A1_80 = S.DIC_A4_10". Each related entry
        /// needs a distinct alias.
        /// </summary>
        private string BuilderSqlString(List<MsAssetDict> msAssetDictList) {
            StringBuilder sbJoin = new StringBuilder();
            StringBuilder sbResult = new StringBuilder();

            string columnList = string.Empty;
            string joinClause = string.Empty;

            for (int i = 0; i < msAssetDictList.Count; i++) {
                columnList = columnList + msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";

                if (msAssetDictList[i].isRelationTable == "1") {
                    columnList = columnList + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";

                    joinClause = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname
                        + " ON " + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId;
                    sbJoin.Append(joinClause).Append(" ");
                }
            }

            // Every item was appended with a trailing comma, and this removes the last one. The
            // list must not be empty, or nothing stands between SELECT and FROM.
            columnList = columnList.TrimEnd(',');

            sbResult.Append(" SELECT ").Append(columnList).Append(" FROM ASM_A1 ");
            sbResult.Append(sbJoin.ToString()).Append(" ");

            return sbResult.ToString();
        }

        //对统计信息专用的生成的语句
        private string BuilderStatSqlString(List<MsAssetDict> msAssetDictList, List<string> lstResultField, ref string relationField)
        {
            // Builds the same SELECT as BuilderSqlString, with two additions. Each joined display
            // field is also appended as "alias.field," to the caller's relationField. Four columns
            // are added when the dictionary lacks them. lstResultField must hold at least four
            // select items, in the order quantity, assetOriWorth, num1, num4. Each must end in a
            // comma so the next item stays separated; the final TrimEnd removes the last comma.
            StringBuilder sbJoin = new StringBuilder();
            StringBuilder sbResult = new StringBuilder();

            string columnList = string.Empty;
            string joinClause = string.Empty;

            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                columnList = columnList + msAssetDictList[i].columnName + " AS " + msAssetDictList[i].engName + ",";

                if (msAssetDictList[i].isRelationTable == "1")
                {
                    columnList = columnList + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].columnDisplayName + ",";
                    // relationField is only appended to, never reset, so the caller's starting
                    // text is kept and each call adds to it.
                    relationField += msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + ",";
                    joinClause = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname
                        + " ON " + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId;
                    sbJoin.Append(joinClause).Append(" ");
                }
            }

            #region 确保底层的实体必须的字段
            //4个多列的,可以判断查询字段是否含有
            if (columnList.IndexOf("ASM_A1_90 AS quantity") < 0)
            {
                // Reached only when the exact text "ASM_A1_90 AS quantity" is absent. The test is
                // a plain substring search, so the same column under another alias or spacing is
                // not detected and is added again. When the dictionary already supplies the
                // column, ASM_A1_90 is not added to relationField either. The next three checks
                // follow the same rule for ASM_A1_270, ASM_A1_810 and ASM_A1_840.
                columnList += lstResultField[0];
                relationField += "ASM_A1_90,";
            }
            if (columnList.IndexOf("ASM_A1_270 AS assetOriWorth") < 0)
            {
                columnList += lstResultField[1];
                relationField += "ASM_A1_270,";
            }
            if (columnList.IndexOf("ASM_A1_810 AS num1") < 0)
            {
                columnList += lstResultField[2];
                relationField += "ASM_A1_810,";
            }
            if (columnList.IndexOf("ASM_A1_840 AS num4") < 0)
            {
                columnList += lstResultField[3];
                relationField += "ASM_A1_840,";
            }
            #endregion

            columnList = columnList.TrimEnd(',');

            sbResult.Append(" SELECT ").Append(columnList).Append(" FROM ASM_A1 ");
            sbResult.Append(sbJoin.ToString()).Append(" ");
            return sbResult.ToString();
        }

        /// <summary>
        /// Reads DIC_B1 rows, filtered by whereStr (appended verbatim after WHERE) only when it is
        /// non-empty. Each row's DIC_B1_10 to DIC_B1_250 columns map one-to-one onto MsAssetDict
        /// string fields. Rows are ordered by DIC_B1_130, stored as sequence, and that order
        /// becomes the column order of any SELECT built from the list. A null DataSet gives an
        /// empty list.
        /// </summary>
        private List<MsAssetDict> GetColumnsByWhereStr(string whereStr) {
            List<MsAssetDict> lstMsAssetDict = new List<MsAssetDict>();

            StringBuilder sbSql = new StringBuilder();
            DataSet dsMa = new DataSet();

            sbSql.Append(" select * from DIC_B1 ");
            if (!string.IsNullOrEmpty(whereStr)) {
                sbSql.Append(" where ").Append(whereStr);
            }
            sbSql.Append(" order by DIC_B1_130 ");
            dsMa = DataAccessor.ExecuteDataSet(sbSql.ToString());

            if (dsMa != null) {
                for (int i = 0; i < dsMa.Tables[0].Rows.Count; i++) {
                    MsAssetDict msAssetDict = new MsAssetDict();

                    msAssetDict.assetDictId = dsMa.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    msAssetDict.tableName = dsMa.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    msAssetDict.columnName = dsMa.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    msAssetDict.initChineseName = dsMa.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    msAssetDict.chineseName = dsMa.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    msAssetDict.engName = dsMa.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    msAssetDict.columnType = dsMa.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    msAssetDict.columnDisplayName = dsMa.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    msAssetDict.isView = dsMa.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    msAssetDict.isViewControl = dsMa.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    msAssetDict.isOutput = dsMa.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    msAssetDict.isListView = dsMa.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    msAssetDict.sequence = dsMa.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    msAssetDict.importChineseName = dsMa.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    msAssetDict.importIsEffect = dsMa.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    msAssetDict.importSequence = dsMa.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    msAssetDict.tempTableName = dsMa.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    msAssetDict.tempTableColumnName = dsMa.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    msAssetDict.isRelationTable = dsMa.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    msAssetDict.relationTableName = dsMa.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    msAssetDict.relationFieldId = dsMa.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    msAssetDict.relationFieldName = dsMa.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    msAssetDict.relationTableByname = dsMa.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    msAssetDict.isDisplay = dsMa.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    msAssetDict.displayWidth = dsMa.Tables[0].Rows[i]["DIC_B1_250"].ToString();

                    lstMsAssetDict.Add(msAssetDict);
                }
            }

            return lstMsAssetDict;
        }
        #endregion

        #region Query Process

        /// <summary>
        /// Returns baseMeno4 as order text, or "" for a null query or empty baseMeno4. Placeholders
        /// are replaced only when the text contains "$$"; otherwise it is returned unchanged. No
        /// prefix such as ORDER BY or AND is added. Example: "$$assetStatus$$ DESC" becomes
        /// "ASM_A1_120 DESC" through the fixed entry that getFieldsDict appends.
        /// </summary>
        private string dealOrderClause(MsQuery msAstQuery) {
            string paramClause = "";
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno4)) {
                paramClause = msAstQuery.baseMeno4;
                int index = paramClause.IndexOf("$$");
                if (index == -1) {
                    return paramClause;
                }
                List<DictLib> fieldsDict = this.getFieldsDict(msAstQuery.tableName);
                DictLib drDictLib;
                int fieldCount = fieldsDict.Count;
                for (int i = 0; i < fieldCount; i++) {
                    drDictLib = fieldsDict[i];
                    paramClause = paramClause.Replace(drDictLib.dictText, drDictLib.dictValue);
                }
            }

            return paramClause;
        }

        /// <summary>
        /// Builds extra WHERE conditions from three parts, joined with AND: queryText with
        /// placeholders resolved as in dealOrderClause, "ASM_A1_100 IN (baseMeno1)" and "ASM_A1_110
        /// IN (baseMeno2)", each added only when set. baseMeno1 and baseMeno2 are inserted verbatim
        /// and must already be comma lists of values. Example: queryText "$$assetStatus$$='1'" with
        /// baseMeno1 "3,4" gives " AND ASM_A1_120='1' AND ASM_A1_100 IN (3,4) ".
        /// </summary>
        private string dealQueryClause(MsQuery msAstQuery) {
            string paramClause = "";
            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.queryText)) {
                paramClause = msAstQuery.queryText;
                int index = paramClause.IndexOf("$$");
                if (index != -1) {
                    List<DictLib> fieldsDict = this.getFieldsDict(msAstQuery.tableName);
                    DictLib drDictLib;
                    int fieldCount = fieldsDict.Count;
                    for (int i = 0; i < fieldCount; i++) {
                        drDictLib = fieldsDict[i];
                        paramClause = paramClause.Replace(drDictLib.dictText, drDictLib.dictValue);
                    }
                }
            }

            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno1)) {
                string users = msAstQuery.baseMeno1;
                if (string.IsNullOrEmpty(users)) {
                    users = "0";
                }
                // The joiner depends on whether a condition is already present, so the first
                // condition has no leading AND.
                paramClause += string.IsNullOrEmpty(paramClause) ? "ASM_A1_100 IN (" + users + ") " : " AND ASM_A1_100 IN (" + users + ") ";
            }

            if (msAstQuery != null && !string.IsNullOrEmpty(msAstQuery.baseMeno2)) {
                string users = msAstQuery.baseMeno2;
                if (string.IsNullOrEmpty(users)) {
                    users = "0";
                }
                paramClause += string.IsNullOrEmpty(paramClause) ? "ASM_A1_110 IN (" + users + ") " : " AND ASM_A1_110 IN (" + users + ") ";
            }

            // A non-empty clause always starts with " AND ", so callers append it directly after
            // an existing condition. An empty result stays "" and adds nothing.
            if(!string.IsNullOrEmpty(paramClause)) paramClause = " AND " + paramClause;

            return paramClause;
        }
        /// <summary>
        /// Queries DIC_B1 on every call for rows whose DIC_B1_20 equals tableName. Single quotes
        /// are doubled and null is treated as "". A null DataSet gives an empty list.
        /// </summary>
        private List<DictLib> getFieldsDict(string tableName) {
            List<DictLib> fieldDictLib = new List<DictLib>();

            DictLib drDictLib;
            string sql = "SELECT DIC_B1_30,DIC_B1_50,DIC_B1_60,DIC_B1_80 FROM DIC_B1 WHERE DIC_B1_20='" + (tableName ?? string.Empty).Replace("'", "''") + "'";
            DataSet ds = new DataSet();
            ds = DataAccessor.ExecuteDataSet(sql);
            if (ds != null) {
                string strDictName = string.Empty;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                    // Each placeholder is the field's DIC_B1_60 wrapped in $$ on both sides, and
                    // it maps to the DIC_B1_30 column name.
                    strDictName = "$$" + ds.Tables[0].Rows[i]["DIC_B1_60"].ToString() + "$$";
                    drDictLib = new DictLib(strDictName, ds.Tables[0].Rows[i]["DIC_B1_30"].ToString());
                    fieldDictLib.Add(drDictLib);
                }
                // The two fixed entries come after the table's rows, so a table row producing the
                // same placeholder is applied first by the Replace loops. They are added only when
                // the query returned a DataSet.
                drDictLib = new DictLib("$$assetTypeNum$$", "ASM_A1_60");
                fieldDictLib.Add(drDictLib);
                drDictLib = new DictLib("$$assetStatus$$", "ASM_A1_120");
                fieldDictLib.Add(drDictLib);
            }

            return fieldDictLib;
        }
        #endregion

    }
}
