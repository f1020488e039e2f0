/*
 * Builds SQL text against the asset table ASM_A1 and the category dictionary DIC_A4, and uses it
 * for three jobs. The first is a per-category statistics table with a totals row:
 * GetAssetDataTable produces the rows, GetTotal sums them and GetAllData appends those sums as the
 * last row. The second is new asset codes, made from a date, from a category code, or as a
 * dash-suffixed sub-code of another asset. The third is saving assets: EamSaveAsset passes a list
 * to EamAddnewAsset, which inserts all rows in one batch with consecutive ids and then walks the
 * list again in the same order to give each asset a generated code and a log entry. Save sends a
 * single asset either to add or to update, depending on whether it already carries an id.
 */
using System;
using System.Data;
using Callemex.Utils;
using System.Collections.Generic;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Text;
using Callemex.SysDictionary;
using Callemex.Common;
using Callemex.SysLogin;
using Callemex.Interface;
using System.Xml.Linq;

namespace Callemex.Asm
{
    public partial class AssetSQL : IAsset
    {
        /// <summary>
        /// Returns one row per dictionary category that has a non-zero asset count, with its
        /// quantity, original worth and net worth. The sums roll up every deeper subcategory into
        /// each ancestor level.
        /// </summary>
        public DataTable GetAssetDataTable(MsQuery msQuery)
        {
            // queryText is pasted verbatim into all eight sub-selects, so it must be empty or
            // start with " and ...". A null value is harmless, because the fixed filter appended
            // below turns it into a string.
            string queryStr = msQuery.queryText;
            string joinTable = msQuery.baseMeno1;

            if (!string.IsNullOrEmpty(queryStr))
            {
                // The placeholders let a caller write a filter without knowing that the asset
                // table is aliased "a" in every sub-select.
                queryStr = queryStr.Replace("$$deptIds$$", "a.asm_a1_100");
                queryStr = queryStr.Replace("$$assetTypeCode$$", "a.asm_a1_60");
            }
            // This filter is always appended, even when the caller sent nothing. It begins with "
            // and", so it slots in after each sub-select's existing where conditions.
            queryStr += "  and asm_a1_70='0' and asm_a1_120 not in ('001005') ";

            if (!string.IsNullOrEmpty(joinTable))
            {
                // joinTable is appended straight after "ON v1.dicsubcode=D.DIC_A4_20" in both
                // halves, so it must be extra join or condition text. The placeholder becomes the
                // length of the grouped subcode, which lets the caller filter on the roll-up
                // level.
                joinTable = joinTable.Replace("$$categoryCodeLength$$", "LEN(v1.dicsubcode)");
            }

            // DIC_A4_20 is treated as a hierarchy of 4-character segments. Each union branch
            // groups by a prefix of 4, 8, 12 or 16 characters, so an asset in a 12-character
            // category is counted at its 4-, 8- and 12-character ancestors. The len(...)<>4/8/12
            // tests stop short codes from repeating at deeper levels: for an 8-character code such
            // as "00010002", left(...,12) is still "00010002", so its length of 8 excludes it from
            // the 12 branch and the 16 branch. The first half covers rows whose bas_a1_80 is not 1
            // (null counts as 0) and multiplies asm_a1_270 and asm_a1_810 by the quantity
            // asm_a1_90. The second half covers bas_a1_80=1 and sums those values without
            // multiplying. V4 then adds both halves per dictionary row and orders by dic_a4_10.
            // Because DIC_A4 is left-joined to assets, categories with no assets still appear with
            // null sums, and iif(isnull()) turns those into 0.
            string strSql = "SELECT V4.code,V4.name,SUM(V4.counts) as counts ,SUM(V4.worth) as worth,SUM(pnetworth) as networth "
                            + "FROM ( SELECT d.dic_a4_10, d.dic_a4_30 as code,d.dic_a4_40 as name,iif(IsNull(v1.counts), 0, v1.counts) as counts, iif(isnull(v1.worth),0,v1.worth) as worth,iif(isnull(v1.pnetworth),0,v1.pnetworth) as pnetworth FROM "
                            + " (select left(dic_a4_20,4) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where 1=1 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + queryStr + " group by left(dic_a4_20,4) "
                            + " union "
                            + " select left(dic_a4_20,8) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,8))<>4 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1" + queryStr + " group by left(dic_a4_20,8) "
                            + " union "
                            + " select left(dic_a4_20,12) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,12))<>4 and len(left(dic_a4_20,12))<>8 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + queryStr + " group by left(dic_a4_20,12) "
                            + " union "
                            + " select left(dic_a4_20,16) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_90*asm_a1_270) as worth,sum(asm_a1_90*asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,16))<>4 and len(left(dic_a4_20,16))<>8 and len(left(dic_a4_20,16))<>12 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)<>1 " + queryStr + " group by left(dic_a4_20,16)) as v1 "
                            + " LEFT JOIN DIC_A4 as D ON v1.dicsubcode=D.DIC_A4_20" + joinTable
                            + " UNION "
                            + " SELECT d.dic_a4_10, d.dic_a4_30 as code,d.dic_a4_40 as name,iif(isnull(v1.counts),0,v1.counts) as counts,iif(isnull(v1.worth),0,v1.worth) as worth,iif(isnull(v1.pnetworth),0,v1.pnetworth) as networth FROM "
                            + " (select left(dic_a4_20,4) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where 1=1 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + queryStr + " group by left(dic_a4_20,4) "
                            + " union "
                            + " select left(dic_a4_20,8) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,8))<>4 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + queryStr + " group by left(dic_a4_20,8) "
                            + " union "
                            + " select left(dic_a4_20,12) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,12))<>4 and len(left(dic_a4_20,12))<>8 and iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + queryStr + " group by left(dic_a4_20,12) "
                            + " union "
                            + " select left(dic_a4_20,16) as dicsubcode,sum(asm_a1_90) as counts,sum(asm_a1_270) as worth,sum(asm_a1_810) as pnetworth from ((dic_a4 d left join asm_a1 as a on a.asm_a1_80=d.dic_a4_10) left join bas_a1 as b1 on a.ASM_A1_250=b1.bas_a1_30) where len(left(dic_a4_20,16))<>4 and len(left(dic_a4_20,16))<>8 and len(left(dic_a4_20,16))<>12 and  iif(isnull(b1.bas_a1_80),0,b1.bas_a1_80)=1 " + queryStr + " group by left(dic_a4_20,16) ) as v1 "
                            + " LEFT JOIN DIC_A4 as D ON v1.dicsubcode=D.DIC_A4_20" + joinTable + ")"
                            + " as V4 GROUP BY v4.dic_a4_10,V4.code,V4.name order by v4.dic_a4_10";

            // Every column is a string holding preformatted text, and the captions are the display
            // headers. GetTotal therefore has to parse the numbers back out of these strings.
            DataTable dTable = new DataTable();
            dTable.Columns.Add("order", typeof(string));//序号
            dTable.Columns.Add("code", typeof(string));//分类编号
            dTable.Columns.Add("name", typeof(string));//分类名称
            dTable.Columns.Add("counts", typeof(string));//数量
            dTable.Columns.Add("worth", typeof(string));//原值
            dTable.Columns.Add("networth", typeof(string));//净值
            dTable.Columns["order"].Caption = "序号";
            dTable.Columns["code"].Caption = "资产分类编码";
            dTable.Columns["name"].Caption = "资产分类名称";
            dTable.Columns["counts"].Caption = "数量";
            dTable.Columns["worth"].Caption = "原值";
            dTable.Columns["networth"].Caption = "净值";

            // The reader is disposed when the using block ends, including when Parse throws
            // partway through.
            using (IDataReader reader = DataAccessor.ExecuteReader(strSql))
            {
                int order = 0;
                while (reader.Read())
                {
                    // Rows with an empty or "0" count are skipped, and order is only incremented
                    // for rows that are kept. For example, categories with counts 3, 0 and 5 are
                    // numbered 1 and 2.
                    if (!string.IsNullOrEmpty(reader["counts"].ToString())
                        && reader["counts"].ToString() != "0")
                    {
                        DataRow drRow = dTable.NewRow();
                        order++;
                        drRow["order"] = order.ToString();
                        drRow["code"] = reader["code"].ToString();
                        drRow["name"] = reader["name"].ToString();
                        drRow["counts"] = reader["counts"].ToString();
                        // The query already turns missing sums into 0, so Parse always gets a
                        // number. "{0:n}" adds group separators and two decimals in the current
                        // culture, so 12345.6 becomes "12,345.60" in an en-US culture.
                        drRow["worth"] = string.Format("{0:n}", double.Parse(reader["worth"].ToString()));
                        drRow["networth"] = string.Format("{0:n}", double.Parse(reader["networth"].ToString()));
                        dTable.Rows.Add(drRow);
                    }
                }
            }

            return dTable;
        }

