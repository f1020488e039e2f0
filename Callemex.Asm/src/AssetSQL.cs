/*
 * Builds SQL text over the asset table ASM_A1, runs it through DataAccessor, and returns DataSets,
 * a comma-separated ID list, quantity and value totals, or an unexecuted SQL fragment; it also
 * builds DevExpress grid columns from the same column dictionary. The query methods start a WHERE
 * string at " 1=1 ", add the ASM_A1_70='0' filter, and may add a data-right clause from
 * SysRightInterface for the session user. They may also exclude assets that appear in ASM_R1, and
 * then append dealQueryClause(msQuery). The select list comes from GetColumnsByWhereStr plus
 * BuilderSqlString or BuilderStatSqlString. Most query methods also write their finished condition
 * into the shared excelValue field, so the latest call on an instance wins.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxClasses;

using System.Windows.Forms;

using DevExpress.Web.ASPxEditors;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Asm.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    /// <summary>
    /// 资产查询修改处理类
    /// </summary>
    public partial class AssetSQL:IAsset
    {
        #region 返回资产列表 - List<AssetSQLInfo>
        /// <summary>
        /// 返回资产列表，不包含用户权限
        /// </summary>
        public DataSet GetAssetList(MsQuery msAstQuery)
        {
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 AND ASM_A1_70='0' ";
            //---------------------------下拉列表控件标识----------------------------
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                // The UNION gathers every ID found in either column of ASM_R1 and removes
                // duplicates. The loop below joins these IDs into a list that is excluded from the
                // asset query.
                string sqlStr = "SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1";
                IDataReader sqldr = DataAccessor.ExecuteReader(sqlStr);
                StringBuilder allAstIdList = new StringBuilder();
                if (null != sqldr)
                {
                    while (sqldr.Read())
                    {
                        // An empty value is appended as-is, which adds nothing; any other value is
                        // prefixed with a comma. For example, rows 12, empty, 15 build ",12,15",
                        // which the Trim(',') below turns into "12,15".
                        allAstIdList.Append(string.IsNullOrEmpty(sqldr["ASM_R1_10"].ToString()) ? sqldr["ASM_R1_10"].ToString() : "," + sqldr["ASM_R1_10"]);
                    }
                    // The reader is closed here, before the main query runs on DataAccessor.
                    sqldr.Close();
                    // When ASM_R1 yields no IDs, the NOT IN condition is skipped, because "NOT IN
                    // ()" would not be valid SQL.
                    if (!string.IsNullOrEmpty(allAstIdList.ToString()))
                    {
                        // The IDs are placed in the list exactly as read, without quotes.
                        whereStr = whereStr + " AND ASM_A1_10 NOT IN (" + allAstIdList.ToString().Trim(',') + ")";
                    }
                }
                allAstIdList = null;
                sqldr = null;
            }

            #region 查询字段
            // This sets tableName on the caller's object, and the value is read twice: by
            // dealQueryClause and by the dictionary lookup below. Changing it affects both.
            msAstQuery.tableName = "ASM_A1";
            // The returned text is appended with no separator, so any condition it returns has to
            // carry its own leading connector.
            whereStr += dealQueryClause(msAstQuery);
            #endregion

            #region 资产查询sql
            // This records the condition in the shared excelValue field; the next query method
            // that sets excelValue on this instance overwrites it.
            excelValue = whereStr;

            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();

            //根据资产视图表的字段获得对应列
            assetColsName = GetColumnsByWhereStr("DIC_B1_20='" + msAstQuery.tableName + "' AND DIC_B1_120='1'");

            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);
            #region 组装SQL串

            StringBuilder strSelASTList = new StringBuilder();
            strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr);
            // Rows come back with the highest ASM_A1_20 value first.
            strSelASTList.Append(" ORDER BY ASM_A1_20 DESC");

            resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());
            #endregion

            #endregion
            return resultDataSet;
        }
        #endregion


        #region 返回资产列表 - AssetSqlInfo
        /// <summary>
        /// 起重机资产查询
        /// 按照资产查询要求去掉小车和大车（编号）上级资产显示指的就是小车和大车）
        /// </summary>
        /// <param name="operType">操作类型，15资产录入时引用，其它正常查询，管理层匹配调用-2</param>
        /// <param name="msAstQuery">基本资产查询信息</param>
        /// <returns>返回资产列表，不包含用户权限</returns>
        public DataSet GetAssetList(string operType, MsQuery msAstQuery)
        {
            SysRightInterface systemRight = new SysRightInterface();
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            // This reads the logged-in user from session key "LogUserInfo". It needs a live
            // HttpContext, and the cast fails if the key holds another type.
            LoginUser currentUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            #region 查询语句
            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 ";
            // Operation types "15", "99" and "-2" skip the menu data-right check. Every other
            // value asks SysMenuDataRight for a condition for msAstQuery.menuId.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                //显示数据权限  -2管理层匹配
                string sysRight = systemRight.SysMenuDataRight(currentUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(sysRight))
                {
                    // The right condition is ANDed in without parentheses, so any OR inside it
                    // binds with the conditions around it.
                    whereStr = whereStr + " AND ASM_A1_70='0'  and " + sysRight;
                }
                else
                {
                    // With no right condition returned, this branch adds only ASM_A1_10 = 0, not
                    // the ASM_A1_70 filter. The list is then limited to rows whose ASM_A1_10 is 0.
                    whereStr += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                whereStr += " AND ASM_A1_70='0' ";
            }

            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                // This runs the ASM_R1 exclusion as a subquery instead of reading the IDs first,
                // and it also excludes the asset in baseMeno3 itself. Single quotes are doubled,
                // so "A'1" becomes 'A''1'.
                whereStr = whereStr + " AND ASM_A1_10 NOT IN " +
                                "(SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION " +
                                " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1)" +
                                " AND ASM_A1_10<>'" + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            #endregion

            #region 查询字段
            msAstQuery.tableName = "ASM_A1";
            // baseMeno10 is the tail of the outer query. Its default, " 1=1 ) as allasset", closes
            // the row_number wrapper with no extra filter. A caller's value has to supply that
            // closing ") as allasset" too.
            if (msAstQuery.baseMeno10 == "")
            {
                msAstQuery.baseMeno10 = " 1=1 ) as allasset";
            }
            whereStr += dealQueryClause(msAstQuery);
            #endregion

            #region 资产查询sql

            excelValue = whereStr;

            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();
            assetColsName = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");


            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);
            #region 组装SQL串

            StringBuilder strSelASTList = new StringBuilder();

            // Together with the Insert below, this turns "SELECT cols FROM ..." into "SELECT *
            // from (select row_number() OVER(...) as rownum,* from (select cols FROM ... where W)
            // as A1all where <baseMeno10>".
            string pageSelect = " * from  (select row_number() OVER";

            // An empty baseMeno4 numbers rows by assetCode, newest first. Otherwise the caller's
            // text, with every "$$" removed, goes inside OVER(...). For example, "ORDER BY
            // $$assetCode$$ ASC" becomes "(ORDER BY assetCode ASC)".
            if (msAstQuery.baseMeno4 == "")
            {
                pageSelect += "( ORDER BY assetCode DESC) as rownum,* from (select";
            }
            else
            {
                // This writes the stripped text back onto the caller's MsQuery, so a second call
                // sees the value without "$$".
                msAstQuery.baseMeno4 = msAstQuery.baseMeno4.Replace("$$", "");
                pageSelect += " (" + msAstQuery.baseMeno4 + ") as rownum,* from (select";
            }
            // IndexOf is case-sensitive and finds the first "SELECT". The wrapper text is inserted
            // right after those six characters.
            fieldQueryStr = fieldQueryStr.Insert(fieldQueryStr.IndexOf("SELECT") + 6, pageSelect);

            // The inner query is aliased A1all, and baseMeno10 filters its rows and closes the
            // outer derived table.
            strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr)
                         .Append(") as A1all where ").Append(msAstQuery.baseMeno10);


            // Every occurrence of these column references anywhere in the query text is replaced,
            // so NULL values show as '否'. The second overload and GetAllAssetId do not make this
            // substitution.
            strSelASTList.Replace("L.BAS_A1_40", "ISNULL(L.BAS_A1_40,'否')");
            strSelASTList.Replace("Q.BAS_A1_40", "ISNULL(Q.BAS_A1_40,'否')");
            resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());

            #endregion
            #endregion
            return resultDataSet;
        }

        /// <summary>
        /// 修改资产查询
        /// 整个资产显示全部，设备有不一样的地方,返回资产相关信息
        /// </summary>
        /// <param name="operType">操作类型，15资产录入时引用，其它正常查询，管理层匹配调用-2</param>        
        /// <param name="msAstQuery">基本资产查询信息</param>
        /// <returns>返回资产列表，不包含用户权限</returns>
        public DataSet GetAssetList(string operType, MsQuery msAstQuery,bool isRight)
        {
            SysRightInterface systemRight = new SysRightInterface();
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            LoginUser currentUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            #region 查询语句
            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 ";
            // isRight=false skips the data-right check just as the special operation types do. The
            // query then keeps only the ASM_A1_70 filter and the later conditions.
            if (operType != "15" && operType != "99" && operType != "-2" && isRight)
            {
                //显示数据权限  -2管理层匹配
                string sysRight = systemRight.SysMenuDataRight(currentUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(sysRight))
                {
                    whereStr = whereStr + " AND ASM_A1_70='0'  and " + sysRight;
                }
                else
                {
                    whereStr += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                whereStr += " AND ASM_A1_70='0' ";
            }

            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                whereStr = whereStr + " AND ASM_A1_10 NOT IN " +
                                "(SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION " +
                                " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1)" +
                                " AND ASM_A1_10<>'" + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            #endregion

            #region 查询字段
            msAstQuery.tableName = "ASM_A1";
            if (msAstQuery.baseMeno10 == "")
            {
                msAstQuery.baseMeno10 = " 1=1 ) as allasset";
            }
            whereStr += dealQueryClause(msAstQuery);
            #endregion

            #region 资产查询sql

            excelValue = whereStr;

            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();
            assetColsName = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");


            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);
            #region 组装SQL串

            StringBuilder strSelASTList = new StringBuilder();

            string pageSelect = " * from  (select row_number() OVER";

            if (msAstQuery.baseMeno4 == "")
            {
                pageSelect += "( ORDER BY assetCode DESC) as rownum,* from (select";
            }
            else
            {
                msAstQuery.baseMeno4 = msAstQuery.baseMeno4.Replace("$$", "");
                pageSelect += " (" + msAstQuery.baseMeno4 + ") as rownum,* from (select";
            }
            fieldQueryStr = fieldQueryStr.Insert(fieldQueryStr.IndexOf("SELECT") + 6, pageSelect);

            strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr)
                         .Append(") as A1all where ").Append(msAstQuery.baseMeno10);


            // Unlike the two-argument overload, this runs the query without the ISNULL
            // substitution, so NULL values stay NULL in the result.
            resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());

            #endregion
            #endregion
            return resultDataSet;
        }

        /// <summary>
        /// 修改资产查询
        /// 整个资产显示全部，设备有不一样的地方，返回Asset_id字段集合
        /// </summary>
        /// <param name="operType">操作类型，15资产录入时引用，其它正常查询，管理层匹配调用-2</param>        
        /// <param name="msAstQuery">基本资产查询信息</param>
        /// <returns>返回资产列表，不包含用户权限</returns>
        public string GetAllAssetId(string operType, MsQuery msAstQuery)
        {
            StringBuilder sbReturn = new StringBuilder();

            SysRightInterface systemRight = new SysRightInterface();
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            LoginUser currentUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            #region 查询语句
            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 ";
            // This uses the same operation-type rules as GetAssetList, so the ID list matches the
            // rows the list query would show. The only differences are that there is no paging
            // wrapper and no sort order.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                //显示数据权限  -2管理层匹配
                string sysRight = systemRight.SysMenuDataRight(currentUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(sysRight))
                {
                    whereStr = whereStr + " AND ASM_A1_70='0'  and " + sysRight;
                }
                else
                {
                    whereStr += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                whereStr += " AND ASM_A1_70='0' ";
            }

            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                whereStr = whereStr + " AND ASM_A1_10 NOT IN " +
                                "(SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION " +
                                " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1)" +
                                " AND ASM_A1_10<>'" + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            #endregion

            #region 查询字段
            msAstQuery.tableName = "ASM_A1";
            // baseMeno10 and baseMeno4 are not used here, because the query is not wrapped for
            // paging.
            whereStr += dealQueryClause(msAstQuery);
            #endregion

            #region 资产查询sql
            excelValue = whereStr;

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();
            assetColsName = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");
            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);
            #region 组装SQL串

            StringBuilder strSelASTList = new StringBuilder();
            strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr);
            // No ORDER BY is added, so the order of IDs in the result is not defined.
            resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());

            #endregion

            // This expects the select to return at least one table. The column "assetId" must be
            // among the dictionary fields, or the row lookup below fails.
            DataTable dataAsset = resultDataSet.Tables[0];
            if (dataAsset != null && dataAsset.Rows.Count > 0)
            {
                for (int i = 0; i < dataAsset.Rows.Count;i++ )
                {
                    // Each ID is followed by a comma, and the Trim at the end removes the last
                    // one. Rows 5 and 9 give "5,9,", which becomes "5,9"; with no rows the result
                    // is an empty string.
                    sbReturn.Append(dataAsset.Rows[i]["assetId"].ToString()).Append(",");
                }
            }

            #endregion
            return sbReturn.ToString().Trim(',');

        }

        /// <summary>
        /// 修改资产查询
        /// 返回资产总数量和总资金
        /// </summary>
        /// <param name="operType">操作类型，15资产录入时引用，其它正常查询，管理层匹配调用-2</param>        
        /// <param name="msAstQuery">基本资产查询信息</param>
        /// <returns>返回资产总数量和总原值</returns>
        public DataSet GetAssetSum(string operType, MsQuery msAstQuery)
        {
            SysRightInterface systemRight = new SysRightInterface();
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            LoginUser currentUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];

            #region 查询语句
            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 ";
            // This uses the same condition logic as GetAssetList, so the totals cover the same set
            // of assets that the list shows.
            if (operType != "15" && operType != "99" && operType != "-2")
            {
                //显示数据权限  -2管理层匹配
                string sysRight = systemRight.SysMenuDataRight(currentUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(sysRight))
                {
                    whereStr = whereStr + " AND ASM_A1_70='0'  and " + sysRight;
                }
                else
                {
                    whereStr += " AND ASM_A1_10 = 0";
                }
            }
            else
            {
                whereStr += " AND ASM_A1_70='0' ";
            }

            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                whereStr = whereStr + " AND ASM_A1_10 NOT IN " +
                                "(SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION " +
                                " SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1)" +
                                " AND ASM_A1_10<>'" + msAstQuery.baseMeno3.Replace("'", "''") + "'";
            }
            #endregion

            #region 查询字段
            msAstQuery.tableName = "ASM_A1";
            // The sum query below selects from asm_a1 directly, not from the dictionary-built
            // select. Conditions from dealQueryClause must therefore name columns that resolve
            // against that table alone.
            whereStr += dealQueryClause(msAstQuery);
            #endregion
            //查询合计数量和合计原值
            string strSql = " select sum(isnull(asm_a1_90,0)) as quantity,sum(isnull(asm_a1_270,0)) as oriWorth from asm_a1 where " + whereStr;
            // This returns one row with quantity and oriWorth. With no matching rows, SQL SUM
            // yields NULL even though each value is wrapped in ISNULL.
            resultDataSet = DataAccessor.ExecuteDataSet(strSql);

            return resultDataSet;
        }

        #endregion
        #region 返回资产列表 - AssetSqlInfo
        /// <summary>
        /// 起重机资产查询
        /// </summary>
        /// <returns>返回资产列表，不包含用户权限 查询来自于页面的AssetSqlInfo</returns>
        public string GetAssetListSQL(MsQuery msQuery)
        {
            string strSelASTList = string.Empty;

            //---------------------------------------------查询条件----------------------------
            //显示未处置的资产
            string whereStr = " 1=1 AND ASM_A1_70='0' ";

            //---------------------------下拉列表控件标识----------------------------
            if (!string.IsNullOrEmpty(msQuery.baseMeno3) && msQuery.baseMeno3 != "0")
            {
                string sqlStr = "SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1";
                IDataReader sqldr = DataAccessor.ExecuteReader(sqlStr);
                StringBuilder allAstIdList = new StringBuilder();
                if (null != sqldr)
                {
                    while (sqldr.Read())
                    {
                        allAstIdList.Append(string.IsNullOrEmpty(sqldr["ASM_R1_10"].ToString()) ? sqldr["ASM_R1_10"].ToString() : "," + sqldr["ASM_R1_10"]);
                    }
                    sqldr.Close();
                    if (!string.IsNullOrEmpty(allAstIdList.ToString()))
                    {
                        whereStr = whereStr + " AND ASM_A1_10 NOT IN (" + allAstIdList.ToString().Trim(',') + ")";
                    }
                }
                allAstIdList = null;
                sqldr = null;
            }

            #region 查询字段
            msQuery.tableName = "ASM_A1";
            // This is the same condition building as the one-argument GetAssetList. The query is
            // returned as text here instead of being executed.
            whereStr += dealQueryClause(msQuery);
            #endregion

            #region 资产查询sql

            excelValue = whereStr;

            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();

            //根据资产视图表的字段获得对应列
            assetColsName = GetColumnsByWhereStr("DIC_B1_20='" + msQuery.tableName + "' AND DIC_B1_120='1'");

            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);
            #region 组装SQL串

            StringBuilder fieldAstList = new StringBuilder();
            fieldAstList.Append(fieldQueryStr).Append(" where ").Append(whereStr);
            fieldAstList.Append(" ORDER BY ASM_A1_20 DESC");
            // The statement, including its ORDER BY, is wrapped in parentheses with a space on
            // each side so callers can embed it as a subquery. Nothing is run against the
            // database.
            strSelASTList = " ( " + fieldAstList.ToString() + " ) ";
            #endregion

            #endregion

            return strSelASTList;
        }
        #endregion
        #region 查询资产审核信息 - List<AssetSqlInfo>

        public DataSet GetAuditInfoList(string auditStatus)
        {
            WorkFlowInterface workflow = new WorkFlowInterface();
            //返回的数据集
            DataSet resultDataSet = new DataSet();

            LoginUser currentUser = (LoginUser)HttpContext.Current.Session["LogUserInfo"];


            #region 查询语句------------------------------------------------------
            string whereStr = " 1=1 ";

            StringBuilder whereAudit = new StringBuilder();
            string auditFlowIdList = string.Empty;
            string processTypeId = "041001";
            List<MsWorkFlow> lstFlow = new List<MsWorkFlow>();
            // The audit flows come from the workflow service for the current user, the fixed
            // process type and the requested audit status.
            lstFlow = workflow.GetAuditPrv(currentUser, processTypeId, auditStatus);
            // The pstring value is placed verbatim inside IN (...) on ASM_A1_310, so it has to be
            // a list that is valid at that position.
            auditFlowIdList = workflow.GetAuditFlowId(lstFlow).pstring;
            whereAudit.Append("  AND ASM_A1_70='0' and  ASM_A1_310 in (" + auditFlowIdList + ") ");
            whereStr += whereAudit.ToString();
            #endregion

            #region 资产查询sql
            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();

            //根据资产视图表的字段获得对应列
            assetColsName = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'"); //两库数据表名

            //查询字段字符串
            string fieldQueryStr = BuilderSqlString(assetColsName);

            #region 组装SQL串
            StringBuilder strSelASTList = new StringBuilder();
            // No ORDER BY is applied here, and no data-right check is made beyond the audit flow
            // filter.
            strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr);

            resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());
            #endregion
            #endregion
            return resultDataSet;
        }
        #endregion

        #region 获取统计字段相关信息
        //此处做了修改，原按计量状态统计，现按不同字段对资产信息进行统计
        /// <summary>
        /// 获取资产统计相关信息
        /// </summary>
        /// <param name="fieldStr">按照字典名称来获取，传入来的是字典名称</param>
        /// <param name="msAstQuery">资产信息model</param>
        /// <returns></returns>
        public DataSet GetAssetDynamicFieldInfo(string fieldStr, MsQuery msAstQuery)
        {
            // If fieldStr is empty, this empty DataSet is returned as-is and no query runs.
            DataSet resultDataSet = new DataSet();
            WorkFlowInterface workflow = new WorkFlowInterface();
            DataSet ds = new DataSet();
            //--------------------------------------------查询条件----------------------------
            string whereStr = " 1=1 AND ASM_A1_70=0 ";
            //--------------------下拉列表控件标识---------------------
            whereStr += dealQueryClause(msAstQuery);
            // msAstQuery.tableName is not set in this method, so dealQueryClause above used
            // whatever table name the caller left on the object.
            List<string> fieldQueryString = new List<string>();

            //资产视图字段               
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();

            // fieldStr is a quoted list of DIC_B1_30 values, such as "'ASM_A1_50','ASM_A1_60'". It
            // is used both in the dictionary IN filter and, with its quotes removed, in the GROUP
            // BY.
            if (!string.IsNullOrEmpty(fieldStr))
            {
                //资产统计
                List<string> fieldList = new List<string>();
                // These four measure expressions are passed to BuilderStatSqlString next to the
                // grouped dictionary columns. Each entry carries its own trailing comma.
                fieldList.Add(" ASM_A1_90 AS quantity, ");
                fieldList.Add(" ASM_A1_270 AS assetOriWorth,");
                fieldList.Add(" ASM_A1_810 AS num1,");
                fieldList.Add(" ASM_A1_840 AS num4,");

                //根据资产视图表的字段获得对应列
                assetColsName = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_30 IN (" + fieldStr + ") ");  //资产数据表名

                //查询字段字符串
                string queryGroupBy = string.Empty;
                // queryGroupBy is filled through ref. It is appended directly before the unquoted
                // fieldStr, so a non-empty value has to end with its own separator.
                string fieldQueryStr = BuilderStatSqlString(assetColsName, fieldList, ref queryGroupBy);

                //------------------生成查询语句------------------
                StringBuilder strSelASTList = new StringBuilder();
                strSelASTList.Append(fieldQueryStr).Append(" where ").Append(whereStr);

                //按资产字段进行分组
                strSelASTList.Append(" group by ").Append(queryGroupBy).Append(fieldStr.Replace("'", ""));
                resultDataSet = DataAccessor.ExecuteDataSet(strSelASTList.ToString());
            }
            return resultDataSet;
        }
        #endregion

        #region 动态设置GridView头文件
        /// <summary>
        /// 动态设置列属性
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="viewCtlName"></param>
        /// <param name="isCheck">是否需要选择框</param>
        public void LoadASPxGridViewColumns(ref DevExpress.Web.ASPxGridView.ASPxGridView grid, string viewCtlName, bool isCheck)
        {
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();

            // These are the same dictionary rows that the list queries select. Each grid column's
            // FieldName therefore matches a column in those DataSets.
            assetColsName = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            //把默认的列都清空
            if (grid.Columns.Count != 0) {
                // Existing columns are removed first, so calling this again rebuilds the grid
                // instead of adding duplicate columns.
                grid.Columns.Clear();
            }

            //Column
            DevExpress.Web.ASPxGridView.GridViewDataTextColumn column;

            if (isCheck) {
                column = new DevExpress.Web.ASPxGridView.GridViewDataTextColumn();
                // The header is raw HTML whose onclick calls SelectAllRowsOnPage on a client
                // object named "grid". This only works when the page's client-side grid instance
                // has that name.
                column.Caption = "<input type=\"checkbox\" onclick=\"grid.SelectAllRowsOnPage(this.checked);\"  style=\"vertical-align:middle;\" title=\"Select/Unselect all rows on the page\"></input>";
                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                // The selection column takes 5 percent of the width and sits at index 0.
                column.Width = Unit.Percentage(Convert.ToDouble("5"));
                column.VisibleIndex = 0;
                column.DataItemTemplate = new ItemTemplate("3", "ckbSelect");
                grid.Columns.Add(column);
            }
            
            for (int i = 0; i < assetColsName.Count; i++)
            {
                column = new DevExpress.Web.ASPxGridView.GridViewDataTextColumn();
                column.Caption = assetColsName[i].chineseName;
                //对于关联的字段,关联时绑定的字段要是显示的字段名称
                if (assetColsName[i].isRelationTable == "1")
                {
                    column.FieldName = assetColsName[i].columnDisplayName;
                }
                else
                {
                    column.FieldName = assetColsName[i].engName;
                }

                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                //显示内容不自动换行
                column.CellStyle.Wrap = DefaultBoolean.False;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                // Dictionary columns start at VisibleIndex 1 whether or not the selection column
                // was added.
                column.VisibleIndex = i + 1;

                // Only columns flagged "1" are shown and sized. Other columns stay bound but
                // hidden, so their values remain available to the grid.
                if (assetColsName[i].isDisplay == "1")
                {
                    column.Visible = true;
                    string gridViewWidth = assetColsName[i].displayWidth;
                    if (string.IsNullOrEmpty(gridViewWidth))
                    {
                        gridViewWidth = "8";  //默认宽度
                    }
                    column.Width = Unit.Percentage(Convert.ToDouble(gridViewWidth));
                }
                else
                {
                    column.Visible = false;
                }

                // Only the assetCode column gets a template, which is built with viewCtlName and
                // the field name.
                if (assetColsName[i].engName == "assetCode")
                {
                    column.DataItemTemplate = new ItemTemplate("1", viewCtlName, assetColsName[i].engName);
                }
                grid.Columns.Add(column);
            }
        }
        /// <summary>
        /// 动态设置列属性,用于控制手机端自定义查询列显示
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="fieldString"></param>
        /// <param name="viewCtlName"></param>
        /// <param name="isCheck">是否需要选择框</param>
        public void LoadASPxGridViewColumns(ref DevExpress.Web.ASPxGridView.ASPxGridView grid, string fieldString, string viewCtlName, bool isCheck)
        {
            List<MsAssetDict> assetColsName = new List<MsAssetDict>();
            List<string> fieldList = new List<string>();

            // The four fixed measure columns are always requested. fieldString must be a quoted,
            // comma-separated list, so "'ASM_A1_50'" gives
            // "'ASM_A1_50','ASM_A1_90','ASM_A1_270','ASM_A1_810','ASM_A1_840'".
            string queryFiled = "'ASM_A1_90','ASM_A1_270','ASM_A1_810','ASM_A1_840'";
            if (!string.IsNullOrEmpty(fieldString))
            {
                queryFiled = fieldString + "," + queryFiled;
            }
            // Columns are added in the order GetColumnsByWhereStr returns them, not in the order
            // of fieldString.
            assetColsName = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_30 IN (" + queryFiled + ") ");

            //Column
            DevExpress.Web.ASPxGridView.GridViewDataTextColumn column;

            // Unlike the other overload, this one does not clear grid.Columns first. New columns
            // are added after any columns that are already there.
            if (isCheck)
            {
                column = new DevExpress.Web.ASPxGridView.GridViewDataTextColumn();
                column.Caption = "<input type=\"checkbox\" onclick=\"grid.SelectAllRowsOnPage(this.checked);\"  style=\"vertical-align:middle;\" title=\"Select/Unselect all rows on the page\"></input>";
                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.Width = Unit.Percentage(Convert.ToDouble("5"));
                column.VisibleIndex = 0;
                column.DataItemTemplate = new ItemTemplate("3", "ckbSelect");
                grid.Columns.Add(column);
            }

            for (int i = 0; i < assetColsName.Count; i++)
            {
                column = new DevExpress.Web.ASPxGridView.GridViewDataTextColumn();
                column.Caption = assetColsName[i].chineseName;
                //对于关联的字段,关联时绑定的字段要是显示的字段名称
                if (assetColsName[i].isRelationTable == "1")
                {
                    column.FieldName = assetColsName[i].columnDisplayName;
                }
                else
                {
                    column.FieldName = assetColsName[i].engName;
                }

                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                //显示内容不自动换行
                column.CellStyle.Wrap = DefaultBoolean.False;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.VisibleIndex = i + 1;

                // Every requested column is shown regardless of the dictionary's isDisplay flag,
                // and the assetCode column gets no template here.
                column.Visible = true;
                string gridViewWidth = assetColsName[i].displayWidth;
                if (string.IsNullOrEmpty(gridViewWidth))
                {
                    gridViewWidth = "8";  //默认宽度
                }
                column.Width = Unit.Percentage(Convert.ToDouble(gridViewWidth));

                grid.Columns.Add(column);
            }
        }
        #endregion

        #region 拷贝已有资产信息
        /// <summary>
        /// 拷贝油已有资产信息，获取资产对象
        /// 多加一个资产加载方式参数
        /// 加载方式，具体是加载主列表上包含的字段信息，已经字典中对应存在的关联字段值，另一种是加载所有同步字段信息，对于同步字段对应存在的字典值也需要获取
        /// </summary>
        /// <param name="assetId">拷贝的资产ID</param>
        /// <returns>资产对象</returns>
        public MsAsset GetAssetObject(string assetId, eGetAstOper enOperType)
        {
            MsAsset msAsset = null;

            // A null or empty ID returns null without touching the database.
            if (string.IsNullOrEmpty(assetId))
                return msAsset;

            //获取资产信息对象，制零字段
            msAsset = getAssetObject(assetId);

            // Only eGetAstOper.ALL loads the extra information into the object through
            // setAssetObjExtraInfo. Every other mode returns the object exactly as getAssetObject
            // built it.
            if (enOperType == eGetAstOper.ALL)
                setAssetObjExtraInfo(ref msAsset);

            return msAsset;
        }
        #endregion
    }
}
