/*
 * Builds sample report data for revert (退库) documents by reading the first matching records
 * straight from the database. GetRevertDetailReportForDesign takes one ASM_R10 link row and uses
 * its asset id and document id to filter a wide join of ASM_A1 with its lookup tables, returning
 * one table named "asset". GetRevertDataTableForDesign takes the first ASM_B10 document as table
 * "revert", then builds an "asset" table from AssetBLL's SQL for that document. It fills each
 * asset row's previous user and department from the ASM_R10 link rows, matched by asset code. Both
 * methods build SQL text with a StringBuilder and run it through DataAccessor.
 */
using System;
using System.Data;
using Callemex.Utils;
using Callemex.Message;
using System.Text;
using DevExpress.Web.ASPxGridView;
using Callemex.Asm.Message;

namespace Callemex.Asm
{
    public partial class ApplySQL : IApply
    {

         /// <summary>
         /// Returns a DataSet whose single table "asset" holds the ASM_A1 rows for the sampled link
         /// row, with lookup names, the pre-revert user and department, and the ASM_B10 document
         /// fields, all under Chinese column aliases.
         /// </summary>
         public DataSet GetRevertDetailReportForDesign()
         {
             StringBuilder sb = new StringBuilder();
             DataSet ds = new DataSet();
             try
             {
                 string assetId = string.Empty;
                 string revertId = string.Empty;
                 string sampleSql = "SELECT TOP 1 ASM_R10_10,ASM_R10_20 FROM ASM_R10";
                 using (IDataReader dr = DataAccessor.ExecuteReader(sampleSql))
                 {

                     // With TOP 1 the loop runs at most once; if ASM_R10 is empty both ids stay
                     // empty, the IN lists below become "in ()", the query fails, and the catch
                     // leaves ds empty.
                     while (dr.Read())
                     {
                         assetId = dr["ASM_R10_10"].ToString();
                         revertId = dr["ASM_R10_20"].ToString();
                     }
                     dr.Close();
                 }

                 sb.Append(" SELECT A.ASM_A1_20 AS 资产编号,A.ASM_A1_30 AS 旧资产编号,A.ASM_A1_50 AS 资产名称, ");
                 sb.Append(" B.BAS_A1_40 AS 资产类别,C.DIC_A4_40 AS 资产分类,A.ASM_A1_90 AS 数量,");
                 sb.Append(" D.SYS_A2_20 AS 使用部门,E.SYS_A1_40 AS 使用人员,F.BAS_A1_40 AS 资产状态,");
                 sb.Append(" A.ASM_A1_140 AS 是否扩容资产,A.ASM_A1_150 AS 是否副签资产,");
                 sb.Append(" M.BAS_A1_40 AS 增加方式,T.BAS_A1_40 AS 退出方式,NU.SYS_A1_40 AS 新增人员,");
                 sb.Append(" A.ASM_A1_200 AS 新增日期,A.ASM_A1_210 AS 规格型号,");
                 sb.Append(" EU.SYS_A1_40 AS 修改人员,ASM_A1_240 AS 修改日期,N.BAS_A1_40 AS 计量单位,");
                 sb.Append(" A.ASM_A1_580 AS 存放地点,A.ASM_A1_270 AS 资产原值,A.ASM_A1_280 AS 原值说明,");
                 sb.Append(" A.ASM_A1_290 AS 购置日期,A.ASM_A1_540 AS 供应商,K.BAS_A1_40 AS 是否打印标签,");
                 sb.Append(" A.ASM_A1_340 AS 是否盘点,Q.BAS_A1_40 AS 是否占用,A.ASM_A1_400 AS 报废日期,");
                 sb.Append(" A.ASM_A1_500 AS 使用月限,ASM_A1_450 AS 最后标签打印时间,");
                 sb.Append(" A.ASM_A1_510 AS 资产用途,A.ASM_A1_520 AS 品牌,A.ASM_A1_530 AS 生产厂家,");
                 sb.Append(" A.ASM_A1_560 AS 备注,A.ASM_A1_590 AS 序列号, ");
                //备用
                 sb.Append(" A.ASM_A1_600 AS 备用1,A.ASM_A1_610 AS 备用2,A.ASM_A1_620 AS 备用3,");
                 sb.Append(" A.ASM_A1_630 AS 备用4,A.ASM_A1_640 AS 备用5,A.ASM_A1_650 AS 备用6,");
                 sb.Append(" A.ASM_A1_660 AS 备用7,A.ASM_A1_670 AS 备用8,A.ASM_A1_680 AS 备用9,");
                 sb.Append(" A.ASM_A1_690 AS 备用10,");

                 sb.Append(" SYS_A1.SYS_A1_40 AS 退库前使用人员,SYS_A2.SYS_A2_20 as 退库前使用部门,");
                 sb.Append(" ASM_B10.ASM_B10_30 as 登记时间,ASM_B10.ASM_B10_40 as 退库备注,");
                 sb.Append(" ASM_B10.ASM_B10_60 as 单据编号,ASM_B10.ASM_B10_70 as 单据状态,");
                 sb.Append(" ASM_B10.ASM_B10_210 as 修改时间,de.SYS_A2_20 as 经办部门, ");
                 sb.Append("  u.SYS_A1_40 as 经办人员 ,s1.SYS_A1_40 as 录入人员,ASM_B10_9995 as 创建时间,");
                 sb.Append(" S2.SYS_A2_20 as 所属部门 ");
                 // Each LEFT JOIN below closes one parenthesis, so the 20 opening parentheses here
                 // must match the 20 joins; adding or removing a join means changing this count.
                 sb.Append(" FROM ((((((((((((((((((((ASM_A1 A ");
                 // BAS_A1 is joined under several aliases (B, F, M, T, N, K, Q), each on a
                 // different ASM_A1 code column against BAS_A1_30, so each code shows as its
                 // BAS_A1_40 name.
                 sb.Append(" LEFT JOIN BAS_A1 B ON A.ASM_A1_60 = B.BAS_A1_30) ");
                 sb.Append(" LEFT JOIN DIC_A4 C ON A.ASM_A1_80 = C.DIC_A4_10) ");
                 sb.Append(" LEFT JOIN SYS_A2 D ON A.ASM_A1_100 = D.SYS_A2_10) ");
                 sb.Append(" LEFT JOIN SYS_A1 E ON A.ASM_A1_110 = E.SYS_A1_10)  ");
                 sb.Append(" LEFT JOIN BAS_A1 F ON A.ASM_A1_120 = F.BAS_A1_30) ");
                 sb.Append(" LEFT JOIN BAS_A1 M ON A.ASM_A1_170 = M.BAS_A1_30) ");
                 sb.Append(" LEFT JOIN BAS_A1 T ON A.ASM_A1_180 = T.BAS_A1_30) ");
                 sb.Append(" LEFT JOIN SYS_A1 NU ON A.ASM_A1_190 = NU.SYS_A1_10) ");
                 sb.Append(" LEFT JOIN SYS_A1 EU ON A.ASM_A1_230 = EU.SYS_A1_10)  ");
                 sb.Append(" LEFT JOIN BAS_A1 N ON A.ASM_A1_250 = N.BAS_A1_30)  ");
                 sb.Append(" LEFT JOIN BAS_A1 K ON A.ASM_A1_320 = K.BAS_A1_30)  ");
                 sb.Append(" LEFT JOIN BAS_A1 Q ON A.ASM_A1_370 = Q.BAS_A1_30) ");
                 sb.Append(" LEFT JOIN ASM_R10 ON ASM_R10.ASM_R10_10=A.ASM_A1_10)");
                 sb.Append(" LEFT JOIN SYS_A1  ON ASM_R10.ASM_R10_40 = SYS_A1.SYS_A1_10) ");
                 sb.Append(" LEFT JOIN SYS_A2  ON ASM_R10.ASM_R10_30 = SYS_A2.SYS_A2_10)  ");
                 sb.Append(" LEFT JOIN ASM_b10  ON ASM_b10.ASM_b10_10 = ASM_R10.ASM_R10_20)");
                 sb.Append(" LEFT JOIN SYS_A2 de on de.SYS_A2_10=ASM_B10.ASM_B10_50)  ");
                 sb.Append(" LEFT JOIN SYS_A1 u on u.SYS_A1_10=ASM_B10.ASM_B10_20)  ");
                 sb.Append(" LEFT JOIN SYS_A1 S1 ON ASM_B10.ASM_B10_9994 = S1.SYS_A1_10)  ");
                 sb.Append(" LEFT JOIN SYS_A2 S2 ON ASM_B10.ASM_B10_9991 = S2.SYS_A2_10) ");
                 // Because the WHERE tests ASM_R10 columns, ASM_A1 rows with no matching link row
                 // drop out despite the LEFT JOIN, leaving only assets of the sampled link row
                 // whose asm_a1_70 is '0'.
                 sb.Append(" where ASM_R10_10 in (").Append(assetId).Append(") and asm_a1_70='0' and ASM_R10_20 in (").Append(revertId);
                 sb.Append(")");


                 ds = DataAccessor.ExecuteDataSet(sb.ToString());
                 ds.Tables[0].TableName = "asset";

             }
             catch (Exception e)
             {
             }

             return ds;
         }