        /// <summary>
        /// Sums counts, worth and net worth over every row whose code is not empty. The totals row
        /// that GetAllData adds has an empty code, so running this again on a table that already
        /// has totals does not count them twice. double.Parse(string) accepts thousands separators,
        /// so the "{0:n}" text round-trips as long as the culture is the same for formatting and
        /// parsing.
        /// </summary>
        public List<string> GetTotal(DataTable dTable)
        {
            List<string> lstTemp = new List<string>();
            double counts = 0;
            double worth = 0;
            double networth = 0;
            for (int i = 0; i < dTable.Rows.Count; i++)
            {
                DataRow dr = dTable.Rows[i];
                if (dr["code"].ToString() != "")
                {
                    counts += double.Parse(dr["counts"].ToString());
                    worth += double.Parse(dr["worth"].ToString());
                    networth += double.Parse(dr["networth"].ToString());
                }
            }
            // The list order is count, worth, net worth, and GetAllData reads them by index 0, 1
            // and 2. The count is also formatted with "{0:n}", so a total of 7 appears as "7.00".
            lstTemp.Add(string.Format("{0:n}", counts));
            lstTemp.Add(string.Format("{0:n}", worth));
            lstTemp.Add(string.Format("{0:n}", networth));
            return lstTemp;
        }

        /// <summary>
        /// Appends the totals row to the same table instance and returns it. A null or empty table
        /// comes back unchanged and gets no totals row. lstAllCountAndWorth must hold at least
        /// three entries in GetTotal's order.
        /// </summary>
        public DataTable GetAllData(DataTable dTable, List<string> lstAllCountAndWorth)
        {
            if (dTable != null && dTable.Rows.Count > 0)
            {
                DataRow drRow = dTable.NewRow();
                drRow["order"] = "";
                drRow["code"] = "";
                drRow["name"] = "合计";
                drRow["counts"] = lstAllCountAndWorth[0];
                drRow["worth"] = lstAllCountAndWorth[1];
                drRow["networth"] = lstAllCountAndWorth[2];
                dTable.Rows.Add(drRow);
            }
            return dTable;
        }

