using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Callemex.Utils;
using Callemex.Interface;
using Callemex.Message;
using Callemex.Asm.Message;
using System.Web;

namespace Callemex.Asm
{
    /// <summary>
    /// The class has no fields, so instances share no state between calls; each method creates its
    /// own SQL builders and helper objects, and the only shared context is the HTTP session.
    /// </summary>
    public class FinanceSQL : IFinance
    {
        #region IFinance 成员

        /// <summary>
        /// Returns only the assets whose ASM_A1_160 is one of the user ids found under the
        /// logged-in user's department tree, further narrowed by the caller's filter text when one
        /// is given.
        /// </summary>
        public DataSet GetOutputAstList(MsQuery msQuery)
        {
            SysCommonInterface commonInterface = new SysCommonInterface();
            string whereClause = " 1=1 ";//设置查询至少为真，保证后续代码能够接收外来的查询条件
            //获取当前登录人可管理的资产信息
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            string deptId = loginUser.DeptId;
            // getAllSubUserByDeptId returns a comma-separated id string, for example "12,15,40",
            // which is placed directly inside the IN list below.
            string subUserIds = getAllSubUserByDeptId(deptId);
            // An empty id string would produce "IN ()", which does not parse; substituting "0"
            // keeps the statement valid, and then only assets whose ASM_A1_160 equals 0 can match.
            if (string.IsNullOrEmpty(subUserIds))
            {
                subUserIds = "0";
            }
            // No leading space is needed here because the clause built so far ends with one.
            whereClause += "AND ASM_A1_160 IN (" + subUserIds + ") ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryStr = msQuery.queryText;
                // Callers write $$configPrjType$$ in their filter text; it becomes the A.ASM_A1_60
                // column, which works because getOutPutAssets aliases ASM_A1 as A.
                queryStr = queryStr.Replace("$$configPrjType$$", "A.ASM_A1_60");
                whereClause += " AND " + queryStr;
            }
            // The finished clause goes straight after WHERE in getOutPutAssets, so it must be a
            // complete boolean expression.
            return getOutPutAssets(whereClause);
        }