        #region 退库
         /// <summary>
         /// Returns up to two tables: "revert" with the first ASM_B10 document, whose id is in
         /// column id, and "asset" with that document's assets, each tagged with the document id.
         /// Unlike GetRevertDetailReportForDesign there is no catch here, so query errors reach the
         /// caller.
         /// </summary>
         public DataSet GetRevertDataTableForDesign()
         {
             DataSet ds = new DataSet();
             StringBuilder sb = new StringBuilder();
             // TOP 1 with no ORDER BY picks whichever document the database returns first. If
             // ASM_B10 is empty, an empty DataSet is returned.
             sb.Append(" select top 1 ");
             sb.Append(" B.ASM_B10_60 as 单据编号,B.ASM_B10_70 as 单据状态,");
             sb.Append(" D.SYS_A2_20 as 经办部门,U.SYS_A1_40 as 经办人员 ,E.SYS_A2_20 AS 退库部门,");
             sb.Append(" B.ASM_B10_30 as 登记时间,B.ASM_B10_40 as 退库备注,s1.SYS_A1_40 as 录入人员,");
             sb.Append(" B.ASM_B10_210 as 修改时间,B.ASM_B10_120 as 确认时间,S2.SYS_A2_20 as 所属部门,");
             sb.Append(" B.ASM_B10_9995 as 创建时间,B.ASM_B10_10 AS id  ");
             sb.Append(" from (((((ASM_B10 B ");
             // D and E both join SYS_A2 on ASM_B10_50, so 经办部门 and 退库部门 carry the same department
             // name.
             sb.Append(" left join SYS_A2 D on D.SYS_A2_10=B.ASM_B10_50)");
             sb.Append(" left join SYS_A2 E on E.SYS_A2_10=B.ASM_B10_50)");
             sb.Append(" left join SYS_A1 U on U.SYS_A1_10=B.ASM_B10_20) ");
             sb.Append(" LEFT JOIN SYS_A1 S1 ON B.ASM_B10_9994 = S1.SYS_A1_10) ");
             sb.Append(" LEFT JOIN SYS_A2 S2 ON B.ASM_B10_9991 = S2.SYS_A2_10) ");
             sb.Append(";");


             DataTable dtRevert = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];
             if (dtRevert.Rows.Count == 0)
             {
                 return ds;
             }
             string revertId = dtRevert.Rows[0]["id"].ToString();