        /// <summary>
        /// Builds the code as today's date in yyyyMMdd form followed by a four-digit serial, one
        /// above the largest serial already used under that date. If the largest matching code ends
        /// in 0041, the new code ends in 0042.
        /// </summary>
        public string CreatAssetCodeByDate()
        {
            string assetCode = string.Empty;
            string strCurrentDate = DateTime.Now.ToString("yyyyMMdd");
            int maxSerial = 0;

            try
            {

                // instr(...)=1 keeps codes that start with today's date, and instr(...,'-')=0
                // leaves out the dash-suffixed sub-codes made by CreatSignAssetCode. max()
                // compares strings, which matches numeric order only while the serial part keeps
                // its fixed width.
                string strSql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + strCurrentDate + "')=1 and instr(asm_a1_20,'-')=0";
                string strMaxCode = DataAccessor.ExecuteScalar(strSql).ToString();
                if (null != strMaxCode)
                {
                    // The serial is the last four characters of the largest code. When no code
                    // matches, there is no usable four-character tail, an exception is thrown and
                    // caught below, and maxSerial stays 0, so the result ends in 0001.
                    maxSerial = Convert.ToInt32(strMaxCode.Substring(strMaxCode.Length - 4, 4));
                }
            }
            catch
            {
            }

            // "{0:0000}" zero-pads to four digits, so 42 becomes "0042". A value of 10000 or more
            // prints all of its digits.
            assetCode = strCurrentDate + string.Format("{0:0000}", (maxSerial + 1));
            return assetCode;
        }

        /// <summary>
        /// Same serial scheme as the date version, but the prefix is the DIC_A4_30 code of the
        /// category whose DIC_A4_10 equals categoryId. A category code "0102" with no assets yet
        /// gives "01020001".
        /// </summary>
        public string CreatAssetCodeByCategoryCode(string categoryId)
        {
            string assetCode = string.Empty;
            int maxSerial = 0;
            string categoryCode = string.Empty;
            try
            {
                // int.Parse rejects a non-numeric categoryId before any SQL runs. The catch then
                // leaves categoryCode empty, and the method returns just "0001".
                categoryCode = DataAccessor.ExecuteScalar("SELECT DIC_A4_30 FROM DIC_A4 WHERE DIC_A4_10=" + int.Parse(categoryId)).ToString();
                string strSql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + categoryCode.Replace("'", "''") + "')=1 and instr(asm_a1_20,'-')=0 ";
                string strMaxCode = DataAccessor.ExecuteScalar(strSql).ToString();
                if (null != strMaxCode)
                {
                    maxSerial = Convert.ToInt32(strMaxCode.Substring(strMaxCode.Length - 4, 4));
                }
            }
            catch
            {
            }

            assetCode = categoryCode + string.Format("{0:0000}", (maxSerial + 1));
            return assetCode;
        }

        /// <summary>
        /// Same scheme again, but the category is looked up by its DIC_A4_40 name, limited to rows
        /// with DIC_A4_110='0' and taking the first match. If no category is found, the prefix
        /// stays empty.
        /// </summary>
        public string CreatAssetCodeByCategoryName(string categoryName)
        {
            string assetCode = string.Empty;
            int maxSerial = 0;
            string categoryCode = string.Empty;
            try
            {
                categoryCode = DataAccessor.ExecuteScalar("SELECT TOP 1 DIC_A4_30 FROM DIC_A4 WHERE DIC_A4_110='0' AND DIC_A4_40='" + categoryName.Replace("'", "''") + "'").ToString();
                string strSql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + categoryCode + "')=1 and instr(asm_a1_20,'-')=0 ";
                string strMaxCode = DataAccessor.ExecuteScalar(strSql).ToString();
                if (null != strMaxCode)
                {
                    maxSerial = Convert.ToInt32(strMaxCode.Substring(strMaxCode.Length - 4, 4));
                }
            }
            catch
            {
            }

            assetCode = categoryCode + string.Format("{0:0000}", (maxSerial + 1));
            return assetCode;
        }

        /// <summary>
        /// Builds a sub-code of the form parent code + "-" + two-digit serial. The serial is one
        /// above the largest existing sub-code of that parent: if parent "X100" already has
        /// "X100-03", the result is "X100-04".
        /// </summary>
        public string CreatSignAssetCode(string mainAstId)
        {
            string assetCode = string.Empty;
            int maxSerial = 0;
            string categoryCode = string.Empty;
            try
            {
                string strSql = string.Empty;
                // When mainAstId is empty, the parent lookup is skipped, categoryCode stays empty
                // and the returned value starts with the dash.
                if (!string.IsNullOrEmpty(mainAstId))
                {
                    categoryCode = DataAccessor.ExecuteScalar("SELECT ASM_A1_20 FROM ASM_A1 WHERE ASM_A1_10=" + int.Parse(mainAstId)).ToString();
                    // Matching on the parent code followed by "-" restricts the search to this
                    // parent's sub-codes, and instr(...,'-')>0 excludes plain codes.
                    strSql = "select max(asm_a1_20) from asm_a1 where instr(asm_a1_20,'" + categoryCode.Replace("'", "''") + "-')=1 and instr(asm_a1_20,'-')>0";
                }
                string strMaxCode = DataAccessor.ExecuteScalar(strSql).ToString();
                if (null != strMaxCode)
                {
                    // Only the last two characters are read, to match the "{0:00}" width used when
                    // the sub-code is built.
                    maxSerial = Convert.ToInt32(strMaxCode.Substring(strMaxCode.Length - 2, 2));
                }
            }
            catch
            {
            }
            assetCode = categoryCode + "-" + string.Format("{0:00}", (maxSerial + 1));
            return assetCode;
        }