        /// <summary>
        /// Builds the batch dropdown: the first entry is an empty pair, so a blank choice comes
        /// first, followed by one DictLib per ASM_D1 row with the newest ASM_D1_20 first.
        /// </summary>
        public List<DictLib> GetBatchDicts()
        {
            List<DictLib> items = new List<DictLib>();
            DictLib dml = new DictLib("", "");
            items.Add(dml);
            string sqlStr = "SELECT ASM_D1_10,ASM_D1_20 FROM ASM_D1 ORDER BY ASM_D1_20 DESC";
            // The using block disposes the reader even if reading a row throws.
            using (IDataReader dr = DataAccessor.ExecuteReader(sqlStr))
            {
                while (dr.Read())
                {
                    // The constructor receives ASM_D1_20 as its first argument and ASM_D1_10 as
                    // its second, the reverse of their order in the SELECT.
                    dml = new DictLib(dr["ASM_D1_20"].ToString(), dr["ASM_D1_10"].ToString());
                    items.Add(dml);
                }
            }
            return items;
        }
        /// <summary>
        /// msQuery must not be null, because queryText and menuId are read from it without a check;
        /// an empty queryText leaves only the data-right condition in the WHERE clause.
        /// </summary>
        public List<MsFinBatch> GetBatchInfo(MsQuery msQuery)
        {
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            SysRightInterface sysRightInterface = new SysRightInterface();
            string queryVal = msQuery.queryText;
            if (!string.IsNullOrEmpty(queryVal))
            {
                // Each placeholder in the caller's filter maps to an ASM_D1 column:
                // $$checkUserId$$ to the creator id, $$flitDt$$ to ASM_D1_50 and $$checkBatchId$$
                // to the batch id.
                queryVal = queryVal.Replace("$$checkUserId$$", "ASM_D1_40");
                queryVal = queryVal.Replace("$$flitDt$$", "ASM_D1_50");
                queryVal = queryVal.Replace("$$checkBatchId$$", "ASM_D1_10");
            }
            LoginUser loginUser = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
            // SysMenuDataRight supplies the condition for menu msQuery.menuId over table ASM_D1,
            // and that condition is appended last in every case, so the WHERE clause is either
            // "filter AND condition" or the condition alone.
            string dataRightFilter = sysRightInterface.SysMenuDataRight(loginUser, msQuery.menuId, "1", "ASM_D1");
            List<MsFinBatch> items = new List<MsFinBatch>();
            // SYS_A1 is joined twice: alias S resolves the name of the user in ASM_D1_40 and alias
            // M the name of the user in ASM_D1_80. Because both are LEFT JOINs, a missing user
            // leaves the name empty but keeps the batch row.
            string strGetLeaderInfo = " SELECT ASM_D1_10 AS checkBatchId,ASM_D1_20 AS checkBatchDate,ASM_D1_30 AS checkType," +
                    "ASM_D1_40 AS checkNameId, S.SYS_A1_40 AS checkName,ASM_D1_50 AS checkDate,ASM_D1_60 AS checkMemo," +
                    "ASM_D1_70 AS checkFinshDate,ASM_D1_80 AS checkFinshNameId, M.SYS_A1_40 AS checkFinshName" +
                    ",ASM_D1_90 AS str90,ASM_D1_100 AS str100,ASM_D1_110 AS str110,ASM_D1_120 AS str120,ASM_D1_130 AS str130";
            strGetLeaderInfo += " FROM ASM_D1 ";
            strGetLeaderInfo += " LEFT JOIN SYS_A1 S ON ASM_D1_40=S.SYS_A1_10";
            // The string ends with WHERE, so whatever follows must be a complete condition, which
            // is why the data-right filter is always appended.
            strGetLeaderInfo += " LEFT JOIN SYS_A1 M ON ASM_D1_80=M.SYS_A1_10   WHERE ";
            if (!string.IsNullOrEmpty(queryVal))
            {
                strGetLeaderInfo += queryVal + " AND ";
            }
            strGetLeaderInfo += dataRightFilter;
            strGetLeaderInfo += "  order by ASM_D1_20 desc";
            using (IDataReader dr = DataAccessor.ExecuteReader(strGetLeaderInfo))
            {
                while (dr.Read())
                {
                    // Each strN field receives ASM_D1_N, and str40Name and str80Name hold the
                    // joined user names; a DBNull value becomes an empty string through ToString.
                    MsFinBatch msFin = new MsFinBatch();
                    msFin.str10 = dr["checkBatchId"].ToString();
                    msFin.str20 = dr["checkBatchDate"].ToString();
                    msFin.str30 = dr["checkType"].ToString();
                    msFin.str40 = dr["checkNameId"].ToString();
                    msFin.str40Name = dr["checkName"].ToString();
                    msFin.str50 = dr["checkDate"].ToString();
                    msFin.str60 = dr["checkMemo"].ToString();
                    msFin.str70 = dr["checkFinshDate"].ToString();
                    msFin.str80 = dr["checkFinshNameId"].ToString();
                    msFin.str80Name = dr["checkFinshName"].ToString();
                    msFin.str90 = dr["str90"].ToString();
                    msFin.str100 = dr["str100"].ToString();
                    msFin.str110 = dr["str110"].ToString();
                    msFin.str120 = dr["str120"].ToString();
                    msFin.str130 = dr["str130"].ToString();
                    items.Add(msFin);
                    msFin = null;
                }
            }
            return items;
        }
        /// <summary>
        /// Passes the query through unchanged; all of the filtering and merging happens in
        /// getCompareAsts.
        /// </summary>
        public DataSet GetCompareAstsList(MsQuery msQuery)
        {
            return getCompareAsts(msQuery);
        }
        /// <summary>
        /// Chains the import steps, each gated on the previous resultNum. For example, if
        /// TableToList returns "-990", both later steps are skipped and its message is returned; if
        /// insertTempTable returns "-1", insertActiveTable is skipped.
        /// </summary>
        public MsResult SaveInputData(DataTable datatable,String HDDept)
        {
            MsResult result = new MsResult();
            List<MsInputAst> dataList = new List<MsInputAst>();
            result = TableToList(datatable,ref dataList);
            // TableToList reports only "-990" on failure, so any other value lets the staging
            // insert run.
            if (result.resultNum != "-990")//数据上传成功
            {
                // On success insertTempTable returns the staging GUID in resultNum, which becomes
                // the batch key read by insertActiveTable.
                result = insertTempTable(dataList);    	
            }
            // Only a GUID reaches this point, because the two failure codes are excluded; HDDept
            // is passed on to insertDiffAsts to choose which departments' assets are compared.
            if (result.resultNum != "-1" && result.resultNum != "-990")
            {
                result = insertActiveTable(result.resultNum,HDDept);
            }
            return result;
        }
        #endregion
        #region 查询资产数据 getOutPutAssets()
        /// <summary>
        /// 查询资产清单列表
        /// </summary>
        /// <returns>查询结果</returns>
        private DataSet getOutPutAssets(string whereClause)
        {
            //初始化返回结果集
            DataSet ds = new DataSet();
            // The result table uses its own camel-case column names, so callers never see the SQL
            // aliases.
            DataTable retDatatbl = new DataTable();
            initAssetTableColumns(ref retDatatbl);
            //构造查询资产清单语句
            System.Text.StringBuilder sbAstSql = new System.Text.StringBuilder();
            sbAstSql.Append("SELECT A.ASM_A1_10 AS ASSETID,A.ASM_A1_20 AS ASSETCODE,A.ASM_A1_50 AS ASSETNAME,");
            sbAstSql.Append("B.BAS_A1_40 AS CONFIGTYPE,A.ASM_A1_80 AS BIGTYPE,A.ASM_A1_90 AS MIDTYPE,A.ASM_A1_100 AS SMALLTYPE,");
            // The three category levels are joined with '/' by SQL string concatenation; under SQL
            // Server's default settings a NULL from any of the three lookups makes the whole name
            // NULL, which reaches the result as an empty string.
            sbAstSql.Append("(D.DIC_A4_40 + '/' + E.DIC_A4_40 + '/' + F.DIC_A4_40) AS ASTTYPENAME,A.ASM_A1_270 AS ORIWORTH,");
            sbAstSql.Append("C.DEPTNAME,A.ASM_A1_290 AS INSDT ");
            sbAstSql.Append("FROM ASM_A1 A LEFT JOIN BAS_A1 B ON A.ASM_A1_60=B.BAS_A1_30 ");
            sbAstSql.Append("LEFT JOIN V_UDP C ON A.ASM_A1_390=C.USERID ");
            sbAstSql.Append("LEFT JOIN DIC_A4 D ON A.ASM_A1_80=D.DIC_A4_10 ");
            sbAstSql.Append("LEFT JOIN DIC_A4 E ON A.ASM_A1_90=E.DIC_A4_10 ");
            sbAstSql.Append("LEFT JOIN DIC_A4 F ON A.ASM_A1_100=F.DIC_A4_10 ");
            // Rows are sorted by ASM_A1_60 ascending, then newest asset id first within each
            // group.
            sbAstSql.Append("WHERE ").Append(whereClause).Append(" ORDER BY A.ASM_A1_60 ASC,A.ASM_A1_10 DESC");
            //查询资产清单
            DataSet astDs = DataAccessor.ExecuteDataSet(sbAstSql.ToString());
            sbAstSql.Remove(0, sbAstSql.ToString().Length);
            // Only the first result set is read; the query produces one.
            DataTable astTable = astDs.Tables[0];
            DataRow dr, drNew;
            int iRowCount = astTable.Rows.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                dr = astTable.Rows[i];
                drNew = retDatatbl.NewRow();
                // Every value is copied as a string, so a DBNull value becomes "" and the numeric
                // original value keeps its database text form.
                drNew["assetId"] = dr["ASSETID"].ToString();
                drNew["assetCode"] = dr["ASSETCODE"].ToString();
                drNew["assetName"] = dr["ASSETNAME"].ToString();
                drNew["configPrjType"] = dr["CONFIGTYPE"].ToString();
                drNew["assetType"] = dr["ASTTYPENAME"].ToString();
                drNew["assetOriWorth"] = dr["ORIWORTH"].ToString();
                drNew["useDeptName"] = dr["DEPTNAME"].ToString();
                drNew["insDt"] = dr["INSDT"].ToString();
                retDatatbl.Rows.Add(drNew);
            }
            astDs = null;
            sbAstSql = null;
            // The returned DataSet always holds exactly one table, even when no rows matched.
            ds.Tables.Add(retDatatbl);
            return ds;
        }
        #endregion

        #region 初始化查询资产DataTable ： initAssetTableColumns()
        /// <summary>
        /// 初始化查询资产DataTable
        /// </summary>
        /// <returns>清单列表Table</returns>
        private void initAssetTableColumns(ref DataTable dTable)
        {
            // Every column is typed string to accept the ToString values written by
            // getOutPutAssets; the names must match the ones used there, or indexing the row
            // throws ArgumentException.
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("configPrjType", typeof(string));
            dTable.Columns.Add("assetType", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("insDt", typeof(string));
            dTable.Columns.Add("useDeptName", typeof(string));
        }
        #endregion

        #region 查询盈亏信息 getCompareAsts()
        /// <summary>
        /// 查询盈亏信息
        /// </summary>
        /// <returns>查询结果</returns>
        private DataSet getCompareAsts(MsQuery msQuery)
        {
            // Merges two queries into one table. The first lists ASM_D3 difference rows beside the
            // matching imported ASM_D2 row. The second lists imported ASM_D2 rows flagged
            // ASM_D2_90='1', with any ASM_D3 match beside them. Row numbers continue across both
            // parts.
            DataSet retDs = new DataSet();
            DataTable retDatatbl = new DataTable();
            initCompareTbl(ref retDatatbl);
            System.Text.StringBuilder astSql = new System.Text.StringBuilder();
            string whereClause = " 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryVal = msQuery.queryText;
                // The same caller text, for example "$$batch$$='7'", is applied to A.ASM_D3_10
                // here and to B.ASM_D2_10 in the second query, so both halves filter on their own
                // batch column.
                queryVal = queryVal.Replace("$$batch$$", "A.ASM_D3_10");
                whereClause += "AND " + queryVal;
            }
            //查询报盘值与资产值相同的部分
            astSql.Append(" SELECT C.ASM_A1_10 AS ASTID,A.ASM_D3_25 AS ASTCHECKCODE,A.ASM_D3_20 AS ASTCODE,");
            astSql.Append(" A.ASM_D3_30 AS ASTNAME,A.ASM_D3_60 AS CATEGORYNUMBER,A.ASM_D3_70 AS CATEGORYNAME,");
            astSql.Append(" A.ASM_D3_130 AS ShiYongBuMen,");
            astSql.Append(" A.ASM_D3_160 AS ShuLiang,A.ASM_D3_100 AS assetOriWorth,A.ASM_D3_150 AS userName,");
            astSql.Append(" B.ASM_D2_20 AS IPASTCHECKCODE,B.ASM_D2_30 AS IPASTNAME,B.ASM_D2_60 AS IPCATEGORYNUMBER,");
            astSql.Append(" B.ASM_D2_70 AS IPCATEGORYNAME,");
            astSql.Append(" B.ASM_D2_130 AS ipShiYongBuMen,");
            astSql.Append(" B.ASM_D2_160 AS IPShuLiang,B.ASM_D2_100 AS IPassetOriWorth,B.ASM_D2_150 AS IPuserName");
            astSql.Append(" FROM  ASM_D3 A ");
            // Rows are matched on both batch id and check code, so an imported row from another
            // batch with the same code is not paired.
            astSql.Append(" LEFT JOIN ASM_D2 B ON A.ASM_D3_10=B.ASM_D2_10 AND A.ASM_D3_25=B.ASM_D2_20 ");
            astSql.Append(" LEFT JOIN ASM_A1 C ON A.ASM_D3_20=C.ASM_A1_20 ");
            // The clause starts with a space, which keeps "WHERE" and "1=1" apart.
            astSql.Append("WHERE").Append(whereClause);
            DataSet resultDT = DataAccessor.ExecuteDataSet(astSql.ToString());
            int iRowCount = 0;
            // Numbering starts at 1 for this first part, because addRowData receives a start index
            // of 0.
            if (resultDT.Tables.Count > 0)
            {
                DataTable dt = resultDT.Tables[0];
                iRowCount = dt.Rows.Count;
                DataRow dr,drNew;
                for (int i = 0; i < iRowCount; i++)
                {
                    dr = dt.Rows[i];
                    drNew = retDatatbl.NewRow();
                    //序号
                    addRowData(ref drNew, dr, 0, i);
               
                    retDatatbl.Rows.Add(drNew);
                }
            }
            //构造查询资产信息值
            astSql.Remove(0, astSql.ToString().Length);
            // The second query already has a condition after WHERE, so this clause must begin with
            // AND; " AND 1=1 " keeps the optional filter appendable.
            whereClause = " AND 1=1 ";
            if (msQuery != null && !string.IsNullOrEmpty(msQuery.queryText))
            {
                string queryVal = msQuery.queryText;
                queryVal = queryVal.Replace("$$batch$$", "B.ASM_D2_10");
                whereClause += "AND " + queryVal;
            }
            astSql.Append(" SELECT C.ASM_A1_10 AS ASTID,A.ASM_D3_25 AS ASTCHECKCODE,A.ASM_D3_20 AS ASTCODE,");
            astSql.Append(" A.ASM_D3_30 AS ASTNAME,A.ASM_D3_60 AS CATEGORYNUMBER,A.ASM_D3_70 AS CATEGORYNAME,");
            astSql.Append(" A.ASM_D3_160 AS ShuLiang,");
            astSql.Append(" A.ASM_D3_130 AS ShiYongBuMen,");
            astSql.Append(" A.ASM_D3_100 AS assetOriWorth,A.ASM_D3_150 AS userName, ");
            astSql.Append(" B.ASM_D2_20 AS IPASTCHECKCODE,B.ASM_D2_30 AS IPASTNAME,B.ASM_D2_60 AS IPCATEGORYNUMBER,");
            astSql.Append(" B.ASM_D2_70 AS IPCATEGORYNAME,");
            astSql.Append(" B.ASM_D2_130 AS ipShiYongBuMen,");
            astSql.Append(" B.ASM_D2_160 AS IPShuLiang,B.ASM_D2_100 AS IPassetOriWorth,B.ASM_D2_150 AS IPuserName ");
            astSql.Append(" FROM  ASM_D3 A ");
            // The RIGHT JOIN keeps every flagged imported row; when no ASM_D3 row matches, the
            // asset-side columns come back NULL and end up as empty strings.
            astSql.Append(" RIGHT JOIN ASM_D2 B ON A.ASM_D3_10=B.ASM_D2_10 AND A.ASM_D3_25=B.ASM_D2_20 ");
            astSql.Append(" LEFT JOIN ASM_A1 C ON A.ASM_D3_20=C.ASM_A1_20 ");
            astSql.Append(" WHERE B.ASM_D2_90='1' ").Append(whereClause);
            resultDT = DataAccessor.ExecuteDataSet(astSql.ToString());
            if (resultDT.Tables.Count > 0)
            {
                DataTable dt = resultDT.Tables[0];
                iRowCount = dt.Rows.Count;
                // Offsets numbering so it continues from the first part: if the first query added
                // 3 rows, this part's rows are numbered 4, 5 and so on.
                int iOldRowCount = retDatatbl.Rows.Count;
                DataRow dr,drNew;
                for (int i = 0; i < iRowCount; i++)
                {
                    dr = dt.Rows[i];
                    drNew = retDatatbl.NewRow();
                    //序号
                    addRowData(ref drNew, dr, iOldRowCount, i);
              
                    retDatatbl.Rows.Add(drNew);
                }
            }
            astSql.Remove(0, astSql.ToString().Length);
            astSql = null;
            retDs.Tables.Add(retDatatbl);
            return retDs;
        }
        #endregion
        /// <summary>
        /// 给DataRow赋值
        /// </summary>
        /// <param name="newRow">新行</param>
        /// <param name="dataRow">数据行</param>
        private void addRowData(ref DataRow newRow,DataRow dataRow, int startRowIndex, int rowIndex)
        {
            // The row number is startRowIndex + rowIndex + 1, for example 3 + 0 + 1 = "4". Both
            // compare queries must expose every alias read below, or indexing the row throws
            // ArgumentException.
            newRow["iNo"] = (startRowIndex + rowIndex + 1).ToString();
            newRow["assetId"] = dataRow["ASTID"].ToString();
            newRow["assetCheckCode"] = dataRow["ASTCHECKCODE"].ToString();
            newRow["assetCode"] = dataRow["ASTCODE"].ToString();
            newRow["assetName"] = dataRow["ASTNAME"].ToString();
            newRow["assetCategoryName"] = dataRow["CATEGORYNAME"].ToString();
            newRow["assetCategoryNumber"] = dataRow["CATEGORYNUMBER"].ToString();
            newRow["ShiYongBuMen"] = dataRow["ShiYongBuMen"].ToString();
            newRow["ShuLiang"] = dataRow["ShuLiang"].ToString();
            newRow["assetOriWorth"] = dataRow["assetOriWorth"].ToString();
            newRow["userName"] = dataRow["userName"].ToString();
            newRow["ipassetCheckCode"] = dataRow["IPASTCHECKCODE"].ToString();
            newRow["ipassetName"] = dataRow["IPASTNAME"].ToString();
            newRow["ipassetCategoryName"] = dataRow["IPCATEGORYNAME"].ToString();
            newRow["ipassetCategoryNumber"] = dataRow["IPCATEGORYNUMBER"].ToString();
            newRow["ipShuLiang"] = dataRow["IPShuLiang"].ToString();
            newRow["ipassetOriWorth"] = dataRow["IPassetOriWorth"].ToString();
            newRow["ipuserName"] = dataRow["IPuserName"].ToString();
            newRow["ipShiYongBuMen"] = dataRow["ipShiYongBuMen"].ToString();
            
        }

        /// <summary>
        /// Defines the merged compare table; the columns prefixed "ip" hold the imported ASM_D2
        /// side and the others the ASM_D3 asset side.
        /// </summary>
        private void initCompareTbl(ref DataTable dTable)
        {
            dTable.Columns.Add("iNo",typeof(string));
            dTable.Columns.Add("assetId", typeof(string));
            dTable.Columns.Add("assetCheckCode",typeof(string));
            dTable.Columns.Add("assetCode", typeof(string));
            dTable.Columns.Add("assetName", typeof(string));
            dTable.Columns.Add("assetCategoryName", typeof(string));
            dTable.Columns.Add("assetCategoryNumber", typeof(string));
            dTable.Columns.Add("ShuLiang", typeof(string));
            dTable.Columns.Add("assetOriWorth", typeof(string));
            dTable.Columns.Add("userName", typeof(string));
            dTable.Columns.Add("ShiYongBuMen", typeof(string));
            dTable.Columns.Add("ipassetCheckCode", typeof(string));
            dTable.Columns.Add("ipassetName",typeof(string));
            dTable.Columns.Add("ipassetCategoryName", typeof(string));
            dTable.Columns.Add("ipassetCategoryNumber", typeof(string));
            dTable.Columns.Add("ipShuLiang", typeof(string));
            dTable.Columns.Add("ipassetOriWorth", typeof(string));
            dTable.Columns.Add("ipuserName", typeof(string));
            dTable.Columns.Add("ipShiYongBuMen", typeof(string));
            
        }

        #region 保存导入值到临时表：insertTempTable()
        /// <summary>
        /// 保存导入值
        /// </summary>
        /// <param name="lstAst">清单数据</param>
        private MsResult insertTempTable(List<MsInputAst> lstAst)
        {
            // Writes one INSERT per imported item into TMP_A1, all tagged with one new GUID in
            // TMP_A1_10, and runs them in a single ExecuteNonQuery call. On success the GUID is
            // returned in resultNum.
            MsResult result = new MsResult();
            string batchGuid = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(batchGuid))
                {
                    //创建清单数据批次号
                    batchGuid = Guid.NewGuid().ToString();
                }
                List<string> tSqlList = new List<string>();
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                // Holds str100 after defaulting and escaping; it is written to TMP_A1_100.
                string ast70 = "0";
                if (lstAst != null && lstAst.Count > 0)
                {
                    int iCount = lstAst.Count;
                    string dTime = "";
                    DateLib dt;
                    for (int i = 0; i < iCount; i++)
                    {
                        MsInputAst ast = lstAst[i];
                        // A non-empty str110 is reformatted through DateLib to its date form
                        // before going into TMP_A1_110; an empty one is written as ''.
                        if (!string.IsNullOrEmpty(ast.str110))
                        {
                            dt = new DateLib(ast.str110);
                            dTime = dt.ToString(FormatType.date);
                            dt = null;
                        }
                        else
                        {
                            dTime = "";
                        }
                        // Empty numeric fields (values 100 and 160 to 200) default to "0", so the
                        // later copy into ASM_D2 and the sum comparisons in insertDiffAsts see a
                        // number rather than ''.
                        ast70 = string.IsNullOrEmpty(ast.str100) ? "0" : ast.str100.Replace("'", "''");
                        ast.str160 = string.IsNullOrEmpty(ast.str160) ? "0" : ast.str160.Replace("'", "''");
                        ast.str170 = string.IsNullOrEmpty(ast.str170) ? "0" : ast.str170.Replace("'", "''");
                        ast.str180 = string.IsNullOrEmpty(ast.str180) ? "0" : ast.str180.Replace("'", "''");
                        ast.str190 = string.IsNullOrEmpty(ast.str190) ? "0" : ast.str190.Replace("'", "''");
                        ast.str200 = string.IsNullOrEmpty(ast.str200) ? "0" : ast.str200.Replace("'", "''");
                        // Column TMP_A1_N receives item field strN, except that TMP_A1_10 holds
                        // the batch GUID, TMP_A1_100 holds ast70 and TMP_A1_110 holds the
                        // formatted date.
                        sbSql.Append("INSERT INTO TMP_A1 (TMP_A1_10,TMP_A1_20,TMP_A1_30,TMP_A1_40,TMP_A1_50,TMP_A1_60,TMP_A1_70,TMP_A1_80,");
                        sbSql.Append("TMP_A1_90,TMP_A1_100,TMP_A1_110,TMP_A1_120,TMP_A1_130,TMP_A1_140,TMP_A1_150,TMP_A1_160,");
                        sbSql.Append("TMP_A1_170,TMP_A1_180,TMP_A1_190,TMP_A1_200,TMP_A1_210,TMP_A1_220,TMP_A1_230,TMP_A1_240,");
                        sbSql.Append("TMP_A1_250,TMP_A1_260,TMP_A1_270,TMP_A1_280)");
                        sbSql.Append(" VALUES (");
                        sbSql.Append("'").Append(batchGuid).Append("',");
                        sbSql.Append("'").Append(ast.str20.Replace("'", "''")).Append("',");
                        // str30 is the only value that is trimmed before insertion.
                        sbSql.Append("'").Append(ast.str30.Replace("'","''").Trim()).Append("',");
                        sbSql.Append("'").Append(ast.str40.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str50.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str60.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str70.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str80.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str90.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast70.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(dTime).Append("',");
                        sbSql.Append("'").Append(ast.str120.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str130.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str140.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str150.Replace("'", "''")).Append("',");
                        // The values for 160, 170 and 180 were escaped and defaulted above, so
                        // they are appended as they are.
                        sbSql.Append("'").Append(ast.str160).Append("',");
                        sbSql.Append("'").Append(ast.str170).Append("',");
                        sbSql.Append("'").Append(ast.str180).Append("',");
                        sbSql.Append("'").Append(ast.str190.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str200.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str210.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str220.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str230.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str240.Replace("'", "''")).Append("',");
                        sbSql.Append("'").Append(ast.str250.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str260.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str270.Replace("'","''")).Append("',");
                        sbSql.Append("'").Append(ast.str280.Replace("'","''")).Append("')");
                        // Each statement is collected separately, and the builder is cleared for
                        // the next item.
                        tSqlList.Add(sbSql.ToString());
                        sbSql.Remove(0, sbSql.ToString().Length);
                    }
                }
                // If lstAst is null or empty, no statements are added, and the outcome depends on
                // what ExecuteNonQuery returns for an empty list; only a positive count counts as
                // success.
                int result1 = DataAccessor.ExecuteNonQuery(tSqlList);
                if (result1 > 0)
                {
                    result.resultNum = batchGuid;
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                sbSql = null;
                tSqlList = null;
            }
            catch (Exception ex)
            {
                // Removes any TMP_A1 rows already written under this GUID, so a failed import
                // leaves no staged rows behind.
                string strSql = "DELETE FROM TMP_A1 WHERE TMP_A1_10='" + batchGuid + "'";
                DataAccessor.ExecuteNonQuery(strSql);
                result.resultNum = "-990";
                // The database's duplicate-key error text is matched to give a specific message
                // about repeated check codes; any other error gets the column-order hint.
                if (ex.Message.Contains("插入重复键"))
                {
                    result.resultMsg = "保存失败,请检查导入的数据的资产核对编号是否重复！";
                }
                else
                {
                    // The doubled backslashes put the literal characters \r\n into the message,
                    // not a line break.
                    result.resultMsg = "保存失败,请检查数据导入数据是否有问题！\\r\\n";
                    result.resultMsg += "请检查EXECL中的列是否按照规定顺序排列。\\r\\n 顺序：财务核对编码，资产分类，数量，使用部门，原值";
                }
            }
            return result;
        }
        #endregion

        #region 将DataTable转换为List：ExecelTableToList
        /// <summary>
        /// Reads columns by position rather than by name: 0 to str20, 1 to str30, 2 to str70, 3 to
        /// str160, 4 to str130 and 5 to str100. A table with fewer than six columns, or a null
        /// table, throws inside the try and is reported as "-990".
        /// </summary>
        private MsResult TableToList(DataTable datatable,ref List<MsInputAst> msinputast)
        {
            MsResult result = new MsResult();
            try
            {
                // A table with no rows leaves the list empty and returns a fresh MsResult, so
                // SaveInputData still moves on to insertTempTable.
                int RecordCount = datatable.Rows.Count;
                if (RecordCount > 0)
                {
                    MsInputAst ast;
                    for (int i = 0; i < RecordCount; i++)
                    {
                        ast = new MsInputAst();
                        ast.str20 = datatable.Rows[i][0].ToString();
                        ast.str30 = datatable.Rows[i][1].ToString();
                        ast.str70 = datatable.Rows[i][2].ToString();
                        ast.str160 = datatable.Rows[i][3].ToString();
                        ast.str130 = datatable.Rows[i][4].ToString();
                        ast.str100 = datatable.Rows[i][5].ToString();
                        // Items are added to the caller's list as they are read, so after an
                        // exception part-way through, the list keeps the rows read before it.
                        msinputast.Add(ast);
                    }
                }
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message + "\\r\\n请检查EXECL中的列是否按照规定顺序排列。\\r\\n 顺序：财务核对编码，资产分类，数量，使用部门，原值";
            }
                return result;
        }
        #endregion

        #region 保存至ActiveTable中：insertActiveTable()
        /// <summary>
        /// 保存至ActiveTable中
        /// </summary>
        /// <param name="batchGuid">存放至临时表对应的批次号</param>
        private MsResult insertActiveTable(string batchGuid,string HDDept)
        {
            // Runs three statements in one ExecuteNonQuery call: it inserts the ASM_D1 batch
            // header, copies the staged rows into ASM_D2 under the new numeric id, then deletes
            // those staged rows. Only a positive result leads on to insertDiffAsts.
            MsResult result = new MsResult();
            try
            {
                List<string> tSqlList = new List<string>();
                // Element 0 is used as extra column names and element 1 as the matching values, so
                // the two must stay aligned in count and order.
                string[] ASM_D1Fields = SessionExt.GetSysFieldSQL("ASM_D1");
                string[] ASM_D2Fields = SessionExt.GetSysFieldSQL("ASM_D2");
                //创建清单数据批次号
                int maxBatchId = DataUtils.GetMaxId("ASM_D1", "ASM_D1_10");
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                string sqlDelete = "";
                LoginUser lu = (LoginUser)System.Web.HttpContext.Current.Session["LogUserInfo"];
                string astUserId = lu.UserId;
                // The same minute-precision timestamp fills both ASM_D1_20 and ASM_D1_50.
                string nowTime = DateLib.GetSysCurDateTime(FormatType.minute);
                sbSql.Append("INSERT INTO ASM_D1 (ASM_D1_10,ASM_D1_20,ASM_D1_40,ASM_D1_50,");
                sbSql.Append(ASM_D1Fields[0]).Append(" )");
                sbSql.Append(" VALUES (");
                sbSql.Append("'").Append(maxBatchId.ToString()).Append("',");
                sbSql.Append("'").Append(nowTime).Append("',");
                sbSql.Append("'").Append(astUserId).Append("',");
                sbSql.Append("'").Append(nowTime).Append("',");
                sbSql.Append(ASM_D1Fields[1]).Append(")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql.Append(" INSERT INTO ASM_D2 (ASM_D2_10,ASM_D2_20,ASM_D2_30,ASM_D2_40,ASM_D2_50,ASM_D2_60,");
                sbSql.Append(" ASM_D2_70,ASM_D2_80,ASM_D2_90,ASM_D2_100,ASM_D2_110,ASM_D2_120,ASM_D2_130,ASM_D2_140,ASM_D2_150,ASM_D2_160,ASM_D2_170,");
                sbSql.Append(" ASM_D2_180,ASM_D2_190,ASM_D2_200,ASM_D2_210,ASM_D2_220,ASM_D2_230,ASM_D2_240,ASM_D2_250,ASM_D2_260,ASM_D2_270,ASM_D2_280)");
                // The SELECT supplies the batch id as a literal followed by TMP_A1_20 to
                // TMP_A1_280, which is 28 values for the 28 ASM_D2 columns; the two lists are
                // matched by position.
                sbSql.Append(" (SELECT ");
                sbSql.Append(maxBatchId);
                sbSql.Append(",TMP_A1_20,TMP_A1_30,TMP_A1_40,TMP_A1_50,TMP_A1_60,TMP_A1_70,TMP_A1_80,TMP_A1_90, ");
                sbSql.Append(" TMP_A1_100,TMP_A1_110,TMP_A1_120,TMP_A1_130,TMP_A1_140,TMP_A1_150,TMP_A1_160,TMP_A1_170,");
                sbSql.Append(" TMP_A1_180,TMP_A1_190,TMP_A1_200,TMP_A1_210,TMP_A1_220,TMP_A1_230,TMP_A1_240,TMP_A1_250,TMP_A1_260,TMP_A1_270,TMP_A1_280 ");
                sbSql.Append(" FROM TMP_A1 ");
                sbSql.Append(" WHERE TMP_A1_10='").Append(batchGuid).Append("')");
                tSqlList.Add(sbSql.ToString());
                // The delete is queued after the copy, so the staged rows are cleared only once
                // the copy statement has run in the same call.
                sqlDelete = "DELETE FROM TMP_A1 WHERE TMP_A1_10='" + batchGuid + "'";
                tSqlList.Add(sqlDelete);
                int result1 = DataAccessor.ExecuteNonQuery(tSqlList);
                if (result1 > 0)
                {
                   // The result of insertDiffAsts replaces this one, so on success the caller
                   // receives the numeric batch id.
                   result= insertDiffAsts(maxBatchId.ToString(),HDDept);
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败！";
                }
                sbSql = null;
                tSqlList = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion
        #region 保存核对出来的未导入的资产至ActiveTable中：insertDiffAsts(string)
        /// <summary>
        /// 保存财务报盘数据中财务核对编码与资产操作模块中资产核对码不一致的资产至ActiveTable中
        /// </summary>
        /// <param name="batchRecId">批次号</param>
        private MsResult insertDiffAsts(string batchRecId,String HDDept)
        {            
            // Fills ASM_D3 for the batch and flags unmatched imported rows, using three statements
            // run in one call. On an exception the whole batch is deleted from ASM_D1, ASM_D2 and
            // ASM_D3.
            SysCommonInterface sysCommonInterface = new SysCommonInterface();
            MsResult result = new MsResult();
            try
            {
                // Normalises the department list by parsing each comma-separated piece as a long
                // and joining them again, so " 3, 5" becomes "3,5". An empty or non-numeric piece,
                // or a null HDDept, throws inside the try and triggers the batch cleanup.
                HDDept = string.Join(",", Array.ConvertAll(HDDept.Split(','), long.Parse));
                List<string> tSqlList = new List<string>();               
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                // Inserts every active asset (ASM_A1_70='0') in the chosen departments whose code
                // has an imported row in this batch whose quantity or original value differs from
                // the asset totals for that code. Example: two assets with code X worth 100 and
                // 50, against an imported value of 150 with matching quantity, add nothing; an
                // imported value of 140 adds both assets.
                sbSql.Append("INSERT INTO ASM_D3 (ASM_D3_10,ASM_D3_15,ASM_D3_20,ASM_D3_25,ASM_D3_30,ASM_D3_40,ASM_D3_50,ASM_D3_60,ASM_D3_70,ASM_D3_90,ASM_D3_100, ");
                sbSql.Append("ASM_D3_110,ASM_D3_120,ASM_D3_130,ASM_D3_150,ASM_D3_160 )");
                // Columns are filled by position, not by alias, so ASM_A1_30 (aliased ASTCODE)
                // goes to ASM_D3_25, which getCompareAsts joins to ASM_D2_20, and the department
                // name goes to ASM_D3_130.
                sbSql.Append("(SELECT ").Append(batchRecId).Append(",A.ASM_A1_10,A.ASM_A1_20 ,A.ASM_A1_30 AS ASTCODE,A.ASM_A1_50 AS ASTNAME,");
                sbSql.Append("G.BAS_A1_30 AS CONFIGPRJCODE,G.BAS_A1_40 AS CONFIGPRJNAME,");
                sbSql.Append("C.DIC_A4_20 AS CATEGORYCODE,C.DIC_A4_40 AS CATEGORYNAME,A.ASM_A1_580,");
                sbSql.Append("ISNULL(A.ASM_A1_270,0.00) AS ASTORIWORTH,A.ASM_A1_290 AS INSDT,M.SYS_A2_30 AS DEPTCODE,M.SYS_A2_20 AS DEPTNAME, F.USERNAME,");
                sbSql.Append("ISNULL(A.ASM_A1_90,0) AS ShuLiang");
                sbSql.Append(" FROM ASM_A1 A ");
                sbSql.Append("LEFT JOIN DIC_A4 C ON A.ASM_A1_80=C.DIC_A4_10 ");
                sbSql.Append("LEFT JOIN V_UDP F ON A.ASM_A1_110=F.USERID ");
                sbSql.Append("LEFT JOIN BAS_A1 G ON A.ASM_A1_60=G.BAS_A1_30 ");
                sbSql.Append("LEFT JOIN SYS_A2 M ON A.ASM_A1_100=M.SYS_A2_10 ");
                sbSql.Append("WHERE ASM_A1_70='0'  ");
                sbSql.Append("  and ASM_a1_100 in (").Append(HDDept).Append(")");
                sbSql.Append("  and ASM_A1_30 IN (");
                sbSql.Append("  select b.asm_d2_20");
                // Assets are totalled per code before comparing, so several assets that share one
                // code are checked together against the single imported row.
                sbSql.Append("  from (  select asm_a1_30 as CaiWuBianHao,sum(asm_a1_90) as ShuLiang ");
                sbSql.Append("  ,sum(asm_a1_270) as YuanZhi ");
                sbSql.Append("  from asm_A1 where asm_a1_70='0'  and asm_a1_30<>'' ");
                sbSql.Append("  and ASM_a1_100 in (").Append(HDDept).Append(")");
                sbSql.Append("  group by asm_a1_30  ");
                sbSql.Append("  ) A  inner join asm_d2 b  on A.CaiWuBianHao=b.asm_d2_20  ");
                sbSql.Append("  where  ((ISNULL(A.YuanZhi,0.00)<>B.ASM_D2_100)  ");
                sbSql.Append("OR (ISNULL(A.ShuLiang,0)<>ISNULL(B.ASM_D2_160,0))) ");
                sbSql.Append("AND B.ASM_D2_10='").Append(batchRecId).Append("' ))");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // Inserts active assets in the chosen departments whose code does not appear among
                // this batch's imported codes at all, that is, assets with no matching imported
                // row.
                sbSql.Append("INSERT INTO ASM_D3 (ASM_D3_10,ASM_D3_15,ASM_D3_20,ASM_D3_25,ASM_D3_30,ASM_D3_40,ASM_D3_50,ASM_D3_60,ASM_D3_70,ASM_D3_90,ASM_D3_100,");
                sbSql.Append("ASM_D3_110,ASM_D3_120,ASM_D3_130,ASM_D3_150,ASM_D3_160 )");
                sbSql.Append("(SELECT ").Append(batchRecId).Append(",A.ASM_A1_10,A.ASM_A1_20 ,A.ASM_A1_30 AS ASTCODE,A.ASM_A1_50 AS ASTNAME,");
                sbSql.Append("G.BAS_A1_30 AS CONFIGPRJCODE,G.BAS_A1_40 AS CONFIGPRJNAME,");
                sbSql.Append("C.DIC_A4_20 AS CATEGORYCODE,C.DIC_A4_40 AS CATEGORYNAME,A.ASM_A1_580,");
                sbSql.Append("ISNULL(A.ASM_A1_270,0.00) AS ASTORIWORTH,A.ASM_A1_290 AS INSDT,M.SYS_A2_30 AS DEPTCODE,M.SYS_A2_20 AS DEPTNAME, F.USERNAME,");
                sbSql.Append("ISNULL(A.ASM_A1_90,0) AS ShuLiang");
                sbSql.Append(" FROM ASM_A1 A ");
                sbSql.Append("LEFT JOIN DIC_A4 C ON A.ASM_A1_80=C.DIC_A4_10 ");
                sbSql.Append("LEFT JOIN V_UDP F ON A.ASM_A1_110=F.USERID ");
                sbSql.Append("LEFT JOIN BAS_A1 G ON A.ASM_A1_60=G.BAS_A1_30 ");
                sbSql.Append("LEFT JOIN SYS_A2 M ON A.ASM_A1_100=M.SYS_A2_10 ");
                sbSql.Append("WHERE A.ASM_A1_70='0' and A.ASM_A1_30 NOT IN (SELECT ASM_D2_20 FROM ASM_D2 WHERE ASM_D2_10='").Append(batchRecId);
                sbSql.Append("')  and A.ASM_A1_100 in (").Append(HDDept).Append(")").Append(")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);

                // Flags with ASM_D2_90='1' the imported rows whose code matches no active,
                // non-empty asset code in the chosen departments; the second query in
                // getCompareAsts lists exactly these flagged rows.
                sbSql.Append("UPDATE ASM_D2 SET ASM_D2_90='1' ");
                sbSql.Append("WHERE ASM_D2_10='").Append(batchRecId).Append("' AND ASM_D2_20 NOT IN (SELECT ASM_A1_30 ");
                sbSql.Append("  from asm_A1 where asm_a1_70='0'  and asm_a1_30<>'' ");
                sbSql.Append("  and ASM_a1_100 in (").Append(HDDept).Append("))");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
               
               // A positive count from the combined call returns the batch id as resultNum;
               // anything else returns "-1".
               int result1 = DataAccessor.ExecuteNonQuery(tSqlList);
                if (result1 > 0)
                {
                    result.resultNum = batchRecId;
                    result.resultMsg = "数据处理成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败！";
                }
                tSqlList = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                List<string> tSqlList = new List<string>();
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                // batchRecId comes from an integer's ToString, so it can be placed straight into
                // the IN list; these deletes undo the header and any rows written for the batch.
                sbSql.Append("delete ASM_D1  where ASM_D1_10 in (" + batchRecId + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql.Append("delete ASM_D2  where ASM_D2_10 in (" + batchRecId + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql.Append("delete ASM_D3  where ASM_D3_10 in(" + batchRecId + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                DataAccessor.ExecuteNonQuery(tSqlList);

                
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region 获取所有下级登录用户Id：getAllSubUserByDeptId()
        /// <summary>
        /// 获取下级登录用户Id
        /// </summary>
        /// <param name="deptId">科室ID</param>
        /// <returns>登录用户ID字符串（中间以','分隔）</returns>
        private string getAllSubUserByDeptId(string deptId)
        {
            // Collects the ids of the departments returned for deptId, joins them with commas,
            // then collects the user ids in those departments. Example: departments 3 and 7 give
            // "3,7", which gives users "12,15". Returns "" when no departments come back.
            string subUserIds = string.Empty;
            string deptIds = string.Empty;
            List<MsDept> depts = new List<MsDept>();
            SysCommonInterface commonInterface = new SysCommonInterface();
            depts = commonInterface.GetAllSubDeptInfoById(deptId);
            if (depts != null)
            {
                foreach (MsDept dept in depts)
                {
                    deptIds += dept.deptId + ",";
                }
                // TrimEnd removes the trailing comma left by the loop, so "3,7," becomes "3,7".
                deptIds = deptIds.TrimEnd(',');
            }
            if (!string.IsNullOrEmpty(deptIds))
            {
                List<MsUser> users = commonInterface.GetUserInfoByTypeId(NameType.DEPT, deptIds);
                foreach (MsUser user in users)
                {
                    subUserIds += user.userId + ",";
                }
                subUserIds = subUserIds.TrimEnd(',');
            }
            return subUserIds;

        }
        #endregion

        #region 保存财务核对批次数据
        /// <summary>
        /// A null argument returns "-999" without touching the database; otherwise the update runs
        /// for the user taken from the session.
        /// </summary>
        public MsResult updateFinanceBatch(MsFinBatch msFinance)
        {
            MsResult result = new MsResult();
            if (null == msFinance)
            {
                result.resultNum = "-999";
                result.resultMsg = "操作失败:缺少必要参数!";
                return result;
            }
            LoginUser loginUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];
            result = updateFinanceBatch(msFinance, loginUser);
            loginUser = null;
            return result;
        }
        #region 财务核对信息保存
        /// <summary>
        /// 财务核对信息保存
        /// </summary>
        /// <param name="msFinance">数据</param>
        /// <param name="loginUser">当前用户</param>
        /// <returns>操作结果</returns>
        private MsResult updateFinanceBatch(MsFinBatch msFinance, LoginUser loginUser)
        {
            // Marks a batch as finished by setting ASM_D1_70 to the current time and ASM_D1_80 to
            // the user id. CheckFinCheckState later treats a non-empty ASM_D1_70 as finished. On
            // success resultNum is "0", because retValue keeps its initial value.
            MsResult result = new MsResult();
            try
            {
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                List<string> tSqlList = new List<string>();
                int retValue = 0;
                string finBn = loginUser.UserId;//盘点人
                string flitDt = DateLib.GetSysCurDateTime(FormatType.minute);//实际盘点日期
                // A null str10 becomes '' and single quotes are doubled, so the key stays inside
                // its SQL string literal.
                sbSql.Append("UPDATE ASM_D1 SET ASM_D1_70='"+flitDt+"',ASM_D1_80='"+finBn+"' WHERE ASM_D1_10='" + (msFinance.str10 ?? "").Replace("'", "''")+"'");
                tSqlList.Add(sbSql.ToString());
                int rowCount = DataAccessor.ExecuteNonQuery(tSqlList);
                if (rowCount > 0)
                {
                    result.resultNum = retValue.ToString();
                    result.resultMsg = "完成财务核对！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "操作失败！";
                }
                tSqlList = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Deletes the listed batches from the header, import and difference tables in one call. An
        /// invalid id list makes toIdList throw ArgumentException, which is caught and returned as
        /// "-990".
        /// </summary>
        public MsResult delFinanceBatch(string checkBatchIds)
        {
            MsResult result = new MsResult();
            try
            {
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                List<string> tSqlList = new List<string>();
                string ids = toIdList(checkBatchIds);
                sbSql.Append("delete ASM_D1  where ASM_D1_10 in (" + ids + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql.Append("delete ASM_D2  where ASM_D2_10 in (" + ids + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                sbSql.Append("delete ASM_D3  where ASM_D3_10 in(" + ids + ")");
                tSqlList.Add(sbSql.ToString());
                sbSql.Remove(0, sbSql.ToString().Length);
                int result1 = DataAccessor.ExecuteNonQuery(tSqlList);

                if (result1 > 0)
                {
                    result.resultNum = checkBatchIds;
                    result.resultMsg = "删除成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "删除失败！";
                }

            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }
        #endregion


        #region 保存财务核对
        /// <summary>
        /// Overwrites ASM_D1_40, ASM_D1_50 and ASM_D1_60 of the batch keyed by str10, escaping each
        /// value; a null msFinance throws inside the try and is returned as "-990".
        /// </summary>
        public MsResult updateFinanceBatchInfo(MsFinBatch msFinance)
        {
            MsResult result = new MsResult();
            try
            {
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                List<string> tSqlList = new List<string>();
                sbSql.Append(" UPDATE ASM_D1 SET ");
                sbSql.Append(" ASM_D1_40='" + (msFinance.str40 ?? "").Replace("'", "''") + "',");
                sbSql.Append(" ASM_D1_50='" + (msFinance.str50 ?? "").Replace("'", "''") + "',");
                sbSql.Append(" ASM_D1_60='" + (msFinance.str60 ?? "").Replace("'", "''") + "'");
                sbSql.Append(" WHERE ASM_D1_10='").Append((msFinance.str10 ?? "").Replace("'", "''")).Append("'");
                tSqlList.Add(sbSql.ToString());
                int rowCount = DataAccessor.ExecuteNonQuery(tSqlList);
                if (rowCount > 0)
                {
                    // On success the caller's own batch id is echoed back as resultNum.
                    result.resultNum = msFinance.str10.ToString();
                    result.resultMsg = "保存成功！";
                }
                else
                {
                    result.resultNum = "-1";
                    result.resultMsg = "保存失败！";
                }
                tSqlList = null;
                sbSql = null;
            }
            catch (Exception ex)
            {
                result.resultNum = "-990";
                result.resultMsg = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// Checks that every comma-separated piece parses as a long and returns the trimmed pieces
        /// rejoined, so " 4, 9" becomes "4,9". A null or empty input, an empty piece as in "4,,9",
        /// or a value out of the long range throws ArgumentException. Pieces keep their original
        /// text, for example "007", rather than being reformatted.
        /// </summary>
        private static string toIdList(string ids)
        {
            string[] parts = (ids ?? "").Split(',');
            long n;
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = parts[i].Trim();
                if (!long.TryParse(parts[i], out n))
                {
                    throw new ArgumentException("checkBatchIds");
                }
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Returns "1" when every listed batch has a non-empty ASM_D1_70, or when no batch matches,
        /// and "-1" at the first unfinished one. Example: for ids "3,5" where batch 5 is
        /// unfinished, the result is "-1". The ArgumentException from toIdList is not caught here.
        /// </summary>
        public string CheckFinCheckState(string checkBatchIds)
        {
            string result = "1";
            string sqlGetInfo = "select ASM_D1_70 from ASM_D1 where ASM_D1_10 in(" + toIdList(checkBatchIds) + ")";
            using (IDataReader idr = DataAccessor.ExecuteReader(sqlGetInfo))
            {
                while (idr.Read())
                {
                    string flitDt = idr["ASM_D1_70"].ToString();
                    // A NULL finish time also counts as unfinished, since DBNull.ToString returns
                    // "".
                    if (flitDt == "")
                    {
                        result="-1";
                        break;
                    }
                
                }
            }


            return result;

        }
        #endregion
    }
}