             // assetIds holds the asset ids linked to this document; like revertId, it is spliced into an IN
             // list, which is left out when the document has no assets.
             string assetIds = GetAssetIdForByRevertId(revertId);

             sb.Clear();
             sb.Append(" SELECT U.SYS_A1_40 AS 退库前使用人员,D.SYS_A2_20 as 退库前使用部门,A.ASM_A1_20 as 资产编号");
             sb.Append(" FROM (((ASM_R10  R ");
             sb.Append(" LEFT JOIN SYS_A1 U ON R.ASM_R10_40 = U.SYS_A1_10) ");
             sb.Append(" LEFT JOIN SYS_A2 D ON R.ASM_R10_30 = D.SYS_A2_10) ");
             sb.Append(" LEFT JOIN ASM_A1 A ON A.ASM_A1_10=R.ASM_R10_10) ");
             sb.Append(" where R.ASM_R10_20 in (" + revertId + ")" + (string.IsNullOrEmpty(assetIds) ? "" : " and R.ASM_R10_10 " +
                 "in (" + assetIds + ")") + " ");
             sb.Append(";");

             // dtRevertRel is used only to look up the user and department on the link row by
             // asset code (资产编号).
             DataTable dtRevertRel = DataAccessor.ExecuteDataSet(sb.ToString()).Tables[0];