        /// <summary>
        /// Returns a SELECT over ASM_A1 whose columns are the dictionary entries with
        /// DIC_B1_100='1' for table ASM_A1, aliased by their Chinese names. assetId is placed
        /// inside "in (...)" unquoted, so it can be a comma-separated id list such as "3,7,9". The
        /// asm_a1_70='0' filter is the same one the statistics query applies.
        /// </summary>
        public string GetAssetSQL(string assetId)
        {
            List<MsAssetDict> msAssetDictList = new List<MsAssetDict>();
            msAssetDictList = GetColumnsByWhereStr("DIC_B1_100='1' and DIC_B1_20='ASM_A1'");
            string sqlStr = BuilderSqlStringAllChinese(msAssetDictList, "ASM_A1");
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(sqlStr).Append(" where ASM_A1_10 in (" + assetId.ToString() + ") ").
                 Append("and asm_a1_70='0'");
            return sbSql.ToString();
        }

        #region 资产公共方法
        /// <summary>
        /// Builds "SELECT ... FROM tablename" plus one LEFT JOIN per relation column. Each join
        /// text ends with ")", and one "(" is added before the table name for every join, so the
        /// brackets balance. Two joins give "FROM  ( (ASM_A1 LEFT JOIN ...) LEFT JOIN ...)". The
        /// columns appear in list order.
        /// </summary>
        public string BuilderSqlStringAllChinese(List<MsAssetDict> msAssetDictList, string tablename)
        {
            StringBuilder sbJoinSql = new StringBuilder();
            StringBuilder sbSql = new StringBuilder();
            string columnList = string.Empty;
            string strJoin = string.Empty;
            StringBuilder sbTable = new StringBuilder();
            for (int i = 0; i < msAssetDictList.Count; i++)
            {
                // A plain column is selected as "columnName AS chineseName" from the main table.
                if (msAssetDictList[i].isRelationTable != "1")
                {
                    columnList = columnList + msAssetDictList[i].columnName + " AS " + msAssetDictList[i].chineseName + ",";
                }
                // A relation column is instead read from the joined table through its alias, and
                // the join links tableName.columnName to the alias's relationFieldId.
                if (msAssetDictList[i].isRelationTable == "1")
                {
                    columnList = columnList + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldName + " AS " + msAssetDictList[i].chineseName + ",";
                    strJoin = " LEFT JOIN " + msAssetDictList[i].relationTableName + " " + msAssetDictList[i].relationTableByname + " ON " + msAssetDictList[i].tableName + "." + msAssetDictList[i].columnName + " = " + msAssetDictList[i].relationTableByname + "." + msAssetDictList[i].relationFieldId + ") ";
                    sbJoinSql.Append(strJoin).Append(" ");
                    sbTable.Append(" (");
                }
            }
            // Removes the comma left after the last column.
            columnList = columnList.TrimEnd(',');
            sbSql.Append(" SELECT ").Append(columnList).Append(" FROM ")
                 .Append(sbTable).Append(tablename);
            sbSql.Append(sbJoinSql.ToString()).Append(" ");
            sbTable = null;
            sbJoinSql = null;
            return sbSql.ToString();
        }
        #endregion

        #region x新增接口Eam保存资产
        /// <summary>
        /// Rejects a null list with "-999". Any other list, including an empty one, always goes
        /// down the add path, because this entry point has no update branch.
        /// </summary>
        public EamMsResult EamSaveAsset(List<EamMsAsset> msAst,string mainAstId)
        {
            EamMsResult msResult = new EamMsResult();
            if (null == msAst)
            {
                msResult.ResultNum = "-999";
                msResult.ResultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                //新增
                msResult = EamAddnewAsset(msAst, mainAstId);
                return msResult;
            }
        }

