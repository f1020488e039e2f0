/*
 * Builds SQL text for table ASM_A1 and runs it: lists, id lists, sums, grouped statistics and
 * pending-audit lists, sets up grid columns, and saves and deletes rows. Most queries start from "
 * 1=1 ". They then add either a rights clause from SysRightInterface or only ASM_A1_70='0', may
 * exclude assets found in ASM_R1, and append the text from dealQueryClause. The selected columns
 * come from the dictionary rows that GetColumnsByWhereStr returns for ASM_A1. Several methods
 * write their where clause into excelValue and rewrite fields of the MsQuery they receive, so both
 * carry state from one call to the next. Save picks insert or update by whether assetId is empty;
 * Delete only sets ASM_A1_70 to '1', while DeleteAsset removes the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
//*****UI控件**
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using Callemex.Asm.Message;
using Callemex.Message;
using Callemex.Utils;
using Callemex.Interface;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Callemex.SysLogin;

namespace Callemex.Asm
{
    /// <summary>
    /// 动产资产类,操作动产资产类
    /// </summary>
    public partial class AssetASE:IAsset 
    {
        /// <summary>
        /// 根据资产盘点查询条件，获取资产列表（MsQuery）
        /// </summary>
        /// <param name="msAstQuery">高级查询参数</param>
        /// <returns></returns>
        public System.Data.DataSet GetAssetList(MsQuery msAstQuery)
        {
            System.Data.DataSet dsAsset = new System.Data.DataSet();
            //准备盘点查询条件
            string strWhere = " 1=1 AND ASM_A1_70='0' ";//0固定的东西才能盘点开始

            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0")
            {
                // Collects every id found in either ASM_R1_10 or ASM_R1_20. UNION also drops
                // duplicates across the two columns, so each id appears once in the list built
                // below. Here baseMeno3 is only a switch: any non-empty value other than "0"
                // triggers the exclusion, and its value is never used as an id.
                string relatedAssetSql = "SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1";
                IDataReader reader = DataAccessor.ExecuteReader(relatedAssetSql);
                StringBuilder objStr = new StringBuilder();
                // When the reader is null no exclusion clause is added, and the query runs over
                // every row with ASM_A1_70='0'.
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        // A non-empty value is appended with a leading comma, and an empty value
                        // adds nothing. For ids 5, 7 and 9 the builder holds ",5,7,9", which
                        // Trim(',') below turns into "5,7,9".
                        objStr.Append(string.IsNullOrEmpty(reader["ASM_R1_10"].ToString()) ? reader["ASM_R1_10"].ToString() : "," + reader["ASM_R1_10"].ToString());
                    }
                    reader.Close();
                    // If every value was empty the builder stays empty and no NOT IN clause is
                    // added, so the statement never gets an empty list.
                    if (!string.IsNullOrEmpty(objStr.ToString()))
                    {
                        strWhere += " AND ASM_A1_10 NOT IN (" + objStr.ToString().Trim(',') + ")";
                    }
                }
                objStr = null;//释放引用
                reader = null;
            }
            // tableName is set before dealQueryClause runs and is reused to choose the dictionary
            // rows, so the filter and the column list both refer to ASM_A1. The caller's MsQuery
            // keeps this value afterwards.
            msAstQuery.tableName = "ASM_A1";
            // The text from dealQueryClause is appended with no separator of its own.
            strWhere += dealQueryClause(msAstQuery);
            // excelValue holds the where clause of the most recent call that set it; each later
            // call overwrites it.
            excelValue = strWhere;
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            // Only dictionary rows for this table with DIC_B1_120 equal to '1' supply columns.
            // BuilderSqlString turns them into the SELECT text that " where " and the conditions
            // are appended to.
            colHeaderList = GetColumnsByWhereStr("DIC_B1_20='" + msAstQuery.tableName + "' AND DIC_B1_120='1'");
            string sqlstring = BuilderSqlString(colHeaderList);
            StringBuilder builder = new StringBuilder();
            builder.Append(sqlstring).Append(" where ").Append(strWhere);
            builder.Append(" ORDER BY ASM_A1_20 DESC");
            dsAsset = DataAccessor.ExecuteDataSet(builder.ToString());

            return dsAsset;
        }
        /// <summary>
        /// 根据查询条件，获取动产资产类数据集
        /// </summary>
        /// <param name="operType">业务类型</param>
        /// <param name="msAstQuery">高级查询参数</param>
        /// <returns></returns>
        public System.Data.DataSet GetAssetList(string operType, MsQuery msAstQuery)
        {
            SysRightInterface rightInterface = new SysRightInterface();
            System.Data.DataSet dsAsset = new System.Data.DataSet();
            // The current user comes from Common.MsLoginUser and is passed with the menu id to
            // SysMenuDataRight to get the row-level rights clause.
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            //资产查询过滤条件
            string strWhere = " 1=1 ";

            // operType "15", "99" and "-2" skip the rights lookup and only require ASM_A1_70='0'.
            // Every other value, null included, goes through the rights branch.
            if (operType != "15" && operType != "99" && operType != "-2")//查询和据冻结查询
            {
                // 查询后台产权单位权限
                string strAssetRightWhere = rightInterface.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(strAssetRightWhere))
                {
                    // In this branch the ASM_A1_70='0' filter is added only together with a
                    // non-empty rights clause.
                    strWhere = strWhere + " AND ASM_A1_70='0'  and " + strAssetRightWhere;
                }
                else
                {
                    // With no rights clause the query is narrowed to ASM_A1_10 = 0 rather than
                    // left open, so a user without data rights gets no rows unless a row has that
                    // key.
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else//冻结
            {
                strWhere += " AND ASM_A1_70='0' ";//0固定的东西才能冻结
            }

            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            long excludedAssetId;
            // Here baseMeno3 must also parse as a long, and that asset is excluded too. "12" adds
            // the NOT IN subquery plus ASM_A1_10<>12, while "abc" or "0" adds nothing. The ASM_R1
            // ids are read by a subquery inside the database, not loaded into a list first.
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0" && long.TryParse(msAstQuery.baseMeno3, out excludedAssetId))
            {
               //资产盘点采用已扫描的方式进行盘点
               strWhere = strWhere + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + excludedAssetId;
            }

            //高级查询参数
            msAstQuery.tableName = "ASM_A1";
            // An empty baseMeno10 becomes " 1=1 ) as allasset", which closes the parenthesis
            // opened in fieldStr and names that derived table. A value supplied by the caller has
            // to do the same. A null value is not replaced, and the change is written back into
            // msAstQuery.
            if (msAstQuery.baseMeno10 == "")
            {
                msAstQuery.baseMeno10 = " 1=1 ) as allasset";
            }
            strWhere += dealQueryClause(msAstQuery);
            //导出excel要用
            excelValue = strWhere;
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            colHeaderList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            string sqlstring = BuilderSqlString(colHeaderList);

            StringBuilder builder = new StringBuilder();
            // fieldStr wraps the dictionary SELECT in two derived tables, so a row_number can be
            // computed over it and the outer level can filter by baseMeno10.
            string fieldStr = " * from  (select row_number() OVER";

            if (msAstQuery.baseMeno4 == "")
            {
                // By default rows are numbered by assetCode descending, so that name has to be a
                // column produced by the dictionary SELECT.
                fieldStr += "( ORDER BY assetCode DESC) as rownum,* from (select";
            }
            else
            {
                // In a caller-supplied ordering every "$$" is removed and the rest is put inside
                // OVER( ). The stripped text is also stored back into msAstQuery.baseMeno4.
                msAstQuery.baseMeno4 = msAstQuery.baseMeno4.Replace("$$", "");
                fieldStr = fieldStr + " (" + msAstQuery.baseMeno4 + ") as rownum,* from (select";

            }
            // Insert places fieldStr right after the first "SELECT", which is 6 characters long;
            // the search is case-sensitive. For example, "SELECT x AS assetCode FROM ..." becomes
            // "SELECT * from  (select row_number() OVER( ORDER BY assetCode DESC) as rownum,* from
            // (select x AS assetCode FROM ...".
            sqlstring = sqlstring.Insert(sqlstring.IndexOf("SELECT") + 6, fieldStr);

            // Final shape: SELECT * from (select row_number() ... as rownum,* from (select ...
            // where strWhere) as A1all where baseMeno10. With the default baseMeno10 it ends in
            // "where  1=1 ) as allasset".
            builder.Append(sqlstring).Append(" where ").Append(strWhere).Append(") as A1all where ").Append(msAstQuery.baseMeno10);

            dsAsset = DataAccessor.ExecuteDataSet(builder.ToString());

            return dsAsset;
        }
        /// <summary>
        /// 根据查询条件，获取动产资产类数据集
        /// </summary>
        /// <param name="operType">业务类型</param>
        /// <param name="msAstQuery">高级查询参数</param>
        /// <returns></returns>
        public System.Data.DataSet GetAssetList(string operType, MsQuery msAstQuery,bool isRight)
        {
            SysRightInterface rightInterface = new SysRightInterface();
            System.Data.DataSet dsAsset = new System.Data.DataSet();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            //资产查询过滤条件
            string strWhere = " 1=1 ";

            // Apart from this switch the query matches the two-argument overload. Passing isRight
            // as false takes the else branch for any operType, so no rights lookup happens and
            // only ASM_A1_70='0' limits the rows.
            if (operType != "15" && operType != "99" && operType != "-2" && isRight)//查询和据冻结查询
            {
                // 查询后台产权单位权限
                string strAssetRightWhere = rightInterface.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(strAssetRightWhere))
                {
                    strWhere = strWhere + " AND ASM_A1_70='0'  and " + strAssetRightWhere;
                }
                else
                {
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else//冻结
            {
                strWhere += " AND ASM_A1_70='0' ";//0固定的东西才能冻结
            }

            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            long excludedAssetId;
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0" && long.TryParse(msAstQuery.baseMeno3, out excludedAssetId))
            {
                //资产盘点采用已扫描的方式进行盘点
                strWhere = strWhere + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + excludedAssetId;
            }
            
            //高级查询参数
            msAstQuery.tableName = "ASM_A1";
            if (msAstQuery.baseMeno10 == "")
            {
                // Same default as the two-argument overload; the caller's MsQuery is changed in
                // place here as well.
                msAstQuery.baseMeno10 = " 1=1 ) as allasset";
            }
            strWhere += dealQueryClause(msAstQuery);
            //导出excel要用
            excelValue = strWhere;
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            colHeaderList = GetColumnsByWhereStr("DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            string sqlstring = BuilderSqlString(colHeaderList);

            StringBuilder builder = new StringBuilder();
            string fieldStr = " * from  (select row_number() OVER";

            if (msAstQuery.baseMeno4 == "")
            {
                fieldStr += "( ORDER BY assetCode DESC) as rownum,* from (select";
            }
            else
            {
                msAstQuery.baseMeno4 = msAstQuery.baseMeno4.Replace("$$", "");
                fieldStr = fieldStr + " (" + msAstQuery.baseMeno4 + ") as rownum,* from (select";

            }
            sqlstring = sqlstring.Insert(sqlstring.IndexOf("SELECT") + 6, fieldStr);

            builder.Append(sqlstring).Append(" where ").Append(strWhere).Append(") as A1all where ").Append(msAstQuery.baseMeno10);

            dsAsset = DataAccessor.ExecuteDataSet(builder.ToString());

            return dsAsset;
        }
        /// <summary>
        /// 根据查询条件Id，
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="msAstQuery"></param>
        /// <returns></returns>
        public string GetAllAssetId(string operType, MsQuery msAstQuery)
        {
            StringBuilder builder = new StringBuilder();
            SysRightInterface rightInterface = new SysRightInterface();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            //资产查询过滤条件
            string strWhere = " 1=1 ";

            if (operType != "15" && operType != "99" && operType != "-2")//查询和据冻结查询
            {
                // 查询后台产权单位权限
                string strAssetRightWhere = rightInterface.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(strAssetRightWhere))
                {
                    strWhere = strWhere + " AND ASM_A1_70='0'  and " + strAssetRightWhere;
                }
                else
                {
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else//冻结
            {
                strWhere += " AND ASM_A1_70='0' ";//0固定的东西才能冻结
            }

            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            long excludedAssetId;
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0" && long.TryParse(msAstQuery.baseMeno3, out excludedAssetId))
            {
                //资产盘点采用已扫描的方式进行盘点
                strWhere = strWhere + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + excludedAssetId;
            }

            //高级查询参数
            strWhere += dealQueryClause(msAstQuery);
            //导出excel要用
            excelValue = strWhere;
           
            // Uses the same where clause as the list methods but selects only the key column, with
            // no dictionary columns, paging or ordering.
            string sql = "select asm_a1_10 from asm_a1 where " + strWhere;
             System.Data.DataTable dt= DataAccessor.ExecuteDataSet(sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each key is followed by a comma and the trailing one is trimmed: keys 3, 8
                    // and 15 give "3,8,15", and no matching rows give an empty string.
                    builder.Append(dt.Rows[i]["asm_a1_10"].ToString()).Append(",");
                }
            }

            return builder.ToString().Trim(',');
        }
        /// <summary>
        /// 根据查询条件，获取动产资产类SQL
        /// </summary>
        /// <param name="msQuery">高级查询参数</param>
        /// <returns></returns>
        public string GetAssetListSQL(MsQuery msQuery)
        {
            // Builds the same text as GetAssetList(MsQuery) but returns it instead of running it,
            // and it still updates excelValue and msQuery.tableName.
            string strSQL = string.Empty;
            //准备盘点查询条件
            string strWhere = " 1=1 AND ASM_A1_70='0' ";//0固定的东西才能盘点开始
            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            if (!string.IsNullOrEmpty(msQuery.baseMeno3) && msQuery.baseMeno3 != "0")
            {
                string relatedAssetSql = "SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1";
                IDataReader reader = DataAccessor.ExecuteReader(relatedAssetSql);
                StringBuilder objStr = new StringBuilder();
                if (null != reader)
                {
                    while (reader.Read())
                    {
                        // Same comma handling as in GetAssetList(MsQuery): empty values add
                        // nothing, and the leading comma is trimmed below.
                        objStr.Append(string.IsNullOrEmpty(reader["ASM_R1_10"].ToString()) ? reader["ASM_R1_10"].ToString() : "," + reader["ASM_R1_10"].ToString());
                    }
                    reader.Close();
                    if (!string.IsNullOrEmpty(objStr.ToString()))
                    {
                        strWhere += " AND ASM_A1_10 NOT IN (" + objStr.ToString().Trim(',') + ")";
                    }
                }
                objStr = null;//释放引用
                reader = null;
            }
            msQuery.tableName = "ASM_A1";
            strWhere += dealQueryClause(msQuery);
            //导出excel要用
            excelValue = strWhere;
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            colHeaderList = GetColumnsByWhereStr("DIC_B1_20='" + msQuery.tableName + "' AND DIC_B1_120='1'");
            string sqlstring = BuilderSqlString(colHeaderList);
            StringBuilder builder = new StringBuilder();
            builder.Append(sqlstring).Append(" where ").Append(strWhere);
            builder.Append(" ORDER BY ASM_A1_20 DESC");
            // The whole statement, ORDER BY included, is wrapped as " ( ... ) " so a caller can
            // embed it where a parenthesised query is expected.
            strSQL = " ( " + builder.ToString() + " ) ";
            return strSQL;
        }
        /// <summary>
        /// 根据查询条件，获取动产资产统计信息
        /// </summary>
        /// <param name="operType">业务类型</param>
        /// <param name="msAstQuery">高级查询参数</param>
        /// <returns></returns>
        public DataSet GetAssetSum(string operType, MsQuery msAstQuery)
        {
            SysRightInterface rightInterface = new SysRightInterface();
            System.Data.DataSet dsAsset = new System.Data.DataSet();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            //资产查询条件
            string strWhere = " 1=1 ";
            if (operType != "15" && operType != "99" && operType != "-2")//查询和据冻结查询
            {
                // 查询后台产权单位权限
                string strAssetRightWhere = rightInterface.SysMenuDataRight(loginUser, msAstQuery.menuId, "1");
                if (!string.IsNullOrEmpty(strAssetRightWhere))
                {
                    strWhere = strWhere + " AND ASM_A1_70='0'  and " + strAssetRightWhere;
                }
                else
                {
                    strWhere += " AND ASM_A1_10 = 0";
                }
            }
            else//冻结
            {
                strWhere += " AND ASM_A1_70='0' ";//0固定的东西才能冻结
            }

            //如果存在，则要排除已经盘点存在的资产-临完没有盘点的资产
            long excludedAssetId;
            if (!string.IsNullOrEmpty(msAstQuery.baseMeno3) && msAstQuery.baseMeno3 != "0" && long.TryParse(msAstQuery.baseMeno3, out excludedAssetId))
            {
                // Same exclusion rule as GetAssetList(operType, msAstQuery): baseMeno3 must parse
                // as a long and is itself excluded.
                strWhere = strWhere + " AND ASM_A1_10 NOT IN (SELECT DISTINCT ASM_R1_10 FROM ASM_R1 UNION  SELECT DISTINCT ASM_R1_20 AS ASM_R1_10 FROM ASM_R1) AND ASM_A1_10<>" + excludedAssetId;
            }

            //高级查询参数
            msAstQuery.tableName = "ASM_A1";
            strWhere += dealQueryClause(msAstQuery);
            // Returns one row with two columns: quantity, the sum of ASM_A1_90, and oriWorth, the
            // sum of ASM_A1_270, where isnull counts null cells as 0. When no row matches, SUM
            // yields NULL in both columns.
            string sql = " select sum(isnull(asm_a1_90,0)) as quantity,sum(isnull(asm_a1_270,0)) as oriWorth from asm_a1 where " + strWhere;

            dsAsset = DataAccessor.ExecuteDataSet(sql);

            return dsAsset;
        }
        /// <summary>
        /// 待审核资产信息
        /// </summary>
        /// <param name="auditStatus"></param>
        /// <returns></returns>
        public System.Data.DataSet GetAuditInfoList(string auditStatus)
        {
            WorkFlowInterface workFlowInterface = new WorkFlowInterface();
            System.Data.DataSet dsAsset = new System.Data.DataSet();
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

            string strWhere = " 1=1 ";
            StringBuilder flowClause = new StringBuilder();
            string flowId = string.Empty;
            string businessOperType = "041001";//资产操作
            List<MsWorkFlow> lstWf = new List<MsWorkFlow>();
            // The fixed type code and the caller's auditStatus decide which workflow entries
            // GetAuditPrv returns for the current user.
            lstWf = workFlowInterface.GetAuditPrv(loginUser, businessOperType, auditStatus);
            // GetAuditFlowId reduces those entries to one string in pstring, which goes verbatim
            // inside IN ( ) against ASM_A1_310, so it has to be a comma-separated list of values
            // valid for that column.
            flowId = workFlowInterface.GetAuditFlowId(lstWf).pstring;
            // No rights clause and no dealQueryClause are applied here. Only ASM_A1_70='0' and the
            // workflow ids filter the rows, and the result is not ordered.
            flowClause.Append("  AND ASM_A1_70='0' and  ASM_A1_310 in (" + flowId + ") ");

            strWhere += flowClause.ToString();

            //准备表头查询条件
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            colHeaderList = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");
            string sqlstring = BuilderSqlString(colHeaderList);

            StringBuilder builder = new StringBuilder();
            builder.Append(sqlstring).Append(" where ").Append(strWhere);
            System.Data.DataSet dsInfo = new System.Data.DataSet();
            dsInfo = DataAccessor.ExecuteDataSet(builder.ToString());
            return dsInfo;
        }
        /// <summary>
        /// 获取资产统计数据列表（资产统计）
        /// </summary>
        /// <param name="fieldStr">分组字段</param>
        /// <param name="msAstQuery">高级查询参数</param>
        /// <returns></returns>
        public DataSet GetAssetDynamicFieldInfo(string fieldStr, MsQuery msAstQuery)
        {
            DataSet assetDS = new DataSet();
            WorkFlowInterface workFlowInterface = new WorkFlowInterface();
            DataSet dsAsset = new DataSet();
            string strWhere = " 1=1 AND ASM_A1_70=0 ";//0资产状态是正常的，就可以统计出来

            //其它高级查询参数
            //如果有,则加上别的查询条件
            strWhere += dealQueryClause(msAstQuery);

            //准备表头查询条件
            List<string> cHeaderNameList = new List<string>();
            List<MsAssetDict> colHeaderList = new List<MsAssetDict>();
            // With an empty fieldStr no query runs, and a new DataSet with no tables is returned.
            if (!string.IsNullOrEmpty(fieldStr))
            {
                List<string> colExtendList = new List<string>();
                // These four fixed expressions are handed to BuilderStatSqlString along with the
                // grouping columns; each carries its own trailing comma in the text.
                colExtendList.Add(" ASM_A1_90 AS quantity, ");
                colExtendList.Add(" ASM_A1_270 AS assetOriWorth,");
                colExtendList.Add(" ASM_A1_810 AS num1,");
                colExtendList.Add(" ASM_A1_840 AS num4,");
                // fieldStr is a quoted list such as 'ASM_A1_20','ASM_A1_30' that picks the
                // grouping columns by DIC_B1_30.
                colHeaderList = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_30 IN (" + fieldStr + ") ");
                string strGroupFieldStr = string.Empty;
                // strGroupFieldStr is filled through ref by BuilderStatSqlString and placed
                // directly before the grouping columns in the GROUP BY below.
                string sqlstring = BuilderStatSqlString(colHeaderList, colExtendList, ref strGroupFieldStr);

                StringBuilder builder = new StringBuilder();
                builder.Append(sqlstring).Append(" where ").Append(strWhere);
                // Stripping the quotes turns the same list into column names:
                // 'ASM_A1_20','ASM_A1_30' becomes ASM_A1_20,ASM_A1_30, placed after
                // strGroupFieldStr.
                builder.Append(" group by ").Append(strGroupFieldStr).Append(fieldStr.Replace("'", ""));
                assetDS = DataAccessor.ExecuteDataSet(builder.ToString());
            }
            return assetDS;
        }
        /// <summary>
        /// 加载资产
        /// </summary>
        /// <param name="grid">ASPxGridView</param>
        /// <param name="viewCtlName">布局视图名称</param>
        /// <param name="isCheck">是否多选显示</param>
        public void LoadASPxGridViewColumns(ref ASPxGridView grid, string viewCtlName, bool isCheck)
        {
            List<MsAssetDict> colNameList = new List<MsAssetDict>();

            // Uses the same dictionary filter as the list queries, so the grid columns line up
            // with the fields those SELECTs return.
            colNameList = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_120='1'");

            //删除原来的列
            int columnscounts = grid.Columns.Count;
            // Existing columns are removed so that repeated calls rebuild the grid instead of
            // appending to it.
            if (columnscounts != 0)
            {
                grid.Columns.Clear();
            }
            //判断如果是多选,加上一列checkbox
            if (isCheck)
            {
                GridViewDataTextColumn checkboxcol = new GridViewDataTextColumn();
                // The header is raw HTML whose onclick calls SelectAllRowsOnPage on a client
                // object named grid, so the page's grid has to be reachable under that name in
                // script.
                checkboxcol.Caption = "<input type=\"checkbox\" onclick=\"grid.SelectAllRowsOnPage(this.checked);\"  style=\"vertical-align:middle;\" title=\"Select/Unselect all rows on the page\"></input>";
                checkboxcol.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.Width = Unit.Percentage(Convert.ToDouble("5"));
                checkboxcol.VisibleIndex = 0;
                // The cell template is the ItemTemplate built from "3" and "ckbSelect". This
                // column takes VisibleIndex 0, which is why data columns start at 1.
                checkboxcol.DataItemTemplate = new ItemTemplate("3", "ckbSelect");
                grid.Columns.Add(checkboxcol);
            }


            for (int i = 0; i < colNameList.Count; i++)
            {
                GridViewDataTextColumn column = new GridViewDataTextColumn();
                column.Caption = colNameList[i].chineseName;
                // For dictionary rows marked with a related table the column binds to
                // columnDisplayName instead of engName, so the data needs a column under that
                // name.
                if (colNameList[i].isRelationTable=="1")//说明有关联表
                {
                    column.FieldName = colNameList[i].columnDisplayName;
                }
                else
                {
                    column.FieldName = colNameList[i].engName;
                }
                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.Wrap = DevExpress.Web.ASPxClasses.DefaultBoolean.False;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                // i + 1 keeps slot 0 free for the checkbox column, even when isCheck is false and
                // no such column exists.
                column.VisibleIndex = i + 1;

                // Hidden columns are still added with their FieldName so the data stays bound;
                // only columns with isDisplay "1" become visible and get a width.
                if (colNameList[i].isDisplay == "1")
                {
                    column.Visible = true;
                    string strWidth = colNameList[i].displayWidth;
                    if (string.IsNullOrEmpty(strWidth))
                    {
                        strWidth = "8";
                    }
                    column.Width = Unit.Percentage(Convert.ToDouble(strWidth));
                }
                else
                {
                    column.Visible = false;
                }
                // Only the column whose engName is assetCode gets the ItemTemplate built with "1",
                // viewCtlName and that name.
                if (colNameList[i].engName=="assetCode")//加载查看修改超链接
                {
                    column.DataItemTemplate = new ItemTemplate("1", viewCtlName, colNameList[i].engName);
                }
                grid.Columns.Add(column);
            }

        }
        /// <summary>
        /// 加载资产统计表
        /// </summary>
        /// <param name="grid">ASPxGridView</param>
        /// <param name="fieldString">字段</param>
        /// <param name="viewCtlName">布局视图名称</param>
        /// <param name="isCheck">是否多选显示</param>
        public void LoadASPxGridViewColumns(ref ASPxGridView grid, string fieldString, string viewCtlName, bool isCheck)
        {
            // Unlike the other overload this one does not clear the grid first, so columns already
            // present remain and the new ones are added after them.
            List<MsAssetDict> colNameList = new List<MsAssetDict>();
            List<string> colExtendList = new List<string>();
            // The four measure fields are always requested. A non-empty fieldString of quoted
            // names goes in front, so 'ASM_A1_20' gives
            // 'ASM_A1_20','ASM_A1_90','ASM_A1_270','ASM_A1_810','ASM_A1_840' for the DIC_B1_30
            // filter.
            string strFields = "'ASM_A1_90','ASM_A1_270','ASM_A1_810','ASM_A1_840'";
            if (!string.IsNullOrEmpty(fieldString))
            {
                strFields = fieldString + "," + strFields;
            }
            colNameList = GetColumnsByWhereStr(" DIC_B1_20='ASM_A1' AND DIC_B1_30 IN (" + strFields + ") ");
            //判断如果是多选,加上一列checkbox
            if (isCheck)
            {
                GridViewDataTextColumn checkboxcol = new GridViewDataTextColumn();
                checkboxcol.Caption = "<input type=\"checkbox\" onclick=\"grid.SelectAllRowsOnPage(this.checked);\"  style=\"vertical-align:middle;\" title=\"Select/Unselect all rows on the page\"></input>";
                checkboxcol.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                checkboxcol.Width = Unit.Percentage(Convert.ToDouble("5"));
                checkboxcol.VisibleIndex = 0;
                checkboxcol.DataItemTemplate = new ItemTemplate("3", "ckbSelect");
                grid.Columns.Add(checkboxcol);
            }

            for (int i = 0; i < colNameList.Count; i++)
            {
                GridViewDataTextColumn column = new GridViewDataTextColumn();
                column.Caption = colNameList[i].chineseName;
                if (colNameList[i].isRelationTable == "1")//说明有关联表
                {
                    column.FieldName = colNameList[i].columnDisplayName;
                }
                else
                {
                    column.FieldName = colNameList[i].engName;
                }
                column.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.CellStyle.Wrap = DevExpress.Web.ASPxClasses.DefaultBoolean.False;
                column.FooterCellStyle.HorizontalAlign = HorizontalAlign.Center;
                column.VisibleIndex = i + 1;

                // Every statistics column is shown regardless of isDisplay, with the same 8
                // percent default width.
                column.Visible = true;
                string strWidth = colNameList[i].displayWidth;
                if (string.IsNullOrEmpty(strWidth))
                {
                    strWidth = "8";
                }
                column.Width = Unit.Percentage(Convert.ToDouble(strWidth));

                grid.Columns.Add(column);
            }

        }
        #region 资产状态管理，资产制单
        /// <summary>
        /// 根据资产ID查找资产，不存在，则返回空
        /// </summary>
        /// <param name="assetId">资产Pk</param>
        /// <param name="enOperType">资产操作类型</param>
        /// <returns></returns>
        public MsAsset GetAssetObject(string assetId, eGetAstOper enOperType)
        {
            MsAsset msAsset = null;
            // A null or empty id returns null without any database call; otherwise getAssetObject
            // supplies the result.
            if (string.IsNullOrEmpty(assetId))
            {
                return msAsset;
            }
            msAsset = getAssetObject(assetId);
            return msAsset;
        }
        /// <summary>
        /// 保存资产
        /// </summary>
        /// <param name="msAst">资产对象</param>
        /// <returns></returns>
        public MsResult Save(MsAsset msAst, string mainAstId)
        {
            //添加或保存返回1代表成功，
            MsResult msResult = new MsResult();

            // A null asset returns "-999" before the login user is even read.
            if (null == msAst)
            {
                msResult.resultNum = "-999";
                msResult.resultMsg = "操作失败:缺少必要参数!";
                return msResult;
            }
            LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;
            if (string.IsNullOrEmpty(msAst.assetId))
            {
                // An empty assetId means a new record. checkCode has to pass before addnewAsset
                // runs with mainAstId, and a failing check returns "-999" with the duplicate-code
                // message without writing anything.
                if (checkCode(msAst))
                {
                    msResult = addnewAsset(msAst, loginUser, mainAstId);
                }
                else
                {
                    msResult.resultNum = "-999";
                    msResult.resultMsg = "已存在此资产编号!";
                }
            }
            else
            {
                // Any non-empty assetId is treated as an update; mainAstId is only used on the
                // insert path.
                msResult = updateAsset(msAst, loginUser);
            }
            return msResult;
        }
        /// <summary>
        /// 根据资产Pk删除资产
        /// </summary>
        /// <param name="assetId">资产Pk</param>
        /// <returns></returns>
        public MsResult Delete(string assetId)
        {
            MsResult msResult = new MsResult();
            // The timestamp is taken once, at second precision, and written into ASM_A1_240
            // together with the user id in ASM_A1_230.
            string dateTime = DateLib.GetSysCurDateTime(FormatType.second);
            try
            {
                long assetNo;
                // The parse only validates the id; the original text of assetId is what gets
                // concatenated into the SQL below.
                if (string.IsNullOrEmpty(assetId) || !long.TryParse(assetId, out assetNo))
                    {
                        msResult.resultNum = "-999";
                        msResult.resultMsg = "操作失败:缺少必要参数!";
                        return msResult;
                    }
                    LoginUser loginUser = Callemex.Utils.Common.MsLoginUser;

                    List<string> cmdSqlList = new List<string>();
                    StringBuilder builder = new StringBuilder();
                    //逻辑删除资产信息
                    builder.Append("UPDATE ASM_A1 SET ASM_A1_70='1', ASM_A1_230=" + loginUser.UserId + ",ASM_A1_240='"+dateTime+"' WHERE ASM_A1_10=" + assetId);
                    // Statements are only collected here; nothing is written until ExecuteNonQuery
                    // runs the whole list.
                    cmdSqlList.Add(builder.ToString());
                    builder.Clear();
                    //判断是否属于转备件类产品，如果是需要更新备件资产状态
                    string assetTypeSql = "SELECT ASM_A1_140,ASM_A1_150 FROM ASM_A1 WHERE ASM_A1_10="+assetId;
                    string assetTypeStr = string.Empty;
                    string assetUsageType = string.Empty;
                    // The type fields are read before the queued update runs. If several rows come
                    // back the last one wins; if none, both strings stay empty and no ASM_R1
                    // update is queued.
                    IDataReader dataReader = DataAccessor.ExecuteReader(assetTypeSql);
                    while (dataReader.Read())
                    {
                        assetTypeStr = dataReader["ASM_A1_140"].ToString();
                        assetUsageType = dataReader["ASM_A1_150"].ToString();
                    }
                    dataReader.Close();

                    // Both checks compare with the same code "051001" but on different columns.
                    // When both match, the '2' update is queued before the '3' one on the same
                    // ASM_R1 rows.
                    if (assetTypeStr.Equals("051001"))//备件
                    {
                        builder.Append("  UPDATE ASM_R1 SET ASM_R1_30='2' WHERE ASM_R1_20=" + assetId);
                        cmdSqlList.Add(builder.ToString());
                        builder.Clear();
                    }
                    if (assetUsageType.Equals("051001"))//维修
                    {
                        builder.Append("  UPDATE ASM_R1 SET ASM_R1_30='3' WHERE ASM_R1_20=" + assetId);
                        cmdSqlList.Add(builder.ToString());
                        builder.Clear();
                    }
                    // Any count above 0 reported for the list counts as success.
                    int n = DataAccessor.ExecuteNonQuery(cmdSqlList);
                    if (n > 0)
                    {
                        #region 记录资产信息
                        // The log is built with false, whereas DeleteAsset passes true, and it is
                        // written only when the list has entries.
                        List<MsLog> logList = AssembleDeleteAssetLog(assetId,false);
                        SysLogInterface sysLogInterface = new SysLogInterface();
                        if (logList!=null&&logList.Count>0)
                        {
                            sysLogInterface.AddOperateLog(logList);
                        }
                        logList = null;//释放引用
                        sysLogInterface = null;
                        #endregion
                        msResult.resultNum = "1";
                        msResult.resultMsg = "删除成功！";
                    }
                    else
                    {
                        msResult.resultNum = "-1";
                        msResult.resultMsg = "删除失败！";
                    }
                    cmdSqlList = null;//释放引用
            }
            catch (Exception ex)
            {
                // Any exception, whether from the reader, the update or the logging, becomes
                // "-990" with the exception text as the message.
                msResult.resultNum = "-990";
                msResult.resultMsg = ex.Message;

            }
            return msResult;
        }

        /// <summary>
        /// 删除资产
        /// </summary>
        /// <param name="assetId"></param>
        /// <returns></returns>
        public List<string> DeleteAsset(string assetId)
        {
            // Results come back as a two-item list: a code ("1", "-1", "-999" or "-990") followed
            // by a message.
            List<string> resultList = new List<string>();
            long assetNo;
            if (string.IsNullOrEmpty(assetId) || !long.TryParse(assetId, out assetNo))
            {
                resultList.Add("-999");
                resultList.Add("保存失败,缺少必要参数!");
                return resultList;
            }

            try
            {
                // Both DELETE statements are sent as one text batch: the ASM_A1 row by its key,
                // and every ASM_R1 row whose ASM_R1_20 is that key. Unlike Delete, the rows are
                // removed rather than marked.
                string sql = "DELETE FROM ASM_A1 WHERE ASM_A1_10='" 
                    + assetId + "'"
                    + "  DELETE FROM ASM_R1 WHERE ASM_R1_20=" + assetId; 
                int result = DataAccessor.ExecuteNonQuery(sql);
                if (result > 0)
                {
                    #region 记录资产信息
                    // Logging runs only after the batch reports a positive count, and passes true
                    // to AssembleDeleteAssetLog.
                    List<MsLog> logList = AssembleDeleteAssetLog(assetId, true);
                    SysLogInterface sysLogInterface = new SysLogInterface();
                    if (logList != null && logList.Count > 0)
                    {
                        sysLogInterface.AddOperateLog(logList);
                    }
                    logList = null;//释放引用
                    sysLogInterface = null;
                    #endregion
                    resultList.Add("1");
                    resultList.Add("删除成功!");
                }
                else
                {
                    resultList.Add("-1");
                    resultList.Add("删除失败:服务器忙,请稍后再试!");
                }
            }
            catch (Exception ex)
            {
                resultList.Add("-990");
                resultList.Add(ex.Message);
            }

            return resultList;
        }
        #endregion
    }
}