             sb.Clear();

             DataTable dtAsset = null;
             // Split always returns at least one element, so the loop runs at least once; for the
             // single id read above it runs exactly once.
             string[] revertIds = revertId.Split(',');
             if (revertIds.Length > 0)
             {
                 AssetBLL assetBll = new AssetBLL();
                 for (int i = 0; i < revertIds.Length; i++)
                 {
                     // This sub-select of the document's asset ids goes to AssetBLL.GetAssetSQL,
                     // and the SQL it returns is executed as is.
                     string sql = "SELECT ASM_R10_10 FROM ASM_R10 WHERE ASM_R10_20=" + revertIds[i];

                     string assetSql = assetBll.GetAssetSQL(sql);

                     DataTable dtTemp = DataAccessor.ExecuteDataSet(assetSql).Tables[0];
                     // A new DataColumn is made on each pass because one DataColumn instance can
                     // belong to only one table.
                     DataColumn dc = new DataColumn("id", typeof(string));

                     dtTemp.Columns.Add(dc);

                     if (null == dtAsset)
                     {
                         // Clone copies only the schema, including the id column just added, so
                         // dtAsset takes its columns from the first result and its rows from every
                         // pass.
                         dtAsset = dtTemp.Clone();
                     }

                     foreach (DataRow dr in dtTemp.Rows)
                     {
                         dr["id"] = revertIds[i];
                         // Rows are copied by value through ItemArray because a DataRow owned by
                         // dtTemp cannot be added to dtAsset directly; the copy is positional, so
                         // each pass must return the same columns in the same order.
                         dtAsset.Rows.Add(dr.ItemArray);
                     }

                     dc = null;
                 }

             }



             if (dtRevert != null && dtRevert.Rows.Count > 0)
             {
                 dtRevert.TableName = "revert";
                 // A copy is added because dtRevert still belongs to the DataSet that
                 // ExecuteDataSet returned, and a DataTable can be in only one DataSet.
                 ds.Tables.Add(dtRevert.Copy());
             }

             if (dtRevertRel != null && null != dtAsset)
             {
                 DataColumn dcDept = new DataColumn("退库前使用部门", typeof(string));
                 dtAsset.Columns.Add(dcDept);

                 DataColumn dcUser = new DataColumn("退库前使用人员", typeof(string));
                 dtAsset.Columns.Add(dcUser);

                 DataRow[] drRel = null;

                 for (int i = 0; i < dtAsset.Rows.Count; i++)
                 {
                     string assetCode = dtAsset.Rows[i]["资产编号"].ToString();



                     // Quotes are doubled for DataTable filter syntax: an asset code AB'1 becomes
                     // the filter 资产编号='AB''1'.
                     drRel = dtRevertRel.Select(" 资产编号='" + assetCode.Replace("'", "''") + "'");

                     // Select returns an empty array, not null, when nothing matches; the new
                     // columns then stay DBNull, and if a code matches several rows only the first
                     // is used.
                     if (drRel != null && drRel.Length > 0)
                     {
                         dtAsset.Rows[i]["退库前使用部门"] = drRel[0]["退库前使用部门"].ToString();
                         dtAsset.Rows[i]["退库前使用人员"] = drRel[0]["退库前使用人员"].ToString();
                     }
                 }


             }

             // The asset table is added only when it has rows, so a caller can receive a DataSet
             // holding just "revert".
             if (dtAsset != null && dtAsset.Rows.Count > 0)
             {
                 dtAsset.TableName = "asset";
                 ds.Tables.Add(dtAsset.Copy());
             }

             sb = null;

             return ds;
         }
        #endregion
     }



}