        /// <summary>
        /// 新增资产
        /// </summary>
        /// <param name="msAstList"></param>
        /// <returns></returns>
        private EamMsResult EamAddnewAsset(List<EamMsAsset> msAstList,string mainAstId)
        {
            // Works in two passes. The first pass turns each asset into one INSERT and runs them
            // all in a single batch. The second pass runs only after a positive batch result: it
            // visits the assets in the same order, generates codes for those that lack one, and
            // writes the add log.
            CommonCodeInterface commCodeInterface = new CommonCodeInterface();
            EamMsResult msResult = new EamMsResult();//更新完以后获取的保存结果表
            List<string> sqlStrlst = new List<string>();//构造的批量数据库更新语句
            StringBuilder stringBuffer = new StringBuilder(); //构造的数据库更新语句
            //获取系统辅助字段及其值
            string[] sysField = GetSysFieldSQL("ASM_A1");
            // The returned value is used directly as the first new ASM_A1_10 and is incremented
            // per asset, so the batch gets consecutive ids. tempAssetId keeps the starting value
            // so the second pass can recompute each asset's id.
            int maxAssetId = DataUtils.GetMaxId("ASM_A1", "ASM_A1_10");
            int tempAssetId = maxAssetId;
            XElement requestXml = null;//编码规则xml
            //给每一个资产category赋id
            foreach (EamMsAsset assetTmp in msAstList)
            {
                EamMsAsset msAsset = assetTmp;

                // This column list must match the VALUES appended below position by position.
                // Adding or removing a column means changing a value at the same place.
                // sysField[0] adds the six system columns from GetSysFieldSQL.
                stringBuffer.Append("INSERT INTO ASM_A1");
                stringBuffer.Append("(ASM_A1_10,ASM_A1_20,ASM_A1_30,ASM_A1_35,ASM_A1_40,ASM_A1_50,ASM_A1_60,ASM_A1_70,ASM_A1_80,ASM_A1_90,ASM_A1_100, ");
                stringBuffer.Append("ASM_A1_110,ASM_A1_120,ASM_A1_130,ASM_A1_140,ASM_A1_150,ASM_A1_160,ASM_A1_170,ASM_A1_180,ASM_A1_190,ASM_A1_200,");
                stringBuffer.Append("ASM_A1_210,ASM_A1_220,ASM_A1_230,ASM_A1_240,ASM_A1_250,ASM_A1_260,ASM_A1_270,ASM_A1_280,ASM_A1_290,ASM_A1_300,");
                stringBuffer.Append("ASM_A1_310,ASM_A1_320,ASM_A1_330,ASM_A1_340,ASM_A1_350,ASM_A1_360,ASM_A1_370,ASM_A1_380,ASM_A1_390,ASM_A1_400,");
                stringBuffer.Append("ASM_A1_410,ASM_A1_420,ASM_A1_430,ASM_A1_440,ASM_A1_450,ASM_A1_460,ASM_A1_470,ASM_A1_480,ASM_A1_490,ASM_A1_500,");
                stringBuffer.Append("ASM_A1_510,ASM_A1_520,ASM_A1_530,ASM_A1_540,ASM_A1_550,ASM_A1_560,ASM_A1_570,ASM_A1_580,ASM_A1_590,ASM_A1_600,");
                stringBuffer.Append("ASM_A1_610,ASM_A1_620,ASM_A1_630,ASM_A1_640,ASM_A1_650,ASM_A1_660,ASM_A1_670,ASM_A1_680,ASM_A1_690,ASM_A1_700,");
                stringBuffer.Append("ASM_A1_710,ASM_A1_720,ASM_A1_730,ASM_A1_740,ASM_A1_750,ASM_A1_760,ASM_A1_770,ASM_A1_780,ASM_A1_790,ASM_A1_800,");
                stringBuffer.Append("ASM_A1_810,ASM_A1_820,ASM_A1_830,ASM_A1_840,ASM_A1_850,ASM_A1_860,ASM_A1_870,ASM_A1_880,ASM_A1_890,ASM_A1_900,");
                stringBuffer.Append("ASM_A1_910,ASM_A1_920,ASM_A1_930,ASM_A1_940,");
                stringBuffer.Append(sysField[0]).Append(" )");
                stringBuffer.Append(" VALUES (");

                stringBuffer.Append("'").Append(maxAssetId).Append("',");//资产ID
                //编号
                stringBuffer.Append("'").Append(string.IsNullOrEmpty(msAsset.assetCode) ? maxAssetId.ToString() : msAsset.assetCode.Replace("'", "''")).Append("',");
                // These string properties are dereferenced for Replace, so each one must be
                // non-null. A null value throws here, before the batch runs, and the exception
                // leaves the method with nothing inserted.
                stringBuffer.Append("'").Append(msAsset.assetOriCode.Replace("'", "''")).Append("',");
                stringBuffer.Append("'").Append("").Append("',");//资产简码
                stringBuffer.Append("'").Append("").Append("',");//来源单据类型
                stringBuffer.Append("'").Append(msAsset.assetName.Replace("'", "''")).Append("',");
                stringBuffer.Append("'").Append(msAsset.assetTypeNum.Replace("'", "''")).Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append(msAsset.category.Replace("'", "''")).Append("',");//资产类别  
                stringBuffer.Append("'").Append(msAsset.quantity.Replace("'", "''")).Append("',");
                stringBuffer.Append("'").Append(msAsset.useDeptId.Replace("'", "''")).Append("',");//使用部门
                stringBuffer.Append("'").Append(msAsset.useUserId.Replace("'", "''")).Append("',");//使用人
                stringBuffer.Append("'").Append(msAsset.status.Replace("'", "''")).Append("',");

                stringBuffer.Append("'").Append("").Append("',");//管理区域
                stringBuffer.Append("'").Append("").Append("',");//管理人
                stringBuffer.Append("'").Append("").Append("',");//监管人
                stringBuffer.Append("'").Append(msAsset.adminDeptId.Replace("'", "''")).Append("',");//管理部门
                stringBuffer.Append("'").Append(msAsset.addMode.Replace("'", "''")).Append("',");//增加方式

                stringBuffer.Append("'").Append("").Append("',");//增加方式对应的值
                stringBuffer.Append("'").Append("0").Append("',");//停用位
                // The audit time and the print-label time are both set to the current system date
                // from DateLib, not taken from the asset.
                stringBuffer.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.date)).Append("',");//审核时间--默认系统当前时间
                stringBuffer.Append("'").Append(msAsset.standard.Replace("'", "''")).Append("',");//规格型号
                stringBuffer.Append("'").Append(msAsset.serialNo.Replace("'", "''")).Append("',");
                stringBuffer.Append("'").Append("0").Append("',");//打印标签标识
                stringBuffer.Append("'").Append(DateLib.GetSysCurDateTime(FormatType.date)).Append("',");//打印标签时间

