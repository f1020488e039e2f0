/*
 * Reads and writes item records in LVC_A1 through the static DataAccessor, building each statement
 * as inline SQL text in a dialect that supports IIf, IsNull and format. SaveAsset sends a save to
 * addnewAsset or updateAsset depending on whether assetId is empty. Either path may then copy a
 * staged image from ATT_A3 into LVC_A1_40 through saveImage and getImgContent, and each builds
 * MsLog entries that AddOperateAssetLog inserts into LOG_A1. Stock figures come from one nested
 * aggregation, repeated in four methods, that nets LVC_R2 sums against LVC_R1 sums per item and
 * LVC_B2_230 value. Numeric inputs pass through SqlInt, SqlIntList or SqlDecimal before being
 * inlined, and text values have their single quotes doubled.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Text;
using System;
using System.Globalization;

using Callemex.Lvc.Message;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Utils;

namespace Callemex.Lvc
{
    /// <summary>
    /// Holds no fields. Every method builds its own SQL and runs it through DataAccessor, and where
    /// a user is needed it reads the current login from Common.MsLoginUser at call time, so an
    /// instance carries no state between calls.
    /// </summary>
    public class LvcAstASE : ILvcAst
    {
        #region  男士寿衣物品资产
        /// <summary>
        /// Parses the trimmed text as a 64-bit integer that may only have a leading sign, and
        /// returns its invariant form: ' -12 ' becomes '-12' and '0012' becomes '12'. Text with
        /// separators, decimals or letters throws FormatException, values beyond the long range
        /// throw OverflowException, and null throws on Trim. Callers rely on these exceptions
        /// reaching their own catch blocks.
        /// </summary>
        private static string SqlInt(string value)
        {
            return long.Parse(value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Normalises a comma-separated id list element by element for use inside IN (...), so '3,
        /// 7,12' becomes '3,7,12'. An empty string or a trailing comma leaves an empty element,
        /// which makes SqlInt throw, so the whole list is rejected rather than partly used.
        /// </summary>
        private static string SqlIntList(string values)
        {
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++) parts[i] = SqlInt(parts[i]);
            return string.Join(",", parts);
        }

        /// <summary>
        /// Works like SqlInt but for decimals. NumberStyles.Number under the invariant culture
        /// accepts surrounding spaces, a leading sign, one decimal point and thousands separators,
        /// so '1,234.50' comes back as '1234.50', with decimal keeping the trailing zero. Anything
        /// else throws.
        /// </summary>
        private static string SqlDecimal(string value)
        {
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns, without running it, a parenthesised SELECT over active items (LVC_A1_130='0')
        /// for the caller to use as a derived table. msQuery.queryText is pasted straight after
        /// that condition, so it must start with its own connector, for example ' AND LVC_A1_70=3'.
        /// A null queryText passes the check and appends nothing.
        /// </summary>
        public string GetLvcAstListSQL(MsQuery msQuery)
        {
            // LVC_A1_70Name comes from LVC_A4. LVC_A1_300Name and LVC_A1_110Name both come from
            // BAS_A1 and are told apart by the BAS_A1_20 group value in each join condition. The
            // LEFT JOINs keep items that have no match and leave those names null.
            string sql = "(SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,D.BAS_A1_40 AS LVC_A1_110Name\r\n            FROM ((LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015')) \r\n            LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' ";
            if (msQuery.queryText != string.Empty) sql += msQuery.queryText;
            sql += ")";
            return sql;
        }

        /// <summary>
        /// Returns the stock aggregation below as a parenthesised derived table without executing
        /// it. whereStr is appended after the fixed conditions, so it must start with its own
        /// connector, as in GetLvcAstListSQL.
        /// </summary>
        public string GetLvcAstStockListSQL(string whereStr)
        {
            // T1 sums LVC_R2_30 and LVC_R2_270 per item (LVC_R2_10) and LVC_B2_230 for headers
            // with LVC_B2_80='407002'. T2 does the same for LVC_R1 with LVC_B1_80='408002'. Both
            // skip items whose LVC_A1_110 is '051001'. T1 LEFT JOIN T2 keeps every T1 pair, and
            // IIf(IsNull(...)) turns a missing T2 side into 0. Example: 10 units worth 100 against
            // 4 worth 40 give instock 6, instockMoney 60.0000 and unitMoney 10.0000. Pairs found
            // only in LVC_R1 never appear, and pairs whose counts are equal are filtered out.
            string sql = "(SELECT T.*,A.*,D.BAS_A1_40 as str300Name,B.LVC_A5_40,C.LVC_A4_40,T.inputCount - T.outputCount AS instock,format(T.inputMoney-T.outputMoney,'######.0000') as instockMoney,format(IIf(instock=0,0,instockMoney/instock),'######.0000') as unitMoney\r\n            FROM ((((SELECT    T1.LVC_R2_10 ,\r\n                            T1.LVC_B2_230 ,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_30)),0,SUM(T1.LVC_R2_30)) AS inputCount,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_30)),0,SUM(T2.LVC_R1_30)) AS outputCount,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_270)),0,SUM(T1.LVC_R2_270)) AS inputMoney,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_270)),0,SUM(T2.LVC_R1_270)) AS outputMoney\r\n                  FROM      ( SELECT    A.LVC_R2_10 ,SUM(A.LVC_R2_30) AS LVC_R2_30,SUM(A.LVC_R2_270) AS LVC_R2_270 ,B.LVC_B2_230\r\n                              FROM      (LVC_R2 AS A\r\n                                        LEFT OUTER JOIN LVC_B2 AS B ON A.LVC_R2_20 = B.LVC_B2_10)\r\n                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R2_10 = C.LVC_A1_10\r\n                                                              \r\n                              WHERE     ( B.LVC_B2_80 = '407002' AND C.LVC_A1_110 <> '051001')\r\n                              GROUP BY  A.LVC_R2_10 ,\r\n                                        B.LVC_B2_230\r\n                            ) AS T1\r\n                            LEFT OUTER JOIN ( SELECT    A.LVC_R1_10 ,\r\n                                                        SUM(A.LVC_R1_30) AS LVC_R1_30 ,\r\n                                                        SUM(A.LVC_R1_270) AS LVC_R1_270 ,\r\n                                                        B.LVC_B1_230\r\n                                              FROM      (LVC_R1 AS A\r\n                                                        LEFT OUTER JOIN LVC_B1 AS B ON A.LVC_R1_20 = B.LVC_B1_10)\r\n                                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R1_10 = C.LVC_A1_10\r\n                                                              \r\n                                              WHERE     ( B.LVC_B1_80 = '408002' AND C.LVC_A1_110 <> '051001')\r\n                                              GROUP BY  A.LVC_R1_10 ,\r\n                                                        B.LVC_B1_230\r\n                                            ) AS T2 ON T1.LVC_R2_10 = T2.LVC_R1_10\r\n                                                       AND T1.LVC_B2_230 = T2.LVC_B1_230\r\n                  GROUP BY  T1.LVC_R2_10 ,\r\n                            T1.LVC_B2_230\r\n                ) AS T LEFT JOIN LVC_A1 A ON T.LVC_R2_10 = A.LVC_A1_10\r\n                ) LEFT JOIN LVC_A5 B ON T.LVC_B2_230=B.LVC_A5_10)\r\n                LEFT JOIN LVC_A4 C ON A.LVC_A1_70=C.LVC_A4_10) LEFT JOIN BAS_A1 D on (A.LVC_A1_300=D.BAS_A1_30 and D.BAS_A1_20='015') WHERE LVC_A1_130='0' and inputCount<>outputCount ";
            if (whereStr != string.Empty) sql += whereStr;
            sql += ")";
            return sql;
        }

        /// <summary>
        /// Runs the same aggregation as GetLvcAstStockListSQL but selects display columns with
        /// localised aliases, ready for direct binding. 单价 refers to the 金额 and 库存数量 aliases of the
        /// same select list and falls back to 0 when the quantity is 0. Any failure, including bad
        /// whereStr text, is swallowed, and an empty DataTable without columns is returned.
        /// </summary>
        public DataTable GetLvcAstStockList(string whereStr)
        {
            DataTable table = new DataTable();
            try
            {
                // The statement ends in the fixed WHERE with no closing parenthesis, so whereStr
                // continues that condition directly.
                string sql = "SELECT B.LVC_A5_40 as 仓库,A.LVC_A1_20 AS 物品编号,A.LVC_A1_30 AS 物品名称,A.LVC_A1_60 AS 规格型号,A.LVC_A1_80 AS 条码,C.LVC_A4_40 AS 物品分类,A.LVC_A1_50 AS 品牌,D.BAS_A1_40 as 单位,T.inputCount - T.outputCount AS 库存数量,format(IIf(库存数量=0,0,金额/库存数量),'######.0000') as 单价,format(T.inputMoney-T.outputMoney,'######.0000') as 金额,A.LVC_A1_90 AS 库存下限,A.LVC_A1_100 AS 库存上限\r\n                FROM ((((SELECT    T1.LVC_R2_10 ,\r\n                            T1.LVC_B2_230 ,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_30)),0,SUM(T1.LVC_R2_30)) AS inputCount,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_30)),0,SUM(T2.LVC_R1_30)) AS outputCount,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_270)),0,SUM(T1.LVC_R2_270)) AS inputMoney,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_270)),0,SUM(T2.LVC_R1_270)) AS outputMoney\r\n                  FROM      ( SELECT    A.LVC_R2_10 ,SUM(A.LVC_R2_30) AS LVC_R2_30,SUM(A.LVC_R2_270) AS LVC_R2_270 ,B.LVC_B2_230\r\n                              FROM      (LVC_R2 AS A\r\n                                        LEFT OUTER JOIN LVC_B2 AS B ON A.LVC_R2_20 = B.LVC_B2_10)\r\n                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R2_10 = C.LVC_A1_10\r\n                                                              \r\n                              WHERE     ( B.LVC_B2_80 = '407002' AND C.LVC_A1_110 <> '051001')\r\n                              GROUP BY  A.LVC_R2_10 ,\r\n                                        B.LVC_B2_230\r\n                            ) AS T1\r\n                            LEFT OUTER JOIN ( SELECT    A.LVC_R1_10 ,\r\n                                                        SUM(A.LVC_R1_30) AS LVC_R1_30 ,\r\n                                                        SUM(A.LVC_R1_270) AS LVC_R1_270 ,\r\n                                                        B.LVC_B1_230\r\n                                              FROM      (LVC_R1 AS A\r\n                                                        LEFT OUTER JOIN LVC_B1 AS B ON A.LVC_R1_20 = B.LVC_B1_10)\r\n                                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R1_10 = C.LVC_A1_10\r\n                                                              \r\n                                              WHERE     ( B.LVC_B1_80 = '408002' AND C.LVC_A1_110 <> '051001')\r\n                                              GROUP BY  A.LVC_R1_10 ,\r\n                                                        B.LVC_B1_230\r\n                                            ) AS T2 ON T1.LVC_R2_10 = T2.LVC_R1_10\r\n                                                       AND T1.LVC_B2_230 = T2.LVC_B1_230\r\n                  GROUP BY  T1.LVC_R2_10 ,\r\n                            T1.LVC_B2_230\r\n                ) AS T LEFT JOIN LVC_A1 A ON T.LVC_R2_10 = A.LVC_A1_10\r\n                ) LEFT JOIN LVC_A5 B ON T.LVC_B2_230=B.LVC_A5_10)\r\n                LEFT JOIN LVC_A4 C ON A.LVC_A1_70=C.LVC_A4_10) LEFT JOIN BAS_A1 D on (A.LVC_A1_300=D.BAS_A1_30 and D.BAS_A1_20='015') WHERE LVC_A1_130='0' and inputCount<>outputCount ";
                if (whereStr != string.Empty) sql += whereStr;
                // Only the first table of the returned DataSet is used.
                table = DataAccessor.ExecuteDataSet(sql).Tables[0];
            }
            catch { }
            return table;
        }

        /// <summary>
        /// Totals instock over every item and LVC_B2_230 pair into a one-row, one-column DataSet.
        /// Unlike the list queries, this one has no LVC_A1_130 or inputCount&lt;&gt;outputCount
        /// filter, so inactive items and zero balances are counted unless whereStr excludes them.
        /// With no matching pairs the SUM is null. Returns null when anything throws.
        /// </summary>
        public DataSet GetLvcAstStockCount(string whereStr)
        {
            DataSet dataSet = null;
            try
            {
                string sql = "select sum(instock) from\r\n            (SELECT  T.inputCount - T.outputCount AS instock\r\n            FROM (SELECT    T1.LVC_R2_10 ,\r\n                            T1.LVC_B2_230 ,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_30)),0,SUM(T1.LVC_R2_30)) AS inputCount,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_30)),0,SUM(T2.LVC_R1_30)) AS outputCount,\r\n                            IIf(IsNull(SUM(T1.LVC_R2_270)),0,SUM(T1.LVC_R2_270)) AS inputMoney,\r\n                            IIf(IsNull(SUM(T2.LVC_R1_270)),0,SUM(T2.LVC_R1_270)) AS outputMoney\r\n                  FROM      ( SELECT    A.LVC_R2_10 ,SUM(A.LVC_R2_30) AS LVC_R2_30,SUM(A.LVC_R2_270) AS LVC_R2_270 ,B.LVC_B2_230\r\n                              FROM      (LVC_R2 AS A\r\n                                        LEFT OUTER JOIN LVC_B2 AS B ON A.LVC_R2_20 = B.LVC_B2_10)\r\n                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R2_10 = C.LVC_A1_10\r\n                                                              \r\n                              WHERE     ( B.LVC_B2_80 = '407002' AND C.LVC_A1_110 <> '051001')\r\n                              GROUP BY  A.LVC_R2_10 ,\r\n                                        B.LVC_B2_230\r\n                            ) AS T1\r\n                            LEFT OUTER JOIN ( SELECT    A.LVC_R1_10 ,\r\n                                                        SUM(A.LVC_R1_30) AS LVC_R1_30 ,\r\n                                                        SUM(A.LVC_R1_270) AS LVC_R1_270 ,\r\n                                                        B.LVC_B1_230\r\n                                              FROM      (LVC_R1 AS A\r\n                                                        LEFT OUTER JOIN LVC_B1 AS B ON A.LVC_R1_20 = B.LVC_B1_10)\r\n                                                        LEFT OUTER JOIN LVC_A1 AS C ON A.LVC_R1_10 = C.LVC_A1_10\r\n                                                              \r\n                                              WHERE     ( B.LVC_B1_80 = '408002' AND C.LVC_A1_110 <> '051001')\r\n                                              GROUP BY  A.LVC_R1_10 ,\r\n                                                        B.LVC_B1_230\r\n                                            ) AS T2 ON T1.LVC_R2_10 = T2.LVC_R1_10\r\n                                                       AND T1.LVC_B2_230 = T2.LVC_B1_230\r\n                  GROUP BY  T1.LVC_R2_10 ,T1.LVC_B2_230\r\n                ) AS T LEFT JOIN LVC_A1 A ON T.LVC_R2_10 = A.LVC_A1_10";
                // Here whereStr is a bare condition, because ' where ' is added in front of it;
                // the caller must not supply its own WHERE or AND. Column names in it resolve
                // against T and against LVC_A1 aliased as A.
                if (whereStr != string.Empty) sql += " where " + whereStr;
                // Closes the derived table TT that the outer sum(instock) reads from.
                sql += ") as TT";
                dataSet = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return dataSet;
        }

        #region  新增
        /// <summary>
        /// Finds the highest LVC_A1_20 that starts with tmpType and returns its last four
        /// characters as a number; addnewAsset uses this to continue a per-prefix counter. If the
        /// highest matching code ends in 0007, the result is 7. MAX compares text, which matches
        /// numeric order only while the codes are the same length. No match, a code shorter than
        /// four characters or a non-numeric tail all raise inside the try, and the catch turns them
        /// into 0.
        /// </summary>
        public int GetMaxValueByDateTime(string tmpType)
        {
            int num = 0;
            string str = string.Empty;
            try
            {
                object obj = DataAccessor.ExecuteScalar("select max(LVC_A1_20) from LVC_A1 where LVC_A1_20 like '" + tmpType + "%' ");
                str = obj.ToString().Trim();
                if (null != str)
                {
                    // A missing value either fails on ToString or yields empty text, whose
                    // Substring start index is then negative. Both cases end in the catch and give
                    // 0.
                    num = Convert.ToInt32(str.Substring(str.Length - 4, 4));
                }
            }
            catch
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Entry point for saving an item. Null input yields resultNum -999 without touching the
        /// database. Otherwise an empty assetId means insert, and any other value means update of
        /// that id. The login is read once here and passed down. Exceptions that escape either path
        /// are not caught here, for example a FormatException from SqlInt on a non-numeric
        /// category.
        /// </summary>
        public MsResult SaveAsset(MsLvc msAst)
        {
            MsResult res = new MsResult();
            // 参数非空验证
            if (null == msAst)
            {
                res.resultNum = "-999";
                res.resultMsg = "操作失败:缺少必要参数!";
                return res;
            }
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            // 保存物品到数据库
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                res = this.addnewAsset(msAst, loginUser);
            }
            else
            {
                res = this.updateAsset(msAst, loginUser);
            }
            return res;
        }
        #endregion

        #region  保存(修改)
        /// <summary>
        /// Updates one LVC_A1 row from msAst, then optionally replaces its image and writes a
        /// change log. The old object is read before the UPDATE so AssembleEditAssetLog can compare
        /// values from before and after the save; reading it afterwards would show no differences.
        /// On success resultNum holds the asset id, baseMeno1 the code and baseMeno2 the status.
        /// When no row was affected it holds -1 and zeros.
        /// </summary>
        private MsResult updateAsset(MsLvc msAst, LoginUser loginUser)
        {
            MsResult res = new MsResult();

            StringBuilder sql = new StringBuilder();
            string assetId = msAst.assetId;
            string deptId = !string.IsNullOrEmpty(loginUser.DeptId) ? loginUser.DeptId : "";
            string sysDate = DateLib.GetSysCurDateTime(FormatType.second);

            MsLvc oldAssetObj = null;
            // 如果是修改操作，则先获取原来的对象，便于后续日志数据的添加
            if (!string.IsNullOrEmpty(msAst.assetId))
            {
                // GetAssetObject returns null for an id that has no row, and AssembleEditAssetLog
                // then produces no log at all.
                oldAssetObj = GetAssetObject(assetId, eGetAstOper.TABLE);
            }

            // Trim throws on a null assetName, so the form object must carry a string. When the
            // trimmed name is blank, the category type's str40 from BaseLvcBLL.GetAstTypeObject is
            // stored instead, or an empty string if no type is found.
            string assetName = msAst.assetName.Trim();
            if (!string.IsNullOrEmpty(assetName))
            {
            }
            else
            {
                BaseLvcBLL baseLvcBLL = new BaseLvcBLL();
                MsLvcCategory msType = baseLvcBLL.GetAstTypeObject(msAst.category, false);
                assetName = null != msType ? msType.str40 : "";
            }
            sql.Append("update LVC_A1 set ");
            // Each text value has its single quotes doubled so it stays inside its literal. These
            // fields must be non-null, because Replace on null throws before any SQL runs.
            sql.Append("LVC_A1_20='" + msAst.assetCode.Replace("'", "''") + "',");
            sql.Append("LVC_A1_30='" + assetName.Replace("'", "''") + "',");
            sql.Append("LVC_A1_50='" + msAst.brand.Replace("'", "''") + "',");
            sql.Append("LVC_A1_60='" + msAst.standard.Replace("'", "''") + "',");
            // An empty category is stored as 0. Any other value must pass SqlInt, or the update
            // aborts with an exception out of SaveAsset.
            sql.Append("LVC_A1_70=" + (string.IsNullOrEmpty(msAst.category) ? "0" : SqlInt(msAst.category)) + ",");
            sql.Append("LVC_A1_80='" + msAst.sequenceNumber.Replace("'", "''") + "',");
            // The thresholds are normalised to invariant decimal text and, unlike in the INSERT,
            // wrapped in quotes. Blank values become 0.
            sql.Append("LVC_A1_90='" + (string.IsNullOrEmpty(msAst.warningBegin) ? "0" : SqlDecimal(msAst.warningBegin)) + "',");
            sql.Append("LVC_A1_100='" + (string.IsNullOrEmpty(msAst.warningEnd) ? "0" : SqlDecimal(msAst.warningEnd)) + "',");
            sql.Append("LVC_A1_110='" + msAst.disabled.Replace("'", "''") + "',");

            sql.Append("LVC_A1_120='" + msAst.status.Replace("'", "''") + "',");
            sql.Append("LVC_A1_130='" + msAst.effect.Replace("'", "''") + "',");
            sql.Append("LVC_A1_140='" + msAst.memo.Replace("'", "''") + "',");
            sql.Append("LVC_A1_150='" + msAst.purchaseId.Replace("'", "''") + "',");
            sql.Append("LVC_A1_190='" + msAst.drawDt.Replace("'", "''") + "',");
            sql.Append("LVC_A1_200='" + msAst.insDt.Replace("'", "''") + "',");
            // The updater id and a timestamp with second precision are written on every update,
            // whichever fields changed.
            sql.Append("LVC_A1_210='" + loginUser.UserId + "',");
            sql.Append("LVC_A1_220='" + DateLib.GetSysCurDateTime(FormatType.second) + "',");
            // string8 is the only field with a null fallback; null becomes an empty string.
            sql.Append("LVC_A1_300='" + (msAst.string8 ?? "").Replace("'", "''") + "'");
            // The key goes through SqlInt, so a non-numeric assetId throws here before reaching
            // the database.
            sql.Append(" where LVC_A1_10=" + SqlInt(msAst.assetId));
            int ret = DataAccessor.ExecuteNonQuery(sql.ToString());
            // Clears the builder, which is not reused afterwards.
            sql.Remove(0, sql.ToString().Length);
            // A positive count means the WHERE matched. Zero means the id no longer exists, and
            // the failure branch reports -1.
            if (ret > 0)
            {
                // When an image is pending, the MsResult from saveImage becomes the result object,
                // but the lines below overwrite its resultNum and resultMsg with the asset id and
                // the success text.
                if (!string.IsNullOrEmpty(msAst.imgGuid)) res = saveImage(msAst.imgGuid, assetId);
                res.resultNum = assetId;
                res.resultMsg = "保存成功！";
                res.baseMeno1 = msAst.assetCode;
                res.baseMeno2 = msAst.status;
                //图片Guid没改动时，赋值上去，防止空时出现报错的情况
                msAst.imgGuid = !string.IsNullOrEmpty(msAst.imgGuid) ? msAst.imgGuid : "System.Byte[]";

                // 拼写修改物品的操作日志
                List<MsLog> logList = AssembleEditAssetLog(oldAssetObj, msAst);
                // 如果页面进行了修改操作,则记录日志
                if (null != logList && logList.Count > 0)
                {
                    //记录MsLog
                    this.AddOperateAssetLog(logList);
                }
            }
            else
            {
                // Same failure shape as addnewAsset: -1, with zeros in both memo fields, so
                // callers can test a single value.
                res.resultNum = "-1";
                res.resultMsg = "保存失败！";
                res.baseMeno1 = "0";
                res.baseMeno2 = "0";
            }
            sql = null;
            return res;
        }

        /**
        * 拼写修改物品所产生的日志列表
        */
        public List<MsLog> AssembleEditAssetLog(MsLvc oldAst, MsLvc newAst)
        {
            // 定义返回的日志数据集
            List<MsLog> logList = new List<MsLog>();
            // Returns at most one MsLog, which lists every changed field as 'label:old 改为 new'
            // joined by full-width semicolons. The list is empty when either object is null,
            // nothing differs, or anything throws. Labels come from DIC_B1 rows for LVC_A1, keyed
            // by engName. A key missing from the Hashtable reads as null, which StringBuilder
            // appends as nothing, so that entry starts with the bare colon.
            try
            {
                if (null != oldAst && null != newAst)
                {
                    // 动态获取数据库表字段的中文名称
                    List<MsLvcDict> allFields = new List<MsLvcDict>();
                    // 获取物品基本信息表的所有字段
                    allFields = GetColumnsByWhereStr("DIC_B1_20='LVC_A1' AND DIC_B1_90='1'");
                    // GetColumnsByWhereStr either returns a list or throws. A throw is absorbed by
                    // the outer catch and gives an empty result.
                    if (null != allFields)
                    {
                        // 定义一个集合 节点  节点的中文名称
                        Hashtable nodeList = new Hashtable();
                        foreach (MsLvcDict node in allFields)
                        {
                            // Hashtable.Add throws on a duplicate engName. The outer catch then
                            // returns an empty list, and the edit is not logged.
                            nodeList.Add(node.engName, node.chineseName);
                        }

                        // 拼写修改日志的内容
                        StringBuilder logSb = new StringBuilder();

                        // 日志对象
                        MsLog msLog = new MsLog();
                        // Equals is called on the old values, so a null field on the old object
                        // throws. That exception, like any other in the comparisons, lands in the
                        // empty catch before logList.Add, so a partial comparison never produces a
                        // log.
                        try
                        {
                            // 与新增时不同，修改是比较修改前后的元素值拼写成日志
                            string nodeName = string.Empty;
                            // oldStr and newStr are shared by the category and status blocks. Each
                            // block assigns both before appending, so values never carry over from
                            // one block to the next.
                            string oldStr = string.Empty;
                            string newStr = string.Empty;
                            // 需要将存储在数据库中的字典 ID 转换成字典名字
                            DictionaryInterface dicInfo = new DictionaryInterface();
                            // 物品编号
                            if (!oldAst.assetCode.Equals(newAst.assetCode))
                            {
                                nodeName = "assetCode";
                                // The label is appended through the object overload. For example,
                                // old code A01 and new code A02 give '<label>:A01 改为 A02；'.
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.assetCode).Append(" 改为 ")
                                    .Append(newAst.assetCode).Append("；");
                            }

                            if (!oldAst.assetName.Equals(newAst.assetName))
                            {
                                nodeName = "assetName";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.assetName).Append(" 改为 ")
                                    .Append(newAst.assetName).Append("；");
                            }

                            if (!oldAst.purchaseId.Equals(newAst.purchaseId))
                            {
                                nodeName = "purchaseId";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.purchaseId).Append(" 改为 ")
                                    .Append(newAst.purchaseId).Append("；");
                            }

                            // updateAsset replaces an empty new imgGuid with the text
                            // System.Byte[]. getAssetObject produces the same text from a byte[]
                            // in LVC_A1_40 via ToString. An item whose image was not touched
                            // therefore compares equal here and logs nothing.
                            if (!oldAst.imgGuid.Equals(newAst.imgGuid))
                            {
                                nodeName = "imgGuid";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.imgGuid).Append(" 改为 ")
                                    .Append(newAst.imgGuid).Append("；");
                            }

                            // 物品分类
                            // 修改前后的分类不相等，且修改前后的分类都不为0时，记录修改前后的分类名称；否则不记录
                            if ((!oldAst.category.Equals(newAst.category) && !oldAst.category.Equals("0")) && !newAst.category.Equals("0"))
                            {
                                // 修改前的分类名称
                                if (!string.IsNullOrEmpty(oldAst.category) && !oldAst.category.Equals("0"))
                                {
                                    // Category ids are turned into their full path, such as
                                    // 'Parent--Child', through GetFullName and
                                    // GetCategoryNameByCode, which run two queries for each side.
                                    oldStr = this.GetFullName("LVC_A1_70", oldAst.category);
                                }
                                else
                                {
                                    oldStr = string.Empty;
                                }

                                // 修改后的分类名称
                                if (!string.IsNullOrEmpty(newAst.category) && !newAst.category.Equals("0"))
                                {
                                    newStr = this.GetFullName("LVC_A1_70", newAst.category);
                                }
                                else
                                {
                                    newStr = string.Empty;
                                }

                                nodeName = "category";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldStr).Append(" 改为 ")
                                    .Append(newStr).Append("；");
                            }

                            // 状态
                            if (!oldAst.status.Equals(newAst.status))
                            {
                                // 修改前的状态
                                if (!string.IsNullOrEmpty(oldAst.status))
                                {
                                    // Status values are dictionary ids, resolved to display names
                                    // through DictionaryInterface.GetDictObject. An empty status
                                    // is shown as empty text.
                                    oldStr = dicInfo.GetDictObject(oldAst.status).dicName;
                                }
                                else
                                {
                                    oldStr = string.Empty;
                                }

                                // 修改后的状态
                                if (!string.IsNullOrEmpty(newAst.status))
                                {
                                    newStr = dicInfo.GetDictObject(newAst.status).dicName;
                                }
                                else
                                {
                                    newStr = string.Empty;
                                }

                                nodeName = "status";
                                logSb.Append(nodeList[nodeName]).Append(":")
                                    .Append(oldStr).Append(" 改为 ")
                                    .Append(newStr).Append("；");
                            }
                            // 品牌
                            if (!oldAst.brand.Equals(newAst.brand))
                            {
                                nodeName = "brand";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.brand).Append(" 改为 ")
                                    .Append(newAst.brand).Append("；");
                            }

                            // 规格型号
                            if (!oldAst.standard.Equals(newAst.standard))
                            {
                                nodeName = "standard";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.standard).Append(" 改为 ")
                                    .Append(newAst.standard).Append("；");
                            }

                            // drawDt and insDt are compared and logged as plain text, without any
                            // conversion.
                            if (!oldAst.drawDt.Equals(newAst.drawDt))
                            {
                                nodeName = "drawDt";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.drawDt).Append(" 改为 ")
                                    .Append(newAst.drawDt).Append("；");
                            }

                            if (!oldAst.insDt.Equals(newAst.insDt))
                            {
                                nodeName = "insDt";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.insDt).Append(" 改为 ")
                                    .Append(newAst.insDt).Append("；");
                            }

                            // 备注
                            if (!oldAst.memo.Equals(newAst.memo))
                            {
                                nodeName = "memo";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.memo).Append(" 改为 ")
                                    .Append(newAst.memo).Append("；");
                            }

                            // 条码
                            if (!oldAst.sequenceNumber.Equals(newAst.sequenceNumber))
                            {
                                nodeName = "sequenceNumber";
                                logSb.Append(nodeList[nodeName]).Append(":").Append(oldAst.sequenceNumber).Append(" 改为 ")
                                    .Append(newAst.sequenceNumber).Append("；");
                            }

                            // 只要对数据有修改，则记录修改日志
                            if (!string.IsNullOrEmpty(logSb.ToString()))
                            {
                                // A log is produced only if at least one block above appended
                                // text.
                                string logStr = string.Empty;
                                // The header names the item by its values from before the edit, so
                                // a renamed item is logged under its old code and name.
                                logStr = " 修改物品:[" + oldAst.assetCode + "-" + oldAst.assetName + "]：";
                                // 物品基本信息操作
                                msLog.logOperaType = "907001";//操作类型：  系统维护
                                // 模块
                                msLog.functionCode = "908002";
                                // TrimEnd('；') drops the separator after the last change, so
                                // 'a；b；' becomes 'a；b'.
                                msLog.logDesc = logStr + logSb.ToString().TrimEnd('；');

                                logList.Add(msLog);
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
            return logList;
        }

        /// <summary>
        /// 根据查询条件获取表的列集合
        /// </summary>
        /// <param name="whereStr">查询条件</param>
        /// <returns></returns>
        private List<MsLvcDict> GetColumnsByWhereStr(string whereStr)
        {
            // 定义返回的对象
            List<MsLvcDict> list = new List<MsLvcDict>();
            // 动态拼写数据库查询语句
            StringBuilder sql = new StringBuilder();
            // The initial DataSet is replaced by the query result. The loop below reads Tables[0]
            // without checking that a table exists.
            DataSet ds = new DataSet();

            // whereStr is inlined as given after WHERE, and an empty value selects every DIC_B1
            // row. Rows come back ordered by DIC_B1_130, which is copied into sequence.
            sql.Append(" select * from DIC_B1 ");
            // 如果查询条件不为空，则拼写为后续的查询，否则查询所有的记录
            if (!string.IsNullOrEmpty(whereStr))
            {
                sql.Append(" where ").Append(whereStr);
            }
            sql.Append(" order by DIC_B1_130 ");

            ds = DataAccessor.ExecuteDataSet(sql.ToString());
            if (ds != null)
            {
                MsLvcDict lvcDict;
                // Each DIC_B1 column is copied with ToString, so DBNull becomes an empty string.
                // engName (DIC_B1_60) and chineseName (DIC_B1_50) are the key and label that
                // AssembleEditAssetLog uses.
                for (var i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    lvcDict = new MsLvcDict();
                    lvcDict.assetDictId = ds.Tables[0].Rows[i]["DIC_B1_10"].ToString();
                    lvcDict.tableName = ds.Tables[0].Rows[i]["DIC_B1_20"].ToString();
                    lvcDict.columnName = ds.Tables[0].Rows[i]["DIC_B1_30"].ToString();
                    lvcDict.initChineseName = ds.Tables[0].Rows[i]["DIC_B1_40"].ToString();
                    lvcDict.chineseName = ds.Tables[0].Rows[i]["DIC_B1_50"].ToString();
                    lvcDict.engName = ds.Tables[0].Rows[i]["DIC_B1_60"].ToString();
                    lvcDict.columnType = ds.Tables[0].Rows[i]["DIC_B1_70"].ToString();
                    lvcDict.columnDisplayName = ds.Tables[0].Rows[i]["DIC_B1_80"].ToString();
                    lvcDict.isView = ds.Tables[0].Rows[i]["DIC_B1_90"].ToString();
                    lvcDict.isViewControl = ds.Tables[0].Rows[i]["DIC_B1_100"].ToString();
                    lvcDict.isOutput = ds.Tables[0].Rows[i]["DIC_B1_110"].ToString();
                    lvcDict.isListView = ds.Tables[0].Rows[i]["DIC_B1_120"].ToString();
                    lvcDict.sequence = ds.Tables[0].Rows[i]["DIC_B1_130"].ToString();
                    lvcDict.importChineseName = ds.Tables[0].Rows[i]["DIC_B1_140"].ToString();
                    lvcDict.importIsEffect = ds.Tables[0].Rows[i]["DIC_B1_150"].ToString();
                    lvcDict.importSequence = ds.Tables[0].Rows[i]["DIC_B1_160"].ToString();
                    lvcDict.tempTableName = ds.Tables[0].Rows[i]["DIC_B1_170"].ToString();
                    lvcDict.tempTableColumnName = ds.Tables[0].Rows[i]["DIC_B1_180"].ToString();
                    lvcDict.isRelationTable = ds.Tables[0].Rows[i]["DIC_B1_190"].ToString();
                    lvcDict.relationTableName = ds.Tables[0].Rows[i]["DIC_B1_200"].ToString();
                    lvcDict.relationFieldId = ds.Tables[0].Rows[i]["DIC_B1_210"].ToString();
                    lvcDict.relationFieldName = ds.Tables[0].Rows[i]["DIC_B1_220"].ToString();
                    lvcDict.relationTableByname = ds.Tables[0].Rows[i]["DIC_B1_230"].ToString();
                    lvcDict.isDisplay = ds.Tables[0].Rows[i]["DIC_B1_240"].ToString();
                    lvcDict.displayWidth = ds.Tables[0].Rows[i]["DIC_B1_250"].ToString();
                    list.Add(lvcDict);
                }
            }
            return list;
        }

        #endregion

        #region  获取物品对象
        /// <summary>
        /// 获取物品对象
        /// </summary>
        /// <param name="assetId">物品ID</param>
        /// <param name="enOperType">操作方式:以查看或是修改方式获取物品对象</param>
        /// <returns></returns>
        public MsLvc GetAssetObject(string assetId, eGetAstOper enOperType)
        {
            MsLvc msAsset = null;

            // A null or empty id returns null without a query. Any other id goes to
            // getAssetObject, where SqlInt rejects non-numeric text with an exception.
            if (string.IsNullOrEmpty(assetId)) return msAsset;
            return getAssetObject(assetId);
        }
        /// <summary>
        /// 获取实际的物品对象
        /// </summary>
        /// <param name="assetId">物品ID</param>
        /// <returns></returns>
        public MsLvc getAssetObject(string assetId)
        {
            StringBuilder sql = new StringBuilder();

            // SELECT * already includes LVC_A4_40 from the join. The extra categoryName alias is
            // the column the fallback branch below reads.
            sql.Append(" SELECT *,B.LVC_A4_40 as categoryName");
            sql.Append(" FROM LVC_A1 A  ");
            sql.Append(" left join LVC_A4 B ON A.lvc_a1_70=B.LVC_A4_10  ");
            // SqlInt runs while the SQL is built, so a bad id throws before any reader is opened.
            sql.Append(" WHERE LVC_A1_10=").Append(SqlInt(assetId));

            MsLvc msAsset = null;
            // The reader is opened outside the try. If ExecuteReader throws, there is nothing to
            // dispose and the exception goes to the caller.
            IDataReader reader = DataAccessor.ExecuteReader(sql.ToString());
            try
            {
                // If several rows match, each pass builds a new object and the last one wins. With
                // no rows the method returns null.
                while (reader.Read())
                {
                    msAsset = new MsLvc();
                    msAsset.assetId = reader["LVC_A1_10"].ToString();
                    msAsset.assetCode = reader["LVC_A1_20"].ToString();
                    msAsset.assetName = reader["LVC_A1_30"].ToString();
                    // After saveImage, LVC_A1_40 holds image bytes. ToString on a byte[] gives the
                    // text System.Byte[], and on DBNull an empty string.
                    msAsset.imgGuid = reader["LVC_A1_40"].ToString();
                    msAsset.brand = reader["LVC_A1_50"].ToString();
                    msAsset.standard = reader["LVC_A1_60"].ToString();
                    msAsset.category = reader["LVC_A1_70"].ToString();
                    msAsset.sequenceNumber = reader["LVC_A1_80"].ToString();
                    // Empty thresholds are reported as 0, so the form never receives blanks for
                    // them.
                    msAsset.warningBegin = reader["LVC_A1_90"].ToString() == string.Empty ? "0" : reader["LVC_A1_90"].ToString();
                    msAsset.warningEnd = reader["LVC_A1_100"].ToString() == string.Empty ? "0" : reader["LVC_A1_100"].ToString();
                    msAsset.disabled = reader["LVC_A1_110"].ToString();

                    msAsset.status = reader["LVC_A1_120"].ToString();
                    msAsset.effect = reader["LVC_A1_130"].ToString();
                    msAsset.memo = reader["LVC_A1_140"].ToString();
                    msAsset.purchaseId = reader["LVC_A1_150"].ToString();
                    msAsset.quantity = reader["LVC_A1_160"].ToString();
                    msAsset.purchaseDetailId = reader["LVC_A1_170"].ToString();
                    msAsset.isacceptance = reader["LVC_A1_180"].ToString();
                    msAsset.drawDt = reader["LVC_A1_190"].ToString();
                    msAsset.insDt = reader["LVC_A1_200"].ToString();
                    msAsset.udpR = reader["LVC_A1_210"].ToString();
                    msAsset.udpDt = reader["LVC_A1_220"].ToString();
                    msAsset.string1 = reader["LVC_A1_230"].ToString();
                    msAsset.string2 = reader["LVC_A1_240"].ToString();
                    msAsset.string8 = reader["LVC_A1_300"].ToString();
                    // A non-empty category gets its full hierarchical name from
                    // GetCategoryNameByCode, which replaces the single-level name from the join.
                    // Only an empty category falls back to the joined value.
                    if (!string.IsNullOrEmpty(reader["LVC_A1_70"].ToString()))
                    {
                        msAsset.categoryName = GetCategoryNameByCode(reader["LVC_A1_70"].ToString(), "LVC_A4", "LVC_A4_10", "LVC_A4_20", "LVC_A4_40");
                    }
                    else
                    {
                        msAsset.categoryName = reader["categoryName"].ToString();
                    }
                }
            }
            finally
            {
                if (reader != null) reader.Dispose();
            }
            return msAsset;
        }
        #endregion
        /// <summary>
        /// 保存物品
        /// </summary>
        /// <param name="msAst">和界面相对应的对象</param>
        /// <param name="loginUser">当前登录用户</param>
        /// <returns></returns>
        private MsResult addnewAsset(MsLvc msAst, LoginUser loginUser)
        {
            CommonCodeInterface commIf = new CommonCodeInterface();

            //返回消息对象
            MsResult retMsg = new MsResult();
            StringBuilder sql = new StringBuilder();
            // GetSysFieldSQL supplies two fragments. arrSql[0] is appended to the column list and
            // arrSql[1] to the VALUES list, so they must agree in count and order.
            string[] arrSql = SessionExt.GetSysFieldSQL("LVC_A1");
            sql.Append("INSERT INTO LVC_A1");
            sql.Append("(LVC_A1_10,LVC_A1_20,LVC_A1_30,LVC_A1_40,LVC_A1_50,LVC_A1_60,LVC_A1_70,LVC_A1_80,LVC_A1_90,LVC_A1_100,LVC_A1_110, ");
            sql.Append("LVC_A1_120,LVC_A1_130,LVC_A1_140,LVC_A1_190,LVC_A1_200,LVC_A1_300,");
            sql.Append(arrSql[0]).Append(" )");
            sql.Append(" VALUES (");
            //增加获取物品主键
            int assetId = DataUtils.GetMaxId("LVC_A1", "LVC_A1_10");
            sql.Append(assetId).Append(",");
            sql.Append("'").Append(msAst.assetCode.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.assetName.Replace("'", "''")).Append("',");
            // The System.Byte[] marker is stored as an empty string. Any other imgGuid text is
            // stored as is until saveImage overwrites LVC_A1_40 with bytes.
            sql.Append("'").Append(msAst.imgGuid.Equals("System.Byte[]") ? "" : msAst.imgGuid.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.brand.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.standard.Replace("'", "''")).Append("',");
            // Numeric columns are written unquoted after SqlInt or SqlDecimal, and blanks become
            // 0. A value these helpers reject throws out of SaveAsset before the INSERT runs.
            sql.Append(string.IsNullOrEmpty(msAst.category) ? "0" : SqlInt(msAst.category)).Append(",");
            sql.Append("'").Append(msAst.sequenceNumber.Replace("'", "''")).Append("',");
            sql.Append(string.IsNullOrEmpty(msAst.warningBegin) ? "0" : SqlDecimal(msAst.warningBegin)).Append(",");
            sql.Append(string.IsNullOrEmpty(msAst.warningEnd) ? "0" : SqlDecimal(msAst.warningEnd)).Append(",");
            sql.Append("'").Append(msAst.disabled.Replace("'", "''")).Append("',");

            sql.Append("'").Append(msAst.status.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.effect.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.memo.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.drawDt.Replace("'", "''")).Append("',");
            sql.Append("'").Append(msAst.insDt.Replace("'", "''")).Append("',");
            // Unlike updateAsset, there is no null fallback for string8 here, so it must be
            // non-null.
            sql.Append("'").Append(msAst.string8.Replace("'", "''")).Append("',");
            sql.Append(arrSql[1]).Append(")");

            int ret = DataAccessor.ExecuteNonQuery(sql.ToString());
            sql.Remove(0, sql.ToString().Length);
            // Everything after a successful INSERT runs inside try blocks. The row already exists
            // at this point: the inner catch removes it again, while the outer catch keeps it.
            if (ret > 0)
            {
                try
                {
                    // 如果物品编号为空，则自动生成物品编号
                    if (string.IsNullOrEmpty(msAst.assetCode))
                    {
                        try
                        {
                            //添加物品操作成功后,更新物品编号

                            // 获取 8位的系统日期
                            if (string.IsNullOrEmpty(msAst.assetCode))
                            {
                                // Generated codes are the current date as yyyyMMdd plus a
                                // four-digit counter. If the highest code with today's prefix ends
                                // in 0007, GetMaxValueByDateTime returns 7 and the new code ends
                                // in 0008. With no such code it ends in 0001. The {0:0000} format
                                // pads but never truncates, so a counter past 9999 gives a
                                // five-digit tail.
                                string tmpType = System.DateTime.Now.ToString("yyyyMMdd");
                                int maxValue = GetMaxValueByDateTime(tmpType);
                                maxValue = maxValue + 1;
                                string tmpCode = tmpType + string.Format("{0:0000}", maxValue);
                                msAst.assetCode = tmpCode;
                            }

                            // 更新物品编号
                            if (!string.IsNullOrEmpty(msAst.assetCode))
                            {
                                // UpdateAssetCode writes the generated code to the row just
                                // inserted. The add log is assembled and written only on this
                                // path, that is, for items whose code was generated here.
                                UpdateAssetCode(assetId.ToString(), msAst.assetCode);

                                // 拼写添加物品的操作日志
                                List<MsLog> logList = AssembleAddAssetLog(msAst);
                                // 如果有日志内容,则记录日志
                                if (null != logList && logList.Count > 0)
                                {
                                    //记录MsLog
                                    this.AddOperateAssetLog(logList);
                                }
                            }
                            else
                            {
                                // 物品id
                                DeleteAsset(assetId.ToString());
                                // Reached only if the code is still empty after generation. The
                                // inserted row has already been deleted above, and the
                                // insert-failure result is returned.
                                retMsg.resultNum = "-1";
                                retMsg.resultMsg = "保存失败！";
                                retMsg.baseMeno1 = "0";
                                retMsg.baseMeno2 = "0";
                                return retMsg;
                            }



                        }
                        catch (Exception ex)
                        {
                            // A failure while generating or writing the code undoes the INSERT
                            // with a physical DeleteAsset, which also removes LVC_R1 rows with
                            // this id. The method then returns -990 with the exception text.
                            DeleteAsset(assetId.ToString());
                            retMsg.resultNum = "-990";
                            retMsg.resultMsg = ex.Message;
                            retMsg.baseMeno1 = "0";
                            retMsg.baseMeno2 = "0";
                            return retMsg;
                        }
                    }

                    // Any non-empty imgGuid triggers saveImage. The System.Byte[] marker contains
                    // no comma, so saveImage fails on imgArray[1] and returns -990 from its own
                    // catch. The assignments below overwrite resultNum and resultMsg either way.
                    if (!string.IsNullOrEmpty(msAst.imgGuid))
                    {
                        retMsg = saveImage(msAst.imgGuid, assetId.ToString());
                    }
                    // resultNum carries the new id as text, and baseMeno1 carries the final code,
                    // which may have been generated.
                    retMsg.resultNum = assetId.ToString();
                    retMsg.resultMsg = "保存成功！";
                    retMsg.baseMeno1 = msAst.assetCode;
                    retMsg.baseMeno2 = msAst.status;
                }
                catch (Exception ex)
                {
                    // Failures from saveImage or from the result assignments land here, and the
                    // inserted row is kept.
                    retMsg.resultNum = "-990";
                    retMsg.resultMsg = ex.Message;
                    retMsg.baseMeno1 = "0";
                    retMsg.baseMeno2 = "0";
                }
            }
            else
            {
                retMsg.resultNum = "-1";
                retMsg.resultMsg = "保存失败！";
                retMsg.baseMeno1 = "0";
                retMsg.baseMeno2 = "0";
            }
            return retMsg;
        }

        /// <summary>
        /// 保存物品图片
        /// </summary>
        /// <param name="imgGuid"></param>
        /// <param name="assetId"></param>
        private MsResult saveImage(string imgGuid, string assetId)
        {
            MsResult res = new MsResult();
            try
            {
                // imgGuid is expected as 'guid,length'. For example, 'g1,2048' gives staging key
                // g1 and a 2048-byte buffer. With fewer than two parts the index throws, and the
                // catch returns -990.
                string[] imgArray = imgGuid.Split(',');
                string sGuid = imgArray[0];
                string sFileLen = imgArray[1];
                // sFileLen 是图片总长度
                byte[] content = getImgContent(sGuid, sFileLen);
                // 图片保存
                string sSQL = "UPDATE LVC_A1 SET LVC_A1_40=@pContent WHERE LVC_A1_10=" + SqlInt(assetId);
                IDataParameter pContent = DataAccessor.GetDataParameter("pContent", DataType.Binary);
                pContent.Value = content;
                IDataParameter[] arrID = { pContent };
                // n is reassigned by the staging delete below. The reported result therefore
                // depends only on how many ATT_A3 rows were removed, not on this UPDATE.
                int n = DataAccessor.ExecuteNonQuery(sSQL, arrID);
                //临时表值清空
                sSQL = "DELETE FROM ATT_A3 WHERE ATT_A3_10='" + sGuid.Replace("'", "''") + "'";
                n = DataAccessor.ExecuteNonQuery(sSQL);
                if (n > 0)
                {
                    res.resultNum = "1";
                    res.resultMsg = "保存成功！";
                }
                else
                {
                    res.resultNum = "-1";
                    res.resultMsg = "保存失败！";

                }
            }
            catch (Exception ex)
            {
                res.resultNum = "-990";
                res.resultMsg = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// 获取图片内容
        /// </summary>
        /// <param name="sGuid">图片GUID</param>
        /// <param name="sFileLen">图片长度</param>
        /// <returns>byte[]</returns>
        private byte[] getImgContent(string sGuid, string sFileLen)
        {
            // int.Parse throws on a non-numeric length, and a negative length makes the array
            // allocation throw. saveImage's catch turns both into -990.
            int nsFileLen = int.Parse(sFileLen);
            // The buffer is sized from the caller's length, not from the stored data, and starts
            // filled with zeros.
            byte[] bytData = new byte[nsFileLen];
            long nRet = 0;
            string sSQL = "SELECT ATT_A3_10,ATT_A3_20 FROM ATT_A3 WHERE ATT_A3_10='" + sGuid.Replace("'", "''") + "'";
            IDataReader oDr = DataAccessor.ExecuteReader(sSQL);
            try
            {
                // Only the first row is read. GetBytes copies from ATT_A3_20 (ordinal 1), starting
                // at offset 0, up to nsFileLen bytes. If the stored value is shorter, the tail
                // stays zero; with no row, the whole buffer stays zero.
                if (oDr.Read())
                {
                    nRet = oDr.GetBytes(1, 0, bytData, 0, nsFileLen);
                    return bytData;
                }
            }
            finally
            {
                if (oDr != null) oDr.Dispose();
            }

            return bytData;
        }

        #endregion

        #region  删除对象
        /// <summary>
        /// 物理删除物品
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public List<string> DeleteAsset(string assetId)
        {
            // 跟web保持一致,返回了一个字符串集合
            List<string> delInfo = new List<string>();
            // An empty id yields -999 without any database call. Every result is a two-element
            // list of code, then message.
            if (string.IsNullOrEmpty(assetId))
            {
                delInfo.Add("-999");
                delInfo.Add("保存失败,缺少必要参数!");
                return delInfo;
            }
            try
            {
                // A non-numeric id makes SqlInt throw, and the catch reports -990 with the
                // exception text.
                string idValue = SqlInt(assetId);
                // Both statements go to the array overload of ExecuteNonQuery: the item row in
                // LVC_A1, and its LVC_R1 rows keyed by LVC_R1_10. A positive return is treated as
                // success.
                string[] sqlArray = new string[] { "DELETE FROM LVC_A1 WHERE LVC_A1_10=" + idValue, " DELETE FROM LVC_R1 WHERE LVC_R1_10=" + idValue };
                int ret = DataAccessor.ExecuteNonQuery(sqlArray);
                if (ret > 0)
                {

                    // 拼写删除物品的操作日志
                    List<MsLog> logList = this.AssembleDeleteAssetLog(assetId, true);

                    // 如果有日志内容,则记录日志
                    if (null != logList && logList.Count > 0)
                    {
                        //记录MsLog
                        this.AddOperateAssetLog(logList);
                    }

                    // Success is reported as 1 and a non-positive count as -1.
                    delInfo.Add("1");
                    delInfo.Add("删除成功!");
                }
                else
                {
                    delInfo.Add("-1");
                    delInfo.Add("删除失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception ex)
            {
                delInfo.Add("-990");
                delInfo.Add(ex.Message);
            }
            return delInfo;
        }

        /// <summary>
        /// 拼写删除的日志  物理删除、逻辑删除
        /// </summary>
        /// <param name="assetIds"></param>
        /// <param name="isPhysics"></param>
        /// <returns></returns>
        private List<MsLog> AssembleDeleteAssetLog(string assetIds, bool isPhysics)
        {
            // 定义返回的日志列表
            List<MsLog> logList = new List<MsLog>();
            // 日志对象
            try
            {
                // An empty id list yields no log. Code and name are read from LVC_A1 when this
                // runs, so only ids whose rows are present contribute to the text.
                if (!string.IsNullOrEmpty(assetIds))
                {
                    // 获取删除之前的物品名称及物品编号
                    DataSet ds = getAssets("  LVC_A1_10 IN (" + SqlIntList(assetIds) + ")");

                    MsLog msLog = null;
                    // One MsLog covers every item found. If no row matches, nothing is logged.
                    if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        msLog = new MsLog();
                        // 获取删除之前的信息
                        StringBuilder delInfo = new StringBuilder();
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Each row adds '物品编号：code、物品名称：name，'. The full-width comma after the
                            // last item is trimmed when the description is built.
                            delInfo.Append("物品编号：").Append(ds.Tables[0].Rows[i]["assetCode"].ToString()).Append("、");
                            delInfo.Append("物品名称：").Append(ds.Tables[0].Rows[i]["assetName"].ToString()).Append("，");
                        }

                        msLog.logOperaType = "907001";//操作类型：  系统维护
                        msLog.functionCode = "908003";//物品维护【删除】

                        // 是否是物理删除
                        if (isPhysics)
                        {
                            // isPhysics changes only the description prefix; the operation and
                            // function codes are the same for both kinds of delete.
                            msLog.logDesc = "物理删除物品如下 ： " + delInfo.ToString().TrimEnd('，');
                        }
                        else
                        {
                            msLog.logDesc = "逻辑删除物品如下 ：" + delInfo.ToString().TrimEnd('，');
                        }
                        logList.Add(msLog);
                    }
                    ds = null;
                    msLog = null;
                }
            }
            catch
            { }
            // SqlIntList failures and query errors are swallowed, which gives an empty list.
            return logList;
        }

        /// <summary>
        /// 根据查询条件获取物品DataSet
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        private DataSet getAssets(string whereClause)
        {
            // Returns a DataSet holding one table with three string columns, assetId, assetCode
            // and assetName, filled from a query on LVC_A1.
            DataSet assetSet = new DataSet();
            DataTable assetTable = new DataTable();
            //定义表结构DataTable对象的每个字段
            initAssetTableColumns(ref assetTable);
            //拼写DataTable查询字符串
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT LVC_A1.LVC_A1_10 AS ASSETID,LVC_A1.LVC_A1_20 AS ASSETCODE,LVC_A1.LVC_A1_30 AS ASSETNAME");
            sql.Append(" FROM LVC_A1 ");
            sql.Append("WHERE ");
            // whereClause is inlined as given. The caller in this class passes an IN list already
            // normalised by SqlIntList.
            sql.Append(whereClause);
            // Rows come back highest id first.
            sql.Append(" ORDER BY LVC_A1_10 DESC");
            DataSet ds = DataAccessor.ExecuteDataSet(sql.ToString());
            //置空sql
            sql.Remove(0, sql.ToString().Length);

            //把取出的结果放到DataTable表里
            DataTable table = ds.Tables[0];

            //循环从DataTable里取数据
            int rowCount = table.Rows.Count;
            // Values are copied into the fresh table through ToString, so DBNull becomes an empty
            // string. AssembleDeleteAssetLog reads these lowercase column names.
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = table.Rows[i];
                //取数据
                DataRow dataRow = assetTable.NewRow();
                dataRow["assetId"] = dr["ASSETID"].ToString();
                dataRow["assetCode"] = dr["ASSETCODE"].ToString();
                dataRow["assetName"] = dr["ASSETNAME"].ToString();
                //将行加入表中
                assetTable.Rows.Add(dataRow);
            }

            ds = null;
            sql = null;

            assetSet.Tables.Add(assetTable);
            return assetSet;
        }
        /// <summary>
        /// 物品数据集列
        /// </summary>
        /// <param name="dTable"></param>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Defines the three string columns that getAssets fills. The names must match those
            // used by getAssets and AssembleDeleteAssetLog.
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
        }

        #region 修改物品编号
        /// <summary>
        /// Sets LVC_A1_20 for one id and returns a two-element list. When a row changed, it holds
        /// the id and a success message; otherwise it holds 0 and a failure message. SqlInt throws
        /// on a non-numeric id.
        /// </summary>
        private List<string> UpdateAssetCode(string assetId, string assetCode)
        {
            List<string> ret = new List<string>();
            StringBuilder sql = new StringBuilder();
            sql.Append("update LVC_A1 set LVC_A1_20 = '" + assetCode.Replace("'", "''") + "' where LVC_A1_10=" + SqlInt(assetId));

            int opRet = DataAccessor.ExecuteNonQuery(sql.ToString());
            if (opRet > 0)
            {
                ret.Add(assetId);
                ret.Add("保存成功!");
            }
            else
            {
                ret.Add("0");
                ret.Add("保存失败:服务器忙,请稍后再次尝试保存!");
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// 拼写创建物品的日志信息
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private List<MsLog> AssembleAddAssetLog(MsLvc msAst)
        {
            List<MsLog> logList = new List<MsLog>();
            try
            {
                // Builds one MsLog for a new item with its code, name and full category path. An
                // empty category gives an empty path, and any exception gives an empty list.
                if (null != msAst)
                {
                    // 将物品分类的数据库ID转换成具体的中文信息
                    string fullName = string.Empty;
                    DictionaryInterface dicInfo = new DictionaryInterface();

                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        // Goes through GetFullName so the category reads as 'Parent--Child' rather
                        // than as its id.
                        fullName = this.GetFullName("LVC_A1_70", msAst.category);
                    }


                    // 日志对象
                    MsLog msLog = new MsLog();

                    msLog.logOperaType = "907001";//操作类型：  系统维护
                    msLog.functionCode = "908001";//物品维护【增加】
                    // Example result: ' 新增物品：编号 :X 、名称：Y 、分类：A--B'.
                    msLog.logDesc = " 新增物品：编号 :" + msAst.assetCode + " 、名称：" + msAst.assetName + " 、分类："
                                    + fullName;

                    logList.Add(msLog);
                }
            }
            catch { }
            return logList;
        }

        /// <summary>
        /// 根据传入的fieldName，得到字典表对应的内容
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetFullName(string fieldName, string id)
        {
            // Maps a column name to display text. Only LVC_A1_70 is known, and it resolves to the
            // category path; any other field name returns an empty string.
            string resStr = string.Empty;
            switch (fieldName)
            {
                case "LVC_A1_70":
                    resStr = this.GetCategoryNameByCode(id, "LVC_A4", "LVC_A4_10", "LVC_A4_20", "LVC_A4_40");
                    break;
                default:
                    break;
            }
            return resStr;
        }

        /// <summary>
        /// 根据物品分类编号返回物品分类名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tableName"></param>
        /// <param name="tableId"></param>
        /// <param name="codeName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetCategoryNameByCode(string id, string tableName, string tableId, string codeName, string name)
        {
            // The first query reads the hierarchical code of the row whose tableId equals id. The
            // second fetches the names of every ancestor prefix of that code and joins them with
            // '--'. Table and column names are inlined from the parameters, so they must be fixed
            // identifiers.
            string ret = string.Empty;
            string codeArryStr = string.Empty;
            string code = string.Empty;

            // 根据id获取值
            string tmpSql = " select " + codeName + " from " + tableName + " where " + tableId + " = " + SqlInt(id);
            DataSet tmpDs = DataAccessor.ExecuteDataSet(tmpSql);
            // With no row, code stays empty and the method returns an empty string.
            if (tmpDs != null && tmpDs.Tables[0].Rows.Count > 0)
            {
                code = tmpDs.Tables[0].Rows[0][0].ToString();
            }

            if (!string.IsNullOrEmpty(code))
            {
                // The code is read as four-character levels. For example, '000100020003' gives 3
                // levels with prefixes '0001', '00010002' and '000100020003'. Characters beyond
                // the last full group are ignored. A code shorter than four characters leaves the
                // IN list empty, and that query goes to ExecuteDataSet unchanged with no catch
                // here.
                int levelCount = code.Length / 4;
                //外面的for循环由物品分类编号是由几个四位数构合而成的
                for (int k = 1; k <= levelCount; k++)
                {
                    codeArryStr = codeArryStr + "'" + code.Substring(0, k * 4).Replace("'", "''") + "',";
                }
                //需要去掉末尾的","
                codeArryStr = codeArryStr.TrimEnd(',');
                // Ordering by the code column puts shorter prefixes first, so the path reads from
                // root to leaf, for example 'Tools--Hand tools--Hammers'. A prefix with no row is
                // simply missing from the path.
                string sql = " select " + name + " from " + tableName + " where " + codeName + " in (" + codeArryStr
                             + ") order by " + codeName;
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (ds != null)
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // '--' goes between names, never after the last one.
                        if (i == ds.Tables[0].Rows.Count - 1)
                        {
                            ret += ds.Tables[0].Rows[i][0].ToString();
                        }
                        else
                        {
                            ret = ret + ds.Tables[0].Rows[i][0].ToString() + "--";
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 保存物品操作日志
        /// </summary>
        /// <param name="lstMslog"></param>
        /// <returns></returns>
        private List<string> AddOperateAssetLog(List<MsLog> lstMslog)
        {
            // 定义返回的结果
            List<string> res = new List<string>();
            // Inserts one LOG_A1 row per MsLog and returns code and message pairs, adding '1' and
            // a message for each row inserted. The first exception stops the loop and appends -999
            // with its text; rows already inserted stay in place.
            try
            {
                // 循环插入日志信息
                if (null != lstMslog && lstMslog.Count > 0)
                {
                    // 拼写物品日志信息
                    for (int i = 0; i < lstMslog.Count; i++)
                    {

                        // 获取登录用户的信息
                        StringBuilder sql = new StringBuilder();
                        // The login is read again for every entry. A null login makes LoginName
                        // throw, which ends the loop through the catch.
                        LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
                        string[] arrSql = SessionExt.GetSysFieldSQL("LOG_A1");

                        // Each entry gets its own id from DataUtils.GetMaxId before its INSERT is
                        // built.
                        int logId = DataUtils.GetMaxId("LOG_A1", "LOG_A1_10");

                        sql.Append(" insert into LOG_A1 ( LOG_A1_10, LOG_A1_20, LOG_A1_30, LOG_A1_40, LOG_A1_50, LOG_A1_60, LOG_A1_70, LOG_A1_80, LOG_A1_90,")
                            .Append(arrSql[0]).Append(" ) ");
                        sql.Append(" VALUES (" + logId + ",");
                        // logOperaType and functionCode are inlined unescaped. Every caller in
                        // this class passes fixed numeric codes.
                        sql.Append("'").Append(lstMslog[i].logOperaType).Append("',");
                        sql.Append("'").Append(loginUser.LoginName.Replace("'", "''")).Append("',");             // 操作人
                        sql.Append("'").Append(loginUser.UserName.Replace("'", "''")).Append("',");             // 操作人姓名
                        sql.Append("'").Append(lstMslog[i].functionCode).Append("',");                // 操作模块
                        sql.Append("'',");                                              // 操作表名
                        sql.Append("'',");                                              // 操作主键
                        // The time is the local clock at insert, with second precision, separate
                        // from the item's own timestamp.
                        sql.Append("'").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append("',"); // 操作时间
                        // The description is the only free text in the row, so its quotes are
                        // doubled.
                        sql.Append("'").Append(lstMslog[i].logDesc.Replace("'", "''")).Append("',");        // 日志描述
                        // arrSql[1] must line up with the columns that arrSql[0] added above.
                        sql.Append(arrSql[1]).Append(")");

                        int ret = DataAccessor.ExecuteNonQuery(sql.ToString());
                        if (ret > 0)
                        {
                            res.Add("1");
                            res.Add("日志添加成功！");
                        }
                        sql = null;
                        loginUser = null;
                        arrSql = null;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add("-999");
                res.Add(ex.Message);
            }
            return res;
        }
        #endregion

        #region  删除对象
        /// <summary>
        /// 删除对象前，判断是否有入库单记录
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public string ValidateAssetOrder(string assetIds)
        {
            // Returns a message naming the first kind of order found for any of the ids, or an
            // empty string when there is none. LVC_R1 lines are checked first, then LVC_R2, so an
            // item with both gets only the first message. Any exception, including a
            // FormatException from a bad id list, also yields an empty string, the same answer as
            // no orders.
            string ret = string.Empty;
            try
            {
                string idList = SqlIntList(assetIds);
                // The condition on B.LVC_R1_10 drops LVC_B1 headers that have no matching lines,
                // so this LEFT JOIN acts as an inner join.
                string lvc_r1Sql = string.Format("select * from LVC_B1 A left join LVC_R1 B on A.LVC_B1_10=B.LVC_R1_20 WHERE B.LVC_R1_10 in ({0}) ", idList);
                DataSet lvc_r1Ds = DataAccessor.ExecuteDataSet(lvc_r1Sql);
                if (null != lvc_r1Ds && lvc_r1Ds.Tables.Count > 0 && lvc_r1Ds.Tables[0].Rows.Count > 0)
                {
                    ret = "物品存在入库单，不可删除";
                    return ret;
                }
                string lvc_r2Sql = string.Format("select * from LVC_B2 A left join LVC_R2 B on A.LVC_B2_10=B.LVC_R2_20 WHERE B.LVC_R2_10 in ({0}) ", idList);
                DataSet lvc_r2Ds = DataAccessor.ExecuteDataSet(lvc_r2Sql);
                if (null != lvc_r2Ds && lvc_r2Ds.Tables.Count > 0 && lvc_r2Ds.Tables[0].Rows.Count > 0)
                {
                    ret = "物品存在出库单，不可删除";
                    return ret;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// 逻辑删除物品
        /// </summary>
        /// <param name="assetIds"></param>
        /// <returns></returns>
        public bool DeleteAssets(string assetIds)
        {
            // Marks items inactive by setting LVC_A1_130 to '1'. GetLvcAstListSQL, the stock list
            // queries, GetLvcAstList, GetCodeLvc and VerificationCode all filter on
            // LVC_A1_130='0', so these rows drop out of them, while their order lines remain.
            bool flag = false;
            try
            {
                // 获取当前登录用户的ID
                LoginUser userLogin = Callemex.Utils.Common.MsLoginUser;
                // Empty input returns false before any update. A null login only fails at the
                // UserId read below, and the catch turns that into false as well.
                if (string.IsNullOrEmpty(assetIds))
                {
                    return false;
                }

                // SqlIntList normalises the ids, so one bad element throws and nothing is updated.
                // The stamp here has minute precision.
                string sql = "UPDATE LVC_A1 SET LVC_A1_130='1' ,LVC_A1_210=" + userLogin.UserId + ",LVC_A1_220='"
                             + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' WHERE LVC_A1_10 in (" + SqlIntList(assetIds)
                             + ")";
                // 执行SQL 更新
                int ret = DataAccessor.ExecuteNonQuery(sql);
                // The delete log is built after the update, while the rows still exist and can
                // supply their code and name.
                if (ret > 0)
                {
                    // 拼写删除物品的操作日志
                    List<MsLog> logList = this.AssembleDeleteAssetLog(assetIds, false);
                    // 如果有日志内容,则记录日志
                    if (null != logList && logList.Count > 0)
                    {
                        //记录MsLog
                        this.AddOperateAssetLog(logList);
                    }
                    flag = true;
                }
            }
            catch
            {
                return false;
            }

            return flag;
        }
        #endregion

        #region  验证方法
        /// <summary>
        /// 验证物品条码是否重复
        /// </summary>
        /// <param name="codeStr">条码</param>
        /// <param name="mid">编辑时存在</param>
        /// <returns>条码是否重复</returns>
        public bool VerificationCode(string codeStr, string mid)
        {
            // Returns true when another active item already uses barcode codeStr. A non-empty mid
            // excludes that id, so editing an item does not clash with itself. A null codeStr
            // formats as an empty literal and matches items with an empty barcode, and a null mid
            // makes SqlInt throw. Any exception returns false, the same answer as no duplicate.
            bool flag = false;
            try
            {
                string idsql = string.Empty;
                if (mid != string.Empty)
                    idsql += " and LVC_A1_10<>" + SqlInt(mid);
                string sql = string.Format("select * from LVC_A1 where LVC_A1_80='{0}' and LVC_A1_130='0' {1}", codeStr == null ? null : codeStr.Replace("'", "''"), idsql);
                DataSet Ds = DataAccessor.ExecuteDataSet(sql);
                if (null != Ds && Ds.Tables.Count > 0 && Ds.Tables[0].Rows.Count > 0)
                {
                    flag = true;
                }
            }
            catch { }
            return flag;
        }
        #endregion


        #region  APP使用的方法
        /// <summary>
        /// 获取物品信息
        /// </summary>
        /// <param name="whereStr"></param>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public List<MsLvc> GetLvcAstList(string whereStr, string addressId)
        {
            // Maps active items that match whereStr to MsLvc objects; whereStr follows
            // LVC_A1_130='0' and needs its own connector. Unlike getAssetObject, disabled and
            // string8 receive the joined BAS_A1 names rather than the stored codes. When addressId
            // is set, each item also gets its balance at that LVC_B2_230 value: string15 holds the
            // quantity and string12 the unit value. An exception ends the loop and returns the
            // items mapped so far.
            List<MsLvc> list = new List<MsLvc>();
            try
            {
                string sql = @"SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,D.BAS_A1_40 AS LVC_A1_110Name
                FROM ((LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' ";
                if (whereStr != string.Empty) sql += whereStr;
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        MsLvc msLvc = new MsLvc();
                        msLvc.assetId = ds.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msLvc.assetCode = ds.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msLvc.assetName = ds.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msLvc.brand = ds.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msLvc.standard = ds.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msLvc.category = ds.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msLvc.categoryName = ds.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msLvc.sequenceNumber = ds.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        msLvc.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msLvc.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msLvc.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        // GetStore runs once per item, so a list of n items costs n extra queries.
                        if (addressId != string.Empty)
                        {
                            DataSet storeDs = GetStore(addressId, msLvc.assetId);
                            if (null != storeDs && storeDs.Tables.Count > 0 && storeDs.Tables[0].Rows.Count > 0)
                            {
                                string instock = storeDs.Tables[0].Rows[0]["instock"].ToString() == string.Empty ? "0" : storeDs.Tables[0].Rows[0]["instock"].ToString();
                                string instockMoney = storeDs.Tables[0].Rows[0]["instockMoney"].ToString() == string.Empty ? "0" : storeDs.Tables[0].Rows[0]["instockMoney"].ToString();
                                msLvc.string15 = instock;
                                // The zero test compares text, and only '0' skips the division.
                                // For example, quantity 6 and money 60 give '10.0000'.
                                if (instock != "0")
                                {
                                    string unitMoney = (Convert.ToDecimal(instockMoney) / Convert.ToDecimal(instock)).ToString("0.0000");
                                    msLvc.string12 = unitMoney;
                                }
                                else msLvc.string12 = "0";
                            }
                            else
                            {
                                // When there is no balance row at that location, both figures are
                                // reported as 0.
                                msLvc.string12 = "0";
                                msLvc.string15 = "0";
                            }
                        }
                        list.Add(msLvc);
                    }
                }
            }
            catch { }
            return list;
        }

        public DataSet GetStore(string address, string assetId)
        {
            DataSet ds = new DataSet();
            try
            {
                // Runs the stock aggregation for one item and one LVC_B2_230 value, adds names
                // from LVC_A1, LVC_A4 and LVC_A5, and joins LVC_A1 again to return its thresholds
                // with nulls turned into 0. Neither inputCount<>outputCount nor LVC_A1_130 is
                // filtered, so a fully issued or inactive item still returns a row. Both ids go
                // through SqlInt. A bad one is caught, and an empty DataSet without tables comes
                // back, which callers detect through Tables.Count.
                string sql = string.Format(@"SELECT A.*,IIf(IsNull(B.LVC_A1_90),0,B.LVC_A1_90) AS warningBegin,IIf(IsNull(B.LVC_A1_100),0,B.LVC_A1_100) AS warningEnd FROM 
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
                LEFT OUTER JOIN LVC_A5 AS D ON T.LVC_B2_230 = D.LVC_A5_10) A LEFT JOIN LVC_A1 B ON A.assetId=B.LVC_A1_10 WHERE assetId={0} AND [address]={1}", SqlInt(assetId), SqlInt(address));
                ds = DataAccessor.ExecuteDataSet(sql);
            }
            catch { }
            return ds;
        }
        /// <summary>
        /// 根据条码获取物品
        /// </summary>
        /// <param name="codeStr">条码</param>
        /// <param name="addressId">仓库</param>
        /// <returns></returns>
        public MsLvc GetCodeLvc(string codeStr, string addressId)
        {
            // Looks up an active item by barcode (LVC_A1_80), skipping items whose LVC_A1_110 is
            // '051001', and maps it like GetLvcAstList, including the optional stock figures. If
            // several items share the barcode, each row overwrites msLvc and the last one is
            // returned. No match gives null. An exception returns whatever msLvc held at that
            // moment.
            MsLvc msLvc = null;
            try
            {
                string sql = @"SELECT A.*,B.LVC_A4_40 AS LVC_A1_70Name,C.BAS_A1_40 AS LVC_A1_300Name,D.BAS_A1_40 AS LVC_A1_110Name
                FROM ((LVC_A1 A LEFT JOIN LVC_A4 B ON A.LVC_A1_70=B.LVC_A4_10) LEFT JOIN BAS_A1 C ON (A.LVC_A1_300=C.BAS_A1_30 AND C.BAS_A1_20='015'))
                LEFT JOIN BAS_A1 D ON (A.LVC_A1_110=D.BAS_A1_30 AND D.BAS_A1_20='051') WHERE LVC_A1_130='0' and LVC_A1_110 <> '051001' and LVC_A1_80='" + (codeStr == null ? null : codeStr.Replace("'", "''")) + "'";
                DataSet ds = DataAccessor.ExecuteDataSet(sql);
                if (null != ds && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        msLvc = new MsLvc();
                        msLvc.assetId = ds.Tables[0].Rows[i]["LVC_A1_10"].ToString();
                        msLvc.assetCode = ds.Tables[0].Rows[i]["LVC_A1_20"].ToString();
                        msLvc.assetName = ds.Tables[0].Rows[i]["LVC_A1_30"].ToString();
                        msLvc.brand = ds.Tables[0].Rows[i]["LVC_A1_50"].ToString();
                        msLvc.standard = ds.Tables[0].Rows[i]["LVC_A1_60"].ToString();
                        msLvc.category = ds.Tables[0].Rows[i]["LVC_A1_70"].ToString();
                        msLvc.categoryName = ds.Tables[0].Rows[i]["LVC_A1_70Name"].ToString();
                        msLvc.sequenceNumber = ds.Tables[0].Rows[i]["LVC_A1_80"].ToString();
                        msLvc.warningBegin = ds.Tables[0].Rows[i]["LVC_A1_90"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_90"].ToString();
                        msLvc.warningEnd = ds.Tables[0].Rows[i]["LVC_A1_100"].ToString() == string.Empty ? "0" : ds.Tables[0].Rows[i]["LVC_A1_100"].ToString();
                        msLvc.disabled = ds.Tables[0].Rows[i]["LVC_A1_110Name"].ToString();
                        msLvc.status = ds.Tables[0].Rows[i]["LVC_A1_120"].ToString();
                        msLvc.effect = ds.Tables[0].Rows[i]["LVC_A1_130"].ToString();
                        msLvc.string8 = ds.Tables[0].Rows[i]["LVC_A1_300Name"].ToString();
                        if (addressId != string.Empty)
                        {
                            DataSet storeDs = GetStore(addressId, msLvc.assetId);
                            if (null != storeDs && storeDs.Tables.Count > 0 && storeDs.Tables[0].Rows.Count > 0)
                            {
                                string instock = storeDs.Tables[0].Rows[0]["instock"].ToString() == string.Empty ? "0" : storeDs.Tables[0].Rows[0]["instock"].ToString();
                                string instockMoney = storeDs.Tables[0].Rows[0]["instockMoney"].ToString() == string.Empty ? "0" : storeDs.Tables[0].Rows[0]["instockMoney"].ToString();
                                msLvc.string15 = instock;
                                if (instock != "0")
                                {
                                    string unitMoney = (Convert.ToDecimal(instockMoney) / Convert.ToDecimal(instock)).ToString("0.0000");
                                    msLvc.string12 = unitMoney;
                                }
                                else msLvc.string12 = "0";
                            }
                            else
                            {
                                msLvc.string12 = "0";
                                msLvc.string15 = "0";
                            }
                        }
                    }
                }
            }
            catch { }
            return msLvc;
        }
        #endregion
    }
}
