/*
 * Builds the DataSets behind the asset receipt (领用) and return (退库) reports by assembling SQL over
 * the asset table ASM_A1 and its lookup tables, running it through DataAccessor, and naming the
 * result tables "apply" and "asset". The public methods that take id strings first pass them
 * through ToIdList, which keeps only integer pieces, before splicing them into IN lists.
 * GetApplyReport works in three stages: a document header query, a query of each asset's holder
 * before receipt, and a per-document asset query built by AssetBLL.GetAssetSQL. It then merges the
 * holder columns into the asset rows by asset number. The ForDesign variants build the same shapes
 * for a single sample document or link row, and return an empty DataSet when no such row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Callemex.Utils;
using System.Data;
using System.Windows.Forms;
namespace Callemex.Asm
{
    public partial class ApplySQL: IApply
    {

        /// <summary>
        /// 退库记录数据集
        /// </summary>
        /// <param name="assetId">id集合</param>
        /// <param name="revertId">退库单id</param>
        /// <returns></returns>
        public DataSet GetRevertDetailReport(string assetId, string revertId)
        {
            StringBuilder sql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                // Both id lists are reduced to integer pieces before they are spliced into the IN
                // clauses below; for example, assetId "12, 13,x" becomes "12,13".
                assetId = ToIdList(assetId);
                revertId = ToIdList(revertId);
                // The Chinese AS aliases become the column names of the returned table, so
                // anything bound to this table depends on them; renaming an alias renames the
                // column.
                sql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");

                sql.Append(" A.ASM_A1_140 AS 是否扩容资产,A.ASM_A1_150 AS 是否副签资产,");
                sql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");

                sql.Append(" EU.SYS_A1_40 AS 修改人员,ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sql.Append(" A.ASM_A1_290 AS 购置日期,A.ASM_A1_540 AS 供应商,K.BAS_A1_40 AS 是否打印标签,");

                sql.Append(" A.ASM_A1_340 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                sql.Append(" A.ASM_A1_500 AS 使用月限,ASM_A1_450 AS 最后标签打印时间,");

                sql.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                sql.Append(" A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");

                sql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                sql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                sql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                sql.Append(" A.ASM_A1_690 AS 备用10,");
                sql.Append(" SYS_A1.SYS_A1_40 AS 退库前使用人员,SYS_A2.SYS_A2_20 as 退库前使用部门,");

                sql.Append(" ASM_B10.ASM_B10_30 as 登记时间,ASM_B10.ASM_B10_40 as 退库备注,");
                sql.Append(" ASM_B10.ASM_B10_60 as 单据编号,ASM_B10.ASM_B10_70 as 单据状态,");
                sql.Append(" ASM_B10.ASM_B10_210 as 修改时间,de.SYS_A2_20 as 经办部门, ");
                sql.Append("  u.SYS_A1_40 as 经办人员 ,s1.SYS_A1_40 as 录入人员,ASM_B10_9995 as 创建时间,");
                sql.Append(" S2.SYS_A2_20 as 所属部门 ");
                // Each LEFT JOIN below ends with one closing parenthesis, so this opening run must
                // hold exactly as many parentheses as there are joins; adding or removing a join
                // means changing this run as well.
                sql.Append(" FROM ((((((((((((((((((((ASM_A1 A ");
                sql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");

                sql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 T ON A.ASM_A1_180 = T.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                sql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                sql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                // From here the query follows the asset's ASM_R10 link rows to the return document
                // ASM_B10. The unaliased SYS_A1 and SYS_A2 joins resolve the user and department
                // stored on the link, which are reported as the holder before return. The de, u,
                // S1 and S2 joins resolve the people and departments recorded on the document
                // itself.
                sql.Append(" LEFT JOIN ASM_R10 ON ASM_R10.ASM_R10_10=A.ASM_A1_10)");
                sql.Append(" LEFT JOIN SYS_A1  ON ASM_R10.ASM_R10_40 = SYS_A1.SYS_A1_10) ");
                sql.Append(" LEFT JOIN SYS_A2  ON ASM_R10.ASM_R10_30 = SYS_A2.SYS_A2_10)  ");
                sql.Append(" LEFT JOIN ASM_b10  ON ASM_b10.ASM_b10_10 = ASM_R10.ASM_R10_20)");
                sql.Append(" LEFT JOIN SYS_A2 de on de.SYS_A2_10=ASM_B10.ASM_B10_50)  ");
                sql.Append(" LEFT JOIN SYS_A1 u on u.SYS_A1_10=ASM_B10.ASM_B10_20)  ");
                sql.Append(" LEFT JOIN SYS_A1 S1 ON ASM_B10.ASM_B10_9994 = S1.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN SYS_A2 S2 ON ASM_B10.ASM_B10_9991 = S2.SYS_A2_10) ");

                // Worked example: assetId "12,13" and revertId "4" give "where ASM_R10_10 in
                // (12,13) and asm_a1_70='0' and ASM_R10_20 in (4)". Only link rows for the listed
                // assets under the listed documents are kept, and only for assets whose ASM_A1_70
                // is '0'.
                sql.Append(" where ASM_R10_10 in (").Append(assetId).
                    Append(") and asm_a1_70='0' and ASM_R10_20 in (").Append(revertId);
                sql.Append(")");
                ds = DataAccessor.ExecuteDataSet(sql.ToString());
                // The single result table is named "asset", the same name the apply-report methods
                // give their asset tables.
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception)
            {
            }
            return ds;
        }

        /// <summary>
        /// 领用单报表数据源
        /// </summary>
        /// <param name="recordId">领用单记录ID</param>
        /// <returns></returns>
        public DataSet GetApplyReport(string recordId)
        {
            DataSet ds = new DataSet();
            // GetApplyReportForDesign gives its set the same name, so both methods return the same
            // named shape.
            ds.DataSetName = "applyDataSet";
            StringBuilder selectSQL = new StringBuilder();

            // The list is filtered once here; the cleaned value feeds the header query,
            // GetAssetIdByApplyId, the holder query and the per-document split below.
            recordId = ToIdList(recordId);

            //获取资产编号
            string assetId = GetAssetIdByApplyId(recordId);

            #region 领用单数据

            // The INNER JOIN to ASM_R2 yields one row per linked asset, and documents with no link
            // rows drop out entirely. Because every selected column comes from ASM_B2 or its
            // lookups, distinct collapses those duplicates to one row per document.
            selectSQL.Append(" SELECT distinct ASM_B2.ASM_B2_60 as 单据编号,");
            selectSQL.Append(" A.SYS_A2_20 AS 领用部门,B.SYS_A1_40 AS 领用人员,   ");
            selectSQL.Append(" ASM_B2.ASM_B2_40 as 登记时间,b1.BAS_A1_40 as 单据状态,");
            selectSQL.Append(" ASM_B2.ASM_B2_50 as 领用备注,");
            selectSQL.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2.ASM_B2_260 AS 确认时间, ");
            selectSQL.Append(" c2.SYS_A2_20 as 所属部门,B2.SYS_A1_40 as  录入人员 ,");
            selectSQL.Append(" ASM_B2.ASM_B2_9995 as 创建时间,ASM_B2.ASM_B2_10 AS id  ");
            selectSQL.Append(" FROM ((((((ASM_B2 ");
            selectSQL.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
            selectSQL.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
            selectSQL.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10) ");

            // Worked example: recordId "5,8" gives "WHERE ASM_B2_10 in (5,8)".
            selectSQL.Append(" WHERE ASM_B2_10 in (").Append(recordId).Append(")");



            selectSQL.Append(";");


            DataTable applyDt = DataAccessor.ExecuteDataSet(selectSQL.ToString()).Tables[0];
            // The builder is cleared so the next statement starts empty; without this the holder
            // query would be appended after the header query.
            selectSQL.Clear();

            #endregion 领用单数据

            #region 根据资产ID获取领用前使用人员与部门
            // The holder before receipt is read from the user and department columns on the ASM_R2
            // link row. The asset number is aliased 资产编号 so the merge step can match it against
            // the asset table's column of the same name.
            selectSQL.Append(" SELECT SYS_A1.SYS_A1_40 AS 领用前使用人员,SYS_A2.SYS_A2_20 as 领用前使用部门,");
            selectSQL.Append(" ASM_A1.ASM_A1_20 as 资产编号,ASM_R2.ASM_R2_20 as id ");
            selectSQL.Append(" FROM (((ASM_R2 ");
            selectSQL.Append(" LEFT JOIN SYS_A1  ON ASM_R2.ASM_R2_40 = SYS_A1.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A2  ON ASM_R2.ASM_R2_30 = SYS_A2.SYS_A2_10) ");
            selectSQL.Append(" LEFT JOIN ASM_A1 ON ASM_A1.ASM_A1_10=ASM_R2.ASM_R2_10) ");
            // With recordId "5,8" and assetId "12,13" this gives "where ASM_R2_20 in (5,8) and
            // ASM_R2_10 in (12,13 )". With an empty assetId the second condition is left out, and
            // the " ) " below closes the first IN list instead: "where ASM_R2_20 in (5,8 )".
            selectSQL.Append(" where ASM_R2_20 in (").Append(recordId).Append(string.IsNullOrEmpty(assetId) ? "" : ") and ASM_R2_10 in (" + assetId);
            selectSQL.Append(" ) ");
            selectSQL.Append(";");
            DataTable dt = DataAccessor.ExecuteDataSet(selectSQL.ToString()).Tables[0];
            selectSQL.Clear();
            #endregion

            #region 资产数据
            DataTable assetDt = null;
            // Splitting the cleaned list gives one element per document id. The asset query runs
            // once per id so that each asset row can be tagged with its document.
            string[] applyIds = recordId.Split(',');
            if (applyIds.Length > 0)
            {
                AssetBLL bll = new AssetBLL();
                for (int i = 0; i < applyIds.Length; i++)
                {
                    // applyIds[i] comes from the ToIdList output and is spliced into this subquery
                    // of asset ids. GetAssetSQL turns it into the asset query whose result is read
                    // on the next line.
                    string tempSQL = "SELECT ASM_R2_10 FROM ASM_R2 WHERE ASM_R2_20=" + applyIds[i];
                    string sql = bll.GetAssetSQL(tempSQL);
                    DataTable tempAssetDt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                    // A fresh id column is added to each per-document result so its rows can carry
                    // the id of the document they belong to.
                    DataColumn dc = new DataColumn("id", typeof(String));
                    tempAssetDt.Columns.Add(dc);
                    if (null == assetDt)
                    {
                        // Clone copies only the schema, including the id column just added. The
                        // first document's table shape therefore becomes the accumulator's, and
                        // later documents' rows are added into it by column position.
                        assetDt = tempAssetDt.Clone();
                    }
                    foreach (DataRow dr in tempAssetDt.Rows)
                    {
                        dr["id"] = applyIds[i];
                        // ItemArray copies the values into a new row, because a DataRow still
                        // owned by tempAssetDt cannot itself be added to another table.
                        assetDt.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            #endregion 资产

            #region 汇聚结果集
            // The header table is added only when at least one document matched, so the returned
            // set can hold zero, one or two tables.
            if (null != applyDt && applyDt.Rows.Count > 0)
            {
                applyDt.TableName = "apply";
                // Copy is needed because applyDt still belongs to the DataSet returned by
                // ExecuteDataSet, and a DataTable can belong to only one DataSet.
                ds.Tables.Add(applyDt.Copy());
            }
            if (null != dt && null != assetDt)
            {
                // The two holder columns are added after the rows were copied in. They start as
                // DBNull and stay that way for any asset with no match in dt.
                DataColumn dc1 = new DataColumn("领用前使用部门", typeof(System.String));
                assetDt.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("领用前使用人员", typeof(System.String));
                assetDt.Columns.Add(dc2);
                DataRow[] resultDr = null;
                for (int i = 0; i < assetDt.Rows.Count; i++)
                {
                    string assetNO = assetDt.Rows[i]["资产编号"].ToString();
                    // Matching is by asset number only, not by document id, and when several rows
                    // match the first one is used. Apostrophes are doubled so that an asset number
                    // containing one still forms a valid Select filter.
                    resultDr = dt.Select(" 资产编号='" + assetNO.Replace("'", "''") + "'");
                    if (null != resultDr && resultDr.Length > 0)
                    {
                        assetDt.Rows[i]["领用前使用部门"] = resultDr[0]["领用前使用部门"].ToString();
                        assetDt.Rows[i]["领用前使用人员"] = resultDr[0]["领用前使用人员"].ToString();
                    }
                }
            }
            // Like the header table, the asset table is added only when it has rows.
            if (null != assetDt && assetDt.Rows.Count > 0)
            {
                assetDt.TableName = "asset";
                ds.Tables.Add(assetDt.Copy());
            }
            #endregion

            selectSQL = null;

            return ds;
        }

        /// <summary>
        /// 领用单报表数据源
        /// </summary>
        /// <returns></returns>
        public DataSet GetApplyReportForDesign()
        {
            DataSet ds = new DataSet();
            ds.DataSetName = "applyDataSet";
            StringBuilder selectSQL = new StringBuilder();

            #region 领用单数据

            // TOP 1 together with the fixed id below picks a single sample document, giving the
            // column shape without a caller-supplied id.
            selectSQL.Append(" SELECT distinct  top 1 ASM_B2.ASM_B2_60 as 单据编号,");
            selectSQL.Append(" A.SYS_A2_20 AS 领用部门,B.SYS_A1_40 AS 领用人员,   ");
            selectSQL.Append(" ASM_B2.ASM_B2_40 as 登记时间,b1.BAS_A1_40 as 单据状态,");
            selectSQL.Append(" ASM_B2.ASM_B2_50 as 领用备注,");
            selectSQL.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2.ASM_B2_260 AS 确认时间, ");
            selectSQL.Append(" c2.SYS_A2_20 as 所属部门,B2.SYS_A1_40 as  录入人员 ,");
            selectSQL.Append(" ASM_B2.ASM_B2_9995 as 创建时间,ASM_B2.ASM_B2_10 AS id  ");
            selectSQL.Append(" FROM ((((((ASM_B2 ");
            selectSQL.Append(" INNER JOIN ASM_R2 ON ASM_B2.ASM_B2_10 = ASM_R2.ASM_R2_20) ");
            selectSQL.Append(" LEFT JOIN SYS_A2 A ON ASM_B2.ASM_B2_20 = A.SYS_A2_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A1 B ON ASM_B2.ASM_B2_30 = B.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
            selectSQL.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10) ");

            // The fixed document may be missing; then an empty DataSet is returned.
            selectSQL.Append(" where ASM_B2_10=7;");


            DataTable applyDt = DataAccessor.ExecuteDataSet(selectSQL.ToString()).Tables[0];
            selectSQL.Clear();

            #endregion 领用单数据

            // When there is no sample document, the named but table-less DataSet is returned and
            // none of the later queries run.
            if (applyDt.Rows.Count == 0) return ds;
            // The sample's own id drives the remaining stages, so they mirror GetApplyReport for
            // that one document.
            string applyId = applyDt.Rows[0]["id"].ToString();
            string assetId = GetAssetIdByApplyId(applyId);

            #region 根据资产ID获取领用前使用人员与部门
            selectSQL.Append(" SELECT SYS_A1.SYS_A1_40 AS 领用前使用人员,SYS_A2.SYS_A2_20 as 领用前使用部门,");
            selectSQL.Append(" ASM_A1.ASM_A1_20 as 资产编号,ASM_R2.ASM_R2_20 as id ");
            selectSQL.Append(" FROM (((ASM_R2 ");
            selectSQL.Append(" LEFT JOIN SYS_A1  ON ASM_R2.ASM_R2_40 = SYS_A1.SYS_A1_10) ");
            selectSQL.Append(" LEFT JOIN SYS_A2  ON ASM_R2.ASM_R2_30 = SYS_A2.SYS_A2_10) ");
            selectSQL.Append(" LEFT JOIN ASM_A1 ON ASM_A1.ASM_A1_10=ASM_R2.ASM_R2_10) ");
            selectSQL.Append(" where ASM_R2_20 in (").Append(applyId).Append(string.IsNullOrEmpty(assetId) ? "" : ") and ASM_R2_10 in (" + assetId);
            selectSQL.Append(" ) ");
            selectSQL.Append(";");
            DataTable dt = DataAccessor.ExecuteDataSet(selectSQL.ToString()).Tables[0];
            selectSQL.Clear();
            #endregion

            #region 资产数据
            DataTable assetDt = null;
            // applyId holds a single id here, so the loop below runs once.
            string[] applyIds = applyId.Split(',');
            if (applyIds.Length > 0)
            {
                AssetBLL bll = new AssetBLL();
                for (int i = 0; i < applyIds.Length; i++)
                {
                    string tempSQL = "SELECT ASM_R2_10 FROM ASM_R2 WHERE ASM_R2_20=" + applyIds[i];
                    string sql = bll.GetAssetSQL(tempSQL);
                    DataTable tempAssetDt = DataAccessor.ExecuteDataSet(sql).Tables[0];
                    DataColumn dc = new DataColumn("id", typeof(String));
                    tempAssetDt.Columns.Add(dc);
                    if (null == assetDt)
                    {
                        assetDt = tempAssetDt.Clone();
                    }
                    foreach (DataRow dr in tempAssetDt.Rows)
                    {
                        dr["id"] = applyIds[i];
                        assetDt.Rows.Add(dr.ItemArray);
                    }
                    dc = null;
                }
            }

            #endregion 资产

            #region 汇聚结果集
            // Given the early return above, applyDt has at least one row at this point, so the
            // header table is always added.
            if (null != applyDt && applyDt.Rows.Count > 0)
            {
                applyDt.TableName = "apply";
                ds.Tables.Add(applyDt.Copy());
            }
            if (null != dt && null != assetDt)
            {
                DataColumn dc1 = new DataColumn("领用前使用部门", typeof(System.String));
                assetDt.Columns.Add(dc1);
                DataColumn dc2 = new DataColumn("领用前使用人员", typeof(System.String));
                assetDt.Columns.Add(dc2);
                DataRow[] resultDr = null;
                for (int i = 0; i < assetDt.Rows.Count; i++)
                {
                    string assetNO = assetDt.Rows[i]["资产编号"].ToString();
                    resultDr = dt.Select(" 资产编号='" + assetNO.Replace("'", "''") + "'");
                    if (null != resultDr && resultDr.Length > 0)
                    {
                        assetDt.Rows[i]["领用前使用部门"] = resultDr[0]["领用前使用部门"].ToString();
                        assetDt.Rows[i]["领用前使用人员"] = resultDr[0]["领用前使用人员"].ToString();
                    }
                }
            }
            if (null != assetDt && assetDt.Rows.Count > 0)
            {
                assetDt.TableName = "asset";
                ds.Tables.Add(assetDt.Copy());
            }
            #endregion

            selectSQL = null;

            return ds;
        }

        /// <summary>
        /// 依据领用单ID获取资产ID
        /// </summary>
        /// <param name="recordId">领用单ID</param>
        /// <returns></returns>
        private string GetAssetIdByApplyId(string recordId)
        {
            // recordId is filtered again here; ToIdList leaves an already cleaned list unchanged,
            // so "5,8" stays "5,8".
            string selectSQL = "select ASM_R2_10 from ASM_R2 where ASM_R2_20 in (" + ToIdList(recordId) + ")";
            string assetId = "";
            StringBuilder sbAssetIds = new StringBuilder();
            // The using block disposes the reader even if reading throws.
            using (IDataReader reader = DataAccessor.ExecuteReader(selectSQL))
            {
                while (reader.Read())
                {
                    // The first value is appended bare and later ones with a leading comma, so
                    // rows 12 and 13 give "12,13". No rows give an empty string, which the callers
                    // read as "no asset filter".
                    sbAssetIds.Append(String.IsNullOrEmpty(sbAssetIds.ToString()) ?
                    reader["ASM_R2_10"].ToString() : ("," + reader["ASM_R2_10"].ToString()));
                }
                reader.Close();
            }
            // Trim strips any comma left at either end of the list.
            assetId = sbAssetIds.ToString().Trim(',');
            sbAssetIds = null;
            return assetId;
        }

        /// <summary>
        /// 只保留以逗号分隔的数字ID
        /// </summary>
        /// <param name="ids">ID集合</param>
        /// <returns></returns>
        private static string ToIdList(string ids)
        {
            // Null and empty input is handed back unchanged rather than turned into an empty list.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            List<string> result = new List<string>();
            // Each comma-separated piece is kept only if it parses as a 64-bit integer, and it is
            // rewritten in canonical form: " 5, x,08,-3" becomes "5,8,-3". A piece outside the
            // long range is dropped, duplicates are kept, and input with no valid piece yields an
            // empty string.
            foreach (string id in ids.Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    result.Add(value.ToString());
                }
            }
            return string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Returns a single "asset" table for the given assets as linked to the given receipt
        /// documents through ASM_R2. Each row combines the asset's fields with the header fields of
        /// its document.
        /// </summary>
        public DataSet GetApplyDetailReport(string assetId, string applyId)
        {
            StringBuilder sql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                assetId = ToIdList(assetId);
                applyId = ToIdList(applyId);
                sql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                sql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                sql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");

                // Unlike the return report, the expansion and countersign flags here are resolved
                // through BAS_A1 lookups (KR, FQ), as is the stocktake flag (P). These columns
                // therefore show BAS_A1_40 values rather than the stored codes.
                sql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                sql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                sql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");

                sql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                sql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                sql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");

                sql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 处置日期,");
                sql.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,");
                sql.Append(" A.ASM_A1_530 AS 生产厂家,A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,");
                sql.Append(" A.ASM_A1_590 AS 序列号, A.ASM_A1_450 AS 最后标签打印时间,");

                sql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                sql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                sql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                sql.Append(" A.ASM_A1_690 AS 备用10,");

                sql.Append(" ASM_B2.ASM_B2_60 as 单据编号,b1.BAS_A1_40 as 单据状态,");
                sql.Append(" SYS_A2.SYS_A2_20 AS 领用部门,SYS_A1.SYS_A1_40 AS 领用人员,");
                sql.Append(" ASM_B2.ASM_B2_40 as 登记时间,ASM_B2.ASM_B2_50 as 领用备注,");
                sql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2_9995 as 创建时间 , ");
                sql.Append("  c2.SYS_A2_20 as 所属部门, B2.SYS_A1_40 as  录入人员  ");
                // As in the return report, each LEFT JOIN below closes one of these opening
                // parentheses, so the two counts must stay equal.
                sql.Append(" FROM ((((((((((((((((((((((ASM_A1  A");
                sql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                sql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                sql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                sql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");

                sql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                sql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                sql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                sql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                sql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                sql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                // An asset appears once for each ASM_R2 link that passes the WHERE filter. The
                // link leads to the document ASM_B2, whose department, user, status, entering user
                // and owning department are resolved by the joins that follow.
                sql.Append(" LEFT JOIN ASM_R2  on A.asm_a1_10=ASM_R2.asm_r2_10)");
                sql.Append(" LEFT JOIN asm_b2 on ASM_R2.asm_r2_20=asm_b2.asm_b2_10)");
                sql.Append(" LEFT JOIN SYS_A2  ON ASM_B2.ASM_B2_20 = SYS_A2.SYS_A2_10) ");
                sql.Append(" LEFT JOIN SYS_A1  ON ASM_B2.ASM_B2_30 = SYS_A1.SYS_A1_10)  ");
                sql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
                sql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
                sql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10)");

                // Worked example: assetId "12" and applyId "5,8" give "where asm_r2_10 in (12) and
                // asm_a1_70='0' and asm_r2_20 in (5,8)".
                sql.Append(" where asm_r2_10 in (").Append(assetId).
                    Append(") and asm_a1_70='0' and asm_r2_20 in (").Append(applyId);
                sql.Append(")");
                ds = DataAccessor.ExecuteDataSet(sql.ToString());
                ds.Tables[0].TableName = "asset";
            }
            catch (Exception ex) { throw ex; }
            return ds;
        }

        /// <summary>
        /// 领用单记录数据集
        /// </summary>
        /// <returns></returns>
        public DataSet GetApplyDetailReportForDesign()
        {
            StringBuilder sql = new StringBuilder();
            DataSet ds = new DataSet();
            try
            {
                // Both ids start empty, so if ASM_R2 has no rows the query below is skipped and an
                // empty DataSet is returned.
                string assetId = string.Empty;
                string applyId = string.Empty;
                // TOP 1 without ORDER BY takes whichever link row the database returns first, so
                // the sample can be any asset/document pair.
                string tempSQL = "SELECT TOP 1 ASM_R2_10,ASM_R2_20 FROM ASM_R2";
                using (IDataReader reader = DataAccessor.ExecuteReader(tempSQL))
                {
                    while (reader.Read())
                    {
                        assetId = reader["ASM_R2_10"].ToString();
                        applyId = reader["ASM_R2_20"].ToString();
                    }
                    reader.Close();
                }

                if (!string.IsNullOrEmpty(assetId) && !string.IsNullOrEmpty(applyId))
                {
                    sql.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                    sql.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                    sql.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");

                    sql.Append(" KR.BAS_A1_40 AS 是否扩容资产,FQ.BAS_A1_40 AS 是否副签资产,");
                    sql.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                    sql.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");

                    sql.Append(" EU.SYS_A1_40 AS 修改人员,A.ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                    sql.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                    sql.Append(" A.ASM_A1_290 AS 购置日期,K.BAS_A1_40 AS 是否打印标签,");

                    sql.Append(" P.BAS_A1_40 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 处置日期,");
                    sql.Append(" A.ASM_A1_500 AS 使用月限,A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,");
                    sql.Append(" A.ASM_A1_530 AS 生产厂家,A.ASM_A1_540 AS 供应商,A.ASM_A1_560 AS 备注,");
                    sql.Append(" A.ASM_A1_590 AS 序列号, A.ASM_A1_450 AS 最后标签打印时间,");

                    sql.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                    sql.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                    sql.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                    sql.Append(" A.ASM_A1_690 AS 备用10,");

                    sql.Append(" ASM_B2.ASM_B2_60 as 单据编号,b1.BAS_A1_40 as 单据状态,");
                    sql.Append(" SYS_A2.SYS_A2_20 AS 领用部门,SYS_A1.SYS_A1_40 AS 领用人员,");
                    sql.Append(" ASM_B2.ASM_B2_40 as 登记时间,ASM_B2.ASM_B2_50 as 领用备注,");
                    sql.Append(" ASM_B2.ASM_B2_220 as 修改时间,ASM_B2_9995 as 创建时间 , ");
                    sql.Append("  c2.SYS_A2_20 as 所属部门, B2.SYS_A1_40 as  录入人员  ");
                    sql.Append(" FROM ((((((((((((((((((((((ASM_A1  A");
                    sql.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                    sql.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                    sql.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                    sql.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");

                    sql.Append(" LEFT JOIN BAS_A1 KR ON A.ASM_A1_140 = KR.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN BAS_A1 FQ ON A.ASM_A1_150 = FQ.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN BAS_A1 T  ON A.ASM_A1_180 = T.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                    sql.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                    sql.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                    sql.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                    sql.Append(" LEFT JOIN BAS_A1 P ON A.ASM_A1_340 = P.BAS_A1_30) ");
                    sql.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");

                    sql.Append(" LEFT JOIN ASM_R2  on A.asm_a1_10=ASM_R2.asm_r2_10)");
                    sql.Append(" LEFT JOIN asm_b2 on ASM_R2.asm_r2_20=asm_b2.asm_b2_10)");
                    sql.Append(" LEFT JOIN SYS_A2  ON ASM_B2.ASM_B2_20 = SYS_A2.SYS_A2_10) ");
                    sql.Append(" LEFT JOIN SYS_A1  ON ASM_B2.ASM_B2_30 = SYS_A1.SYS_A1_10)  ");
                    sql.Append(" LEFT JOIN BAS_A1 b1  ON b1.BAS_A1_30 = ASM_B2.ASM_B2_80) ");
                    sql.Append(" LEFT JOIN SYS_A1 B2 ON ASM_B2.ASM_B2_9994 = B2.SYS_A1_10) ");
                    sql.Append(" LEFT JOIN SYS_A2 c2 ON ASM_B2.ASM_B2_9991 = c2.SYS_A2_10)");

                    // The sample pair gives the same WHERE shape as GetApplyDetailReport, for one
                    // asset and one document.
                    sql.Append(" where asm_r2_10 in (").Append(assetId).
                        Append(") and asm_a1_70='0' and asm_r2_20 in (").Append(applyId);
                    sql.Append(")");
                    ds = DataAccessor.ExecuteDataSet(sql.ToString());
                    ds.Tables[0].TableName = "asset";
                }
            }
            catch (Exception ex) { throw ex; }
            return ds;
        }
    }
}