                stringBuffer.Append("'").Append(msAsset.measureUnit.Replace("'", "''")).Append("',");//计量单位
                stringBuffer.Append("'").Append(msAsset.addressId.Replace("'", "''")).Append("',");//存放地点代码
                stringBuffer.Append("'").Append(msAsset.assetOriWorth.Replace("'", "''")).Append("',");//原币原值

                stringBuffer.Append("'").Append("").Append("',");//原币币种
                stringBuffer.Append("'").Append(msAsset.insDt.Replace("'", "''")).Append("',");//安装日期

                stringBuffer.Append("'").Append("0").Append("',");//折旧方法
                stringBuffer.Append("'").Append("0").Append("',");//使用年限
                stringBuffer.Append("'").Append("").Append("',");//折旧科目
                stringBuffer.Append("'").Append("").Append("',");//累计折旧科目
                stringBuffer.Append("'").Append("").Append("',");//固定资产科目

                stringBuffer.Append("'").Append("").Append("',");//原值科目
                // Every new row gets the fixed value "116001" in the column commented as usage
                // status, whatever the asset holds.
                stringBuffer.Append("'").Append("116001").Append("',");//使用状态
                stringBuffer.Append("'").Append("").Append("',");//上级领用单位
                stringBuffer.Append("'").Append("").Append("',");//资产摘要
                stringBuffer.Append("'").Append(msAsset.drawDt.Replace("'", "''")).Append("',");//领用日期
                stringBuffer.Append("'").Append("").Append("',");//验收令
                stringBuffer.Append("'").Append("").Append("',");//票据号
                stringBuffer.Append("'").Append("").Append("',");//设备档案号
                stringBuffer.Append("'").Append("").Append("',");//存货编码

                stringBuffer.Append("'").Append("").Append("',");//资产来源
                stringBuffer.Append("'").Append(msAsset.entryDt.Replace("'", "''")).Append("',");//入账日期
                stringBuffer.Append("'").Append(msAsset.date8.Replace("'", "''")).Append("',");//投入使用日期
                stringBuffer.Append("'").Append(msAsset.date9.Replace("'", "''")).Append("',");//报废日期
                stringBuffer.Append("'").Append(msAsset.purchaseDt.Replace("'", "''")).Append("',");//购买日期
                stringBuffer.Append("'").Append(msAsset.assetPurpose.Replace("'", "''")).Append("',");//资产用途
                stringBuffer.Append("'").Append(msAsset.brand.Replace("'", "''")).Append("',");//品牌
                stringBuffer.Append("'").Append(msAsset.factoryName.Replace("'", "''")).Append("',");//生产厂家
                stringBuffer.Append("'").Append(msAsset.providerName.Replace("'", "''")).Append("',");//供应商
                stringBuffer.Append("'").Append("").Append("',");//保修卡
                stringBuffer.Append("'").Append(msAsset.memo.Replace("'", "''")).Append("',");//备注
                stringBuffer.Append("'").Append("").Append("',");//明细账号
                stringBuffer.Append("'").Append(msAsset.depAddressName.Replace("'", "''")).Append("',");//存放地点名称
                stringBuffer.Append("'").Append(msAsset.serialNum).Append("',");//序号
                stringBuffer.Append("'").Append("").Append("',");//增加方式名称);
                stringBuffer.Append("'").Append(msAsset.str11.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str12.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str13.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str14.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str15.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str16.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str17.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str18.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str19.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.str20.Replace("'", "''")).Append("',");//备用字符串

                stringBuffer.Append("'").Append("").Append("',");//备用日期
                stringBuffer.Append("'").Append("").Append("',");
                stringBuffer.Append("'").Append("").Append("',");
                stringBuffer.Append("'").Append("").Append("',");
                stringBuffer.Append("'").Append("").Append("',");
                stringBuffer.Append("'").Append("").Append("',");
                stringBuffer.Append("'").Append("").Append("',");

                stringBuffer.Append("'").Append(msAsset.memo1.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append(msAsset.memo2.Replace("'", "''")).Append("',");//备用字符串
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");
                stringBuffer.Append("'").Append("0").Append("',");

                stringBuffer.Append("'").Append("").Append("',");//固定资产科目名称
                // The category value is written a second time, into the column commented as the
                // category name.
                stringBuffer.Append("'").Append(msAsset.category.Replace("'", "''")).Append("',");//资产类别名称
                stringBuffer.Append("'").Append("").Append("',");//卡片编号明细
                stringBuffer.Append("'").Append(msAsset.financeDeptName.Replace("'", "''")).Append("',");//所属财务核算中心
                stringBuffer.Append("'").Append("").Append("',");//所在实验室

                // sysField[1] holds the values for the six system columns in the same order as
                // sysField[0], and it closes the VALUES list.
                stringBuffer.Append(sysField[1]).Append(")");
                // With a starting id of 100, three assets receive 100, 101 and 102.
                maxAssetId++;
                sqlStrlst.Add(stringBuffer.ToString());
                // The builder is cleared so that the next asset's INSERT starts from empty.
                stringBuffer.Remove(0, stringBuffer.ToString().Length);
            }

            //更新数据库
            int result = DataAccessor.ExecuteNonQuery(sqlStrlst);
            stringBuffer.Remove(0, stringBuffer.ToString().Length);

            // Only a result greater than zero counts as stored. Zero leads to the "-1" failure
            // result and skips code generation and logging entirely.
            if (result > 0)
            {
                //入库成功
                try
                {
                    #region 添加日志
                    string assetcodes = "";
                    foreach (EamMsAsset assetTmp in msAstList)
                    {
                        EamMsAsset msAsset = assetTmp;

                        // tempAssetId is incremented for every asset, including those that kept
                        // their own code, so it stays equal to the id that asset received in the
                        // first pass.
                        if (string.IsNullOrEmpty(msAsset.assetCode) || msAsset.assetCode==tempAssetId.ToString())
                        {
                            try
                            {
                            // The code is generated from "052005" and the asset's id, then read
                            // out of the returned XML by ParseCode. Only generated codes are added
                            // to assetcodes, so assets that came with their own code do not appear
                            // in ResultCode.
                            requestXml = commCodeInterface.CreateCode("052005", tempAssetId.ToString(), true);
                            msAsset.assetCode = commCodeInterface.ParseCode(requestXml);
                            assetcodes = assetcodes+(assetcodes == "" ? msAsset.assetCode : "," + msAsset.assetCode);
                            if (!string.IsNullOrEmpty(msAsset.assetCode))
                            {
                                // The placeholder code in the stored row is overwritten with the
                                // generated one. Only then is the add log built and sent, and it
                                // is skipped if the list comes back empty.
                                UpdateAssetCode(tempAssetId.ToString(),msAsset.assetCode);
                                List<MsLog> logList = EamAssembleAddAssetLog(msAsset);
                                SysLogInterface logInterface = new SysLogInterface();
                                if (null != logList && logList.Count > 0)
                                {
                                    logInterface.AddOperateLog(logList);
                                }
                                logList = null;
                                logInterface = null;
                            }
                            else
                            {
                                // An empty generated code deletes only this asset's row and stops
                                // the loop. Earlier assets keep their new codes and logs, and
                                // later assets keep their rows with the id placeholder code.
                                DeleteAsset(tempAssetId.ToString());
                                msResult.ResultNum = "-1";
                                msResult.ResultMsg = "保存失败！";
                                return msResult;
                            }
                            }
                            catch(Exception ex)
                            {
                            // Any exception while generating, updating or logging is handled like
                            // an empty code: this asset's row is deleted and the result becomes
                            // "-990" with the exception message.
                            DeleteAsset(tempAssetId.ToString());
                            msResult.ResultNum = "-990";
                            msResult.ResultMsg = ex.Message;
                            return msResult;
                            }
                        }
                        tempAssetId++;
                    }

                    // Success is reported only after every asset has passed through the second
                    // loop. ResultCode holds the generated codes joined by commas.
                    msResult.ResultNum = "1";
                    msResult.ResultMsg = "保存成功！";
                    msResult.ResultCode = assetcodes;
                    #endregion
                }
                catch (Exception ex)
                {
                    //保存日志异常
                    msResult.ResultNum = "-990";
                    // Catches exceptions raised in the second pass outside the per-asset try, and
                    // reports them as "-990" with the message.
                    msResult.ResultMsg = ex.Message;
                }
            }
            else
            {
                msResult.ResultNum = "-1";
                msResult.ResultMsg = "保存失败！";
            }

            return msResult;
        }
        #endregion

        /// <summary>
        /// 获取系统添加字段SQL语句
        /// 字段 _9990 至 _9995：单位、部门、岗位、职位、添加人、添加日期时间
        /// </summary>
        /// <param name="sTableName"></param>
        /// <returns></returns>
        private string[] GetSysFieldSQL(string sTableName)
        {
            // Returns two strings: the six system column names and their values in the same order.
            // The first four ids and the user id come from a new LoginUser and are inserted
            // unquoted, and an empty id becomes the literal null. With OrganId "12" and an empty
            // DeptId, the values start "12,null,". The time is quoted in yyyy-MM-dd HH:mm form.
            string[] sysFieldSql = new string[2];
            StringBuilder strFields=new StringBuilder();
            StringBuilder strValues = new StringBuilder();

            strFields.Append(sTableName + "_9990,").Append(sTableName + "_9991,");
            strFields.Append(sTableName + "_9992,").Append(sTableName + "_9993,");
            strFields.Append(sTableName + "_9994,").Append(sTableName + "_9995");

            LoginUser UserInfo = new LoginUser();
            string ls_OrganID = UserInfo.OrganId == "" ? "null" : UserInfo.OrganId;
            string ls_DeptID = UserInfo.DeptId == "" ? "null" : UserInfo.DeptId;
            string ls_PosID = UserInfo.PosId == "" ? "null" : UserInfo.PosId;
            string ls_ClsID = UserInfo.ClassId == "" ? "null" : UserInfo.ClassId;

            strValues.Append(ls_OrganID).Append(",").Append(ls_DeptID).Append(",");
            strValues.Append(ls_PosID).Append(",").Append(ls_ClsID).Append(",");
            strValues.Append(UserInfo.UserId == "" ? "null" : UserInfo.UserId).Append(",'").Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm")).Append("'");

            UserInfo = null;

            sysFieldSql[0] = strFields.ToString();
            sysFieldSql[1] = strValues.ToString();
            return sysFieldSql;
        }

        #region x组装数据------日志记录
        /// <summary>
        /// 组装数据(日志)--接口传过来字段组装
        /// </summary>
        /// <param name="msAst"></param>
        /// <returns></returns>
        private List<MsLog> EamAssembleAddAssetLog(EamMsAsset msAst)
        {
            // Builds one add-operation log whose description replaces ids with readable names: the
            // asset type comes from the dictionary, the category and department from GetFullName,
            // and the user from sysCommonInterface. A blank id leaves that name empty. Any
            // exception is swallowed and an empty list is returned, which makes the caller skip
            // AddOperateLog.
            List<MsLog> lstLogs = new List<MsLog>();
            try
            {
                if (null != msAst)
                {
                    string assetTypeNum = string.Empty;
                    string category = string.Empty;
                    string useDeptId = string.Empty;
                    string useUserId = string.Empty;

                    DictionaryInterface dictionaryInterface = new DictionaryInterface();
                    if (!string.IsNullOrEmpty(msAst.assetTypeNum))
                    {
                        assetTypeNum = dictionaryInterface.GetDictObject(msAst.assetTypeNum).dicName;
                    }

                    if (!string.IsNullOrEmpty(msAst.category))
                    {
                        category = GetFullName("ASM_A1_80", msAst.category);
                    }
                    if (!string.IsNullOrEmpty(msAst.useDeptId))
                    {
                        useDeptId = GetFullName("ASM_A1_100", msAst.useDeptId);
                    }

                    if (!string.IsNullOrEmpty(msAst.useUserId))
                    {
                        useUserId = sysCommonInterface.GetMsUserByUserId(msAst.useUserId).userName;
                    }

                    MsLog msLog = new MsLog();
                    // Both type codes are fixed values passed through as they stand.
                    msLog.logOperaType = "907001";  //操作类型新增
                    msLog.functionCode = "908001";  //功能类型 新增
                    msLog.detail = "新增资产";

                    // The generated assetCode must already be set on msAst, because the caller
                    // builds this log only after ParseCode has filled it in.
                    string logdesc = " 编号 :" + msAst.assetCode + " 、名称：" + msAst.assetName + " 、类别：" + assetTypeNum + " 、分类：" + category + " 、使用部门：" + useDeptId + " 、使用人员：" + useUserId;
                    msLog.logDesc = logdesc;
                    lstLogs.Add(msLog);
                }

            }
            catch
            {
                //获取系统日志数据异常
            }
            return lstLogs;
        }
        #endregion

        #region 保存标签打印状态
        /// <summary>
        /// Sets ASM_A1_600 to isPrint on rows whose ASM_A1_20 equals assetId. That is the column
        /// the insert fills with the asset code, so callers pass the code. assetId becomes one
        /// quoted literal, so "a,b" matches only a code spelled exactly "a,b". A null argument is
        /// treated as an empty string.
        /// </summary>
        public MsResult UpdateIsWriteLable(string assetId,string isPrint)
        {
            MsResult msResult = new MsResult();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update ASM_A1 set ASM_A1_600 = '"+(isPrint ?? "").Replace("'", "''")+"' where ASM_A1_20 in ('" + (assetId ?? "").Replace("'", "''") + "')");
            int intResult = DataAccessor.ExecuteNonQuery(sbSql.ToString());

            if (intResult > 0)
            {
                // On success, resultNum carries the assetId that was passed in, not a count of
                // rows.
                msResult.resultNum = assetId;
                msResult.resultMsg = "保存成功！";
            }
            else
            {
                msResult.resultNum = "-1";
                msResult.resultMsg = "操作失败！";
            }

            return msResult;
        }
        #endregion

        /// <summary>
        /// Rejects a null asset with "-999". An asset without assetId is added through addnewAsset,
        /// but only if checkCode accepts it; otherwise the result carries the duplicate-code
        /// message. An asset with an id goes to updateAsset, which receives only userID and deptID,
        /// so sqlStr and mainAstId matter only when adding.
        /// </summary>
        public MsResult Save(MsAsset msAst, string userID, string deptID, string[] sqlStr, string mainAstId)
        {
            MsResult msResult = new MsResult();
            if (null == msAst)
            {
                msResult.resultBool = false;
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            else
            {
                if (string.IsNullOrEmpty(msAst.assetId))
                {
                    //新增
                    if (checkCode(msAst))
                    {
                        msResult = addnewAsset(msAst, userID, sqlStr, mainAstId);
                    }
                    else
                    {
                        msResult.resultBool = false;
                        msResult.resultNum = "-999";
                        msResult.resultMsg = "已存在此资产编号!";
                    }
                }
                else
                {
                    //修改
                    msResult = updateAsset(msAst, userID, deptID);
                }
                return msResult;
            }
        }

    }
}
